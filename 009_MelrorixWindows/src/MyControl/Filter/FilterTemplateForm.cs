/*
 * Lets the user pick, create, rename and delete named filter templates, edit each template's rows
 * in a flow panel, then apply the current rows as a FilterTemplate. The template list is read from
 * a JSON file under the local application data folder on load, and a placeholder entry named
 * TEMPLATE_NAME is put at index 0 of that list. Every save and every change check drops that first
 * entry, so it is never written to disk. Rows in the panel are copied back into the selected
 * template's Conditions by SaveCurrentItem whenever the template is switched, saved or compared.
 * Closing or cancelling compares the current list, serialized, with the snapshot taken at load and
 * offers to save when they differ.
 */
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace Melrorix.Windows.MyControl.Filter
{
    /// <summary>
    /// A regular Form
    /// </summary>
    public partial class FilterTemplateForm : Melrorix.MyControl.MyDialogForm
    {
        /// <summary>
        /// Name of the unsaved placeholder template; while it is selected, its name box is
        /// read-only and the delete button is disabled.
        /// </summary>
        private const string TEMPLATE_NAME = "临时模板";
        /// <summary>
        /// Row currently highlighted in the panel; it is reset to null whenever the panel is
        /// rebuilt.
        /// </summary>
        private FilterListBoxItem selectedItem = null;
        /// <summary>
        /// Remembers the one remaining row whose delete button was disabled, so it can be
        /// re-enabled once a second row is added.
        /// </summary>
        private FilterListBoxItem singleItem = null;
        /// <summary>
        /// Template whose rows the panel shows; null before the first selection and right after a
        /// delete.
        /// </summary>
        private FilterTemplateElement selectFilterTemplate = null;
        private FilterTemplateConfig templateConfig = new FilterTemplateConfig();
        private string pathRalveDor = string.Empty;
        private string pathConfig = string.Empty;
        /// <summary>
        /// JSON snapshot of the config as loaded, taken before the placeholder is inserted, and
        /// compared against by IfConfigChanged.
        /// </summary>
        private string orignConfig = string.Empty;
        /// <summary>
        /// Maps a field description to several search types; Apply expands a row with such a field
        /// into one filter per type.
        /// </summary>
        private Dictionary<string, List<EMAdvanceSearchType>> commonItemDic = new Dictionary<string, List<EMAdvanceSearchType>>();

        public FilterTemplateForm()
        {
            this.InitializeComponent();
            this.Init();
        }

        private void Init()
        {
            // The config file path is fixed here, and the Load handler reads from it later.
            this.pathRalveDor = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor");
            this.pathConfig = System.IO.Path.Combine(this.pathRalveDor, "FilterTemplate.json");

            this.commonItemDic = FilterParse.GetCommonItemDic();
        }

        /// <summary> 选中列名称 </summary>
        public string ColumnName { get; set; }
        ///<summary> 选中列字段名 </summary>
        public string FieldName { get; set; }
        /// <summary> 选中列的查询类型 </summary>
        public EMAdvanceSearchType SearchType { get; set; }
        /// <summary> 生成的筛选模板 </summary>
        public FilterTemplate ApplyFilterTemplate { get; set; }


        private void FilterTemplateForm_Load(object sender, EventArgs e)
        {
            // When the load returns null, the empty default config from the field initializer is
            // kept.
            var fTemplateConfig = SettingUtils.Load<FilterTemplateConfig>(this.pathConfig);
            if (fTemplateConfig != null)
            {
                this.templateConfig = fTemplateConfig;
            }
            this.orignConfig = JsonUtils.Serialize(this.templateConfig);

            // Inserted after the snapshot, so the snapshot and every saved file hold only real
            // templates.
            this.templateConfig.Templates.Insert(0, new FilterTemplateElement() { Name = TEMPLATE_NAME });

            this.bindingSource1.DataSource = this.templateConfig.Templates;
            this.cb_Template.DataSource = this.bindingSource1;
            this.cb_Template.DisplayMember = "Name";

            // The template from the account is found by name; if none matches, the placeholder at
            // index 0 is selected instead.
            if (BAccount.HasFilterTemplate())
            {
                var element = this.templateConfig.Templates.FirstOrDefault(t => t.Name == BAccount.FilterTemplate.Name);
                this.cb_Template.SelectedItem = element ?? this.templateConfig.Templates[0];
            }
            else
            {
                this.cb_Template.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Wires the row's events and places it right after position index, then updates the
        /// selection, the delete-button guard and the numbering.
        /// </summary>
        private void CreateNewItem(int index, FilterListBoxItem item)
        {
            item.ItemClick += Item_ItemClick;
            item.ItemAdd += Item_ItemAdd;
            item.ItemDelete += Item_ItemDelete;
            this.flowLayoutPanel1.Controls.Add(item);
            // This is index + 1 because new rows go after the row that asked for them. While a
            // template loads, row i is added to a panel of i + 1 rows, so the index is past the
            // end and the row is placed last, which keeps the saved order.
            this.flowLayoutPanel1.Controls.SetChildIndex(item, index + 1);
            SetSelectedItem(item);
            RefreshSingleDeleteStatus();
            RefreshCurrentTemplateItemNo();
        }
        /// <summary>
        /// 刷新筛选序号
        /// </summary>
        private void RefreshCurrentTemplateItemNo()
        {
            // Numbers start at 1 and follow the panel order. Every child of the panel is cast to
            // FilterListBoxItem.
            if (this.selectFilterTemplate != null)
            {
                for (int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++)
                {
                    FilterListBoxItem item = (FilterListBoxItem)this.flowLayoutPanel1.Controls[i];
                    item.SetItemNo(i + 1);
                }
            }
        }
        /// <summary>
        /// 刷新删除按钮状态
        /// </summary>
        private void RefreshSingleDeleteStatus()
        {
            var count = this.flowLayoutPanel1.Controls.Count;
            // With exactly one row left, its delete button is disabled so the panel can't be
            // emptied by row deletes.
            if (this.flowLayoutPanel1.Controls.Count == 1)
            {
                this.singleItem = (FilterListBoxItem)this.flowLayoutPanel1.Controls[count - 1];
                this.singleItem.SetBtnDeleteEnabled(false);
            }
            else
            {
                if (this.singleItem != null)
                {
                    this.singleItem.SetBtnDeleteEnabled(true);
                    this.singleItem = null;
                }
            }
        }
        /// <summary>
        /// 删除按钮
        /// </summary>
        private void Item_ItemDelete(object sender, EventArgs e)
        {
            FilterListBoxItem item = (FilterListBoxItem)sender;
            this.flowLayoutPanel1.Controls.Remove(item);
            // The row that raised this event is disposed later through BeginInvoke, not while its
            // own handler is still running.
            this.BeginInvoke(new Action(item.Dispose));
            this.RefreshSingleDeleteStatus();
            this.RefreshCurrentTemplateItemNo();
            // Only a deleted selected row needs a new selection, and the first remaining row gets
            // it.
            if (item != selectedItem)
            {
                return;
            }
            var count = this.flowLayoutPanel1.Controls.Count;
            if (count > 0)
            {
                var selectItem = (FilterListBoxItem)this.flowLayoutPanel1.Controls[0];
                this.SetSelectedItem(selectItem);
            }

        }
        /// <summary>
        /// 添加按钮
        /// </summary>
        private void Item_ItemAdd(object sender, EventArgs e)
        {
            FilterListBoxItem item = (FilterListBoxItem)sender;
            var index = this.flowLayoutPanel1.Controls.GetChildIndex(item);
            var newItem = new FilterListBoxItem();
            // A row added by the user starts with a fixed field description and the
            // FT_Contain_Whole search type, not the column passed in.
            newItem.InitByFieldDescription("关键词名称", EMAdvanceSearchType.FT_Contain_Whole);
            this.CreateNewItem(index, newItem);
        }
        /// <summary>
        /// Item点击事件
        /// </summary>
        private void Item_ItemClick(object sender, EventArgs e)
        {
            var item = (FilterListBoxItem)sender;
            this.SetSelectedItem(item);
        }
        /// <summary>
        /// 设置选中状态
        /// </summary>
        private void SetSelectedItem(FilterListBoxItem item)
        {
            // The old row is only deselected if it is a different row; the new row always gets
            // GetSelect, even when it is already selected.
            if (this.selectedItem != null)
            {
                if (this.selectedItem != item)
                {
                    this.selectedItem.LostSelect();
                }
            }
            this.selectedItem = item;
            item.GetSelect();
        }
        /// <summary>
        /// 筛选按钮
        /// </summary>
        private void btn_Apply_Click(object sender, EventArgs e)
        {
            var template = (FilterTemplateElement)this.cb_Template.SelectedItem;
            FilterTemplate filterTemplate = new FilterTemplate { Name = template.Name };
            // Each row gives either one filter for its own SearchType, or one filter for each type
            // that commonItemDic lists under its field description.
            foreach (var i in this.flowLayoutPanel1.Controls)
            {
                var item = (FilterListBoxItem)i;
                var config = item.GetConfig();
                if (commonItemDic.ContainsKey(config.FieldDescription))
                {
                    foreach (var f in commonItemDic[config.FieldDescription])
                    {
                        filterTemplate.AddFilter(f, item.GetFilter(f));
                    }
                }
                else
                {
                    filterTemplate.AddFilter(config.SearchType, item.GetFilter());
                }
            }
            this.ApplyFilterTemplate = filterTemplate;
            //保存模板
            this.SaveFilterTemplate();

            // Setting DialogResult closes a modal dialog; ApplyFilterTemplate is set first so the
            // caller can read it.
            this.DialogResult = DialogResult.OK;
        }

        private void SaveFilterTemplate()
        {
            // Rows are copied into the current template before the placeholder is removed, so
            // edits on screen are not lost.
            this.SaveCurrentItem();
            // Removes the placeholder from the live list; the result of Apply or Close follows, so
            // this is not undone.
            this.templateConfig.Templates.RemoveAt(0);
            this.templateConfig.Version = FilterTemplateConfig.VERSION;
            SettingUtils.Save(this.templateConfig, this.pathConfig);
            MyApplication.C_AccountBottom.RefreshCustomFilterNodes();
        }

        private void cb_Template_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the selection has not changed, the rebuild is skipped so the rows on screen are
            // not cleared.
            if (this.selectFilterTemplate != null && this.selectFilterTemplate == this.cb_Template.SelectedItem)
            {
                return;
            }
            // This must run before selectFilterTemplate changes, so the outgoing template keeps
            // the rows the user edited.
            SaveCurrentItem();
            this.flowLayoutPanel1.SuspendLayout();
            var oldItems = this.flowLayoutPanel1.Controls.Cast<Control>().ToList();
            this.flowLayoutPanel1.Controls.Clear();
            oldItems.ForEach(c => c.Dispose());
            this.selectedItem = null;
            this.singleItem = null;
            this.selectFilterTemplate = (FilterTemplateElement)this.cb_Template.SelectedItem;
            this.textBox_TemplateName.Text = this.selectFilterTemplate.Name;
            this.textBox_TemplateName.Enabled = this.selectFilterTemplate.Name != TEMPLATE_NAME;
            this.textBox_TemplateName.ReadOnly = this.selectFilterTemplate.Name == TEMPLATE_NAME;
            this.button_delete.Enabled = this.selectFilterTemplate.Name != TEMPLATE_NAME;
            // A template with no conditions gets one default row built from FieldName and
            // SearchType.
            if (this.selectFilterTemplate.Conditions.Count == 0)
            {
                var item = new FilterListBoxItem();
                item.InitByFieldName(this.FieldName, this.SearchType);
                this.CreateNewItem(0, item);
            }
            else
            {
                for (int i = 0; i < this.selectFilterTemplate.Conditions.Count; i++)
                {
                    var item = new FilterListBoxItem();
                    item.InitByConfig(this.selectFilterTemplate.Conditions[i]);
                    this.CreateNewItem(i, item);
                }
            }
            this.flowLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Replaces the template's Conditions with the configs of the panel rows, in panel order;
        /// it does nothing when no template is selected.
        /// </summary>
        private void SaveCurrentItem()
        {
            if (this.selectFilterTemplate != null)
            {
                this.selectFilterTemplate.Conditions.Clear();
                foreach (FilterListBoxItem i in this.flowLayoutPanel1.Controls)
                {
                    this.selectFilterTemplate.Conditions.Add(i.GetConfig());
                }
            }
        }


        private void button_add_Click(object sender, EventArgs e)
        {
            // Finds the highest number among existing default-style names. For example, numbers 2
            // and 5 give a new name ending in 6, and no match gives 1.
            var max = 0;
            var defaultNameRegex = new Regex(@"新建筛选模板 [0-9]+");
            var numberRegex = new Regex(@"[0-9]+");
            foreach (var item in this.templateConfig.Templates)
            {
                foreach (Match t in defaultNameRegex.Matches(item.Name))
                {
                    if (t.Success)
                    {
                        var n = numberRegex.Match(t.Value);
                        if (n.Success)
                        {
                            var no = int.Parse(n.Value);
                            if (no > max)
                            {
                                max = no;
                            }
                        }
                    }
                }
            }

            var element = new FilterTemplateElement() { Name = string.Format("新建筛选模板 {0}", max + 1) };
            // Adding through the binding source appends to Templates; selecting the new entry
            // rebuilds the panel through SelectedIndexChanged.
            this.bindingSource1.Add(element);
            this.cb_Template.SelectedItem = element;
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            if (this.selectFilterTemplate != null && MessageBox.Show("您是否确认删除当前模板？", "确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // selectFilterTemplate is cleared before the handler is called by hand, so
                // SaveCurrentItem skips the removed template and the same-template guard cannot
                // return early.
                this.bindingSource1.Remove(selectFilterTemplate);
                this.selectFilterTemplate = null;
                this.cb_Template_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        private void textBox_TemplateName_Leave(object sender, EventArgs e)
        {
            var newName = this.textBox_TemplateName.Text;
            // An empty name or one already used by another template is refused, and focus goes
            // back to the box.
            if (string.IsNullOrEmpty(newName))
            {
                MessageBox.Show("请输入模板名称！", "提示");
                var item = (TextBox)sender;
                item.Focus();
                return;
            }
            if (this.templateConfig.Templates.Any(t => t != this.selectFilterTemplate && t.Name == newName))
            {
                MessageBox.Show("已存在使用该名称的筛选模板，请重新命名！", "提示");
                var item = (TextBox)sender;
                item.Focus();
                return;
            }
            this.selectFilterTemplate.Name = newName;
            // Refreshes the combo box so it shows the new name of the current item.
            this.bindingSource1.ResetCurrentItem();
        }

        private void dialogHeader1_DialogHeaderClosing(object sender, Melrorix.MyControl.MyControl.DialogHeaderClosingEventArgs e)
        {
            //判断配置是否修改
            if (this.IfConfigChanged())
            {
                e.Cancel = false;
            }
            else
            {
                var result = MessageBox.Show("您对模板进行了修改，是否进行保存？", "询问", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    this.SaveFilterTemplate();
                    e.Cancel = false;
                }
                else if (result == DialogResult.No)
                {
                    e.Cancel = false;
                }
                else
                {
                    // Answering Cancel keeps the dialog open.
                    e.Cancel = true;
                }
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (this.IfConfigChanged())
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                var result = MessageBox.Show("您对模板进行了修改，是否进行保存？", "询问", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    this.SaveFilterTemplate();
                }
                // Both Yes and No close with Cancel; Yes saves first.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Copies the rows in first, then serializes a clone without the placeholder, and returns
        /// true when it equals the load-time snapshot.
        /// </summary>
        private bool IfConfigChanged()
        {
            this.SaveCurrentItem();
            var nowTemplateConfig = (FilterTemplateConfig)this.templateConfig.Clone();
            nowTemplateConfig.Templates.RemoveAt(0);
            var nowConfig = JsonUtils.Serialize(nowTemplateConfig);
            return this.orignConfig == nowConfig;
        }


    }
}
