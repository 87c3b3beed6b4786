using System.Collections.Generic;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Model;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.CrownList;

namespace Melrorix.Windows
{
    /// <summary>
    /// The parts of the WPF shell (013's StartUp views) that its view models set and read.
    /// </summary>
    public partial class MyApplication
    {
        /// <summary>
        /// The tab shown in the shell's edit tab bar (GetTabItem is the Windows Forms tab bar's).
        /// </summary>
        public static RENNOTIA.Model.EditTabItem GetEditTabItem { get; set; }

        private static readonly HashSet<EditTabItem> loadedEditTabs = new HashSet<EditTabItem>();

        /// <summary>
        /// Loads the shell's current tab (GetEditTabItem); with loadOnlyByFirst a tab that has
        /// loaded once is left as it is.
        /// </summary>
        public static void Loading(bool loadOnlyByFirst)
        {
            var tab = GetEditTabItem;
            if (!loadedEditTabs.Add(tab) && loadOnlyByFirst)
                return;
            switch (tab)
            {
                case EditTabItem.PlanList:
                case EditTabItem.推广计划:
                    C_PlanList?.Loading();
                    break;
                case EditTabItem.Group:
                case EditTabItem.推广组:
                    C_Group?.Loading();
                    break;
                case EditTabItem.Keyword:
                case EditTabItem.关键词:
                    C_KeyWord?.Loading();
                    break;
                case EditTabItem.Idea:
                case EditTabItem.普通创意:
                    C_Idea?.Loading();
                    break;
                case EditTabItem.CommonKey:
                    C_CommonKey?.Loading();
                    break;
                case EditTabItem.Subchain:
                    C_SubchainView?.Loading();
                    break;
                case EditTabItem.SingleImage:
                    C_SingleImageView?.Loading();
                    break;
                case EditTabItem.PicSet:
                    C_PicSetView?.Loading();
                    break;
                case EditTabItem.PicText:
                    C_PicTextView?.Loading();
                    break;
                case EditTabItem.BigImage:
                    C_BigImageView?.Loading();
                    break;
            }
        }


        /// <summary>The WPF shell's window as the owner of dialogs (C_MainFormOwner); unset, the Windows Forms main form is.</summary>
        private static System.Windows.Forms.IWin32Window c_MainFormOwner;
        public static IPlanTree C_PlanTree { get; set; }
        public static ISearchPromotion C_SearchPromotion { get; set; }
        public static IPlanListViewModel C_PlanList { get; set; }
        public static ISubchainViewModel C_SubchainView { get; set; }
        public static IListViewModel C_SingleImageView { get; set; }
        public static IListViewModel C_PicSetView { get; set; }
        public static IListViewModel C_PicTextView { get; set; }
        public static IListViewModel C_BigImageView { get; set; }
        public static IMyMobileCrownCommonKeyword C_CommonKey { get; set; }
        public static IMyMobileCrownList C_ListComponent { get; set; }
    }
}
