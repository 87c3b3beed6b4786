/*
 * Shows a popup where the user picks star-rating values for one column and turns the choice into a
 * "contains" filter. The constructor stores the tab type and column settings, builds the controls,
 * and restores any selection already held in BKeyWord.CurrentFilters under the column name.
 * Confirm hides the popup, builds a filter into ExceuteFilters, and raises OnFilterConfirmed with
 * that dictionary. Cancel only hides the popup.
 */
using Newtonsoft.Json;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.Filter
{
    public class FilterStarRatingPopupForm : FilterPopupForm
    {
        private IContainer components;
        private TableLayoutPanel tplMain;
        private Label lbDescription;
        private TableLayoutPanel tlpButtons;
        private Label label13;
        private FilterTemplateClickControl filterTemplateClickControl1;
        private FlowLayoutPanel flpButtons;
        private MyButton btConfirm;
        private MyButton btCancel;
        private Panel pnItems;
        private FilterStarRatingControl filterStarRatingControl1;

        /// <summary>
        /// Filters built on confirm, keyed by column name; the whole dictionary is passed to
        /// listeners in FilterEventArgs.
        /// </summary>
        private Dictionary<string, BaseFilter> ExceuteFilters = new Dictionary<string, BaseFilter>();

        private string filterDescription = string.Empty;
        private FilterMultiSelectType filterSettings = new FilterMultiSelectType();
        private EMAdvanceSearchType tabType = EMAdvanceSearchType.KeywordWord;

        public FilterStarRatingPopupForm(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings, bool enabled = true)
        {
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            tabType = type;

            InitializeComponent();
            lbDescription.Text = filterDescription;

            // The template control is enabled only when the account ad type is PC, the caller
            // passed enabled, and the tab is one of the four keyword or creative word types.
            bool adTypeEnable = BAccount.CurrentAdType == MelrorixAdTypes.PC;
            filterTemplateClickControl1.Enabled = adTypeEnable && enabled
                && (type == EMAdvanceSearchType.KeywordWord
                || type == EMAdvanceSearchType.KeywordMobileWord
                || type == EMAdvanceSearchType.CreativeWord
                || type == EMAdvanceSearchType.CreativeMobileWord);
            filterTemplateClickControl1.SetSearchInfo(filterSettings.ColName, filterSettings.DBField, type);
            // Preselects the values from a filter already applied to this column, so reopening the
            // popup shows the current choice.
            if (BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName))
            {
                filterStarRatingControl1.SetSelectValues(BKeyWord.CurrentFilters[filterSettings.ColName].ScValues);
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (Popup != null)
            {
                Popup.Visible = false;
            }
        }

        /// <summary>
        /// Hides the popup before validating, so an empty selection still closes it.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            if (Popup != null)
            {
                Popup.Visible = false;
            }
            var values = filterStarRatingControl1.GetSelectValues();

            // With nothing selected, no filter is built and no event is raised.
            if (values.Count <= 0)
            {
                return;
            }

            // A null result means this tab and column pair is unsupported; the event is still
            // raised with whatever ExceuteFilters already holds.
            var filter = SetFilter(values, SearchSign.Contain);
            if (filter != null)
            {
                // Values "4" and "5" give the display text "包含 4 分,5 分".
                var filteDes = (from s in values select s + " 分").ToArray();
                filter.FilterShowText = "包含 " + string.Join(",", filteDes);
            }

            FilterEventArgs args = new FilterEventArgs(ExceuteFilters);
            OnFilterConfirmed(args);
        }

        /// <summary>
        /// Builds a MutiSelectFilter with SearchSign.Contain on the column's DB field. Only
        /// C_CpcQuality on the two extend-creative tabs, and C_CpcQuality or C_CpcMobileQuality on
        /// KeywordWord, produce a filter. Every other combination returns null and adds nothing.
        /// </summary>
        private BaseFilter SetFilter(List<string> values, SearchSign search)
        {
            BaseFilter mutiFilter = null;

            switch (tabType)
            {
                case EMAdvanceSearchType.ExtendCreativeWord:
                case EMAdvanceSearchType.ExtendCreativeMobileWord:
                    switch (filterSettings.ColName)
                    {
                        case "C_CpcQuality":
                            mutiFilter = new MutiSelectFilter(filterSettings.DBField, SearchSign.Contain, values, tabType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.KeywordWord:
                    switch (filterSettings.ColName)
                    {
                        case "C_CpcQuality":
                        case "C_CpcMobileQuality":
                            mutiFilter = new MutiSelectFilter(filterSettings.DBField, SearchSign.Contain, values, tabType);
                            break;
                    }
                    break;
            }

            if (mutiFilter != null)
            {
                ExceuteFilters.Add(filterSettings.ColName, mutiFilter);
            }

            return mutiFilter;
        }

        /// <summary>
        /// Forwards the template control's apply event to the base form's handler.
        /// </summary>
        private void filterTemplateClickControl1_FilterTemplateApplyEvent(object sender, EventArgs e)
        {
            OnFilterTemplateApply();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows: the description, a panel holding the rating control, and a button
        /// area with a one-pixel separator line, the template control, and the confirm and cancel
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.tplMain = new TableLayoutPanel();
            this.lbDescription = new Label();
            this.tlpButtons = new TableLayoutPanel();
            this.label13 = new Label();
            this.filterTemplateClickControl1 = new FilterTemplateClickControl();
            this.flpButtons = new FlowLayoutPanel();
            this.btConfirm = new MyButton();
            this.btCancel = new MyButton();
            this.pnItems = new Panel();
            this.filterStarRatingControl1 = new FilterStarRatingControl();
            this.tplMain.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.pnItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // tplMain
            // 
            this.tplMain.AutoSize = true;
            this.tplMain.BackColor = Color.White;
            this.tplMain.ColumnCount = 3;
            this.tplMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tplMain.ColumnStyles.Add(new ColumnStyle());
            this.tplMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tplMain.Controls.Add(this.lbDescription, 1, 0);
            this.tplMain.Controls.Add(this.tlpButtons, 1, 2);
            this.tplMain.Controls.Add(this.pnItems, 1, 1);
            this.tplMain.Dock = DockStyle.Fill;
            this.tplMain.Location = new Point(3, 3);
            this.tplMain.Margin = new Padding(0);
            this.tplMain.Name = "tplMain";
            this.tplMain.RowCount = 3;
            this.tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tplMain.RowStyles.Add(new RowStyle());
            this.tplMain.RowStyles.Add(new RowStyle());
            this.tplMain.Size = new Size(293, 218);
            this.tplMain.TabIndex = 1;
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new Point(10, 10);
            this.lbDescription.Margin = new Padding(0, 10, 0, 0);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(41, 12);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "状态：";
            // 
            // tlpButtons
            // 
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.label13, 0, 0);
            this.tlpButtons.Controls.Add(this.filterTemplateClickControl1, 0, 1);
            this.tlpButtons.Controls.Add(this.flpButtons, 0, 2);
            this.tlpButtons.Dock = DockStyle.Fill;
            this.tlpButtons.Location = new Point(10, 155);
            this.tlpButtons.Margin = new Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 3;
            this.tlpButtons.RowStyles.Add(new RowStyle());
            this.tlpButtons.RowStyles.Add(new RowStyle());
            this.tlpButtons.RowStyles.Add(new RowStyle());
            this.tlpButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpButtons.Size = new Size(273, 63);
            this.tlpButtons.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.BackColor = Color.FromArgb(208, 219, 225);
            this.label13.Dock = DockStyle.Top;
            this.label13.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new Point(3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(267, 1);
            this.label13.TabIndex = 25;
            // 
            // filterTemplateClickControl1
            // 
            this.filterTemplateClickControl1.ColumnName = null;
            this.filterTemplateClickControl1.Dock = DockStyle.Top;
            this.filterTemplateClickControl1.FieldName = null;
            this.filterTemplateClickControl1.Location = new Point(0, 1);
            this.filterTemplateClickControl1.Margin = new Padding(0);
            this.filterTemplateClickControl1.Name = "filterTemplateClickControl1";
            this.filterTemplateClickControl1.SearchType = EMAdvanceSearchType.CreativeWord;
            this.filterTemplateClickControl1.Size = new Size(273, 30);
            this.filterTemplateClickControl1.TabIndex = 27;
            // 
            // flpButtons
            // 
            this.flpButtons.AutoSize = true;
            this.flpButtons.Controls.Add(this.btConfirm);
            this.flpButtons.Controls.Add(this.btCancel);
            this.flpButtons.Dock = DockStyle.Fill;
            this.flpButtons.Location = new Point(5, 31);
            this.flpButtons.Margin = new Padding(5, 0, 0, 0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new Size(268, 32);
            this.flpButtons.TabIndex = 26;
            // 
            // btConfirm
            // 
            this.btConfirm.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btConfirm.BorderColor = Color.FromArgb(172, 200, 221);
            this.btConfirm.Cursor = Cursors.Hand;
            this.btConfirm.Location = new Point(30, 3);
            this.btConfirm.Margin = new Padding(30, 3, 3, 3);
            this.btConfirm.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new Size(75, 23);
            this.btConfirm.State = MyButtonState.Normal;
            this.btConfirm.TabIndex = 27;
            this.btConfirm.Text = "确定";
            this.btConfirm.UseVisualStyleBackColor = true;
            this.btConfirm.Click += new EventHandler(this.btConfirm_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btCancel.BorderColor = Color.FromArgb(172, 200, 221);
            this.btCancel.Cursor = Cursors.Hand;
            this.btCancel.Location = new Point(138, 3);
            this.btCancel.Margin = new Padding(30, 3, 3, 3);
            this.btCancel.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.State = MyButtonState.Normal;
            this.btCancel.TabIndex = 28;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // pnItems
            // 
            this.pnItems.AutoSize = true;
            this.pnItems.Controls.Add(this.filterStarRatingControl1);
            this.pnItems.Dock = DockStyle.Fill;
            this.pnItems.Location = new Point(10, 35);
            this.pnItems.Margin = new Padding(0);
            this.pnItems.Name = "pnItems";
            this.pnItems.Size = new Size(273, 120);
            this.pnItems.TabIndex = 2;
            // 
            // filterStarRatingControl1
            // 
            this.filterStarRatingControl1.BackColor = Color.White;
            this.filterStarRatingControl1.Location = new Point(0, 0);
            this.filterStarRatingControl1.Name = "filterStarRatingControl1";
            this.filterStarRatingControl1.Size = new Size(251, 117);
            this.filterStarRatingControl1.TabIndex = 0;
            // 
            // FilterStarRatingPopupForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tplMain);
            this.Name = "FilterStarRatingPopupForm";
            this.Size = new Size(299, 224);
            this.tplMain.ResumeLayout(false);
            this.tplMain.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.pnItems.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
