/*
 * Wraps a host object and exposes its size, position, background colour and docking through
 * late-bound property calls made by VBSupport.VBInvoke on Width, Height, Left, Top, BackColor and
 * Align. Each getter reads integers and builds the .NET value from them. Each setter writes the
 * parts one property at a time.
 */
using System.Reflection;
using System.Drawing;

namespace TTSneo.Plugin
{

	


	/// <summary>
	/// TTSneo内部で使われているコントロールへの参照を提供するクラス
	/// </summary>
	public sealed class VBControl
	{
		/// <summary>
		/// あまり利用しないことを推奨　最後の手段で利用したほうがよいかも
		/// </summary>
		public object vbobject;
		private VBSupport vb6;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="obj">オブジェクト</param>
		public VBControl(object obj)
		{
			vbobject=obj;
			vb6=new VBSupport();
		}

		/// <summary>
		/// コントロールの大きさを設定・取得します
		/// </summary>
		public Size Size
		{
			set
			{
				// Width is written before Height as two separate calls, so if the second call
				// throws, the width change remains.
				vb6.VBInvoke(VBSupport.e_VBProperty.Width,BindingFlags.SetProperty,vbobject,new object[1]{value.Width});
				vb6.VBInvoke(VBSupport.e_VBProperty.Height,BindingFlags.SetProperty,vbobject,new object[1]{value.Height});
			}
			get
			{
				// Each read goes through the value's string form and int.Parse, so a value that is
				// not an integer throws.
				int w=vb6.VBInvokeInt(VBSupport.e_VBProperty.Width,BindingFlags.GetProperty,vbobject,null);
				int h=vb6.VBInvokeInt(VBSupport.e_VBProperty.Height,BindingFlags.GetProperty,vbobject,null);
				return new Size(w,h);
			}
		}
		/// <summary>
		/// コントロールの座標を設定・取得します
		/// </summary>
		public Point Location
		{
			set
			{
				vb6.VBInvoke(VBSupport.e_VBProperty.Left,BindingFlags.SetProperty,vbobject,new object[1]{value.X});
				vb6.VBInvoke(VBSupport.e_VBProperty.Top,BindingFlags.SetProperty,vbobject,new object[1]{value.Y});
			}
			get
			{
				int x=vb6.VBInvokeInt(VBSupport.e_VBProperty.Left,BindingFlags.GetProperty,vbobject,null);
				int y=vb6.VBInvokeInt(VBSupport.e_VBProperty.Top,BindingFlags.GetProperty,vbobject,null);
				return new Point(x,y);
			}
		}

		/// <summary>
		/// 背景色をセットする　
		/// </summary>
		public Color BackColor
		{
			set
			{
				// Packs the colour as R + G*256 + B*65536. For example, R=1, G=2, B=3 gives
				// 1+512+196608=197121, and alpha is dropped.
				int src=vb6.ColorNettoVB(value);
				vb6.VBInvoke(VBSupport.e_VBProperty.BackColor,BindingFlags.SetProperty,vbobject,new object[1]{src});
			}
			get
			{
				int src=vb6.VBInvokeInt(VBSupport.e_VBProperty.BackColor,BindingFlags.GetProperty,vbobject,null);
				return vb6.ColorVBtoNet(src);
			}

		}

		/// <summary>
		/// コントロールの配置をセットする　
		/// </summary>
		public TTSPluginControlAlign ControlDock
		{
			set{vb6.VBInvoke(VBSupport.e_VBProperty.Align,BindingFlags.SetProperty,vbobject,new object[1]{(int)value});}
			get
			{
				int src=vb6.VBInvokeInt(VBSupport.e_VBProperty.Align,BindingFlags.GetProperty,vbobject,null);
				// The cast does not check the range, so a value outside 0 to 4 becomes an unnamed
				// enum value.
				return (TTSPluginControlAlign)src;
			}
		}

	}

	/// <summary>
	/// VBControl.ControlDock のパラメータ
	/// </summary>
	public enum TTSPluginControlAlign{ なし, 上, 下, 左, 右 }
}
