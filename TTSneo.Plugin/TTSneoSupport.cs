using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace TTSneo.Plugin
{

	/// <summary>
	/// TTSで利用されることを想定したクラス
	/// </summary>
	public sealed class TTSneoSupport
	{
		private object ttsclass;
		private VBSupport vb6=new VBSupport();
		private string Myname;

		/// <summary>
		/// コントロール名
		/// </summary>
		public string ControlName
		{
			set{Myname=value;}
			get{return Myname;}
		}

		/// <summary>
		/// TTSneoプラグインを作成する際のコンストラクタ
		/// TTSが提供するクラスをもらう
		/// </summary>
		/// <param name="TTSClass">TTSから提供されたinstance</param>
		public TTSneoSupport(Object TTSClass){ StrongKeyGetter.CheckKey(Assembly.GetCallingAssembly()); ttsclass=TTSClass;}

		/// <summary>
		/// TTS用
		/// </summary>
		/// <param name="Msg">Messageメッセージ</param>
		/// <param name="ErrNum">エラーコード</param>
		/// <param name="Icon">アイコン</param>
		/// <param name="Prg">Programメッセージ</param>
		public void ErrMessage(string Msg,int ErrNum,int Icon,string Prg)
		{
			vb6.VBInvoke(VBSupport.e_VBProperty.ErrMessage,BindingFlags.InvokeMethod,ttsclass,new object[4]{Msg,ErrNum,Icon,Prg});
		}

		/// <summary>
		/// 配列の式を文字列に分割して分割後の文字列の配列を返す
		/// </summary>
		/// <param name="value">配列数を調べたい文字列</param>
		/// <returns>分割後の文字列の配列</returns>
		public string[] ToArrange(string value)
		{
			string tmp=GetSetInfo(e_gsi.配列,value);
            // The host separates items with the \x1 control character rather than a comma, so
            // items may themselves contain commas.
            return tmp.Split(new char[] { '\x1' });
		}
		
		/// <summary>
		/// TTSneo上のラベル（手順）を実行する
		/// </summary>
		/// <param name="EventName">ラベル名</param>
		public void CallEvent(string EventName)
		{
			GetSetInfo(e_gsi.手順,EventName);
		}

		/// <summary>
		/// TTSneo上の変数を評価する
		/// </summary>
		/// <param name="Value">変数名</param>
		/// <returns>変数の値</returns>
		public string Eval(string Value)
		{
			return GetSetInfo(e_gsi.変数,Value);
		}
		/// <summary>
		/// TTS上の変数を評価して数値を返す
		/// </summary>
		/// <param name="Value">数値化したい変数名</param>
		/// <returns>数値</returns>
		public int EvalToInt(string Value)
		{
			return GetSetInfoInt(e_gsi.変数,Value);
		}

		/// <summary>
		/// TTSneoで指定された色情報をnetのColor型に変換する
		/// </summary>
		/// <param name="ColorValue">色を表す文字列</param>
		/// <returns>Color型のクラス</returns>
		public Color ToColor(string ColorValue)
		{
			int colorint=GetSetInfoInt(e_gsi.色,ColorValue);
			return vb6.ColorVBtoNet(colorint);
		}

		/// <summary>
		/// TTSneoに登録されているフォームやコントロールなどの情報を取得する
		/// </summary>
		/// <param name="ObjName">オブジェクト名</param>
		/// <returns>VBControlクラスで情報を提供します。</returns>
		public VBControl GetObj(string ObjName)
		{
			return new VBControl(vb6.VBInvoke(VBSupport.e_VBProperty.GetSetInfo,BindingFlags.InvokeMethod,ttsclass,new object[2]{vb6.GetEnum(e_gsi.オブジェクト),ObjName}));
		}

		/// <summary>
		/// thisを使った文分割
		/// </summary>
		/// <param name="Word">分割する文字列</param>
		/// <returns>分割された文字列 文字列配列</returns>
		public string[] GetObjSplit(string Word)
		{
			string tmp=GetSetInfo(e_gsi.分割,Word);
			// The host result is split on tabs; an empty result yields one empty element.
			return tmp.Split(new char[1]{'\t'});
		}



		/// <summary>
		/// kanmaを使ったパラメータ分割
		/// </summary>
		/// <param name="Word">分割する文字列</param>
		/// <returns>分割された文字列 文字列配列</returns>
		public string[] GetKanma(string Word)
		{
			string tmp=GetSetInfo(e_gsi.カンマ,Word);
            return tmp.Split(new char[] { '\x1' });
		}

		/// <summary>
		/// 助詞
		/// </summary>
		/// <param name="Prams">助詞の引数</param>
		/// <returns></returns>
		public PramInfo GetJoshi(string[] Prams)
		{
			// Particles are sent tab-joined, so a particle containing a tab would shift every
			// later field.
			string parsedprams=GetSetInfo(e_gsi.引数,string.Join("\t",Prams));
			string[] jp=parsedprams.Split(new char[1]{'\t'});
	
			string prams2=GetSetInfo(e_gsi.引数２,string.Join("\t",Prams));
			string[] jp2=prams2.Split(new char[1]{'\t'});

			
			// Index 0 of jp2 holds the value used for "を" and index 1 the verb; a one-field reply
			// leaves the verb empty.
			PramInfo pi=new PramInfo(jp2.Length>1?jp2[1]:"");
			// When the host returns a single field, no particles are added and only the verb is
			// set.
			if(jp.Length>1)
			{
				// This assumes the host returns exactly one field per particle; more fields than
				// Prams would overrun Prams.
				for(int i=0;i<jp.Length;i++)
				{
					if(Prams[i]=="を") jp[i]=jp2[0];
					pi.Add(Prams[i],jp[i]);
				}
			}
			return pi;
		}
	

		private string GetSetInfo(e_gsi Syurui,string Naiyou)
		{
			object op="";
	
			try
			{
				// The enum member name, not its number, is passed to the host's GetSetInfo, so
				// renaming an e_gsi member changes what the host receives.
				op=vb6.VBInvoke(VBSupport.e_VBProperty.GetSetInfo,BindingFlags.InvokeMethod,ttsclass,new object[2]{vb6.GetEnum(Syurui),Naiyou});
			}
			catch(Exception er)
			{
				// Host failures are shown to the user and swallowed; the caller then gets an empty
				// string instead of an exception.
				MessageBox.Show(TTSneoPlugin.TITLE+er.Message,TTSneoPlugin.TITLE,MessageBoxButtons.OK,MessageBoxIcon.Error);
				Debug.Write(er.Message);
			}
			// A null host result becomes an empty string, so callers that split it always get at
			// least one element.
			if( op==null ) return "";
			return op.ToString();
		}
			
		private int GetSetInfoInt(e_gsi Syurui,string Naiyou)
		{
			// An empty or non-numeric host reply, including one left by a swallowed failure, makes
			// int.Parse throw FormatException.
			return int.Parse(GetSetInfo(Syurui,Naiyou));
		}
	}
}
