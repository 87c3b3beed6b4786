using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Text box that takes BackColorEnter while it has focus and refuses any edit of the user's after
    /// which the text no longer matches Format; a text the code sets (a budget of "50.0", 不限定额度)
    /// is shown as given. Leaving it empty puts DefaultValue back.
    /// </summary>
    public class MyTextBox : MyBaseTextBox
    {
        public enum ValidataType
        {
            字符串 = 0,
            Regex = 1,
            Url = 2,
            All = 3
        }

        public MyTextBox()
        {
        }

        public MyTextBox(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }

        private Color backColorEnter = Color.FromArgb(180, 220, 255);
        private Color backColorLeave;
        private string lastValidText = string.Empty;
        private bool settingText;

        public Color BackColorEnter
        {
            get { return backColorEnter; }
            set { backColorEnter = value; }
        }

        /// <summary>
        /// Pattern the whole text must match after every edit; empty means any text.
        /// </summary>
        public string Format { get; set; }

        public string FormatOut { get; set; }

        /// <summary>
        /// Put back when the box is left empty; null leaves it empty.
        /// </summary>
        public string DefaultValue { get; set; }

        public ValidataType ValidataFormat { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { settingText = true; try { base.Text = value; } finally { settingText = false; } }
        }

        /// <summary>
        /// Gives the box focus from any thread.
        /// </summary>
        public void Control_Focus()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(() => Focus()));
            else
                Focus();
        }

        protected override void OnEnter(EventArgs e)
        {
            backColorLeave = BackColor;
            BackColor = backColorEnter;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            BackColor = backColorLeave.IsEmpty ? SystemColors.Window : backColorLeave;
            if (Text.Length == 0 && DefaultValue != null)
                Text = DefaultValue;
            base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!settingText && !string.IsNullOrEmpty(Format) && !Regex.IsMatch(Text, Format))
            {
                int caret = Math.Max(0, SelectionStart - (Text.Length - lastValidText.Length));
                Text = lastValidText;
                SelectionStart = Math.Min(caret, Text.Length);
                return;
            }
            lastValidText = Text;
            base.OnTextChanged(e);
        }
    }
}
