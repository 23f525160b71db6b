using System;
using System.Collections;
using System.Reflection;

namespace TTSneo.Plugin
{
	/// <summary>
	/// DLL読み込み用
	/// </summary>
	public sealed class Support
	{
		//ファイル読み込み用バイト配列
		private byte[] bs;

		/// <summary>
		/// DLL読み込み用
		/// </summary>
		/// <param name="a">DLL</param>
		/// <param name="n">クラス名</param>
		/// <param name="ad">ドメイン</param>
		/// <returns></returns>
		public object Load(ArrayList a,string n,System.AppDomain ad)
		{
			// The list must hold only boxed bytes; any other element type makes ToArray throw.
			bs=(byte[])a.ToArray(typeof(byte));

			Assembly MyAssembly=ad.Load(bs);
            // One static handler serves every load; removing it first keeps a single copy in the domain.
            ad.AssemblyResolve -= new ResolveEventHandler( MyResolver);
            ad.AssemblyResolve += new ResolveEventHandler( MyResolver);

			return MyAssembly.CreateInstance(n);
		}

		/// <summary>
		/// デバック用
		/// </summary>
		/// <param name="f">DLLファイル名 本体と同じフォルダにいること</param>
		/// <param name="n">クラス名</param>
		/// <returns></returns>
		public object Load(string f,string n)
		{
			// LoadFrom resolves a relative name against the current directory, not against this
			// assembly.
			Assembly MyAssembly=Assembly.LoadFrom(f);
			return MyAssembly.CreateInstance(n);
		}

        private static Assembly MyResolver(Object sender, ResolveEventArgs args) 
        {
            // Only a failed lookup of this SDK's own name resolves to this SDK assembly.
            if(new AssemblyName(args.Name).Name!=typeof(Support).Assembly.GetName().Name) return null;
            return typeof(Support).Assembly; 
        }
	
	}
}
