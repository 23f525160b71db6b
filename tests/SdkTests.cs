using System;
using System.Collections;
using System.Drawing;
using System.IO;
using TTSneo.Host;
using TTSneo.Plugin;
using Xunit;

namespace TTSneo.Tests
{
	public class SdkTests
	{
		[Fact]
		public void KeyCheck_RefusesUnsignedCaller()
		{
			// Both constructors refuse a caller outside the host's signed assembly. This is why
			// Host builds these objects without running their constructors.
			Assert.Throws<NotSupportedException>(()=>new TTSneoSupport(new ScriptHost()));
			Assert.Throws<NotSupportedException>(()=>new PramInfo());
		}

		[Fact]
		public void Load_CreatesThePluginClass_FromBytesAndFromFile()
		{
			// The sample library DLL must sit beside the test assembly in the base directory.
			string file=Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"TorsaVexTTSLibraryCS.dll");
			// The class is loaded once from the raw bytes into the current domain and once from
			// the file path.
			object fromBytes=new Support().Load(new ArrayList(File.ReadAllBytes(file)),"TorsaVex.TTSLibraryCS.PluginClass",AppDomain.CurrentDomain);
			object fromFile=new Support().Load(file,"TorsaVex.TTSLibraryCS.PluginClass");
			Assert.Equal("TorsaVex.TTSLibraryCS.PluginClass",fromBytes.GetType().FullName);
			Assert.Equal("TorsaVex.TTSLibraryCS.PluginClass",fromFile.GetType().FullName);
			Assert.IsAssignableFrom<ITTSneoPlugin>(fromBytes);
			// A name that is not the SDK's is left unresolved, not bound to the SDK.
			Assert.Throws<FileNotFoundException>(()=>System.Reflection.Assembly.Load("NoSuchAssembly"));
		}

		[Fact]
		public void PramInfo_NiAndHeAreOneKey()
		{
			PramInfo pram=Host.Pram("言う");
			// The particles に and へ share one key: a value written through either name is read
			// back through the other, and the count stays at 1.
			pram.Add("に","東京");
			Assert.Equal("東京",pram["へ"]);
			pram["へ"]="大阪";
			Assert.Equal("大阪",pram["に"]);
			Assert.Single(pram);
			Assert.True(pram.ContainsPram("に"));
			Assert.False(pram.ContainsPram("を"));
			Assert.Equal("言う",pram.動詞);
		}

		[Fact]
		public void PluginVersionAndRequire_ReadMajorMinorRevision()
		{
			// The version text must have three dot-separated parts. "1.2" throws
			// IndexOutOfRangeException because it has no third part to read.
			PluginVersionAttribute version=new PluginVersionAttribute("1.2.3");
			PluginRequireAttribute require=new PluginRequireAttribute("TTSneo","1.2.3");
			Assert.Equal(new[]{1,2,3},new[]{version.Major,version.Minor,version.Revision});
			Assert.Equal(new[]{1,2,3},new[]{require.Major,require.Minor,require.Revision});
			Assert.Throws<IndexOutOfRangeException>(()=>new PluginVersionAttribute("1.2"));
		}

		[Fact]
		public void Colors_AreTheHostsBGR()
		{
			VBSupport vb=new VBSupport();
			// Host colours are BGR integers, so 0x0000FF, with red in the low byte, is Color.Red.
			// 0x563412 must come back unchanged after a round trip.
			Assert.Equal(Color.Red.ToArgb(),vb.ColorVBtoNet(0x0000FF).ToArgb());
			Assert.Equal(0x563412,vb.ColorNettoVB(vb.ColorVBtoNet(0x563412)));
			Assert.Equal(Color.Red.ToArgb(),Host.Support(new ScriptHost()).ToColor("Red").ToArgb());
		}

		[Fact]
		public void Support_EvaluatesAndCallsIntoTheHost()
		{
			ScriptHost host=new ScriptHost();
			host.変数["名前"]="太郎";
			host.変数["年"]=20;
			TTSneoSupport support=Host.Support(host);
			Assert.Equal("太郎",support.Eval("名前"));
			Assert.Equal("",support.Eval("未定義"));
			Assert.Equal(20,support.EvalToInt("年"));
			// The event label ends up as one entry in the host's 手順 list.
			support.CallEvent("ボタンを押した");
			Assert.Equal(new object[]{"ボタンを押した"},host.手順.ToArray());
			// The host receives all four error values in their order: message, number, icon and
			// step.
			support.ErrMessage("エラーです",5,16,"手順1");
			Assert.Equal(new object[]{"エラーです",5,16,"手順1"},host.エラー);
		}

		[Fact]
		public void Support_SplitsWhatTheHostGives()
		{
			TTSneoSupport support=Host.Support(new ScriptHost());
			Assert.Equal(new[]{"1","2","3"},support.ToArrange("1,2,3"));
			Assert.Equal(new[]{"a","b"},support.GetKanma("a,b"));
			Assert.Equal(new[]{"フォーム","ボタン"},support.GetObjSplit("フォームのボタン"));
		}

		[Fact]
		public void GetObj_WritesAndReadsTheHostsControl()
		{
			ScriptHost host=new ScriptHost();
			HostControl button=new HostControl();
			host.オブジェクト["ボタン"]=button;
			VBControl control=Host.Support(host).GetObj("ボタン");
			control.Size=new Size(100,30);
			control.Location=new Point(5,7);
			control.BackColor=Color.Blue;
			control.ControlDock=TTSPluginControlAlign.下;
			// Blue is stored as the BGR integer 0xFF0000 and 下 is stored as Align 2, and the
			// getters below turn them back into the same values.
			Assert.Equal(new[]{100,30,5,7,0xFF0000,2},new[]{button.Width,button.Height,button.Left,button.Top,button.BackColor,button.Align});
			Assert.Equal(new Size(100,30),control.Size);
			Assert.Equal(new Point(5,7),control.Location);
			Assert.Equal(Color.Blue.ToArgb(),control.BackColor.ToArgb());
			Assert.Equal(TTSPluginControlAlign.下,control.ControlDock);
		}

		[Fact]
		public void GetJoshi_IsRefusedWhereItMakesItsPramInfo()
		{
			ScriptHost host=new ScriptHost();
			host.助詞["を"]="本";
			host.動詞="読む";
			// GetJoshi builds its PramInfo through the guarded constructor, so it is refused even
			// when the support object was made by Host.
			Assert.Throws<NotSupportedException>(()=>Host.Support(host).GetJoshi(new[]{"を"}));
		}
	}
}
