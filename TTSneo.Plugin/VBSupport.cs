using System;
using System.Reflection;
using System.Drawing;

namespace TTSneo.Plugin
{
	/// <summary>
	/// リフレクションを利用してVisualBasic6のオブジェクトを操作する
	/// </summary>
	public sealed class VBSupport
	{
		/// <summary>
		/// 列挙の名前を取得する
		/// </summary>
		/// <param name="e">列挙の文字列を取得する</param>
		/// <returns></returns>
		public string GetEnum(Enum e)
		{
			// Returns null when the value matches no named member, such as a cast integer.
			return Enum.GetName(e.GetType(),e);
		}
		
		/// <summary>
		/// 実際にリフレクションを利用してメソッドやプロパティを呼びだす
		/// </summary>
		/// <param name="name">プロパティ・メソッド名</param>
		/// <param name="invokeAttr">メソッド方法</param>
		/// <param name="target">データと対象物</param>
		/// <param name="args">パラメーター</param>
		/// <returns></returns>
		public object VBInvoke(object name,BindingFlags invokeAttr,object target,object[] args)
		{
			string membername;
			// Any name that is not a string is cast to e_VBProperty, so passing another enum type
			// throws InvalidCastException.
			if(name.GetType()!=typeof(string))
			{
				membername=GetEnum((e_VBProperty)name);
			}
			else
			{
				membername=(string) name;
			}

			// Late binding on the runtime type allows COM objects from the host; the member must
			// exist under exactly this name.
			return target.GetType().InvokeMember( membername,invokeAttr,null,target,args );
		}

		/// <summary>
		/// VBInvokeを一回取得してint型で返す
		/// </summary>
		/// <param name="name"></param>
		/// <param name="invokeAttr"></param>
		/// <param name="target"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public int VBInvokeInt(object name,BindingFlags invokeAttr,object target,object[] args)
		{
			// A null return from the member throws NullReferenceException before parsing.
			return int.Parse(VBInvoke(name,invokeAttr,target,args).ToString());
		}


		/// <summary>
		/// ColorIntからColorに変更した際の正確な色情報を取得する
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public Color ColorVBtoNet(int c)
		{
			int red,blue,green;
			Color value;
			// The host stores colors as 0x00BBGGRR, red in the low byte. For example, 0x0000FF
			// maps to pure red.
			red=c&255;
			green=(c&0xff00)/256;
			blue=(c&0xff0000)/0x10000;
			value=Color.FromArgb(red,green,blue);
			
			// Alpha is forced to 255 because the host format has no alpha byte.
			return Color.FromArgb(255,value);
		}
		
		/// <summary>
		/// TTSのデータ保持形式の色を値に戻す
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public int ColorNettoVB(Color c){ return c.R+c.G*256+c.B*65536; }


		/// <summary>
		/// VisualBasic6のプロパティを指定する際に利用する
		/// </summary>
		public enum e_VBProperty{ Width,Height,ScaleWidth,ScaleHeight,hWnd,GetSetInfo, GetErrLine,GetErrWord,GetObjName,Align,Left,Top,BackColor,ErrMessage
				   };

	}
}
