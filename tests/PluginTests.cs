/*
 * Exercises the sample plug-ins and the Network plug-in through the reflection calls in Host,
 * without using their public constructors for support objects. Each test builds its own
 * ScriptHost, reads what the plug-in sent back from the host's tables, and checks settings and
 * commands as the host would find them by name.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TTSneo.Host;
using TTSneo.netExtra;
using TTSneo.Plugin;
using Xunit;

namespace TTSneo.Tests
{
	public class PluginTests
	{
		[Fact]
		public void Calendar_DateChangeRunsTheHostsLabel()
		{
			ScriptHost host=new ScriptHost();
			TTSneoSupport support=Host.Support(host);
			// The expected step label is this control name followed by "の日付が変わる".
			support.ControlName="カレンダー";
			TorsaVex.TTSControlVB.PluginClass calendar=new TorsaVex.TTSControlVB.PluginClass();
			calendar.SetTTSClass(support);
			MonthCalendar month=Assert.IsType<MonthCalendar>(Assert.Single(calendar.Controls.Cast<Control>()));
			// Setting the date makes the calendar report one date change to the host. The
			// assertion on 手順 expects exactly that one label.
			Host.Setting(calendar,"選択の日").SetValue(calendar,new DateTime(2024,5,1),null);
			Host.Setting(calendar,"背景色").SetValue(calendar,Color.Red,null);
			Assert.Equal(new DateTime(2024,5,1),month.SelectionStart);
			Assert.Equal(Color.Red,calendar.BackColor);
			Assert.Equal(new object[]{"カレンダーの日付が変わる"},host.手順.ToArray());
		}

		[Fact]
		public void Commands_ShowTheParticlesText()
		{
			// The same check runs against both sample plug-ins, and each must show the text given
			// to its を particle.
			foreach(object plugin in new object[]{new TorsaVex.TTSControlVB.PluginClass(),new TorsaVex.TTSLibraryCS.PluginClass()})
			{
				PramInfo pram=Host.Pram("命令");
				pram.Add("を","こんにちは");
				Assert.Equal("こんにちは",Host.MessageText(()=>Host.Command(plugin,"命令").Invoke(plugin,new object[]{pram})));
			}
		}

		[Fact]
		public void Library_SettingAndParticles_AsTheHostReadsThem()
		{
			TorsaVex.TTSLibraryCS.PluginClass library=new TorsaVex.TTSLibraryCS.PluginClass();
			Assert.Equal("TTSneo!",Host.Setting(library,"設定項目").GetValue(library,null));
			Host.Setting(library,"設定項目").SetValue(library,"別の値",null);
			Assert.Equal("別の値",library.設定項目);
			// After sorting, the empty particle name comes before "を".
			Assert.Equal(new[]{"","を"},Host.Command(library,"命令").GetCustomAttributes(typeof(助詞Attribute),true).Cast<助詞Attribute>().Select(j=>j.Name).OrderBy(n=>n));
		}

		[Fact]
		public void Network_ListsDomainsComputersAndShares()
		{
			string file=Path.GetTempFileName();
			// Each line is domain\computer\share. ALPHA appears twice, yet the expected computer
			// list has it only once.
			File.WriteAllLines(file,new[]{@"WORKGROUP\ALPHA\Public",@"WORKGROUP\ALPHA\Music",@"WORKGROUP\BETA\Docs",@"OFFICE\GAMMA\Share"});
			Environment.SetEnvironmentVariable("MPR_NETWORK",file);
			try
			{
				Network network=new Network();
				Assert.Equal(new[]{"WORKGROUP","OFFICE"},Host.Setting(network,"ドメイン一覧").GetValue(network,null));
				Assert.Equal(new[]{@"\\ALPHA",@"\\BETA",@"\\GAMMA"},Host.Command(network,"コンピュータ一覧").Invoke(network,null));
				Assert.Equal(new[]{@"\\ALPHA\Public",@"\\ALPHA\Music",@"\\BETA\Docs",@"\\GAMMA\Share"},Host.Command(network,"共有フォルダ一覧").Invoke(network,null));
			}
			finally
			{
				// The variable is cleared in the finally block, so the next test sees no network
				// file.
				Environment.SetEnvironmentVariable("MPR_NETWORK",null);
				File.Delete(file);
			}
		}

		[Fact]
		public void Network_EmptyNetworkGivesEmptyLists()
		{
			Network network=new Network();
			// With the variable cleared, the lists come back as empty string arrays rather than
			// null, which the casts require.
			Assert.Empty((string[])Host.Setting(network,"ドメイン一覧").GetValue(network,null));
			Assert.Empty((string[])Host.Command(network,"共有フォルダ一覧").Invoke(network,null));
		}

		[Fact]
		public void UnicodeTextBox_TextBoxFillsTheControl()
		{
			UnicodeTextBox box=new UnicodeTextBox();
			box.Size=new Size(200,120);
			TextBox text=Assert.IsType<TextBox>(Assert.Single(box.Controls.Cast<Control>()));
			Assert.Equal(DockStyle.Fill,text.Dock);
			// Because of DockStyle.Fill, the inner box takes the 200-pixel width of its parent.
			Assert.Equal(200,text.Width);
		}
	}
}
