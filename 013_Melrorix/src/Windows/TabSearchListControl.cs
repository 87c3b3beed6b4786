/*
 * Shows the active search condition, search term and other filters as a row of TabSearchLabel
 * controls, with a clear-all picture at the end. showNameTextDic holds the name-to-text pairs.
 * UpdateControl, UpdateFilters, RemoveControl and ClearFilters change only that dictionary, so
 * UpdateSearchTabControls must be called afterwards to dispose the old labels and rebuild them
 * from it. The SearchCondition and SearchText getters read the labels in the panel, so they
 * reflect the last rebuild rather than the dictionary. Closing one label removes its entry and
 * then either resets the matching search state in MyApplication or raises CloseLabel; the picture
 * raises CloseLabel with IsAllClose set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    public partial class TabSearchListControl : UserControl
    {
        /// <summary>
        /// Maps each label's display name to its text. The keys "查询条件" and "搜索词" are handled
        /// specially throughout and are not counted against the filter limit.
        /// </summary>
        private Dictionary<string, string> showNameTextDic = new Dictionary<string, string>();

        public Dictionary<string, string> ShowNameTextDic
        {
            get { return showNameTextDic; }
            // A null assignment becomes an empty dictionary, so the loops that enumerate this
            // field never see null.
            set 
            {
                if (value == null)
                {
                    showNameTextDic = new Dictionary<string, string>();
                }
                else { showNameTextDic = value; }
            }
        }

        /// <summary>
        /// 查询条件属性
        /// </summary>
        public string SearchCondition
        {
            // Scans the labels in the panel, not showNameTextDic, so a value stored but not yet
            // rebuilt by UpdateSearchTabControls is not returned. Every panel child is cast to
            // TabSearchLabel.
            get
            {
                //查询条件
                int Count = flowLayoutPanel1.Controls.Count;
                if (Count == 0)
                {
                    return string.Empty;
                }

                foreach (Control c in flowLayoutPanel1.Controls)
                {
                    TabSearchLabel tabSearch = (TabSearchLabel)c;
                    if (tabSearch.LableShowName == "查询条件")
                    {
                        return tabSearch.Text;
                    }
                }
                return string.Empty;
            }
            set
            {
                // "全部物料" counts as no condition and removes the entry instead of storing it. A
                // null value reaches value.ToString() and throws NullReferenceException.
                if (value != "全部物料")
                {
                    this.UpdateControl("查询条件", value.ToString());
                }
                else
                {
                    this.RemoveControl("查询条件");
                }
            }
        }

        /// <summary>
        /// 搜索词属性
        /// </summary>
        public string SearchText
        {
            get
            {
                //搜索词
                int Count = flowLayoutPanel1.Controls.Count;
                if (Count == 0)
                {
                    return string.Empty;
                }
                foreach (Control c in flowLayoutPanel1.Controls)
                {
                    TabSearchLabel tabSearch = (TabSearchLabel)c;
                    if (tabSearch.LableShowName == "搜索词")
                    {
                        return tabSearch.Text;
                    }
                }
                return string.Empty;
            }
            set
            {
                // Null or empty text removes the search-term entry; any other text adds it or
                // replaces it.
                if (!string.IsNullOrEmpty(value))
                {
                    this.UpdateControl("搜索词", value.ToString());
                }
                else
                {
                    this.RemoveControl("搜索词");
                }
            }
        }

        /// <summary>
        /// 筛选条件属性
        /// </summary>
        public int TabCount
        {
            // Counts only the ordinary filters, so {搜索词, 查询条件, Color, Size} gives 2. UpdateControl
            // compares this number with 6.
            get
            {
                int num = 0;
                foreach (KeyValuePair<string, string> k in showNameTextDic)
                {
                    if (k.Key != "搜索词" && k.Key != "查询条件")
                    {
                        num++;
                    }
                }
                return num;
            }
        }

        public TabSearchListControl()
        {
            InitializeComponent();
            // Hooks panel additions so that each new label gets its Close handler and the
            // control's visibility follows. The hook is added after InitializeComponent, while the
            // panel is still empty.
            this.flowLayoutPanel1.ControlAdded += new ControlEventHandler(flowLayoutPanel1_ControlAdded);
            this.SizeChanged += new EventHandler(TabSearchListControl_SizeChanged);
        }

        /// <summary>
        /// 更新控件
        /// </summary>
        public void UpdateSearchTabControls()
        {
            // Copies the children to an array before Clear, because Clear only detaches them. Each
            // one is then disposed.
            Control[] oldLabels = new Control[flowLayoutPanel1.Controls.Count];
            flowLayoutPanel1.Controls.CopyTo(oldLabels, 0);
            flowLayoutPanel1.Controls.Clear();
            foreach (Control oldLabel in oldLabels)
            {
                oldLabel.Dispose();
            }
            int Width = 0;
            int Width1 = 0;
            int Count=showNameTextDic.Count;
            // The first pass builds throwaway labels only to total their widths. Width1 sums the
            // label widths and Width also adds left and right margins, so Width − Width1 is the
            // total margin. These labels are never added to the panel.
            foreach (KeyValuePair<string, string> k in showNameTextDic)
            {
                TabSearchLabel cr = new TabSearchLabel();
                cr.LableShowName = k.Key;
                cr.Text = k.Value;
                Width1 += cr.Width;
                Width += cr.Width + cr.Margin.Left + cr.Margin.Right;
            }

            if (Count > 0)
            {
                SizeF sizef;
                using (Graphics g = this.CreateGraphics())
                {
                    sizef = g.MeasureString("测", this.Font);
                }
                // Gives the number of characters each label may show. The space left after margins
                // and the clear picture is split evenly per label, then divided by the measured
                // width of one CJK character plus one, truncated, minus one. Example: width 600,
                // margins 18, picture 17, 3 labels, character width 12.3 → 565/3=188, 188/13=14,
                // 14−1=13. All divisions are integer divisions.
                TabSearchLabel.TextShowLen = ((this.Width - (Width - Width1)-pictureBox1.Width) / Count / (int)(sizef.Width + 1)) - 1;
                // The second pass adds the real labels. Each Add raises ControlAdded, which wires
                // the label's Close event and shows this control.
                foreach (KeyValuePair<string, string> k in showNameTextDic)
                {
                    TabSearchLabel tsLabel = new TabSearchLabel();
                    tsLabel.LableShowName = k.Key;
                    tsLabel.Text = k.Value;
                    flowLayoutPanel1.Controls.Add(tsLabel);
                }
            }
        }

        /// <summary>
        /// 设置显示
        /// </summary>
        private void Show()
        {
            // Visibility follows the number of labels in the panel, not the dictionary count.
            if (flowLayoutPanel1.Controls.Count == 0)
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
            }
        }

        #region 查询条件或者搜索词的清除方法

        private void RemoveSearchConditionButton()
        {
            // Resets the search combo box to BaoBiaoAll.
            MyApplication.C_Search.SetCommboBoxSelected(RENNOTIA.Model.MelrorixEnum.SearchConType.BaoBiaoAll);
        }

        private void RemoveSearchTextButton()
        {
            // Calls the search-text reset directly, with a placeholder sender and empty args.
            MyApplication.C_Search.ResetSearchText(new object(), new EventArgs());
        }

        #endregion

        #region 查询事件句柄

        /// <summary>
        /// 委托--查询事件
        /// </summary>
        public delegate void SearchListCloseEventHandler(object sender, SearchListCloseEventArgs e);

        /// <summary>
        /// 返回查询列表关闭事件
        /// </summary>
        public event SearchListCloseEventHandler CloseLabel;

        private void flowLayoutPanel1_ControlAdded(object sender, ControlEventArgs e)
        {
            int count = flowLayoutPanel1.Controls.Count;
            // Controls.Add appends, so the last child is the label just added. Its Close event is
            // hooked here once.
            if (count > 0)
            {
                //监听当前这个控件的事件
                ((TabSearchLabel)flowLayoutPanel1.Controls[count - 1]).Close += new TabSearchLabel.TabControlCloseEventHandler(tabSearchLabel_Close);
            }
            this.Show();
        }

        /// <summary>
        /// label 委托事件
        /// </summary>
        private void tabSearchLabel_Close(object sender, TabControlCloseEventArgs e)
        {
            // Renumbers TabIndex to each label's current position, so that e.tabIndex can be used
            // below as an index into the panel's Controls.
            int count = flowLayoutPanel1.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                flowLayoutPanel1.Controls[i].TabIndex = i;
            }
            if (count > 0)
            {
                string LabelText = ((TabSearchLabel)sender).LableShowName;

                RENNOTIA.Model.Common.MyCommonArgs MyArgs=new RENNOTIA.Model.Common.MyCommonArgs();
                MyArgs.Obj=LabelText;

                // Only the dictionary entry is removed; the label stays in the panel until
                // UpdateSearchTabControls rebuilds it. The name removed comes from the label at
                // e.tabIndex, while the branches below use the sender's name.
                this.RemoveControl(((TabSearchLabel)flowLayoutPanel1.Controls[e.tabIndex]).LableShowName);
                if (LabelText == "查询条件")
                {
                    // Closing the condition label resets the combo box and sets the main form's
                    // condition back to "全部物料".
                    this.RemoveSearchConditionButton();
                    MyApplication.C_MainForm.SearchCondition = "全部物料";
                }
                else if (LabelText == "搜索词")
                {
                    // Closing the search-term label clears the main form's text, resets the search
                    // box, then calls MyApplication.Loading.
                    MyApplication.C_MainForm.SearchText = string.Empty;
                    RemoveSearchTextButton();//清除搜索词时触发该事件
                    MyApplication.Loading();
                }
                else if (LabelText != "查询条件" && LabelText != "搜索词" && CloseLabel != null)
                {
                    // Any other label is reported with IsAllClose false and its name. Nothing is
                    // raised when no handler is attached.
                    CloseLabel(sender, new SearchListCloseEventArgs(false, LabelText));
                }
            }
        }

        #endregion

        #region 全部清除事件

        /// <summary>
        /// 清空筛选条件事件
        /// </summary>
        private void TabSearchListControl_Close(object sender, EventArgs e)
        {
            // Handles the picture's Click by raising CloseLabel with IsAllClose true and an empty
            // name. This control changes none of its own state here.
            if (CloseLabel != null)
            {
                CloseLabel(sender, new SearchListCloseEventArgs(true, string.Empty));
            }
        }
        #endregion

        /// <summary>
        /// Recomputes TextShowLen with the same formula as UpdateSearchTabControls, but from the
        /// labels actually in the panel. Margins of children that are not TabSearchLabel still
        /// count toward Width.
        /// </summary>
        private void TabSearchListControl_SizeChanged(object sender, EventArgs e)
        {
            int Width = 0;
            int Width1 = 0;
            int Count = 0;
            foreach (Control item in flowLayoutPanel1.Controls)
            {
                TabSearchLabel Label = item as TabSearchLabel;
                if (Label != null)
                {
                    Width1 += Label.Width;
                    Count++;
                }
                Width += item.Width + item.Margin.Left + item.Margin.Right;
            }

            int Count1 = this.Width - (Width - Width1)-pictureBox1.Width;
            // The using covers only the following if block. With no labels, nothing is measured,
            // and the Count > 0 check prevents division by zero.
            using (Graphics my1 = this.CreateGraphics())
            if (Count> 0)
            {
                SizeF sizef = my1.MeasureString("测", this.Font);
                TabSearchLabel.TextShowLen = (Count1) / Count / (int)(sizef.Width + 1) - 1;
                foreach (Control item in flowLayoutPanel1.Controls)
                {
                    TabSearchLabel Label = item as TabSearchLabel;
                    if (Label != null)
                    {
                        // Assigning each label its own text runs its Text setter again after
                        // TextShowLen has changed.
                        Label.Text = Label.Text;
                    }
                }
            }
        }
        #region 外部调用
        /// <summary>
        ///  隐藏控件
        /// </summary>
        public void Hide()
        {
            this.Visible = false;
        }

        /// <summary>
        /// 筛选条件、关键字的修改
        /// </summary>
        /// <param name="name"></param>
        /// <param name="text"></param>
        public bool UpdateControl(string name, string text)
        {
            // A new name is accepted while fewer than six ordinary filters exist; the two special
            // keys and updates to an existing name always pass. Example: with six filters, adding
            // a seventh name shows FilterMoreTip modally and returns false, but changing one of
            // the six returns true.
            if (TabCount < 6 || name == "搜索词"
                || name == "查询条件" || showNameTextDic.ContainsKey(name))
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
            else
            {
                FilterMoreTip filterMoreTip1 = new FilterMoreTip();
                filterMoreTip1.ShowDialog();
                return false;
            }
        }

        /// <summary>
        /// 初始化筛选条件集合Pop到外部搜索框集合,多选筛选后会运用到这个函数
        /// </summary>
        /// <param name="nameValueDic"></param>
        public void UpdateFilters(Dictionary<string, string> nameValueDic)
        {
            // Builds a new dictionary from the old entries named in nameValueDic plus the two
            // special keys, then overwrites or appends the values from nameValueDic. Example: old
            // {搜索词:a, Color:red, Size:L} and input {Size:M, Origin:X} give {搜索词:a, Size:M,
            // Origin:X}. No six-filter limit applies here.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> k in showNameTextDic)
            {
                if (nameValueDic.ContainsKey(k.Key) || k.Key.Equals("搜索词") || k.Key.Equals("查询条件"))
                {
                    dic.Add(k.Key, k.Value);
                }
            }

            foreach (KeyValuePair<string, string> k in nameValueDic)
            {
                if (dic.ContainsKey(k.Key))
                {
                    dic[k.Key] = k.Value;
                }
                else
                {
                    dic.Add(k.Key, k.Value);
                }
            }
            // The field now points to a new object, so a dictionary read earlier through
            // ShowNameTextDic no longer tracks this control.
            showNameTextDic = dic;
        }


        /// <summary>
        /// 移除筛选条件
        /// </summary>
        /// <param name="name"></param>
        public void RemoveControl(string name)
        {
            // Removing an absent name changes nothing. The branch below is chosen by dictionary
            // count, but Show() itself checks the panel's labels.
            if (showNameTextDic.ContainsKey(name))
                showNameTextDic.Remove(name);

            if (showNameTextDic.Count == 0)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        /// 清除全部筛选条件
        /// </summary>
        public void ClearFilters()
        {
            // Keys are gathered first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            List<string> strKeys = new List<string>();
            foreach (KeyValuePair<string, string> k in showNameTextDic)
            {
                if (k.Key != "查询条件" && k.Key != "搜索词")
                {
                    strKeys.Add(k.Key);
                }
            }
            foreach (var k in strKeys)
            {
                if (showNameTextDic.ContainsKey(k))
                {
                    showNameTextDic.Remove(k);
                }
            }
            if (showNameTextDic.Count == 0)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        /// Empties the panel and every dictionary entry, including the two special keys, then
        /// resets the search box and the main form.
        /// </summary>
        public void ClearUi()
        {
            Hide();
            flowLayoutPanel1.Controls.Clear();
            showNameTextDic.Clear();
            MyApplication.C_Search.IsOnlyResetText = true;//如果为true，则当ResetSearchText被触发时，其他事件（相当于全清楚事件）不会被触发。
            //已设置搜索词为空和所有物料
            RemoveSearchConditionButton();
            RemoveSearchTextButton();
            // Sets the main form to "全部物料" and empty text, the values that the SearchCondition and
            // SearchText setters treat as no entry.
            MyApplication.C_MainForm.SearchCondition = "全部物料";
            MyApplication.C_MainForm.SearchText = string.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Describes which close happened: IsAllClose true with an empty LabelName from the clear-all
    /// picture, or false with the closed label's name.
    /// </summary>
    public class SearchListCloseEventArgs : EventArgs
    {
        public string LabelName { get { return labelname; } }
        public bool IsAllClose { get { return isAllClose;} }

        private bool isAllClose = false;
        private string labelname = string.Empty;

        /// <summary>
        /// 重载的构造函数
        /// </summary>
        /// <param name="isAllClose">是否要清除全部标签</param>
        /// <param name="labelname">标签标题</param>
        public SearchListCloseEventArgs(bool isAllClose,string labelname)
        {
            this.isAllClose = isAllClose;
            this.labelname = labelname;
        }

    }
}
