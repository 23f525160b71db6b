/*
 * Plugin class with a string setting and a command that shows, in a message box, the argument
 * given with the particle "を"; the host's support object is kept in a field.
 */
using System.Windows.Forms;
using TTSneo.Plugin;

namespace TorsaVex.TTSLibraryCS
{
    /// <summary>
    /// TTSneoプラグイン用クラス。
    /// </summary>
    public class PluginClass : ITTSneoPlugin
    {
        private TTSneoSupport ttsneo;

        [設定項目("設定項目")]
        public string 設定項目
        {
            get { return setting; }
            set { setting = value; }
        }

        [命令("命令")]
        [助詞("を"), 助詞("", true)]
        public void 命令(PramInfo pram)
        {
            // The argument is read by its particle key "を" and turned into text for display.
            MessageBox.Show(System.Convert.ToString(pram["を"]));
        }

        public void SetTTSClass(TTSneoSupport ttsneo)
        {
            this.ttsneo = ttsneo;
        }

        /// <summary>
        /// The getter returns this initial value until the setter is called.
        /// </summary>
        private string setting = "TTSneo!";
    }
}
