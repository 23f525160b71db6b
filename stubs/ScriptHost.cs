// A plain stand-in for the host program's object (the host program is not rebuilt here): only what
// TTSneoSupport and VBControl call on it by late binding. The tests and the example host compile it in.
using System;
using System.Collections;
using System.Drawing;

namespace TTSneo.Host
{
	public class ScriptHost
	{
		// The caller fills these tables: variables by name, particle values by particle, controls by name.
		public Hashtable 変数=new Hashtable();
		public Hashtable 助詞=new Hashtable();
		public Hashtable オブジェクト=new Hashtable();
		public string 動詞="";
		// What the plug-in sent: the labels run, and the last error's four values.
		public ArrayList 手順=new ArrayList();
		public object[] エラー;

		public object GetSetInfo(string kind,string content)
		{
			switch(kind)
			{
				case "変数": return 変数[content];
				case "手順": 手順.Add(content); return "";
				case "分割": return string.Join("\t",content.Split(new string[]{"の"},StringSplitOptions.None));
				case "カンマ":
				case "配列": return string.Join("\x1",content.Split(','));
				case "色":
					int number;
					if(int.TryParse(content,out number)) return number;
					return ColorTranslator.ToWin32(Color.FromName(content));
				case "オブジェクト": return オブジェクト[content];
				case "引数":
					string[] values=content.Split('\t');
					for(int i=0;i<values.Length;i++) values[i]=Convert.ToString(助詞[values[i]]);
					return string.Join("\t",values);
				case "引数２": return 助詞["を"]+"\t"+動詞;
			}
			throw new ArgumentException(kind);
		}

		public void ErrMessage(string msg,int errNum,int icon,string prg)
		{
			エラー=new object[]{msg,errNum,icon,prg};
		}
	}

	public class HostControl
	{
		public int Width{get;set;}
		public int Height{get;set;}
		public int Left{get;set;}
		public int Top{get;set;}
		public int BackColor{get;set;}
		public int Align{get;set;}
	}
}
