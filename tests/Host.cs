/*
 * Builds for the tests the objects that the host's signed assembly would make.
 * GetUninitializedObject skips the constructors of TTSneoSupport and PramInfo, so their key check
 * never runs, and the private fields are then set by reflection. Setting and Command find members
 * by attribute name, in the same way the example host does. The assembly attribute runs the tests
 * one at a time, because they share process state such as an environment variable and the open
 * forms.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using TTSneo.Host;
using TTSneo.Plugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TTSneo.Tests
{
	// What the host's signed assembly would do: objects made behind the key check, settings and
	// commands found by their attributes, message boxes closed.
	static class Host
	{
		const BindingFlags Members=BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic;

		public static TTSneoSupport Support(ScriptHost host)
		{
			object support=FormatterServices.GetUninitializedObject(typeof(TTSneoSupport));
			// Only ttsclass and vb6 are set, and every other field stays at its default.
			typeof(TTSneoSupport).GetField("ttsclass",Members).SetValue(support,host);
			typeof(TTSneoSupport).GetField("vb6",Members).SetValue(support,new VBSupport());
			return (TTSneoSupport)support;
		}

		public static PramInfo Pram(string verb)
		{
			object pram=FormatterServices.GetUninitializedObject(typeof(PramInfo));
			typeof(PramInfo).GetField("Doshi",Members).SetValue(pram,verb);
			return (PramInfo)pram;
		}

		public static PropertyInfo Setting(object plugin,string name)
		{
			// Single throws unless exactly one property carries the name.
			return plugin.GetType().GetProperties(Members).Single(p=>p.GetCustomAttributes(typeof(設定項目Attribute),true).Cast<設定項目Attribute>().Any(a=>a.Name==name));
		}

		public static MethodInfo Command(object plugin,string name)
		{
			return plugin.GetType().GetMethods(Members).Single(m=>m.GetCustomAttributes(typeof(命令Attribute),true).Cast<命令Attribute>().Any(a=>a.Names==name));
		}

		// Runs show, closes the message box it opens and gives the box's text.
		public static string MessageText(Action show)
		{
			string text=null;
			// A Windows Forms timer ticks through the message loop, which the modal box keeps
			// running while show() blocks. The timer checks every 50 ms.
			using(Timer timer=new Timer())
			{
				timer.Interval=50;
				timer.Tick+=delegate
				{
					foreach(Form box in Application.OpenForms.Cast<Form>().ToArray())
					{
						// Forms without the msgbox_text field are skipped. If no box ever opens,
						// the returned text stays null.
						FieldInfo field=box.GetType().GetField("msgbox_text",Members);
						if(field==null) continue;
						text=(string)field.GetValue(box);
						timer.Stop();
						box.Close();
					}
				};
				timer.Start();
				show();
			}
			return text;
		}
	}
}
