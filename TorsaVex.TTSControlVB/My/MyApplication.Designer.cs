using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TorsaVex.TTSControlVB.My
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
	{
		[DebuggerNonUserCode]
		public MyApplication()
		{
		}
	}

}
