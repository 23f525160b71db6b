// The example host: does the host program's part for one plug-in, and no more.
// PluginHost <plug-in DLL> <class> [name | name=value]...
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TTSneo.Host;
using TTSneo.Plugin;

class PluginHost
{
	/// <summary>
	/// NonPublic is included so that private properties and methods that carry the attributes are
	/// found too.
	/// </summary>
	const BindingFlags Members=BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic;

	[STAThread]
	static int Main(string[] args)
	{
		// The exit code is 2 for bad usage, 1 when the class is not found, and 0 otherwise.
		if(args.Length<2)
		{
			Console.WriteLine("usage: PluginHost <plug-in DLL> <class> [name | name=value]...");
			return 2;
		}
		// The DLL is passed to Load as its raw bytes together with the class name. A null result
		// is reported as a missing class.
		object plugin=new Support().Load(new ArrayList(File.ReadAllBytes(args[0])),args[1],AppDomain.CurrentDomain);
		if(plugin==null)
		{
			Console.WriteLine(args[1]+": no such class in "+args[0]);
			return 1;
		}
		try
		{
			((ITTSneoPlugin)plugin).SetTTSClass(new TTSneoSupport(new ScriptHost()));
		}
		catch(NotSupportedException)
		{
			// The SdkTests show that the TTSneoSupport constructor throws NotSupportedException
			// for a caller outside the host's signed assembly. The plug-in then runs without a
			// support object.
			Console.WriteLine("TTSneoSupport: refused by the key check (this program is not signed with the host's key); going on without it");
		}

		Hashtable settings=new Hashtable(),commands=new Hashtable();
		foreach(PropertyInfo p in plugin.GetType().GetProperties(Members))
			foreach(設定項目Attribute a in p.GetCustomAttributes(typeof(設定項目Attribute),true))
			{
				// Settings are keyed by their attribute name and commands by their Names. A later
				// member with the same name replaces the earlier one.
				settings[a.Name]=p;
				Print("設定項目 "+a.Name,p.GetValue(plugin,null));
			}
		foreach(MethodInfo m in plugin.GetType().GetMethods(Members))
			foreach(命令Attribute a in m.GetCustomAttributes(typeof(命令Attribute),true))
			{
				commands[a.Names]=m;
				string joshi="";
				foreach(助詞Attribute j in m.GetCustomAttributes(typeof(助詞Attribute),true)) joshi+=" 「"+j.Name+"」";
				Console.WriteLine("命令 "+a.Names+" 助詞:"+joshi);
			}

		for(int i=2;i<args.Length;i++)
		{
			// The split is limited to two parts, so a value may itself contain '='. For example,
			// "a=b=c" sets the setting "a" to "b=c".
			string[] nv=args[i].Split(new char[]{'='},2);
			PropertyInfo setting=(PropertyInfo)settings[nv[0]];
			MethodInfo command=(MethodInfo)commands[nv[0]];
			try
			{
				// The setting is checked before the command, so a name used by both is treated as
				// the setting. The value is converted from text with the property type's
				// TypeConverter.
				if(setting!=null && nv.Length==2)
					setting.SetValue(plugin,TypeDescriptor.GetConverter(setting.PropertyType).ConvertFromString(nv[1]),null);
				else if(setting!=null)
					Print(nv[0],setting.GetValue(plugin,null));
				else if(command!=null && nv.Length==1 && command.GetParameters().Length==0)
					Print(nv[0],command.Invoke(plugin,null));
				else if(command!=null && nv.Length==1)
					Console.WriteLine(nv[0]+": takes a PramInfo, which the key check lets only the host make");
				else
					Console.WriteLine(args[i]+": no such setting or command");
			}
			catch(Exception e)
			{
				// Invoke wraps a member's exception in another exception, so the inner message is
				// shown when there is one.
				Console.WriteLine(args[i]+": "+(e.InnerException??e).Message);
			}
		}

		// A plug-in that is a Control is shown in a form sized to the control. Application.Run
		// blocks until that form is closed.
		Control control=plugin as Control;
		if(control!=null)
		{
			Form form=new Form();
			form.Text=args[1];
			form.ClientSize=control.Size;
			control.Dock=DockStyle.Fill;
			form.Controls.Add(control);
			Application.Run(form);
		}
		return 0;
	}

	// Prints a value, or a list one item a line.
	static void Print(string name,object value)
	{
		// A string is enumerable as its characters, so strings are excluded here and printed
		// whole.
		if(value is string || !(value is IEnumerable))
		{
			Console.WriteLine(name+" = "+value);
			return;
		}
		Console.WriteLine(name+":");
		foreach(object item in (IEnumerable)value) Console.WriteLine("  "+item);
	}
}
