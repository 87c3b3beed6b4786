/*
 * Hosts one row of a filter list: a field chooser, a comparison-sign chooser and an editor control
 * supplied by a FilterProvider, plus add and delete buttons that the owner handles through events.
 * The constructor loads the field metadata map. A caller may then set the row's
 * FilterConditionElement with InitByConfig, InitByFieldName or InitByFieldDescription before Load.
 * Load fills the field chooser and selects the element's field description, which triggers
 * cbTypes_SelectedIndexChanged to build the provider, list its signs and restore the saved sign
 * and content. GetFilter and GetConfig read back through the provider, and LostSelect and
 * GetSelect switch between a one-line summary and the full editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Melrorix.Windows.Properties;
using Melrorix.MyControl;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using System.Linq;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterListBoxItem : UserControl
    {
        /// <summary>
        /// Rebuilt from the selected field's metadata each time cbTypes changes; null until the
        /// first selection, so GetFilter returns NoneFilter and GetConfig skips the content
        /// refresh.
        /// </summary>
        private FilterProvider provider;
        /// <summary>
        /// Saved condition for this row; the two chooser handlers write SearchType,
        /// FieldDescription and SearchSign into it, and GetConfig refreshes its Content.
        /// </summary>
        private FilterConditionElement element;
        /// <summary>
        /// Keyed by the field description shown in cbTypes; Init replaces it with the map from
        /// FilterParse.
        /// </summary>
        private Dictionary<String, FilterItemMeta> filterItemMetaDic = new Dictionary<string, FilterItemMeta>();

        /// <summary>
        /// 控制select或reset的事件
        /// </summary>
        public event EventHandler ItemClick;
        /// <summary>
        /// Raised by btn_add and btn_delete with this row as sender; acting on them is left to the
        /// subscriber.
        /// </summary>
        public event EventHandler ItemAdd;
        public event EventHandler ItemDelete;

        /// <summary>
        /// False until the first cbTypes selection has restored the saved sign and content; later
        /// selections reset the sign instead.
        /// </summary>
        private bool inited = false;

        public FilterListBoxItem()
        {
            InitializeComponent();
            // Runs before Load, which fills cbTypes from the map that Init sets.
            Init();
        }

        /// <summary>
        /// 按照顺序来为item设置no
        /// </summary>
        public void SetItemNo(int no)
        {
            this.label_No.Text = String.Format("{0}.", no);
        }

        /// <summary>
        /// 获得当前的选择项目
        /// </summary>
        /// <returns></returns>
        public BaseFilter GetFilter()
        {
            if (provider == null)
            {
                return new NoneFilter();
            }
            return provider.GetFilter();
        }

        /// <summary>
        /// 获得当前的选择项目
        /// </summary>
        /// <returns></returns>
        public BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            if (provider == null)
            {
                return new NoneFilter();
            }
            return provider.GetFilter(searchType);
        }

        /// <summary>
        /// 设置是否可以删除
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetBtnDeleteEnabled(Boolean isEnable)
        {
            this.btn_delete.Enabled = isEnable;
        }

        /// <summary>
        /// 初始化配置
        /// </summary>
        /// <param name="element"></param>
        public void InitByConfig(FilterConditionElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// 初始化配置通过 字段名称
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="searchType"></param>
        public void InitByFieldName(String fieldName, EMAdvanceSearchType searchType)
        {
            // Takes the first map entry whose SearchType is searchType or Common and whose
            // FieldName is fieldName or the enum name prefixed to it, e.g. Keyword with "Name"
            // matches "Name" or "KeywordName". With no match FirstOrDefault gives a default pair
            // whose Key is null.
            String fieldDescription = filterItemMetaDic.Where(pair => (pair.Value.SearchType == searchType || pair.Value.SearchType == EMAdvanceSearchType.Common) && (pair.Value.FieldName == fieldName || pair.Value.FieldName == searchType.ToString() + fieldName)).FirstOrDefault().Key;
            if (String.IsNullOrEmpty(fieldDescription))
            {
                // Falls back to the keyword-name field with Keyword search type, the same default
                // Load uses.
                fieldDescription = "关键词名称";
                searchType = EMAdvanceSearchType.Keyword;
            }
            // SearchSign and Content start empty, so the first cbTypes selection picks the first
            // sign and leaves the editor unfilled.
            element = new FilterConditionElement()
            {
                SearchType = searchType,
                FieldDescription = fieldDescription,
                SearchSign = "",
                Content = String.Empty
            };
        }

        public void InitByFieldDescription(String fieldDescription, EMAdvanceSearchType searchType)
        {
            element = new FilterConditionElement()
            {
                SearchType = searchType,
                FieldDescription = fieldDescription,
                SearchSign = "",
                Content = String.Empty
            };
        }

        /// <summary>
        /// 获得配置
        /// </summary>
        /// <returns></returns>
        public FilterConditionElement GetConfig()
        {
            if (element == null)
            {
                return null;
            }
            if (provider != null)
            {
                // Content is pulled from the provider only here; SearchSign is kept current by
                // cbSearchSign_SelectedIndexChanged.
                element.Content = provider.GetContent();
            }
            return element;
        }

        /// <summary>
        /// 初始化该控件
        /// </summary>
        public void Init()
        {
            this.filterItemMetaDic = FilterParse.GetFilterItemMetaDic();
        }

        private void cbSearchSign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (provider == null)
            {
                return;
            }
            this.element.SearchSign = (String)this.cbSearchSign.SelectedItem;
            provider.SetSelectSearchSign(this.cbSearchSign.SelectedIndex);
        }

        private void cbTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the children to an array first, because disposing a control removes it from
            // the collection being enumerated.
            foreach (Control oldControl in this.panel_ControlHold.Controls.Cast<Control>().ToArray())
            {
                oldControl.Dispose();
            }
            this.panel_ControlHold.Controls.Clear();
            String fieldName = (String)this.cbTypes.Items[this.cbTypes.SelectedIndex];
            if (String.IsNullOrEmpty(fieldName))
            {
                return;
            }
            // An unknown description leaves the holder panel empty and the provider unchanged.
            if (!filterItemMetaDic.ContainsKey(fieldName))
            {
                return;
            }
            FilterItemMeta itemMeta = filterItemMetaDic[fieldName];
            // The provider class comes from the metadata's ControlType; its fields are then copied
            // from the metadata, with FieldDescription set to the chooser text.
            provider = FilterProviderFactory.CreateFilterProvider(itemMeta.ControlType);
            //设置filterProvider的数据
            provider.FieldDescription = fieldName;
            provider.ColumnName = itemMeta.ColumnName;
            provider.FieldName = itemMeta.FieldName;
            provider.SearchType = itemMeta.SearchType;
            provider.Parameter = itemMeta.Parameter;

            //设置高级搜索条件选项
            this.cbSearchSign.Items.Clear();
            this.cbSearchSign.Items.AddRange(provider.GetSearchSignDescriptions().ToArray());

            // After the first selection, switching fields resets the sign and rewrites the
            // element's field. On the first pass the element already names this field, so its sign
            // and content are restored instead.
            if (inited)
            {
                // Setting the index raises cbSearchSign_SelectedIndexChanged, which stores the
                // sign in element and passes it to the provider.
                this.cbSearchSign.SelectedIndex = 0;
                element.SearchType = itemMeta.SearchType;
                element.FieldDescription = fieldName;
            }
            else
            {
                if (String.IsNullOrEmpty(element.SearchSign))
                {
                    this.cbSearchSign.SelectedIndex = 0;
                }
                else
                {
                    this.cbSearchSign.SelectedItem = element.SearchSign;
                }
                if (!String.IsNullOrEmpty(element.Content))
                {
                    provider.SetContent(element.Content);
                }
                inited = true;
            }
            // The editor goes into the auto-sized holder panel, and the row height follows it plus
            // 20 pixels.
            Control control = provider.GetControl();
            this.panel_ControlHold.Controls.Add(control);
            this.Height = panel_ControlHold.Height + 20;
        }

        /// <summary>
        /// 失去焦点，显示标签
        /// </summary>
        public void LostSelect()
        {
            //失去焦点，隐藏预览控件，显示标签
            this.Height = 40;
            // Texts longer than 33 characters are cut to 33 plus "...", so a 40-character text
            // shows as 36 characters.
            String showText = GetFilter().FilterShowText;
            if (showText.Length > 33)
            {
                showText = showText.Substring(0, 33) + "...";
            }
            
            this.labelDescription.Text = showText;
            // Hiding the chooser table exposes panel_Description, which sits at the same spot in
            // panel_Place, leaving only the summary label.
            this.tableLayoutPanel1.Visible = false;
            this.BackColor = Color.White;
            var oldMargin = label_No.Margin;
            // The number label's top margin is 6 here and 4 in GetSelect, matching each layout.
            label_No.Margin = new Padding(oldMargin.Left, 6, oldMargin.Right, oldMargin.Bottom);
        }

        /// <summary>
        /// 获得焦点，显示确认
        /// </summary>
        public void GetSelect()
        {
            //获得焦点，显示预览控件，隐藏标签
            this.Height = panel_ControlHold.Height + 20;
            this.BackColor = Color.WhiteSmoke;
            // Showing the table covers the description panel again.
            this.tableLayoutPanel1.Visible = true;
            var oldMargin = label_No.Margin;
            label_No.Margin = new Padding(oldMargin.Left, 4, oldMargin.Right, oldMargin.Bottom);
        }

        //标签被点击事件
        private void panel_Description_Click(object sender, EventArgs e)
        {
            // Clicks on both the description panel and its label raise ItemClick.
            if (ItemClick != null)
            {
                ItemClick(this, EventArgs.Empty);
            }
        }

        //增加按钮被点击
        private void btn_add_Click(object sender, EventArgs e)
        {
            if (ItemAdd != null)
            {
                ItemAdd(this, EventArgs.Empty);
            }
        }

        //减少按钮被点击
        private void btn_delete_Click(object sender, EventArgs e)
        {
            if (ItemDelete != null)
            {
                ItemDelete(this, EventArgs.Empty);
            }
        }

        private void FilterListBoxItem_Load(object sender, EventArgs e)
        {
            // Filling the list selects nothing; the SelectedItem assignment below starts the
            // provider setup.
            cbTypes.Items.AddRange(filterItemMetaDic.Keys.ToArray());
            cbTypes.Separators = new List<string>()
            {
                "关键词名称",
                "创意标题",
                "推广组名称",
                "推广计划名称",
                "消耗"
            };
            String stringSelect = String.Empty;
            // Without an earlier Init call, the row defaults to the keyword-name field.
            if (element == null)
            {
                InitByFieldDescription("关键词名称", EMAdvanceSearchType.Keyword);
                stringSelect = element.FieldDescription;
            }
            else
            {
                stringSelect = element.FieldDescription;
            }
            // If stringSelect is not among the map keys, nothing is selected and no provider is
            // created.
            cbTypes.SelectedItem = stringSelect;
        }

        private void labelDescription_Click(object sender, EventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Metadata for one selectable field; the map keys its description to an instance, and its
    /// properties are copied onto the provider when that field is chosen.
    /// </summary>
    public class FilterItemMeta
    {
        public FilterItemMeta(String fieldName, EMAdvanceSearchType searchType, FilterControlType controlType, String parameter = "")
        {
            // Column name is derived by prefix, e.g. field "Name" gives "C_Name"; the second
            // constructor takes the column name as given.
            this.ColumnName = "C_" + fieldName;
            this.FieldName = fieldName;
            this.SearchType = searchType;
            this.ControlType = controlType;
            this.Parameter = parameter;
        }

        public FilterItemMeta(String columnName, String fieldName, EMAdvanceSearchType searchType, FilterControlType controlType, String parameter = "")
        {
            this.ColumnName = columnName;
            this.FieldName = fieldName;
            this.SearchType = searchType;
            this.ControlType = controlType;
            this.Parameter = parameter;
        }

        public String ColumnName { get; set; }
        public String FieldName { get; set; }
        public EMAdvanceSearchType SearchType { get; set; }
        public FilterControlType ControlType { get; set; }
        public String Parameter { get; set; }
    }

}
