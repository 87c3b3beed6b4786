/*
 * Keeps a dictionary of labelled search entries and shows each entry as a closable TabSearchLabel
 * in a flow panel, next to a delete icon and an optional extra control. Two keys are special: the
 * filter-condition key and the search-word key, whose values are mirrored to the main form and the
 * search bar. Every other key is an ordinary filter, and at most six of those can be added.
 * UpdateControl, RemoveControl, UpdateFilters and ClearFilters edit only the dictionary, and
 * UpdateSearchTabControls then rebuilds the labels from it, fitting their text to the available
 * width. Closing a label removes its entry and then either resets the matching search state or
 * raises CloseLabel, which the delete icon also raises for the whole list.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// 搜索条件Tab,在主页面左上角区域搜索条件显示区域控件
    /// </summary>
    public class TabSearchListControl : UserControl
    {
        private const string SEARCH_TIP = "筛选条件";
        private const string SEARCH_CI_TIP = "搜索词";
        /// <summary>
        /// Sentinel value: assigning it to SearchCondition removes the filter-condition entry
        /// instead of storing it, and the Close handler writes it back to the main form to mean no
        /// condition.
        /// </summary>
        private const string ALL_TIP = "全部物料";

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Separator that is visible only while an extend control is attached; its visibility also
        /// reserves width in both text-length calculations.
        /// </summary>
        private Label lbLine;

        /// <summary>
        /// 搜索条Tab显示 label 列表 Key(展示面文字):Value(Tabcontrol里的文字)
        /// </summary>
        public Dictionary<string, string> ShowNameTextDic
        {
            get 
            {
                return showNameTextDic;
            }
            set
            {
                // A null assignment becomes an empty dictionary, so the other members can
                // enumerate showNameTextDic without a null check.
                if (value == null)
                {
                    showNameTextDic = new Dictionary<string, string>();
                }
                else
                {
                    // The caller's dictionary is kept by reference, so later edits made here also
                    // change it.
                    showNameTextDic = value;
                }
            }
        }
     
        Dictionary<string, string> showNameTextDic = new Dictionary<string, string>();

        /// <summary>
        /// The single optional control placed in table column 6 by AddTabSearchControl; it is null
        /// when none is attached.
        /// </summary>
        private Control extendControl = null;

        public string SearchCondition
        {
            get
            {                
                // Reads the displayed labels, not the dictionary, so a value assigned through the
                // setter shows up here only after UpdateSearchTabControls rebuilds them; every
                // child of the panel is cast to TabSearchLabel.
                int count = this.flowLayoutPanel1.Controls.Count;
                if (count > 0)
                {
                    foreach (Control c in this.flowLayoutPanel1.Controls)
                    {
                        TabSearchLabel tabLabel = (TabSearchLabel)c;
                        if (tabLabel.LableShowName == SEARCH_TIP)
                        {
                            return tabLabel.Text;
                        }
                    }
                }
                // Returns empty when no displayed label carries the filter-condition key.
                return string.Empty;
            }
            set
            {
                // Any value other than ALL_TIP is stored under the filter-condition key, while
                // ALL_TIP removes that entry.
                if (value != ALL_TIP)
                {
                    this.UpdateControl(SEARCH_TIP, value.ToString());
                }
                else
                {
                    this.RemoveControl(SEARCH_TIP);
                }
            }
        }

        public string SearchText
        {
            get
            {
                int count = this.flowLayoutPanel1.Controls.Count;
                if (count > 0)
                {
                    foreach (Control c in this.flowLayoutPanel1.Controls)
                    {
                        TabSearchLabel tabLabel = (TabSearchLabel)c;
                        if (tabLabel.LableShowName == SEARCH_CI_TIP)
                        {
                            return tabLabel.Text;
                        }
                    }
                }
                return string.Empty;
            }
            set
            {
                // Null or empty text removes the search-word entry instead of storing an empty
                // one.
                if (!string.IsNullOrEmpty(value))
                {
                    this.UpdateControl(SEARCH_CI_TIP, value.ToString());
                }
                else
                {
                    this.RemoveControl(SEARCH_CI_TIP);
                }
            }
        }

        /// <summary>
        /// Counts only ordinary filter entries and leaves out the two special keys; UpdateControl
        /// compares this count against its limit of six.
        /// </summary>
        public int TabCount
        {
            get
            {
                int count = 0;
                foreach (var item in showNameTextDic)
                {
                    if (item.Key != SEARCH_CI_TIP && item.Key != SEARCH_TIP)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        public TabSearchListControl()
        {
            this.InitializeComponent();
            // Every label added to the panel gets its Close handler through ControlAdded, and each
            // resize recomputes how many characters a label may show.
            this.flowLayoutPanel1.ControlAdded += new ControlEventHandler(flowLayoutPanel1_ControlAdded);
            SizeChanged += new EventHandler(TabSearchListControl_SizeChanged);
        }
        /// <summary>
        /// ClearExtendControl
        /// </summary>
        public void ClearExtendControl()
        {
            // Hiding the separator also stops both width calculations from reserving room for it.
            lbLine.Visible = false;
            // 清除存在的控件
            if (extendControl != null)
            {
                tableLayoutPanel1.Controls.Remove(extendControl);
                extendControl = null;
            }
        }
        /// <summary>
        /// 更新搜索条件标签
        /// </summary>
        public void UpdateSearchTabControls()
        {
            // The labels are rebuilt from scratch: the old ones are disposed, and one new label
            // per dictionary entry is added.
            this.ClearLabels();
            int showFilterWidth = 0;
            int filterTxtWidth = 0;
            int count = this.showNameTextDic.Count;
            // This first pass builds labels only to measure them and never adds them to the panel;
            // filterTxtWidth sums their widths and showFilterWidth also adds their left and right
            // margins, so the difference is the total margin.
            foreach (var item in this.showNameTextDic)
            {
                TabSearchLabel tabLabel = new TabSearchLabel();
                tabLabel.LableShowName = item.Key;
                tabLabel.Text = item.Value;
                filterTxtWidth += tabLabel.Width;
                showFilterWidth += tabLabel.Width + tabLabel.Margin.Left + tabLabel.Margin.Right;
            }
            // With no entries the panel is only emptied; because no label is added, ControlAdded
            // does not run and visibility is left unchanged.
            if (count > 0)
            {
                SizeF sizef;
                // The width of one CJK character in the control's font, plus 1 and truncated, is
                // the unit that turns pixels into a character count.
                using (Graphics g = this.CreateGraphics())
                {
                    sizef = g.MeasureString("测", this.Font);
                }
                // lbLine is visible only between AddTabSearchControl and ClearExtendControl, so
                // the fixed 175 is subtracted only while an extend control is shown.
                int lineWidth = this.lbLine.Visible ? 175 : 0;
                // The pixels left after margins, icon and reserve are split evenly per entry with
                // integer division, converted to characters, and reduced by one. Example: Width
                // 600, three labels with 6 px of margin each (18), icon 17, no separator gives
                // 565; 565/3 = 188; a 12.4 px character gives a unit of 13; 188/13 = 14; minus 1
                // gives 13. TextShowLen is static, so the value is shared by every label.
                TabSearchLabel.TextShowLen = (int)((this.Width - (showFilterWidth - filterTxtWidth) - this.pictureBox1.Width - lineWidth) / count / (int)(sizef.Width + 1)) - 1;
                // The displayed labels are created only after TextShowLen is set; each Add fires
                // ControlAdded, which hooks Close and updates visibility.
                foreach (var item in this.showNameTextDic)
                {
                    TabSearchLabel tabLabel = new TabSearchLabel();
                    tabLabel.LableShowName = item.Key;
                    tabLabel.Text = item.Value;
                    this.flowLayoutPanel1.Controls.Add(tabLabel);
                }
            }
        }
        /// <summary>
        /// Removes the tag labels and disposes them, so their handles and Close subscriptions go with them. The
        /// callers rebuild through BeginInvoke, so a label is never disposed inside its own click.
        /// </summary>
        private void ClearLabels()
        {
            // The children are copied out first because Clear empties the collection before they
            // are disposed.
            Control[] labels = new Control[this.flowLayoutPanel1.Controls.Count];
            this.flowLayoutPanel1.Controls.CopyTo(labels, 0);
            this.flowLayoutPanel1.Controls.Clear();
            foreach (Control label in labels)
            {
                label.Dispose();
            }
        }
        /// <summary>
        /// AddTabSearchControl
        /// </summary>
        public void AddTabSearchControl(Control control)
        {
            // Only one extend control can be attached; later calls are ignored until
            // ClearExtendControl removes it.
            if (extendControl != null)
            {
                return;
            }
            lbLine.Visible = true;
            extendControl = control;
            // Column 6 is the last column of the seven-column table, after the flow panel, the
            // icon and the separator.
            this.tableLayoutPanel1.Controls.Add(control, 6, 0);
        }
        /// <summary>
        /// 展示状态控制
        /// </summary>
        private void Show()
        {
            // Visibility follows the number of labels in the panel, not the number of dictionary
            // entries.
            if (this.flowLayoutPanel1.Controls.Count == 0)
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
            }
        }
        /// <summary>
        /// 移除搜索条件Canel按钮
        /// </summary>
        private void RemoveSearchConditionButton()
        {
            MyApplication.C_Search.SetCommboBoxSelected(SearchConType.筛选客户);
        }
        /// <summary>
        /// 移除搜索关键字CancelButton
        /// </summary>
        private void RemoveSearchTextButton()
        {
            // The reset handler is called directly, with a new object as sender and empty event
            // args.
            MyApplication.C_Search.ResetSearchText(new object(), new EventArgs());
        }

        /// <summary>
        /// something has been cancel
        /// </summary>
        public event SearchListCloseEventHandler CloseLabel;
        /// <summary>
        /// 添加Control
        /// </summary>
        private void flowLayoutPanel1_ControlAdded(object sender, ControlEventArgs e)
        {
            if (flowLayoutPanel1.Controls.Count == 0)
            {
                return;
            }
            // Controls.Add appends, so the last child is the control that was just added; only a
            // TabSearchLabel gets the Close handler.
            int lastIndex = flowLayoutPanel1.Controls.Count;
            if (flowLayoutPanel1.Controls[lastIndex - 1] is TabSearchLabel)
            {
                ((TabSearchLabel)flowLayoutPanel1.Controls[lastIndex - 1]).Close += new TabSearchLabel.TabControlCloseEventHandler(tabSearchLabel_Close);
            }

            Show();
        }

        /// <summary>
        /// 移除Control
        /// </summary>
        void tabSearchLabel_Close(object sender, TabControlCloseEventArgs e)
        {
            int count = flowLayoutPanel1.Controls.Count;
            // Labels are renumbered so that each TabIndex equals the label's position in the
            // panel, which lets e.tabIndex index Controls below.
            for (int i = 0; i < count; i++)
            {
                flowLayoutPanel1.Controls[i].TabIndex = i;
            }
            if (count > 0)
            {
                string text = ((TabSearchLabel)sender).LableShowName;
                MyCommonArgs myCommonArgs = new MyCommonArgs();
                myCommonArgs.Obj = text;
                // The entry to remove is taken from the label at e.tabIndex, while the branches
                // below use the sender's name; RemoveControl edits only the dictionary and
                // visibility.
                this.RemoveControl(((TabSearchLabel)flowLayoutPanel1.Controls[e.tabIndex]).LableShowName);
                // Closing the filter-condition label resets the search combo and tells the main
                // form that there is no condition.
                if (text == SEARCH_TIP)
                {
                    this.RemoveSearchConditionButton();
                    MyApplication.C_MainForm.SearchCondition = ALL_TIP;
                }
                else if (text == SEARCH_CI_TIP)
                {
                    // Closing the search-word label clears the main form's text, resets the search
                    // box and calls MyApplication.Loading.
                    MyApplication.C_MainForm.SearchText = string.Empty;
                    this.RemoveSearchTextButton();
                    MyApplication.Loading();
                }
                else if (text != SEARCH_TIP && text != SEARCH_CI_TIP)
                {
                    // Ordinary filters are reported to subscribers with IsAllClose false and the
                    // label's key.
                    if (CloseLabel != null)
                    {
                        this.CloseLabel(sender, new SearchListCloseEventArgs(false, text));
                    }
                }
            }
        }
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        private void TabSearchListControl_Close(object sender, EventArgs e)
        {
            // Raised by a click on the delete icon; IsAllClose true with an empty name means the
            // whole list was closed.
            if (CloseLabel != null)
            {
                this.CloseLabel(sender, new SearchListCloseEventArgs(true, string.Empty));
            }
        }

        /// <summary>
        /// 根据展示区域范围重设显示文字长度
        /// </summary>
        private void TabSearchListControl_SizeChanged(object sender, EventArgs e)
        {
            // Unlike UpdateSearchTabControls, this measures the labels actually in the panel, and
            // any child that is not a label counts its full width as taken.
            int showFilterWidth = 0;
            int filterTxtWidth = 0;
            int count = 0;
            foreach (Control c in this.flowLayoutPanel1.Controls)
            {
                TabSearchLabel tabLabel = c as TabSearchLabel;
                if (tabLabel != null)
                {
                    filterTxtWidth += tabLabel.Width;
                    count++;
                }
                showFilterWidth += c.Width + c.Margin.Left + c.Margin.Right;
            }

            int lineWidth = this.lbLine.Visible ? 175 : 0;
            int width = this.Width - (showFilterWidth - filterTxtWidth) - this.pictureBox1.Width - lineWidth;
            // With no labels in the panel, TextShowLen keeps its previous value.
            if (count > 0)
            {
                SizeF sizef;
                using (Graphics g = this.CreateGraphics())
                {
                    sizef = g.MeasureString("测", this.Font);
                }
                TabSearchLabel.TextShowLen = (int)(width / count / (int)(sizef.Width + 1)) - 1;
                foreach (Control c in this.flowLayoutPanel1.Controls)
                {
                    TabSearchLabel tabLabel = c as TabSearchLabel;
                    if (tabLabel != null)
                    {
                        // Assigning the unchanged text runs each label's Text setter again after
                        // TextShowLen has been updated.
                        tabLabel.Text = tabLabel.Text;
                    }
                }
            }    
        }

        /// <summary>
        /// SearchListCloseEventHandler
        /// </summary>
        public delegate void SearchListCloseEventHandler(object sender, SearchListCloseEventArgs e);

        /// <summary>
        /// Hide
        /// </summary>
        public void Hide()
        {
            this.Visible = false;
        }

        /// <summary>
        /// UpdateControl,没有则添加,已有则更新文本值
        /// </summary>
        public bool UpdateControl(string name, string text)
        {
            // A new ordinary key is refused once six ordinary filters exist: a modal FilterMoreTip
            // is shown and false is returned. The special keys and keys already present are always
            // accepted; for example, with six filters, setting the search word or changing an
            // existing filter's text still returns true.
            if (TabCount >= 6 && name != SEARCH_CI_TIP && name != SEARCH_TIP && !showNameTextDic.ContainsKey(name))
            {
                FilterMoreTip tip = new FilterMoreTip();
                tip.ShowDialog();
                return false;
            }
            else
            {
                if (showNameTextDic.ContainsKey(name))
                {
                    showNameTextDic[name] = text;
                }
                else
                {
                    showNameTextDic.Add(name, text);
                }

                return true;
            }
        }

        public void UpdateFilters(Dictionary<string, string> nameValueDic)
        {
            // Kept entries are those named in nameValueDic plus the two special ones; every pair
            // from nameValueDic then overwrites or adds. An ordinary key absent from nameValueDic
            // is dropped, and the six-filter limit is not checked here.
            var aFilterKeyValues = new Dictionary<string, string>();
            foreach (var item in this.showNameTextDic)
            {
                if (nameValueDic.ContainsKey(item.Key) || item.Key.Equals(SEARCH_CI_TIP) || item.Key.Equals(SEARCH_TIP))
                {
                    aFilterKeyValues.Add(item.Key, item.Value);
                }
            }
            foreach (var item in nameValueDic)
            {
                if (aFilterKeyValues.ContainsKey(item.Key))
                {
                    aFilterKeyValues[item.Key] = item.Value;
                }
                else
                {
                    aFilterKeyValues.Add(item.Key, item.Value);
                }
            }
            this.showNameTextDic = aFilterKeyValues;
        }

        /// <summary>
        /// 移除name的TabControl，没有的也不移除
        /// </summary>
        public void RemoveControl(string name)
        {
            if (showNameTextDic.ContainsKey(name))
            {
                showNameTextDic.Remove(name);
            }
            // Visibility is recomputed even when name was absent: an empty dictionary hides the
            // control, and otherwise Show decides by the label count.
            if (showNameTextDic.Count == 0)
            {
                this.Hide();
                return;
            }
            else
            {
                this.Show();
            }
        }

        public void ClearFilters()
        {
            // Keys are collected first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException; only ordinary filters are removed, and the special
            // entries remain.
            List<string> labels = new List<string>();
            foreach (var item in this.showNameTextDic)
            {
                if (item.Key != SEARCH_TIP && item.Key != SEARCH_CI_TIP)
                {
                    labels.Add(item.Key);
                }
            }
            foreach (var item in labels)
            {
                if (showNameTextDic.ContainsKey(item))
                {
                    showNameTextDic.Remove(item);
                }
            }
            if (showNameTextDic.Count == 0)
            {
                this.Hide();
                return;
            }
            else
            {
                this.Show();
            }
        }

        /// <summary>
        /// Disposes the labels, detaches the extend control and empties the dictionary, then sets
        /// the search bar and main form back to no condition and no search text.
        /// </summary>
        public void ClearUi()
        {
            this.Hide();
            this.ClearLabels();
            this.ClearExtendControl();
            this.showNameTextDic.Clear();
            // IsOnlyResetText is set before RemoveSearchTextButton calls ResetSearchText.
            MyApplication.C_Search.IsOnlyResetText = true;
            this.RemoveSearchConditionButton();
            this.RemoveSearchTextButton();
            MyApplication.C_MainForm.SearchCondition = ALL_TIP;
            MyApplication.C_MainForm.SearchText = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a one-row, seven-column table: the flow panel in column 0, the delete icon in
        /// 2, the separator in 4 and room for the extend control in 6, with 10 px absolute spacer
        /// columns between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBox1 = new PictureBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.lbLine = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = Color.FromArgb(217, 231, 242);
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbLine, 4, 0);
            this.tableLayoutPanel1.Location = new Point(0, 4);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(27, 18);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Melrorix.Windows.Properties.Resources.deleteSearch;
            this.pictureBox1.Location = new Point(10, 0);
            this.pictureBox1.Margin = new Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(17, 18);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.TabSearchListControl_Close);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = Color.FromArgb(217, 231, 242);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Margin = new Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(1, 18);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // lbLine
            // 
            this.lbLine.BackColor = Color.FromArgb(166, 180, 180);
            this.lbLine.Location = new Point(370, 3);
            this.lbLine.Name = "label5";
            this.lbLine.Size = new Size(1, 18);
            this.lbLine.TabIndex = 23;
            this.lbLine.Visible = false;
            // 
            // TabSearchListControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(217, 231, 242);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(0);
            this.Name = "TabSearchListControl";
            this.Size = new Size(150, 20);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Carries the outcome of a close: IsAllClose true with an empty LabelName for the delete icon,
    /// or false with the closed filter's key.
    /// </summary>
    public class SearchListCloseEventArgs : EventArgs
    {
        private string labelname = string.Empty;
        public string LabelName
        { 
            get { return labelname; } 
        }

        private bool isAllClose;
        public bool IsAllClose 
        { 
            get { return isAllClose; } 
        }

        public SearchListCloseEventArgs(bool isAllClose, string labelname)
        {
            this.isAllClose = isAllClose;
            this.labelname = labelname;
        }
    }
}
