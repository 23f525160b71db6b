/*
 * A calendar user control that plugs into a host through ITTSneoPlugin. The host hands over its
 * support object via SetTTSClass, and each later date change in the calendar raises a host event
 * whose name is the control's name plus a fixed suffix. The attributed properties map straight
 * onto the calendar's selection start and the control's back color. SetTTSClass must be called
 * before the first date change, since the handler uses the stored support object.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using TTSneo.Plugin;

namespace TorsaVex.TTSControlVB
{
    public class PluginClass : UserControl, ITTSneoPlugin
    {
        private TTSneoSupport TTSneo;

        [AccessedThroughProperty("MonthCalendar1")]
        private MonthCalendar _MonthCalendar1;

        internal virtual MonthCalendar MonthCalendar1
        {
            [DebuggerNonUserCode]
            get
            {
                return _MonthCalendar1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                // A freshly built delegate still compares equal to the earlier one (same target
                // and method), so the removal below detaches the old calendar's subscription.
                DateRangeEventHandler handler = new DateRangeEventHandler(MonthCalendar1_DateChanged);
                if (_MonthCalendar1 != null)
                {
                    _MonthCalendar1.DateChanged -= handler;
                }
                _MonthCalendar1 = value;
                if (_MonthCalendar1 != null)
                {
                    _MonthCalendar1.DateChanged += handler;
                }
            }
        }

        public PluginClass()
        {
            base.Load += PluginClass_Load;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.MonthCalendar1 = new MonthCalendar();
            base.SuspendLayout();


            this.MonthCalendar1.Location = new Point(8, 8);
            this.MonthCalendar1.Name = "MonthCalendar1";
            this.MonthCalendar1.TabIndex = 0;
    
            base.ClientSize = new Size(152, 160);
            base.Controls.Add(this.MonthCalendar1);
            base.Name = "PluginClass";
            base.ResumeLayout(false);
        }

        private void PluginClass_Load(object sender, EventArgs e)
        {
        }

        [設定項目Attribute("選択の日")]
        public DateTime 選択の日
        {
            get
            {
                // Reads only the start of the selected range; the end is ignored.
                return MonthCalendar1.SelectionStart;
            }
            set
            {
                MonthCalendar1.SelectionStart = value;
            }
        }

        [設定項目Attribute("背景色")]
        public Color 背景色
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }

        [命令Attribute("命令"), 助詞Attribute("を"), 助詞Attribute("", true)]
        public void 命令(PramInfo pram)
        {
            // Shows the argument stored under the "を" key, converted to a string.
            MessageBox.Show(Conversions.ToString(pram["を"]));
        }

        private void MonthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            // The event name is built at each change, so it follows later changes to ControlName.
            TTSneo.CallEvent(TTSneo.ControlName + "の日付が変わる");
        }

        public void SetTTSClass(TTSneoSupport ttsneo)
        {
            this.TTSneo = ttsneo;
        }
    }
}
