/*
 * Declares the contract a keyword grid view offers to KeywordPresenter. It covers click and menu
 * handlers, and keyword edit commands such as add, copy, cut, paste, delete, restore and
 * recommend. It also covers the advanced price, prefix/suffix, replace and URL editors, and
 * refresh hooks for the grid, filter tabs and error tabs. Grid contents are exposed both as a
 * DataTable and as a list of MKeyWord, alongside selected ids, sort order and search-tab text.
 */
namespace Melrorix.StartUp.Interfaces
{
    using Melrorix.MyControl;
    using Melrorix.Present;
    using Melrorix.Windows;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public interface IMyKeyWord
    {
        void AdvancedPrice();
        void AttachPresenter(KeywordPresenter keywordPresenter);
        void btExport_click(object sender, EventArgs e);
        void btn_PreSuf_Click(object sender, EventArgs e);
        void btn_Price_Click(object sender, EventArgs e);
        void btn_Url_Click(object sender, EventArgs e);
        void btPopualize_Click(object sender, EventArgs e);
        void button_add_Click(object sender, EventArgs e);
        void button_adds_Click(object sender, EventArgs e);
        void button_delete_Click(object sender, EventArgs e);
        void button_delete_MenuClicked(object sender, MenuClickedEventArgs e);
        void button_Replace_Click(object sender, EventArgs e);
        void button_restore_Click(object sender, EventArgs e);
        void ClearUi();
        void DeleteKeywordRepeat(string columnName);
        List<long> GetAllCpcID();
        void KeywordAdd();
        void KeywordAdds();
        void KeywordCopy();
        void KeywordCut();
        void KeywordDelete();
        void KeywordPaste();
        void KeywordRecommend();
        void KeywordRecommit();
        void KeywordRestore();
        void KeywordSelectAll();
        void LanguageUpdate();
        void Loading();
        void RefreshAdvancedFilter();
        void RefreshGridAndUI();
        void SeniorEditorPreSuffix();
        void SeniorEditorReplace();
        void SeniorEditorUrl();
        void SetDbkey(DBKey key);
        void SetDisplayDataCount();
        void UpdateButtonState();
        void UpdateSearchAndFilterTabs();
        void UpdateTabErrorInfo();

        /// <summary>
        /// IsHandleCreated and Enabled have the names and types of Windows Forms Control
        /// properties, so a control subclass satisfies them with its inherited members.
        /// </summary>
        bool IsHandleCreated { get; }

        MyDataGirdView myDGV_keywords { get; }

        bool Enabled { get; set; }

        double keyPrice { get; }

        DataTable KeywordDataSource { get; set; }

        List<MKeyWord> KeywordToList { get; set; }

        /// <summary>
        /// Keyword ids are strings here, while SelectedUuids below holds ints.
        /// </summary>
        List<string> Keyworduuids { get; set; }

        /// <summary>
        /// Write-only: the presenter can show or hide the report area but cannot read that state
        /// back.
        /// </summary>
        bool ReportVisible { set; }

        TabSearchListControl SearchControl { get; }

        List<int> SelectedUuids { get; set; }

        List<SqlSort> SqlSorts { get; set; }

        Dictionary<string, string> TabSearchDic { get; }

        bool UrlTrace { get; set; }

        event EventHandler TraceUrlClicked;
    }
}
