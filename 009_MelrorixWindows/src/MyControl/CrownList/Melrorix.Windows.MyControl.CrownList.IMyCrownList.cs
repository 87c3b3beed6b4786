/*
 * Declares the contract a mobile crown-list grid view offers to MobileCrownListPresenter. It
 * covers add, delete, shadow delete and restore commands with their click handlers, and the
 * prefix/suffix, replace and URL editors. It also covers refreshes of buttons, search tabs, error
 * tabs, the edit area and the row count. Data is exposed as the current MCrownList, a DataTable
 * and a list, with extra-idea ids available both as a property and through getExtraideauuids.
 */
namespace Melrorix.Windows.MyControl.CrownList
{
    using Melrorix.MyControl;
    using Melrorix.Present.MyPresenter;
    using RENNOTIA.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public interface IMyMobileCrownList
    {
        void AttachPresenter(MobileCrownListPresenter crownListPresenter);
        void btAdd_Click(object sender, EventArgs e);
        void btn_PreSuf_Click(object sender, EventArgs e);
        void btn_Url_Click(object sender, EventArgs e);
        void btShadowDelete_Click(object sender, EventArgs e);
        void button_delete_Click(object sender, EventArgs e);
        void button_Replace_Click(object sender, EventArgs e);
        void button_restore_Click(object sender, EventArgs e);
        void ClearUi();
        void CrownLisstRestore();
        void CrownListDelete();
        void CrownListShadowDelete();
        List<string> getExtraideauuids();
        void Loading();
        void SeniorEditorPreSuffix();
        void SeniorEditorReplace();
        void SeniorEditorUrl();
        void SetDisplayDataCount();
        void SetTableEditAreaAfterSelectChange();
        void UpdateButtonState();
        void UpdateSearchAndFilterTabs();
        void UpdateTabErrorInfo();

        /// <summary>
        /// IsHandleCreated and Enabled have the names and types of Windows Forms Control
        /// properties, so inherited control members can satisfy them.
        /// </summary>
        bool IsHandleCreated { get; }

        MyDataGirdView myDGV_MobileCrownList { get; }

        bool Enabled { get; set; }

        MCrownList CrownList { get; set; }

        DataTable CrownListDataSource { get; set; }

        List<MCrownList> CrownListToList { get; set; }

        List<string> Extraideauuids { get; set; }

        bool ReportVisible { set; }

        TabSearchListControl SearchControl { get; }
    }
}
