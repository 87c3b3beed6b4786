using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// One search/filter tag in TabSearchListControl's bar: the condition text (cut to TextShowLen characters) and a
    /// close mark that raises Close with the tag's TabIndex.
    /// </summary>
    public class TabSearchLabel : FlowLayoutPanel
    {
        public delegate void TabControlCloseEventHandler(object sender, TabControlCloseEventArgs e);

        /// <summary>Characters a tag shows; TabSearchListControl shares one length among all tags.</summary>
        public static int TextShowLen = 20;

        private readonly Label lbText = new Label();
        private readonly Label lbClose = new Label();
        private string text = string.Empty;

        public TabSearchLabel()
        {
            AutoSize = true;
            WrapContents = false;
            Margin = new Padding(3, 2, 3, 2);
            lbText.AutoSize = true;
            lbText.Margin = new Padding(0);
            lbClose.AutoSize = true;
            lbClose.Margin = new Padding(0);
            lbClose.Text = "×";
            lbClose.Cursor = Cursors.Hand;
            lbClose.ForeColor = Color.Gray;
            lbClose.Click += (s, e) => Close?.Invoke(this, new TabControlCloseEventArgs(TabIndex));
            Controls.Add(lbText);
            Controls.Add(lbClose);
        }

        public event TabControlCloseEventHandler Close;

        /// <summary>The key of the tag in the search bar's dictionary.</summary>
        public string LableShowName { get; set; }

        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                lbText.Text = TextShowLen > 0 && text.Length > TextShowLen ? text.Substring(0, TextShowLen) + "..." : text;
                new ToolTip().SetToolTip(lbText, text);
            }
        }
    }

    public class TabControlCloseEventArgs : EventArgs
    {
        public TabControlCloseEventArgs(int tabIndex)
        {
            this.tabIndex = tabIndex;
        }

        public int tabIndex;
    }
}
