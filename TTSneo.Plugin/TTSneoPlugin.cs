/*
 * Declares the metadata a plugin assembly gives the host. Assembly-level attributes carry its
 * name, description, version and required version, and further attributes mark plugin classes,
 * command methods and setting properties. A repeatable particle attribute is attached per method,
 * and PramInfo is the particle-keyed argument bag handed to a command. Version strings are split
 * on dots into three integers when the attribute is constructed. PramInfo folds the particle に
 * into へ on every write and read, so both spellings address one entry.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;

namespace TTSneo.Plugin
{
	internal class TTSneoPlugin
	{
		/// <summary>
		/// Used both as the error dialog caption and as the message prefix in
		/// TTSneoSupport.GetSetInfo.
		/// </summary>
		internal const string TITLE="TTSneoPDK.NET";
	}



    /// <summary>
	/// 名称指定クラス
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
		public sealed class PluginNameAttribute:Attribute 
	{
		private string myValue;
		public PluginNameAttribute(string pluginname){myValue=pluginname;}
		public string PluginName{get{return myValue;}}
	}

	/// <summary>
	/// 情報指定クラス
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
		public sealed class PluginInformationAttribute:Attribute
	{
		private string myValue;
		public PluginInformationAttribute(string information){myValue=information;}
		public string Information{get{return myValue;}}
	}

	
	/// <summary>
	/// バージョン指定クラス
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
		public sealed class PluginVersionAttribute:Attribute 
	{
		private int pmajor,pminor,prevision;

		public PluginVersionAttribute(string version)
		{
			// Needs at least three dot-separated integer parts: "1.2.3" gives 1, 2 and 3. Fewer
			// parts throw IndexOutOfRangeException, and a fourth part is ignored.
			string[] tmp=version.Split('.');
			pmajor=int.Parse(tmp[0]);
			pminor=int.Parse(tmp[1]);
			prevision=int.Parse(tmp[2]);
		}

		public int Major{get{return pmajor;}}
		public int Minor{get{return pminor;}}
		public int Revision{get{return prevision;}}
	}



	/// <summary>
	/// TTSneoで利用されているバージョンを指定する
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
		public sealed class PluginRequireAttribute:Attribute
	{
		private string pName;
		private int pmajor,pminor,prevision;

		public PluginRequireAttribute(string name,string version)
		{
			// Parsed the same way as PluginVersionAttribute, and the name is stored only after all
			// three parts parse.
			string[] tmp=version.Split('.');
			pmajor=int.Parse(tmp[0]);
			pminor=int.Parse(tmp[1]);
			prevision=int.Parse(tmp[2]);
			pName=name;
		}

		public int Major{get{return pmajor;}}
		public int Minor{get{return pminor;}}
		public int Revision{get{return prevision;}}
		public string Name{get{return pName;}}
	}


	/// <summary>
	/// プラグインクラスを指定する
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
		public sealed class PluginClassAttribute:Attribute
	{
		private string myName="";
		/// <summary>
		/// With either one-argument constructor the field that is not passed keeps this default, an
		/// empty name or false.
		/// </summary>
		private bool myStatic=false;

		public PluginClassAttribute(string Name,bool StaticClass){myName=Name;myStatic=StaticClass;}
		public PluginClassAttribute(string Name){myName=Name;}
		public PluginClassAttribute(bool StaticClass){myStatic=StaticClass;}

		public string Name{get{return myName;}}
		public bool Static{get{return myStatic;}}
	}


	/// <summary>
	/// 各TTSneoプラグインクラスに設定された命令を定義する
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
		public sealed class 命令Attribute:Attribute
	{
		private string myNames;
		public 命令Attribute(string names){myNames=names;}
		public string Names{get{return myNames;}}
	}


	/// <summary>
	/// 設定項目を定義する
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
		public sealed class 設定項目Attribute:Attribute
	{
		private string myName;
		public 設定項目Attribute(string name){myName=name;}
		public string Name{get{return myName;}}
	}


	/// <summary>
	/// 助詞を定義する為のクラス
	/// </summary>
	[AttributeUsage(AttributeTargets.Method,AllowMultiple=true)]
		public sealed class 助詞Attribute:Attribute
	{
		public readonly string Name;
		public readonly bool IsEval;
		public readonly Type ToType;
		/// <summary>
		/// When no flag or type is given, IsEval is true and ToType is null.
		/// </summary>
		public 助詞Attribute(string name){ Name=name; IsEval=true;ToType=null;}
		public 助詞Attribute(string name,bool eval){ Name=name; IsEval=eval;ToType=null;}
		public 助詞Attribute(string name ,Type totype){Name=name;IsEval=true;ToType=totype;}
	}



	/// <summary>
	/// プラグイン内で利用するパラメータ用クラス
	/// Invokeに与える
	/// </summary>
	public sealed class PramInfo:DictionaryBase
	{
		/// <summary>
		/// Holds the verb, which stays empty when the parameterless constructor is used, and is
		/// returned by 動詞.
		/// </summary>
		private string Doshi="";

		/// <summary>
		/// コンストラクタ
		/// Dllのクラス作成時には要らない
		/// </summary>
		public PramInfo(){StrongKeyGetter.CheckKey(Assembly.GetCallingAssembly());}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Doshi">動詞</param>
		public PramInfo(string Doshi){ StrongKeyGetter.CheckKey(Assembly.GetCallingAssembly()); this.Doshi=Doshi;}

		/// <summary>
		/// 指定した助詞に値を割り当てます
		/// </summary>
		/// <param name="joshi">助詞</param>
		/// <param name="value">値</param>
		public void Add(string joshi,object value)
		{
			// Stored under へ so that a later lookup by either に or へ finds it, and adding the same
			// particle again overwrites the earlier value.
			if(joshi=="に" ) joshi="へ";
			Dictionary[joshi]=value;
		}

		/// <summary>
		/// 助詞が含まれているかを知らせます。
		/// </summary>
		/// <param name="joshi">助詞</param>
		public bool ContainsPram(string joshi)
		{
			if(joshi=="に") joshi="へ";
			// The hashtable behind DictionaryBase returns null for an absent key, so a particle
			// that was stored with a null value also reports false.
			return !(Dictionary[joshi]==null);	
		}


		/// <summary>
		/// 助詞インデクサ
		/// </summary>
		public object this[string 助詞]
		{
			set
			{
				if(助詞=="に") 助詞="へ";
				Dictionary[助詞]=value;
			}
			get
			{
				if(助詞=="に") 助詞="へ";
				// Yields null for a particle that was never added.
				return Dictionary[助詞];
			}
		}

		/// <summary>
		/// 動詞を返す
		/// </summary>
		public string 動詞{get{return Doshi;}}
	}

}
