using System;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Plain multi-line text box (no rich text) filling a user control; OnTextChanged tells of
    /// every change of its text.
    /// </summary>
    public class NoRichTextBoxUC : UserControl
    {
        private readonly TextBox textBox = new TextBox();

        public event EventHandler OnTextChanged;

        public NoRichTextBoxUC()
        {
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += (s, e) =>
            {
                if (OnTextChanged != null) OnTextChanged(this, e);
            };
            Controls.Add(textBox);
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public string[] Lines
        {
            get { return textBox.Lines; }
            set { textBox.Lines = value; }
        }

        public int SelectionStart
        {
            get { return textBox.SelectionStart; }
            set { textBox.SelectionStart = value; }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            textBox.BackColor = BackColor;
            base.OnBackColorChanged(e);
        }
    }
}
