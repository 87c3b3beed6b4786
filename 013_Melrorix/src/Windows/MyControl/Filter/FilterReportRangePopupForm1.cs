/*
 * A popup control where the user types a lower and/or upper numeric bound for one report column,
 * and the control turns those bounds into a number filter. On construction it looks for an
 * existing filter on the column in the current-filter dictionary of the business class that
 * matches the search tab. If one exists, it pre-fills the two text boxes from that filter's
 * condition and values. While the user types, each box's TextChanged handler runs ValidatePrice
 * and puts back the last accepted text when the new text fails. On confirm, ConvertPrice
 * normalises the entries, the boxes that are filled decide between BETWEEN, GREATER_EQUAL and
 * LESS_EQUAL, and a NumberFilter keyed by the column name is raised through OnFilterConfirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.Filter
{
    public class FilterReportRangePopupForm1 : FilterPopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private System.Windows.Forms.Label lbSplitter;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private Melrorix.MyControl.MyButton btConfirm;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.FlowLayoutPanel flpItems;
        private Melrorix.MyControl.MyBaseTextBox tbLowPrice;
        private System.Windows.Forms.TextBox textBox1;
        private Melrorix.MyControl.MyBaseTextBox tbHighPrice;

        private string filterDescription = string.Empty;
        private FilterMultiSelectType filterSettings = new FilterMultiSelectType();
        /// <summary>
        /// Maximum number of characters ValidatePrice accepts in either box, whatever the column.
        /// </summary>
        private int maxPriceBits = 20;
        private System.Text.RegularExpressions.Regex regIntegarPrice = 
            new System.Text.RegularExpressions.Regex(@"^[0-9]+$");
        /// <summary>
        /// Accepts any number of dots, so ValidatePrice checks the dot count separately.
        /// </summary>
        private System.Text.RegularExpressions.Regex regFloatPrice =
            new System.Text.RegularExpressions.Regex(@"^[.0-9]+$");
        /// <summary>
        /// Last text in the low box that passed ValidatePrice; the box falls back to it when an
        /// edit is rejected.
        /// </summary>
        private string lowPriceBackup = string.Empty;
        private string highPriceBackup = string.Empty;
        /// <summary>
        /// Picks which business class's CurrentFilters is searched; the constructor overwrites this
        /// default.
        /// </summary>
        private EMAdvanceSearchType tabType = EMAdvanceSearchType.KeyWord;

       
        /// <summary>
        /// InitializeComponent must run before InitializeFilterInformation, which writes into the
        /// text boxes. The fields must be assigned first too, because filling a box fires
        /// TextChanged, and ValidatePrice reads filterSettings.ColName.
        /// </summary>
        public  FilterReportRangePopupForm1(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings)
        {
            InitializeComponent();
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            this.tabType = type;
            this.InitializeFilterInformation();   
         
        }

        /// <summary>
        /// Finds the filter already applied to this column for the current tab and copies its
        /// bounds into the boxes; the Unit tab reads from BPlan. A tab not listed, a missing filter
        /// or a non-ICondition filter all leave both boxes empty.
        /// </summary>
        private void InitializeFilterInformation()
        {
            ICondition condition = null;
            List<string> filterDetails = new List<string>();
            IFilter filter = null;
            switch (tabType)
            {
                case EMAdvanceSearchType.Crowd:
                    if (BSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = BSuperCrownkeyword.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.MobileCrowd:
                    if (BMobileSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = BMobileSuperCrownkeyword.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.KeyWord:
                    if (BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = BKeyWord.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.Idea:
                    if (BIdea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = BIdea.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.Group:
                    if (BGroup.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = BGroup.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.Unit:
                    if (BPlan.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = BPlan.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                default:
                    break;
            }
            if (filter == null)
            {
                return;
            }
            filterDetails = filter.ScValues;
            condition = filter as ICondition;
            if (condition == null)
            {
                return;
            }
            // BETWEEN stores the low value at index 0 and the high value at index 1. GREATER_EQUAL
            // and LESS_EQUAL each store their single value at index 0, which goes to the low or
            // high box respectively. The count checks keep a short value list from indexing out of
            // range.
            switch (condition.ScCondition)
            {
                case SearchSign.BETWEEN:
                    if (filterDetails.Count < 2)
                    {
                        return;
                    }
                    this.tbLowPrice.Text = filterDetails[0];
                    this.tbHighPrice.Text = filterDetails[1];
                    return;
                case SearchSign.GREATER_EQUAL:
                    if (filterDetails.Count < 1)
                    {
                        return;
                    }
                    this.tbLowPrice.Text = filterDetails[0];
                    return;
                case SearchSign.LESS_EQUAL:
                    if (filterDetails.Count < 1)
                    {
                        return;
                    }
                    this.tbHighPrice.Text = filterDetails[0];
                    return;
                default:
                    break;
            }
        }

        /// <summary>
        /// The popup is hidden first, so it closes even when no filter is raised.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            if(this.Popup != null)
                this.Popup.Visible = false;

            Dictionary<string, IFilter> dictFilters = new Dictionary<string, IFilter>();
            Number condition = new Number();
            condition.ColName = filterSettings.DBField;
            string showText = string.Empty;
            // With both boxes empty the method returns without raising any event.
            if (!string.IsNullOrEmpty(this.tbLowPrice.Text) || !string.IsNullOrEmpty(this.tbHighPrice.Text))
            {
                // Only the high box is filled: its value still goes into FirstOrMin, with
                // LESS_EQUAL as the condition. For example "5." becomes "5.0" and shows as "<= 5.0
                // ".
                if (string.IsNullOrEmpty(this.tbLowPrice.Text))
                {
                    condition.Condition = SearchSign.LESS_EQUAL;
                    string highPrice = this.ConvertPrice(this.tbHighPrice.Text);
                    if (!string.IsNullOrEmpty(highPrice))
                    {
                        condition.FirstOrMin = highPrice;
                        showText = string.Format("<= {0} ", highPrice);
                    }
                }
                else if (string.IsNullOrEmpty(this.tbHighPrice.Text))
                {
                    condition.Condition = SearchSign.GREATER_EQUAL;
                    string lowPrice = this.ConvertPrice(this.tbLowPrice.Text);
                    if (!string.IsNullOrEmpty(lowPrice))
                    {
                        condition.FirstOrMin = lowPrice;
                        showText = string.Format(">= {0} ", lowPrice);
                    }
                }
                else
                {
                    // Both boxes are filled, but either may convert to empty (a lone ".").
                    // isHighPriceEmpty is true when the converted low value is non-empty, and
                    // isLowPriceEmpty is true when the converted high value is non-empty. For
                    // example, low "." with high "8" falls to the last branch and gives LESS_EQUAL
                    // 8.
                    string highPrice = this.ConvertPrice(this.tbHighPrice.Text);
                    string lowPrice = this.ConvertPrice(this.tbLowPrice.Text);
                    bool isHighPriceEmpty = !string.IsNullOrEmpty(lowPrice);
                    bool isLowPriceEmpty = !string.IsNullOrEmpty(highPrice);
                    if (isHighPriceEmpty && isLowPriceEmpty)
                    {
                        condition.FirstOrMin = lowPrice;
                        condition.SecondOrMax = highPrice;
                        showText = string.Format(" {0}-{1} ", lowPrice, highPrice);
                        condition.Condition = SearchSign.BETWEEN;
                    }
                    else if (isHighPriceEmpty)
                    {
                        condition.FirstOrMin = lowPrice;
                        showText = string.Format(" >={0} ", lowPrice);
                        condition.Condition = SearchSign.GREATER_EQUAL;
                    }
                    else if (isLowPriceEmpty)
                    {
                        condition.FirstOrMin = highPrice;
                        showText = string.Format(" <={0} ", highPrice);
                        condition.Condition = SearchSign.LESS_EQUAL;
                    }
                }
            }
            else
            {
                return;
            }

            // Reached when every filled entry converted to empty, such as a single "." in one box;
            // no filter is raised then.
            if (string.IsNullOrEmpty(condition.FirstOrMin))
                return;

            // The condition uses filterSettings.DBField as its column, while the dictionary is
            // keyed by filterSettings.ColName, the same key InitializeFilterInformation looks up.
            IFilter filter = new NumberFilter(condition,tabType);
            filter.FilterShowText = showText;
            dictFilters.Add(filterSettings.ColName, filter);
            FilterEventArgs e2 = new FilterEventArgs(dictFilters);
            OnFilterConfirmed(e2);




        }

        /// <summary>
        /// Only hides the popup; the typed text stays in the boxes and no event is raised.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            if (this.Popup != null)
                this.Popup.Visible = false;

        }

        private void FilterReportRangePopupForm1_Load(object sender, EventArgs e)
        {
            this.lbDescription.Text = filterDescription;

        }

        /// <summary>
        /// The caret index is read before Text is reassigned, because reassigning Text moves the
        /// caret; it is then put back. When validation fails, the box is reset to the last valid
        /// text, which undoes the rejected keystroke or paste.
        /// </summary>
        private void tbLowPrice_TextChanged(object sender, EventArgs e)
        {
            int index = this.tbLowPrice.SelectionStart;
            if (this.ValidatePrice(this.tbLowPrice.Text))
            {
                this.lowPriceBackup = this.tbLowPrice.Text;
            }
            this.tbLowPrice.Text = this.lowPriceBackup;
            this.tbLowPrice.SelectionStart = index;

        }
      
        /// <summary>
        /// Fills in a missing side of the decimal point: ".5" becomes "0.5", "5." becomes "5.0", a
        /// lone "." becomes empty, and text without a dot is returned unchanged. Only the first two
        /// parts after splitting are inspected.
        /// </summary>
        private string ConvertPrice(string price)
        {
            if (price.Contains("."))
            {
                string[] floats = price.Split('.');
                if (string.IsNullOrEmpty(floats[0]) && string.IsNullOrEmpty(floats[1]))
                {
                    price = string.Empty;
                }
                else if (string.IsNullOrEmpty(floats[0]))
                {
                    price = "0" + price;
                }
                else if (string.IsNullOrEmpty(floats[1]))
                {
                    price += "0";
                }
            }
            return price;
        }
        /// <summary>
        /// Empty text is valid so a box can be cleared. The impression and click columns accept
        /// digits only. The cost, cpc, ctr and price columns accept digits with at most one dot and
        /// at most two decimals, so "12.345" and "1.2.3" fail. Any other column name is limited
        /// only by maxPriceBits.
        /// </summary>
        private bool ValidatePrice(string price)
        {

            if (string.IsNullOrEmpty(price))
            {
                return true;
            }
            if (this.filterSettings.ColName.Equals("C_RImpression") ||
                 this.filterSettings.ColName.Equals("C_RClick"))
            {
                if (!this.regIntegarPrice.IsMatch(price))
                {
                    return false;
                }
            }
            else if(this.filterSettings.ColName.Equals("C_RCost") ||
                    this.filterSettings.ColName.Equals("C_RCpc") ||
                    this.filterSettings.ColName.Equals("C_RCtr") ||
                    this.filterSettings.ColName.Equals("C_Price"))
            {
                if (!this.regFloatPrice.IsMatch(price))
                {
                    return false;
                }
                if (price.Contains("."))
                {
                    string[] floats = price.Split('.');
                    // Checks the decimal part for more than two digits, e.g. "3.141" is rejected.
                    if (!string.IsNullOrEmpty(floats[1]) && floats[1].Length > 2)
                    {
                        return false;
                    }
                    // More than two parts means the text held more than one dot.
                    if (floats.Length > 2)
                    {
                        return false;
                    }
                }
            }
            if (price.Length> this.maxPriceBits)
            {
                return false;
            }      
           
            return true;
        }

        private void tbHighPrice_TextChanged(object sender, EventArgs e)
        {
            int index = this.tbHighPrice.SelectionStart;
            if (this.ValidatePrice(this.tbHighPrice.Text))
            {
                this.highPriceBackup = this.tbHighPrice.Text;
            }
            this.tbHighPrice.Text = this.highPriceBackup;
            this.tbHighPrice.SelectionStart = index;

        }

        /// <summary>
        /// Disposes the designer component container, if it was created, before the base class
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row layout: the description label on top, the low box, a read-only
        /// separator text and the high box in the middle, and a one-pixel splitter line above the
        /// confirm and cancel buttons at the bottom. It also wires the click, TextChanged and Load
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbDescription = new System.Windows.Forms.Label();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.lbSplitter = new System.Windows.Forms.Label();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btConfirm = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.flpItems = new System.Windows.Forms.FlowLayoutPanel();
            this.tbLowPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tbHighPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.tlpMain.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.flpItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.Controls.Add(this.lbDescription, 1, 0);
            this.tlpMain.Controls.Add(this.tlpBottom, 1, 2);
            this.tlpMain.Controls.Add(this.flpItems, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 3);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Size = new System.Drawing.Size(184, 121);
            this.tlpMain.TabIndex = 0;
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new System.Drawing.Point(10, 15);
            this.lbDescription.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(41, 12);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "label1";
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 1;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.lbSplitter, 0, 0);
            this.tlpBottom.Controls.Add(this.flpButtons, 0, 1);
            this.tlpBottom.Location = new System.Drawing.Point(10, 71);
            this.tlpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 3;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBottom.Size = new System.Drawing.Size(164, 50);
            this.tlpBottom.TabIndex = 1;
            // 
            // lbSplitter
            // 
            this.lbSplitter.BackColor = System.Drawing.Color.FromArgb(208, 219, 225);
            this.lbSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSplitter.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSplitter.Location = new System.Drawing.Point(3, 0);
            this.lbSplitter.Name = "lbSplitter";
            this.lbSplitter.Size = new System.Drawing.Size(158, 1);
            this.lbSplitter.TabIndex = 27;
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.btConfirm);
            this.flpButtons.Controls.Add(this.btCancel);
            this.flpButtons.Location = new System.Drawing.Point(0, 10);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(164, 30);
            this.flpButtons.TabIndex = 28;
            // 
            // btConfirm
            // 
            this.btConfirm.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btConfirm.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btConfirm.Location = new System.Drawing.Point(3, 3);
            this.btConfirm.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new System.Drawing.Size(75, 23);
            this.btConfirm.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btConfirm.TabIndex = 0;
            this.btConfirm.Text = "确认";
            this.btConfirm.UseVisualStyleBackColor = true;
            this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(84, 3);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // flpItems
            // 
            this.flpItems.Controls.Add(this.tbLowPrice);
            this.flpItems.Controls.Add(this.textBox1);
            this.flpItems.Controls.Add(this.tbHighPrice);
            this.flpItems.Location = new System.Drawing.Point(10, 40);
            this.flpItems.Margin = new System.Windows.Forms.Padding(0);
            this.flpItems.Name = "flpItems";
            this.flpItems.Size = new System.Drawing.Size(164, 31);
            this.flpItems.TabIndex = 2;
            // 
            // tbLowPrice
            // 
            this.tbLowPrice.Location = new System.Drawing.Point(3, 3);
            this.tbLowPrice.Name = "tbLowPrice";
            this.tbLowPrice.Size = new System.Drawing.Size(50, 21);
            this.tbLowPrice.TabIndex = 3;
            this.tbLowPrice.TextChanged += new System.EventHandler(this.tbLowPrice_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(59, 6);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(26, 14);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "-至-";
            // 
            // tbHighPrice
            // 
            this.tbHighPrice.Location = new System.Drawing.Point(88, 3);
            this.tbHighPrice.Name = "tbHighPrice";
            this.tbHighPrice.Size = new System.Drawing.Size(50, 21);
            this.tbHighPrice.TabIndex = 5;
            this.tbHighPrice.TextChanged += new System.EventHandler(this.tbHighPrice_TextChanged);
            // 
            // FilterReportRangePopupForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "FilterReportRangePopupForm1";
            this.Size = new System.Drawing.Size(190, 127);
            this.Load += new System.EventHandler(this.FilterReportRangePopupForm1_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpBottom.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            this.flpItems.ResumeLayout(false);
            this.flpItems.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
