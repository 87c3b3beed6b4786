using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.UrlTrace;

namespace Melrorix.Windows
{
    /// <summary>
    /// Step 1 of 链接自助解析: the conversion URLs ("转化URL,转化个数" a line, pasted or from a CSV
    /// file) and the names of the URL parameters that carry the keyword id and the idea id.
    /// NextChanged tells whether there is something to resolve.
    /// </summary>
    public partial class UrlResolveStepImportControl : UserControl
    {
        public event EventHandler<NextChangedEventArgs> NextChanged;

        public UrlResolveStepImportControl()
        {
            InitializeComponent();
            AbsoluteFileName = string.Empty;
        }

        /// <summary> 粘贴的行, each line's CSV fields joined with "♥" as the file import joins them </summary>
        public List<string> UrlInputs
        {
            get { return tbUrls.Lines.Where(l => l.Trim().Length > 0).Select(l => string.Join("♥", ReadCSVBase.GetReadLine(l))).ToList(); }
        }

        public int AddLineNum
        {
            get { return UrlInputs.Count; }
        }

        /// <summary> 导入文件的全路径（未选为空） </summary>
        public string AbsoluteFileName { get; private set; }

        public string ShowFileName
        {
            get { return string.IsNullOrEmpty(AbsoluteFileName) ? string.Empty : Path.GetFileName(AbsoluteFileName); }
        }

        public string KeywordHit
        {
            get { return tbKeywordHit.Text.Trim(); }
        }

        public string IdeaHit
        {
            get { return tbIdeaHit.Text.Trim(); }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "csv file(*.csv)|*.csv";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AbsoluteFileName = dlg.FileName;
                lbFileName.Text = ShowFileName;
                Input_Changed(sender, e);
            }
        }

        private void Input_Changed(object sender, EventArgs e)
        {
            if (NextChanged != null)
            {
                NextChanged(this, new NextChangedEventArgs((AddLineNum > 0 || ShowFileName.Length > 0) && KeywordHit.Length > 0 && IdeaHit.Length > 0));
            }
        }
    }
}
