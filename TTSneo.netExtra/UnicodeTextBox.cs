/*
 * Wraps a single text box in a user control that also acts as a TTSneo plugin. The box is docked
 * to fill the control, so it resizes with it. SetTTSClass keeps the support object the host passes
 * in.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TTSneo.Plugin;

namespace TTSneo.netExtra
{
    public class UnicodeTextBox : System.Windows.Forms.UserControl, ITTSneoPlugin
    {
        private System.Windows.Forms.TextBox textBox1;
        private TTSneoSupport ttssupport;
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public UnicodeTextBox()
        {
            InitializeComponent();
       }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Container-owned components are released only on explicit disposal, not when called
            // from a finalizer.
            if( disposing )
            {
                // components stays null unless the designer adds container-owned parts, so it is
                // checked before use.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 19);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "";
            // 
            // UnicodeTextBox
            // 
            this.Controls.Add(this.textBox1);
            this.Name = "UnicodeTextBox";
            this.ResumeLayout(false);

        }
        #endregion

        #region ITTSneoPlugin メンバ
        public void SetTTSClass(TTSneoSupport ttsneo)
        {
            ttssupport = ttsneo;
        }
        #endregion
    }
}
