/*
 * Declares the contract a mobile crown common-keyword grid view offers to
 * MobileCrownCommonKeyPresenter. It covers add, delete, shadow delete, restore and select-all, and
 * the prefix/suffix, replace and URL editors. It also covers refreshes of buttons, search tabs,
 * error tabs, the edit area and the row count. Rows are exposed as a DataTable, as a list of
 * MCrownCommonKey and as one current item, with extra-idea ids as a property and through
 * getExtraideauuids.
 */
namespace Melrorix.Windows.MyControl
{
    using Melrorix.MyControl;
    using Melrorix.Present.MyPresenter;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public interface IMyMobileCrownCommonKeyword
    {
        void AttachPresenter(MobileCrownCommonKeyPresenter crownCommonKeywordPresenter);
        void btn_PreSuf_Click(object sender, EventArgs e);
        void btn_Url_Click(object sender, EventArgs e);
        void btShadowDelete_Click(object sender, EventArgs e);
        void button_add_Click(object sender, EventArgs e);
        void button_delete_Click(object sender, EventArgs e);
        void button_Replace_Click(object sender, EventArgs e);
        void button_restore_Click(object sender, EventArgs e);
        void ClearUi();
        void ExtraideaSelectAll();
        List<string> getExtraideauuids();
        void Loading();
        void MobileCrownCommonKeyDelete();
        void MobileCrownCommonKeyRestore();
        void MobileCrownCommonKeyShadowDelete();
        void SeniorEditorPreSuffix();
        void SeniorEditorReplace();
        void SeniorEditorUrl();
        void SetDisplayDataCount();
        void SetTableEditAreaAfterSelectChange();
        void UpdateButtonState();
        void UpdateSearchAndFilterTabs();
        void UpdateTabErrorInfo();

        /// <summary>
        /// IsHandleCreated and Enabled match Windows Forms Control properties by name and type, so
        /// a control subclass satisfies them with its inherited members.
        /// </summary>
        bool IsHandleCreated { get; }

        MyDataGirdView myDGV_CommonKeywords { get; }

        bool Enabled { get; set; }

        DataTable CrownCommonKeyDataSource { get; set; }

        List<MCrownCommonKey> CrownCommonKeyToList { get; set; }

        MCrownCommonKey CrownCommonKeywords { get; set; }

        List<string> Extraideauuids { get; set; }

        /// <summary>
        /// Write-only, so the presenter can show or hide the report but cannot read that state
        /// back.
        /// </summary>
        bool ReportVisible { set; }

        TabSearchListControl SearchControl { get; }
    }
}
