/*
 * Event handlers for a Windows Forms user control that shows ideas in a grid and filters them.
 * Right-click "go to" and double-click both find an idea in BIdea and call ExpandPlan with its
 * plan and group. Clicking a filter header builds a FilterMultiSelectType and opens a popup chosen
 * by column name. The popup's SetFilterEvent leads to SetFilter, which merges the filters into
 * BIdea, limits the search-tab list to six, marks the header and starts a background search.
 * curHeaderCell is set on the header click and read later in SetFilter, and filterDisplayValueMaps
 * keeps one value-to-text map per column.
 */
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Windows.MyControl.Filter;

namespace Melrorix.Windows.MyControl
{
    public partial class MyIdea : UserControl, IIdeaListView, IIdeaUpdateView
    {
        /// <summary>
        /// Context-menu navigation finds the idea key by the row's position in BIdea.ideaIndexList,
        /// so rightClickRowIndex must be a valid index into that list.
        /// </summary>
        private void aGoto_Click(object sender, EventArgs e)
        {
            string Name = BIdea.ideaIndexList[this.rightClickRowIndex];
            MIdea idea = null;
            // Only keys present in bindingDataKey are looked up, so rows without a binding entry
            // do nothing.
            if (BIdea.bindingDataKey.ContainsKey(Name))
            {
                // As in the double-click path, a null result from GetIdeaByID skips navigation.
                idea = BIdea.GetIdeaByID(aDbkey, Name);
                if (idea != null)
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, idea.Planuuid, idea.Groupuuid);
            }
        }

        /// <summary>
        /// Builds a filter description for the clicked column and opens the matching popup; the
        /// popup reports back through SetFilter.
        /// </summary>
        private void myDGV_idea_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = myDGV_idea.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;

            // Stored before the null check, so a click on a header that is not an auto-filter cell
            // sets curHeaderCell to null.
            curHeaderCell = headerCell;
            FilterPopupForm filterPopupForm = null;
            if (headerCell != null)
            {
                string title = myDGV_idea.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType filterMultiSelectType = new FilterMultiSelectType();
                filterMultiSelectType.ColName = myDGV_idea.Columns[e.ColumnIndex].Name;
                // The default database field is the column name with "C_" removed, so
                // "C_GroupName" becomes "GroupName" and "C_RCpc" becomes "RCpc"; some cases below
                // override it.
                filterMultiSelectType.DBField = filterMultiSelectType.ColName.Replace("C_", "");
                // Columns with no case leave filterPopupForm null, so no popup opens and no
                // handler is attached.
                switch (myDGV_idea.Columns[e.ColumnIndex].Name)
                {
                    case "C_PlanName":
                        // This column's field name does not follow the "C_" rule, so it is set
                        // explicitly to "CpcPlanName".
                        filterMultiSelectType.DBField = "CpcPlanName";
                        filterPopupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_Title":
                    case "C_Description1":
                    case "C_Description2":
                    case "C_GroupName":
                        filterPopupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_VisitUrl":
                    case "C_ShowUrl":
                    case "C_MobileVisitUrl":
                    case "C_MobileShowUrl":
                        filterPopupForm = new FilterUrlTextPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_Status":
                        // FieldMappings goes from display text to stored value, and it is rebuilt
                        // on every click; the display texts must be distinct, since Dictionary.Add
                        // throws on a duplicate key.
                        Dictionary<string, string> statusMaps = new Dictionary<string, string>();
                        statusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Normal), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Normal).ToString());
                        statusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Create), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Create).ToString());
                        statusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete).ToString());
                        statusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed).ToString());
                        statusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Err), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Err).ToString());
                        // This literal label maps to the stored value "0", which no enum entry
                        // above supplies.
                        statusMaps.Add("本地新增", "0");
                        filterMultiSelectType.FieldMappings = statusMaps;
                        // The reverse map, from stored value to display text, is built once per
                        // column; the ContainsKey guard stops a second click from calling Add with
                        // a key that already exists.
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Normal).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Normal));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Create).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Create));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Err).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Err));
                            displayValueMap.Add("0", "本地新增");
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_Preference":
                        Dictionary<string, string> preferenceMaps = new Dictionary<string, string>();
                        preferenceMaps.Add(RENNOTIA.Model.ModelService.GetValue.PreferenceTypeValue(RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Defalut), ((int)RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Defalut).ToString());
                        preferenceMaps.Add(RENNOTIA.Model.ModelService.GetValue.PreferenceTypeValue(RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Superiority), ((int)RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Superiority).ToString());
                        filterMultiSelectType.FieldMappings = preferenceMaps;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Defalut).ToString(), RENNOTIA.Model.ModelService.GetValue.PreferenceTypeValue(RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Defalut));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Superiority).ToString(), RENNOTIA.Model.ModelService.GetValue.PreferenceTypeValue(RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Idea_Superiority));
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_Pause":
                        Dictionary<string, string> pauseMaps = new Dictionary<string, string>();
                        // Pause is stored as "0" or "1", and its text comes from AppSetting rather
                        // than from the model enums.
                        pauseMaps.Add(AppSetting.IdeaPauseFalseString, "0");
                        pauseMaps.Add(AppSetting.IdeaPauseTrueString, "1");
                        filterMultiSelectType.FieldMappings = pauseMaps;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add("0", AppSetting.IdeaPauseFalseString);
                            displayValueMap.Add("1", AppSetting.IdeaPauseTrueString);
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        // Pause is the only column here that gets the single-select popup.
                        filterPopupForm = new FilterSingleSelectPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_ShadowIdea":
                        Dictionary<string, string> shadowIdeaMaps = new Dictionary<string, string>();
                        // This literal label maps to the string "NULL", so the popup can select
                        // ideas with no value in this field next to the two status codes.
                        shadowIdeaMaps.Add("(无)", "NULL");
                        shadowIdeaMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete).ToString());
                        shadowIdeaMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed).ToString());
                        filterMultiSelectType.FieldMappings = shadowIdeaMaps;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Delete));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Idea_Changed));
                            displayValueMap.Add("NULL", "(无)");
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_GroupStatus":
                        Dictionary<string, string> groupStatusMaps = new Dictionary<string, string>();
                        groupStatusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Normal), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Normal).ToString());
                        groupStatusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Create), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Create).ToString());
                        groupStatusMaps.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Delete), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Delete).ToString());
                        filterMultiSelectType.FieldMappings = groupStatusMaps;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Normal).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Normal));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Create).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Create));
                            displayValueMap.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Delete).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.Group_Delete));
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_Quality":
                        Dictionary<string, string> qualityMaps = new Dictionary<string, string>();
                        // Quality texts come from IdeaValue.QualityStr, so QualityStr(1) is shown
                        // for "1" and QualityStr(0) for "0".
                        qualityMaps.Add(RENNOTIA.Bll.ModelService.IdeaValue.QualityStr(1), "1");
                        qualityMaps.Add(RENNOTIA.Bll.ModelService.IdeaValue.QualityStr(0), "0");
                        filterMultiSelectType.FieldMappings = qualityMaps;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValueMap = new Dictionary<string, string>();
                            displayValueMap.Add("1", RENNOTIA.Bll.ModelService.IdeaValue.QualityStr(1));
                            displayValueMap.Add("0", RENNOTIA.Bll.ModelService.IdeaValue.QualityStr(0));
                            this.filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValueMap);
                        }
                        filterPopupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    // The report columns for impressions, clicks, cost and CPC share
                    // FilterReportRangePopupForm1, while CTR below uses
                    // FilterReportRangePopupForm2.
                    case "C_RImpression":
                        filterPopupForm = new FilterReportRangePopupForm1(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_RClick":
                        filterPopupForm = new FilterReportRangePopupForm1(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_RCost":
                        filterPopupForm = new FilterReportRangePopupForm1(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_RCpc":
                        filterPopupForm = new FilterReportRangePopupForm1(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                    case "C_RCtr":
                        filterPopupForm = new FilterReportRangePopupForm2(EMAdvanceSearchType.Idea, title, filterMultiSelectType);
                        break;
                }
                if (filterPopupForm != null)
                {
                    // The handler is attached to each new popup instance, so SetFilter runs when
                    // that popup raises SetFilterEvent.
                    filterPopupForm.SetFilterEvent += this.SetFilter;
                    headerCell.ShowFilterPopupWindow(filterPopupForm);
                }

            }
        }

        private void btFilter_Click(object sender, EventArgs e)
        {
            // This toggles the shared BIdea flag, so the grid's filter row
            // always follows that flag and not any local state.
            BIdea.FilterEnabled = !BIdea.FilterEnabled;
            myDGV_idea.SetFilter(BIdea.FilterEnabled);
        }

        #region ViewInterface
        /// <summary>
        /// Order matters here: filters are merged first, the tab list may then remove extra entries
        /// from BIdea.CurrentFilters, and only after that is the header's state checked.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            //apply filter
            BIdea.AddFilters(fe.ExcuteFilter);
            //filter button display
            if (curHeaderCell != null)
            {
                bool isFilterEffect = false;

                // BIdea.CurrentFilters is passed in, and this call may remove entries from that
                // same dictionary.
                this.SetSearchTabListFilters(BIdea.CurrentFilters);

                this.UpdateSearchAndFilterTabs();

                // The header is marked filtered only if a key from this popup is still in
                // CurrentFilters after trimming, so a filter dropped by the six-entry limit leaves
                // the header unmarked.
                foreach (var item in fe.ExcuteFilter)
                {
                    if (BIdea.CurrentFilters.ContainsKey(item.Key))
                    {
                        isFilterEffect = true;
                        break;
                    }
                }
                curHeaderCell.Filtered = isFilterEffect == true;
            }
            //execute background search
            runWorkerAsyncTimer.Change(0, -1);

        }

        /// <summary>
        /// Turns the active filters into column-text and show-text pairs for the search tab control
        /// and keeps at most six filters active.
        /// </summary>
        private void SetSearchTabListFilters(Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> filters)
        {
            if (filters.Count <= 0)
            {
                // With no filters the tab control is cleared instead of being given an empty map.
                this.tabSearchListControl1.ClearFilters();
            }
            else
            {
                List<string> keysNeedRemove = new List<string>();
                Dictionary<string, string> filterShowTextMap = new Dictionary<string, string>();
                int i = 0;
                foreach (KeyValuePair<string, RENNOTIA.Bll.Filter.BaseFilter> filter in filters)
                {
                    // Each filter key must be present in columnNameTextDic, since the indexer is
                    // used without a check.
                    string colName = columnNameTextDic[filter.Key];
                    string showText = filter.Value.FilterShowText;

                    // Entries from the seventh onward are marked for removal, and a FilterMoreTip
                    // dialog is shown for each one; with eight filters, the seventh and eighth are
                    // removed and the tip is shown twice.
                    if (i >= 6)
                    {
                        keysNeedRemove.Add(filter.Key);
                        FilterMoreTip filterMoreTip = new FilterMoreTip();
                        filterMoreTip.ShowDialog();
                        filterMoreTip.Dispose();
                    }
                    else if (!filterShowTextMap.ContainsKey(colName))
                    {
                        filterShowTextMap.Add(colName, showText);
                    }
                    i++;
                }
                // Removal happens after the loop because filters is usually BIdea.CurrentFilters
                // itself, and changing a Dictionary while enumerating it throws
                // InvalidOperationException.
                foreach (var item in keysNeedRemove)
                {
                    if (BIdea.CurrentFilters.ContainsKey(item))
                    {
                        BIdea.CurrentFilters.Remove(item);
                    }
                }
                this.tabSearchListControl1.UpdateFilters(filterShowTextMap);
            }
        }

        #region IIdeaListView Members

        /// <summary>
        /// Exposes the search tab control to callers that use the control through IIdeaListView.
        /// </summary>
        public TabSearchListControl SearchControl
        {
            get { return this.tabSearchListControl1; }
        }
        #endregion

        /// <summary>
        /// Clearing the view is passed on to the search tab control alone; the grid is not touched
        /// here.
        /// </summary>
        public void ClearUi()
        {
            this.tabSearchListControl1.ClearUi();
        }
        #endregion

        /// <summary>
        /// Double-click navigation uses the row's C_ID cell as the key, unlike the context-menu
        /// path, which uses ideaIndexList.
        /// </summary>
        private void myDGV_idea_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row index below zero means the column header row was double-clicked, which has no
            // idea to open.
            if (e.RowIndex < 0)
                return;
            string Name = myDGV_idea["C_ID", e.RowIndex].Value.ToString();
            if (BIdea.bindingDataKey.ContainsKey(Name))
            {
                MIdea idea = BIdea.GetIdeaByID(aDbkey, Name);
                // A null result from GetIdeaByID skips navigation, the same as in aGoto_Click.
                if (idea != null)
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, idea.Planuuid, idea.Groupuuid);
            }
        }

    }
}
