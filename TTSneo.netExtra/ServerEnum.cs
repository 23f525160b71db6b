/*
 * Collects the remote names of network resources of one display type by walking the Windows
 * network tree through the mpr.dll enumeration functions. The constructor starts the walk at the
 * top with a null container. Enumerate opens a handle on a container and reads its entries one
 * buffer at a time. It keeps the remote name of each entry whose display type matches, and walks
 * down into any entry marked as a container before it reads the next entry. All names are gathered
 * once, at construction, and Count and GetEnumerator only read that list.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace TTSneo.netExtra
{
    public enum ResourceScope { GlobalNet = 2 }
    public enum ResourceType { Disk = 1 }
    public enum ResourceUsage { All = 0x13 }
    public enum ResourceDisplayType { Domain = 1, Server = 2, Share = 3 }

    /// <summary>
    /// ネットワーク上の資源のうち、指定した表示種別のリモート名を列挙する
    /// </summary>
    public class ServerEnum : IEnumerable
    {
        private const int RESOURCEUSAGE_CONTAINER = 2;
        private const int BUFFER_SIZE = 16384;

        /// <summary>
        /// The entries are read straight out of the native buffer, so the field order and types
        /// must match the native layout. CharSet.Auto matches the DllImports, so strings are
        /// marshalled in the same width both ways.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetOpenEnum(ResourceScope dwScope, ResourceType dwType, ResourceUsage dwUsage, NETRESOURCE lpNetResource, out IntPtr lphEnum);

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetEnumResource(IntPtr hEnum, ref int lpcCount, IntPtr lpBuffer, ref int lpBufferSize);

        [DllImport("mpr.dll")]
        private static extern int WNetCloseEnum(IntPtr hEnum);

        /// <summary>
        /// Names are kept in the order the depth-first walk finds them, and duplicates are kept.
        /// </summary>
        private ArrayList names = new ArrayList();

        public ServerEnum(ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType)
        {
            Enumerate(scope, type, usage, displayType, null);
        }

        // Walks one container, and every container under it, keeping the matching remote names.
        private void Enumerate(ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType, NETRESOURCE container)
        {
            IntPtr handle;
            // A failed open gives nothing from this container and raises no error, so a failure at
            // the top leaves the list empty.
            if (WNetOpenEnum(scope, type, usage, container, out handle) != 0)
                return;

            // One 16384-byte buffer and one handle are open for each level of the recursion, and
            // both are released in the finally block.
            IntPtr buffer = Marshal.AllocHGlobal(BUFFER_SIZE);
            try
            {
                while (true)
                {
                    // Both values are reset on each pass because the call overwrites them. A count
                    // of -1 asks for as many entries as fit in the buffer.
                    int count = -1, size = BUFFER_SIZE;
                    // Any nonzero result ends this container's loop, whether the entries ran out
                    // or the call failed.
                    if (WNetEnumResource(handle, ref count, buffer, ref size) != 0)
                        break;
                    for (int i = 0; i < count; i++)
                    {
                        NETRESOURCE nr = new NETRESOURCE();
                        // Entries lie back to back in the buffer. With 64-bit pointers each entry
                        // is 4 ints plus 4 pointers, which is 48 bytes, so entry 2 starts at
                        // buffer+96. PtrToStructure copies the strings into managed strings before
                        // the buffer is reused.
                        Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * Marshal.SizeOf(nr)), nr);
                        if (nr.dwDisplayType == (int)displayType)
                            names.Add(nr.lpRemoteName);
                        // The entry just read is passed as the container to open, so its children
                        // are listed before its siblings.
                        if ((nr.dwUsage & RESOURCEUSAGE_CONTAINER) == RESOURCEUSAGE_CONTAINER)
                            Enumerate(scope, type, usage, displayType, nr);
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
                WNetCloseEnum(handle);
            }
        }

        public int Count
        {
            get { return names.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return names.GetEnumerator();
        }
    }
}
