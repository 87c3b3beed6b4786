/*
 * Implements a popup filter editor where the user types one search text per line and picks a match
 * sign, then turns the input into a filter for one grid column. The constructor fills two maps
 * between combo index and SearchSign. Only then does it call InitializeFilterInformation, which
 * loads any existing filter for the column from the business class matching the tab type. While
 * the user types, tbText_TextChanged rewrites the lines to keep their count, length and blank runs
 * in bounds. On confirm, the lines are trimmed and their inner whitespace collapsed; SetFilter
 * then picks a filter class from the tab type and column name, stores it in ExceuteFilters, and
 * that dictionary is passed on through OnFilterConfirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using RENNOTIA.Bll.Filter;

namespace Melrorix.Windows
{
    /// <summary>
    /// Popup content placed in the inherited Popup host; it hides that host on confirm and cancel
    /// and reports results only through OnFilterConfirmed.
    /// </summary>
    public class FilterNameTextPopupForm : FilterPopupForm
    {
        #region Variable

        /// <summary>
        /// Caption shown in lbDescription next to the sign combo.
        /// </summary>
        private string filterDescription = string.Empty;
        /// <summary>
        /// Multiline input holding one search value per line; it is read line by line on confirm.
        /// </summary>
        public MyBaseTextBox tbText;
        /// <summary>
        /// ColName is both the key into the business classes' CurrentFilters and the selector in
        /// SetFilter; DBField supplies the field name for some NameFilter cases.
        /// </summary>
        private FilterMultiSelectType filterSettings = new FilterMultiSelectType();
        private string[] linesBackup;
        /// <summary>
        /// Limit handed to MyValidata.StrLength and MyConvert.TruncateExtraChars for each non-empty
        /// line as it is edited.
        /// </summary>
        private int maxBytesLengthEachLine = 100;
        /// <summary>
        /// Cap on how many lines tbText_TextChanged keeps.
        /// </summary>
        private int maxLinesCount = 1000;
        /// <summary>
        /// Chooses which business class InitializeFilterInformation reads from and which branch
        /// SetFilter uses.
        /// </summary>
        private EMAdvanceSearchType tabType = EMAdvanceSearchType.Keyword;
        #endregion Variable

        /// <summary>
        /// Filters built by this popup, keyed by column name; the whole dictionary goes into
        /// FilterEventArgs on confirm.
        /// </summary>
        Dictionary<string, BaseFilter> ExceuteFilters = new Dictionary<string, BaseFilter>();

        #region Construction

        /// <summary>
        /// Maps a cbTypes index to its sign; indices must follow the order of the items added to
        /// cbTypes in InitializeComponent.
        /// </summary>
        Dictionary<int, SearchSign> cbIndexSearchs = new Dictionary<int, SearchSign>();
        /// <summary>
        /// Reverse of cbIndexSearchs, used to restore the combo selection from a stored filter's
        /// ScCondition.
        /// </summary>
        Dictionary<SearchSign, int> searchCbIndexs = new Dictionary<SearchSign, int>();
        public FilterNameTextPopupForm(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings)
        {
            InitializeComponent();
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            tabType = type;
            // InitializeFilterInformation sets the index again at its end, so this value only
            // holds until then.
            cbTypes.SelectedIndex = 0;

            this.lbDescription.Text = filterDescription;

            // A new cbTypes item needs an entry here and in searchCbIndexs, or its sign falls back
            // as described in btConfirm_Click.
            cbIndexSearchs.Add(0, SearchSign.Contains);
            cbIndexSearchs.Add(1, SearchSign.EQ);
            cbIndexSearchs.Add(2, SearchSign.Unlike);
            cbIndexSearchs.Add(3, SearchSign.NotEQ);

            searchCbIndexs.Add(SearchSign.Contains, 0);
            searchCbIndexs.Add(SearchSign.EQ, 1);
            searchCbIndexs.Add(SearchSign.Unlike, 2);
            searchCbIndexs.Add(SearchSign.NotEQ, 3);

            // Must run after both maps are filled, because it reads searchCbIndexs to pick the
            // combo index.
            InitializeFilterInformation();
        }

        /// <summary>
        /// Restores the popup from the filter already stored for this column, so reopening it shows
        /// the previous values and sign.
        /// </summary>
        private void InitializeFilterInformation()
        {
            ICondition cds = null;
            // Every case follows one pattern: if the tab's business class holds a CurrentFilters
            // entry for ColName, its ScValues are joined with CRLF, one value per line, and the
            // entry is kept as ICondition for its sign. A tab type with no case leaves the box
            // empty and cds null.
            switch (tabType)
            {
                case EMAdvanceSearchType.Keyword:
                    if (BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        // Setting Text raises TextChanged, so restored values go through the same
                        // line rules in tbText_TextChanged as typed ones.
                        tbText.Text = string.Join("\r\n", BKeyWord.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BKeyWord.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.Idea:
                    if (BIdea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BIdea.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BIdea.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.Extraidea:
                    if (BExtraidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BExtraidea.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BExtraidea.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.SuperCrownidea:
                    if (BSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BSuperCrownidea.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BSuperCrownidea.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.MSuperCrownidea:
                    if (BMobileSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BMobileSuperCrownidea.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BMobileSuperCrownidea.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.SuperCrownkeyword:
                    if (BSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BSuperCrownkeyword.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BSuperCrownkeyword.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;

                case EMAdvanceSearchType.MSuperCrownkeyword:
                    if (BMobileSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BMobileSuperCrownkeyword.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BMobileSuperCrownkeyword.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.MCrownCommonKey:
                    if (BMobileCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BMobileCrownCommonKey.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BMobileCrownCommonKey.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.Groups:
                    if (BGroup.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BGroup.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BGroup.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
                case EMAdvanceSearchType.Plan:
                    if (BPlan.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        tbText.Text = string.Join("\r\n", BPlan.CurrentFilters[filterSettings.ColName].ScValues.ToArray());
                        cds = BPlan.CurrentFilters[filterSettings.ColName] as ICondition;
                    }
                    break;
            }
            // With no stored filter, or a stored sign outside the four mapped ones, the combo
            // falls back to index 0.
            if (cds != null && searchCbIndexs.ContainsKey(cds.ScCondition))
            {
                cbTypes.SelectedIndex = searchCbIndexs[cds.ScCondition];
            }
            else
            {
                cbTypes.SelectedIndex = 0;
            }
        }
        #endregion Construction

        #region Event
        /// <summary>
        /// Builds the filter from the typed lines and raises the confirm event; the popup is hidden
        /// first, so it closes even when nothing is raised.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            if (Popup != null)
            {
                Popup.Visible = false;
            }

            List<string> values = new List<string>();
            // EQ is kept only when the selected index has no entry in cbIndexSearchs, for example
            // -1 when nothing is selected.
            SearchSign search = SearchSign.EQ;
            // This fallback is the first cbTypes item; it is replaced by the selected item's text
            // whenever an item is selected.
            string txtSearch = "包含";
            if (cbIndexSearchs.ContainsKey(cbTypes.SelectedIndex))
            {
                search = cbIndexSearchs[cbTypes.SelectedIndex];
            }
            if (cbTypes.SelectedIndex > -1)
            {
                txtSearch = cbTypes.Items[cbTypes.SelectedIndex].ToString();
            }
            // Each run of whitespace becomes one space after trimming, so "  red   shoes\t"
            // becomes "red shoes".
            Regex r = new Regex(@"\s+");
            foreach (string str in tbText.Lines)
            {
                // A line of only spaces is skipped like an empty line.
                if (!string.IsNullOrWhiteSpace(str))
                    values.Add(r.Replace(str.TrimStart().TrimEnd(), " "));
            }

            // With no usable line, no event is raised and ExceuteFilters is left as it was.
            if (values.Count <= 0)
            {
                return;
            }

            // SetFilter also stores the filter in ExceuteFilters; it returns null for a tab and
            // column pair it does not handle.
            BaseFilter filter = SetFilter(values, search);          
            
            if (filter != null)
            {
                // Display text is the sign label, a space, then the values joined by commas, e.g.
                // label L with values "a b" and "c" gives "L a b,c".
                filter.FilterShowText = txtSearch + " " + string.Join(",", values.ToArray());
            }

            // Raised even when SetFilter returned null; the args then carry whatever
            // ExceuteFilters already holds.
            FilterEventArgs args = new FilterEventArgs(ExceuteFilters);
            OnFilterConfirmed(args);
        }

        /// <summary>
        /// The ranks a mobile page column of the crown common key grid shows: the page title and its 8 links.
        /// </summary>
        private static IEnumerable<CrownCommonKeySubchainRank> MbPageSet(CrownCommonKeySubchainRank title, CrownCommonKeySubchainRank firstSubchain)
        {
            // The links rely on enum arithmetic: if Page1Subchain1 has value n, the sequence is
            // Page1Title, n, n+1, up to n+7, nine ranks in all.
            yield return title;
            for (int i = 0; i < 8; i++)
            {
                yield return firstSubchain + i;
            }
        }

        /// <summary>
        /// Chooses a filter class by tab type and then by column name. Plain text columns get
        /// NameFilter. Columns shown from subchain ranks get SubchainNameFilter with the rank
        /// numbers as strings. Group and plan name columns get JoinNameFilter. Any unmatched pair
        /// leaves the result null and adds nothing.
        /// </summary>
        private BaseFilter SetFilter(List<string> values, SearchSign search)
        {
            BaseFilter filter = null;
            //设置Idea、Keyword列的筛选功能
            List<string> scValues = new List<string>();
            switch (this.tabType)
            {
                case EMAdvanceSearchType.MSuperCrownidea:

                    switch (filterSettings.ColName)
                    {
                        case "C_TextSubchains":
                            // Each rank is cast to its integer value and written in decimal, so
                            // the filter receives rank numbers rather than rank names.
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.SubchainSet)
                            {
                                scValues.Add(((int)mark).ToString());
                            }                            
                            // The user's values and sign are paired with the rank list, which is
                            // matched with a fixed EQ for the current tab.
                            filter = new SubchainNameFilter(values,search,scValues,SearchSign.EQ,tabType);
                            break;
                        case "C_Activity1Text":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.MbActivity1Set)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Activity2Text":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.MbActivity2Set)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_GroupName":
                            // Arguments give the related tab (Groups), its name column, the user's
                            // sign and values, the linking uuid column, the current tab and a
                            // fixed EQ; the plan cases follow the same pattern with Plan,
                            // CpcPlanName and Planuuid.
                            filter = new JoinNameFilter(EMAdvanceSearchType.Groups, "GroupName", search, values, "Groupuuid", EMAdvanceSearchType.MSuperCrownidea, SearchSign.EQ);
                            break;
                        case "C_CpcPlanName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Plan, "CpcPlanName", search, values, "Planuuid", EMAdvanceSearchType.MSuperCrownidea, SearchSign.EQ);
                            break;
                        default:
                            break;
                    }

                    break;
                case EMAdvanceSearchType.MCrownCommonKey:
                    switch (filterSettings.ColName)
                    {
                        case "C_Page1":
                            // MbPageSet yields the page title plus its eight consecutive link
                            // ranks, so this list holds nine numbers.
                            foreach (CrownCommonKeySubchainRank mark in MbPageSet(CrownCommonKeySubchainRank.Page1Title, CrownCommonKeySubchainRank.Page1Subchain1))
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Page2":
                            foreach (CrownCommonKeySubchainRank mark in MbPageSet(CrownCommonKeySubchainRank.Page2Title, CrownCommonKeySubchainRank.Page2Subchain1))
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Page3":
                            foreach (CrownCommonKeySubchainRank mark in MbPageSet(CrownCommonKeySubchainRank.Page3Title, CrownCommonKeySubchainRank.Page3Subchain1))
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_GroupName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Groups, "GroupName", search, values, "Groupuuid", tabType, SearchSign.EQ);
                            break;
                        case "C_PlanName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Plan, "CpcPlanName", search, values, "Planuuid", tabType, SearchSign.EQ);
                            break;
                        default:
                            break;
                    }
                    break;

                case EMAdvanceSearchType.SuperCrownidea:
                    switch (filterSettings.ColName)
                    {
                        case "C_Description":
                            // The field name is the column name without its prefix, so
                            // "C_Description" becomes "Description".
                            filter = new NameFilter(filterSettings.ColName.Replace("C_", ""), search, values, tabType);
                            break;
                        case "C_Column1Name":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.PcColumn1)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Column2Name":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.PcColumn2)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Column3Name":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.PcColumn3)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Column4Name":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.PcColumn4)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Column5Name":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.PcColumn5)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_SubchainName":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.SubchainSet)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_ActivityName":
                            foreach (SupercrownideaSubchainRank mark in MSuperCrownideaSubchain.PcActivitySet)
                            {
                                scValues.Add(((int)mark).ToString());
                            }
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_GroupName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Groups, "GroupName", search, values, "Groupuuid", EMAdvanceSearchType.SuperCrownidea, SearchSign.EQ);
                            break;
                        case "C_CpcPlanName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Plan, "CpcPlanName", search, values, "Planuuid", EMAdvanceSearchType.SuperCrownidea, SearchSign.EQ);
                            break;
                        default:
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Extraidea:

                    switch (filterSettings.ColName)
                    {
                        case "C_Subchain1Name":
                            // Extra idea subchains are addressed by the literal rank numbers 1 to
                            // 5 instead of enum values.
                            scValues.Add("1");
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Subchain2Name":
                            scValues.Add("2");
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Subchain3Name":
                            scValues.Add("3");
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Subchain4Name":
                            scValues.Add("4");
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_Subchain5Name":
                            scValues.Add("5");
                            filter = new SubchainNameFilter(values, search, scValues, SearchSign.EQ, tabType);
                            break;
                        case "C_GroupName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Groups, "GroupName", search, values, "Groupuuid", EMAdvanceSearchType.Extraidea, SearchSign.EQ);
                            break;
                        case "C_PlanName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Plan, "CpcPlanName", search, values, "Planuuid", EMAdvanceSearchType.Extraidea, SearchSign.EQ);
                            break;
                        default:
                            break;
                    }

                    break;
                case EMAdvanceSearchType.Idea:
                    switch (filterSettings.ColName)
                    {
                        case "C_Title":
                        case "C_Description1":
                        case "C_Description2":
                            filter = new NameFilter(filterSettings.ColName.Replace("C_", ""), search, values, EMAdvanceSearchType.Idea);
                            break;
                        case "C_GroupName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Groups, "GroupName", search, values, "Groupuuid", EMAdvanceSearchType.Idea, SearchSign.EQ);
                            break;
                        case "C_PlanName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Plan, "CpcPlanName", search, values, "Planuuid", EMAdvanceSearchType.Idea, SearchSign.EQ);
                            break;
                        default:
                            break;
                    }
                    break;
                // The three keyword tabs share one column mapping and pass their own tabType
                // through to the filters.
                case EMAdvanceSearchType.Keyword:
                case EMAdvanceSearchType.SuperCrownkeyword:
                case EMAdvanceSearchType.MSuperCrownkeyword:
                    switch (filterSettings.ColName)
                    {
                        case "C_Cpc":
                        {
                            // Unlike the idea tabs, these tabs take the field name from
                            // filterSettings.DBField rather than from ColName.
                            filter = new NameFilter(filterSettings.DBField, search, values, tabType);
                        }
                            break;
                        case "C_GroupName":
                        {
                            filter = new JoinNameFilter(EMAdvanceSearchType.Groups, "GroupName", search, values,"Groupuuid", tabType, SearchSign.EQ);
                        }
                            break;
                        case "C_PlanName":
                        {
                            filter = new JoinNameFilter(EMAdvanceSearchType.Plan, "CpcPlanName", search, values,"Planuuid",tabType, SearchSign.EQ);
                        }
                            break;
                        default:
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Plan:
                    switch (filterSettings.ColName)
                    {
                        case "C_CpcPlanName":
                           filter = new NameFilter(filterSettings.DBField, search, values, EMAdvanceSearchType.Plan);
                            break;
                        default:
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Groups:
                    switch (filterSettings.ColName)
                    {
                        case "C_GroupName":
                            filter = new NameFilter(filterSettings.DBField, search, values, EMAdvanceSearchType.Groups);
                            break;
                        case "C_PlanName":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Plan, "CpcPlanName", search, values, "Planuuid", EMAdvanceSearchType.Groups, SearchSign.EQ);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            if (filter != null)
            {
                // The key is the column name, matching the key used to read CurrentFilters in
                // InitializeFilterInformation.
                ExceuteFilters.Add(filterSettings.ColName, filter);
            }
            return filter;
        }

        /// <summary>
        /// Only hides the popup; no event is raised and ExceuteFilters is not touched.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            if (Popup != null)
            {
                Popup.Visible = false;
            }
        }

        /// <summary>
        /// Rewrites the text after every change so that lines stay within the count and length
        /// limits and blank runs are thinned, then puts the caret back.
        /// </summary>
        private void tbText_TextChanged(object sender, EventArgs e)
        {
            string[] lines = this.tbText.Lines.ToArray();
            List<string> newLines = new List<string>();
            // The caret offset is saved because assigning Lines below replaces the text and would
            // move it.
            int selectionStart = tbText.SelectionStart;
            int firstCharIndex = tbText.GetFirstCharIndexOfCurrentLine();
            // currentIndex is the line holding the caret; it is only used in the guard below.
            int currentIndex = tbText.GetLineFromCharIndex(firstCharIndex);

            if (lines.Length > 0 && lines.Length >= currentIndex)
            {
                string txt = string.Empty;
                int lastIndex = 0;
                for (int i = 0; i < lines.Length; i++)
                {
                    // Lines are admitted while the list holds fewer than maxLinesCount entries, so
                    // it keeps at most maxLinesCount (1000). Any later lines are dropped without
                    // notice.
                    if (newLines.Count < this.maxLinesCount)
                    {
                        // lastIndex counts consecutive empty lines; a non-empty line resets it to
                        // 0.
                        if (string.IsNullOrEmpty(lines[i]))
                        {
                            lastIndex++;
                            txt = lines[i];
                        }
                        else
                        {
                            // A non-empty line is passed through ConvertCHTToCHS first, and its
                            // StrLength is then compared with maxBytesLengthEachLine (100).
                            txt = MyConvert.ConvertCHTToCHS(lines[i]);
                            int length = MyValidata.StrLength(txt);
                            if (length > maxBytesLengthEachLine)
                            {
                                txt = MyConvert.TruncateExtraChars(txt, maxBytesLengthEachLine);
                            }
                            lastIndex = 0;
                        }

                        // The first empty line of a run is kept, the second is dropped and resets
                        // the counter, the third is kept and so on; "a","","","","b" becomes
                        // "a","","","b".
                        if (lastIndex <= 1)
                        {
                            newLines.Add(txt);
                        }
                        else
                        {
                            lastIndex = 0;
                        }
                    }
                }
                // Replacing Lines replaces the whole text, so any conversion or truncation shows
                // up at once.
                tbText.Lines = newLines.ToArray();
            }
            // The old character offset is restored unchanged, so if lines before it were removed
            // or shortened, the caret lands at the same offset in the new text.
            tbText.SelectionStart = selectionStart;
        }

        #endregion Event

        /// <summary>
        /// Disposes the designer container, if one exists, before the base class disposes the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lbDescription;
        /// <summary>
        /// Its four items are listed in the order that cbIndexSearchs and searchCbIndexs map to
        /// Contains, EQ, Unlike and NotEQ.
        /// </summary>
        private Melrorix.MyControl.MyComboBox cbTypes;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        /// <summary>
        /// Laid out as a one-pixel-high coloured strip that separates the text area from the
        /// buttons.
        /// </summary>
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TableLayoutPanel tlpText;
        /// <summary>
        /// Disabled, read-only, borderless box used as a fixed hint under the input area.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        private Melrorix.MyControl.MyButton btConfirm;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;

        /// <summary>
        /// Builds a three-row table: a header with the description label and sign combo, the input
        /// area with its hint below, and a button row under a thin separator. It also wires
        /// tbText's TextChanged and the two button Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbDescription = new System.Windows.Forms.Label();
            this.cbTypes = new Melrorix.MyControl.MyComboBox();
            this.tlpText = new System.Windows.Forms.TableLayoutPanel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tbText = new Melrorix.MyControl.MyBaseTextBox();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btConfirm = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.tlpMain.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tlpText.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // tlpMain
            //
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tlpMain.Controls.Add(this.tlpText, 1, 1);
            this.tlpMain.Controls.Add(this.tlpButtons, 1, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 3);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Size = new System.Drawing.Size(207, 278);
            this.tlpMain.TabIndex = 0;
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.Controls.Add(this.lbDescription);
            this.flowLayoutPanel1.Controls.Add(this.cbTypes);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(10, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(187, 40);
            this.flowLayoutPanel1.TabIndex = 0;
            //
            // lbDescription
            //
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new System.Drawing.Point(0, 15);
            this.lbDescription.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(29, 12);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "名称";
            //
            // cbTypes
            //
            this.cbTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbTypes.DropDownHeight = 212;
            this.cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypes.ForeColor = System.Drawing.Color.Black;
            this.cbTypes.FormattingEnabled = true;
            this.cbTypes.IntegralHeight = false;
            this.cbTypes.ItemHeight = 16;
            this.cbTypes.Items.AddRange(new object[] { "包含", "等于", "不包含", "不等于" });
            this.cbTypes.Location = new System.Drawing.Point(32, 12);
            this.cbTypes.Margin = new System.Windows.Forms.Padding(3, 12, 0, 0);
            this.cbTypes.Name = "cbTypes";
            this.cbTypes.Size = new System.Drawing.Size(71, 22);
            this.cbTypes.TabIndex = 1;
            //
            // tlpText
            //
            this.tlpText.ColumnCount = 1;
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpText.Controls.Add(this.textBox1, 0, 1);
            this.tlpText.Controls.Add(this.tbText, 0, 0);
            this.tlpText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpText.Location = new System.Drawing.Point(10, 40);
            this.tlpText.Margin = new System.Windows.Forms.Padding(0);
            this.tlpText.Name = "tlpText";
            this.tlpText.RowCount = 3;
            this.tlpText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpText.Size = new System.Drawing.Size(187, 188);
            this.tlpText.TabIndex = 2;
            //
            // textBox1
            //
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(0, 138);
            this.textBox1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 5);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(187, 25);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "最多可以搜1000个文本\r\n（一行一个）";
            //
            // tbText
            //
            this.tbText.AcceptsReturn = true;
            this.tbText.AcceptsTab = true;
            this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbText.Location = new System.Drawing.Point(3, 3);
            this.tbText.MaxLength = 0;
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbText.Size = new System.Drawing.Size(181, 122);
            this.tbText.TabIndex = 15;
            this.tbText.WordWrap = false;
            this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            //
            // tlpButtons
            //
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.label13, 0, 0);
            this.tlpButtons.Controls.Add(this.flpButtons, 0, 1);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(10, 228);
            this.tlpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 3;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpButtons.Size = new System.Drawing.Size(187, 50);
            this.tlpButtons.TabIndex = 1;
            //
            // label13
            //
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(181, 1);
            this.label13.TabIndex = 26;
            //
            // flpButtons
            //
            this.flpButtons.Controls.Add(this.btConfirm);
            this.flpButtons.Controls.Add(this.btCancel);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.Location = new System.Drawing.Point(0, 10);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(187, 30);
            this.flpButtons.TabIndex = 31;
            //
            // btConfirm
            //
            this.btConfirm.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btConfirm.Location = new System.Drawing.Point(3, 3);
            this.btConfirm.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(84, 3);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            //
            // FilterNameTextPopupForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "FilterNameTextPopupForm";
            this.Size = new System.Drawing.Size(213, 284);
            this.tlpMain.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tlpText.ResumeLayout(false);
            this.tlpText.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion 组件设计器生成的代码
    }
}
