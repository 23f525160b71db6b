/*
 * Lists network names for the TTSneo plugin host: domain names exposed as a setting, and computer
 * and shared-folder names exposed as commands. Each list builds a ServerEnum over global-network
 * disk resources that differs only in its display type. It copies the enumerated names, in
 * enumeration order, into an array sized by that enumerator's Count. SetTTSClass stores the host's
 * support object.
 */
using TTSneo.Plugin;
using System.Windows.Forms;

namespace TTSneo.netExtra
{
    public class Network : ITTSneoPlugin
    {
        private TTSneoSupport ttssupport;

        public Network()
        {
        }

        #region ITTSneoPlugin メンバ

        [設定項目("ドメイン一覧")]
        internal string[] ドメイン一覧
        {
            get
            {
                // The Domain display type makes the enumeration yield domain names rather than
                // server or share names.
                ServerEnum se = new ServerEnum(ResourceScope.GlobalNet, ResourceType.Disk, ResourceUsage.All, ResourceDisplayType.Domain);

                // The array length is taken from Count before enumerating, and cnt marks the next
                // free slot as names are copied.
                string[] DomainList = new string[se.Count];

                int cnt = 0;
                foreach (string DomainName in se)
                {
                    DomainList[cnt++] = DomainName;
                }

                return DomainList;
            }
        }

        [命令("コンピュータ一覧")]
        internal string[] GetServersName()
        {
            // The Server display type yields computer names, which are then copied in the same way
            // as the domain list.
            ServerEnum se = new ServerEnum(ResourceScope.GlobalNet, ResourceType.Disk, ResourceUsage.All, ResourceDisplayType.Server);

            string[] ServersList = new string[se.Count];

            int cnt = 0;
            foreach (string ServerName in se)
            {
                 ServersList[cnt++] = ServerName;
            }

            return ServersList;
        }

        [命令("共有フォルダ一覧")]
        internal string[] GetSharedPaths()
        {
            // The Share display type yields shared-folder names instead of servers or domains.
            ServerEnum se = new ServerEnum(ResourceScope.GlobalNet, ResourceType.Disk, ResourceUsage.All, ResourceDisplayType.Share);

            string[] ShareNames = new string[se.Count];

            int cnt = 0;
            foreach (string SharedName in se)
            {
                ShareNames[cnt++] = SharedName;
            }

            return ShareNames;
        }

        public void SetTTSClass(TTSneoSupport ttsneo)
        {
            ttssupport = ttsneo;
        }
        #endregion
    }
}
