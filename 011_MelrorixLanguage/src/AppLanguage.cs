/*
 * Supplies the program's user-interface text by looking up named entries in one embedded resource
 * table. The static field Language holds the ResourceManager, getValue hands it and a key to
 * AppConfig.GetValue, and every public property is a read-only getter that calls getValue with a
 * string literal key. Most properties pass their own name as the key, but a few reuse another
 * entry's key and so return the same text. Nothing is cached here: every property read makes a
 * fresh lookup through whatever ResourceManager Language holds at that moment. The regions only
 * group the keys by screen or feature and have no effect on behavior.
 */
using System.Resources;
using System.Reflection;

namespace Melrorix.Language
{
    /// <summary>
    /// Static holder for resource-backed strings; it has no instance state, and all members are
    /// static, so callers read AppLanguage.SomeName directly without creating an object.
    /// </summary>
    public class AppLanguage
    {
        /// <summary>
        /// Public, static and not readonly, so any code can replace it. Because getValue reads this
        /// field on every call, a new ResourceManager assigned here changes what every property
        /// returns from the next read on. The manager is built against the assembly that contains
        /// this class, so the resource named by the base name must be embedded in this same
        /// assembly. The initializer runs once, when the type is first used.
        /// </summary>
        public static ResourceManager Language = new ResourceManager("Melrorix.Language.zh_CHS", Assembly.GetExecutingAssembly());//翻译文件路径
        /// <summary>
        /// Funnels every property through one call so the lookup rules live in AppConfig.GetValue
        /// rather than in hundreds of getters; changing missing-key or formatting behavior there
        /// affects all text at once.
        /// </summary>
        static string getValue(string key)//键值

        {//返回获取值
            // Passes the current Language manager together with the key and returns the result
            // unchanged. For example, reading MyPlan_Button_Add becomes
            // getValue("MyPlan_Button_Add"), then AppConfig.GetValue(Language,
            // "MyPlan_Button_Add"), and that string goes straight back to the caller.
            return AppConfig.GetValue(Language, key);
        }

        #region MyTabAccount
        /// <summary>
        /// Account tab text. The key is a plain string literal that the compiler never checks
        /// against the resource table, so a typo here still builds and only shows up when the
        /// property is read. Renaming a property does not rename its key.
        /// </summary>
        public static string MyTabAccount_Button_Restore { get { return getValue("MyTabAccount_Button_Restore"); } }
        /// <summary>
        /// The GDV_C part is used verbatim in the key; other regions spell column keys with DGV_C,
        /// and each form must call whichever spelling the resource entry actually uses.
        /// </summary>
        public static string MyTabAccount_GDV_C_AccountName { get { return getValue("MyTabAccount_GDV_C_AccountName"); } }
        public static string MyTabAccount_GDV_C_AID { get { return getValue("MyTabAccount_GDV_C_AID"); } }
        public static string MyTabAccount_GDV_C_Budget { get { return getValue("MyTabAccount_GDV_C_Budget"); } }
        public static string MyTabAccount_GDV_C_ExcludeIps { get { return getValue("MyTabAccount_GDV_C_ExcludeIps"); } }
        public static string MyTabAccount_GDV_C_ID { get { return getValue("MyTabAccount_GDV_C_ID"); } }
        public static string MyTabAccount_GDV_C_Img { get { return getValue("MyTabAccount_GDV_C_Img"); } }
        public static string MyTabAccount_GDV_C_Regions { get { return getValue("MyTabAccount_GDV_C_Regions"); } }
        public static string MyTabAccount_GDV_C_State { get { return getValue("MyTabAccount_GDV_C_State"); } }
        /// <summary>
        /// Label keys for the same fields as the columns above are separate entries, so a column
        /// header and its matching label can carry different wording.
        /// </summary>
        public static string MyTabAccount_Label_Budget { get { return getValue("MyTabAccount_Label_Budget"); } }
        public static string MyTabAccount_Label_ExcludeIps { get { return getValue("MyTabAccount_Label_ExcludeIps"); } }
        public static string MyTabAccount_Label_Name { get { return getValue("MyTabAccount_Label_Name"); } }
        public static string MyTabAccount_Label_Regions { get { return getValue("MyTabAccount_Label_Regions"); } }
        public static string MyTabAccount_Label_State { get { return getValue("MyTabAccount_Label_State"); } }
        public static string MyTabAccount_Label_Company { get { return getValue("MyTabAccount_Label_Company"); } }
        #endregion

        #region MyImportFrame

        /// <summary>
        /// Import dialog text. Each header key is a distinct entry, so the add, update and
        /// cross-platform import modes can show different titles from one dialog.
        /// </summary>
        public static string MyImportFrame_Head_AddMaterials { get { return getValue("MyImportFrame_Head_AddMaterials"); } }
        public static string MyImportFrame_Head_UpdateMaterials { get { return getValue("MyImportFrame_Head_UpdateMaterials"); } }
        public static string MyImportFrame_Head_ImportFromOtherPlatForm { get { return getValue("MyImportFrame_Head_ImportFromOtherPlatForm"); } }
        public static string MyImportFrame_File_ImportResult { get { return getValue("MyImportFrame_File_ImportResult"); } }
        public static string MyImportFrame_Label_Desc { get { return getValue("MyImportFrame_Label_Desc"); } }
        /// <summary>
        /// The Cus keys form one set of result-table column names; their order on screen is set by
        /// the form that reads them, not by their order here.
        /// </summary>
        public static string MyImportFrame_Cus_Num { get { return getValue("MyImportFrame_Cus_Num"); } }
        public static string MyImportFrame_Cus_FileName { get { return getValue("MyImportFrame_Cus_FileName"); } }
        public static string MyImportFrame_Cus_FileType { get { return getValue("MyImportFrame_Cus_FileType"); } }
        public static string MyImportFrame_Cus_ImportResult { get { return getValue("MyImportFrame_Cus_ImportResult"); } }
        public static string MyImportFrame_Cus_ImportTime { get { return getValue("MyImportFrame_Cus_ImportTime"); } }
        public static string MyImportFrame_Cus_Operate { get { return getValue("MyImportFrame_Cus_Operate"); } }
        public static string MyImportFrame_Cus_TargetAccount { get { return getValue("MyImportFrame_Cus_TargetAccount"); } }
        public static string MyImportFrame_Label_SelImportAccount { get { return getValue("MyImportFrame_Label_SelImportAccount"); } }
        // The sheet names of the add and modify templates (批量新增.xlsx, 批量修改.xlsx) and the account step text.
        public static string MyImportFrame_Table_AddWorkbook { get { return getValue("MyImportFrame_Table_AddWorkbook"); } }
        /// <summary>
        /// The Add and Update pairs that follow each read their own key, so an add sheet name and
        /// its matching update sheet name are stored and changed independently.
        /// </summary>
        public static string MyImportFrame_Table_UpdateFrame { get { return getValue("MyImportFrame_Table_UpdateFrame"); } }
        public static string MyImportFrame_Table_AddWorkgroup { get { return getValue("MyImportFrame_Table_AddWorkgroup"); } }
        public static string MyImportFrame_Table_UpdateWorkgroup { get { return getValue("MyImportFrame_Table_UpdateWorkgroup"); } }
        public static string MyImportFrame_Table_AddIdea { get { return getValue("MyImportFrame_Table_AddIdea"); } }
        public static string MyImportFrame_Table_UpdateIdea { get { return getValue("MyImportFrame_Table_UpdateIdea"); } }
        public static string MyImportFrame_Table_AddKeyword { get { return getValue("MyImportFrame_Table_AddKeyword"); } }
        public static string MyImportFrame_Table_UpdateKeyword { get { return getValue("MyImportFrame_Table_UpdateKeyword"); } }
        public static string MyImportFrame_Table_AddExtraidea { get { return getValue("MyImportFrame_Table_AddExtraidea"); } }
        public static string MyImportFrame_Table_UpdateExtraidea { get { return getValue("MyImportFrame_Table_UpdateExtraidea"); } }
        /// <summary>
        /// The Mobile variants are separate keys from the plain Extraidea ones; editing one pair
        /// leaves the other pair's text untouched.
        /// </summary>
        public static string MyImportFrame_Table_AddExtraidea_Mobile { get { return getValue("MyImportFrame_Table_AddExtraidea_Mobile"); } }
        public static string MyImportFrame_Table_UpdateExtraidea_Mobile { get { return getValue("MyImportFrame_Table_UpdateExtraidea_Mobile"); } }
        /// <summary>
        /// MyImportFrame_Table_AddAccount has no Update counterpart in this group, unlike the
        /// material sheets above it.
        /// </summary>
        public static string MyImportFrame_Table_AddAccount { get { return getValue("MyImportFrame_Table_AddAccount"); } }
        /// <summary>
        /// Tip and label text for the import screen; each is looked up fresh on every read, so a
        /// form that caches the string at startup will not see a later change of Language.
        /// </summary>
        public static string MyImportFrame_Tip_ImportAccount { get { return getValue("MyImportFrame_Tip_ImportAccount"); } }
        public static string MyImportFrame_Label_ImportFile { get { return getValue("MyImportFrame_Label_ImportFile"); } }

        #endregion

        #region MyPagedListView

        /// <summary>
        /// Paging bar text. Each label is returned whole; if the resource text contains format
        /// placeholders, the caller must fill them, since getValue does no formatting of its own
        /// beyond what AppConfig.GetValue does.
        /// </summary>
        public static string MyPagedListView_Label_PageSize { get { return getValue("MyPagedListView_Label_PageSize"); } }
        public static string MyPagedListView_Label_Count { get { return getValue("MyPagedListView_Label_Count"); } }
        public static string MyPagedListView_Label_SumNum { get { return getValue("MyPagedListView_Label_SumNum"); } }
        public static string MyPagedListView_Label_JumpTo { get { return getValue("MyPagedListView_Label_JumpTo"); } }
        public static string MyPagedListView_Label_Page { get { return getValue("MyPagedListView_Label_Page"); } }
        /// <summary>
        /// The four navigation link keys use a lowercase linkLabel segment; the key must match the
        /// resource entry with the same casing, because a ResourceManager compares names
        /// case-sensitively unless IgnoreCase is set on Language.
        /// </summary>
        public static string MyPagedListView_linkLabel_First { get { return getValue("MyPagedListView_linkLabel_First"); } }
        public static string MyPagedListView_linkLabel_Pre { get { return getValue("MyPagedListView_linkLabel_Pre"); } }
        public static string MyPagedListView_linkLabel_Next { get { return getValue("MyPagedListView_linkLabel_Next"); } }
        public static string MyPagedListView_linkLabel_Last { get { return getValue("MyPagedListView_linkLabel_Last"); } }

        #endregion

        #region MyAccountAdd

        /// <summary>
        /// Account-add dialog text. The keys mirror the login dialog's set below but are separate
        /// entries, so the two dialogs can word the same field differently.
        /// </summary>
        public static string MyAccountAdd_Head { get { return getValue("MyAccountAdd_Head"); } }
        public static string MyAccountAdd_TabControl_User { get { return getValue("MyAccountAdd_TabControl_User"); } }
        public static string MyAccountAdd_TabControl_Admin { get { return getValue("MyAccountAdd_TabControl_Admin"); } }
        public static string MyAccountAdd_TabControl_Agent { get { return getValue("MyAccountAdd_TabControl_Agent"); } }
        public static string MyAccountAdd_Label_Account { get { return getValue("MyAccountAdd_Label_Account"); } }
        public static string MyAccountAdd_Label_Password { get { return getValue("MyAccountAdd_Label_Password"); } }
        public static string MyAccountAdd_Label_ClientAccount { get { return getValue("MyAccountAdd_Label_ClientAccount"); } }
        public static string MyAccountAdd_Label_ServiceAccount { get { return getValue("MyAccountAdd_Label_ServiceAccount"); } }
        public static string MyAccountAdd_Label_Identity { get { return getValue("MyAccountAdd_Label_Identity"); } }
        public static string MyAccountAdd_Label_AgentAddClient { get { return getValue("MyAccountAdd_Label_AgentAddClient"); } }
        public static string MyAccountAdd_Label_Agent_ClientAccount { get { return getValue("MyAccountAdd_Label_Agent_ClientAccount"); } }
        public static string MyAccountAdd_Label_Agent_Pwd { get { return getValue("MyAccountAdd_Label_Agent_Pwd"); } }
        /// <summary>
        /// The two radio-button keys end in Agent and AgentCS; both are read from the table as they
        /// stand.
        /// </summary>
        public static string MyAccountAdd_RadioButton_Agent { get { return getValue("MyAccountAdd_RadioButton_Agent"); } }
        public static string MyAccountAdd_RadioButton_AgentCS { get { return getValue("MyAccountAdd_RadioButton_AgentCS"); } }

        #endregion

        #region MyUserLogin

        /// <summary>
        /// Login dialog text. MyUserLogin_HeadUpload is a second header key beside
        /// MyUserLogin_Head, letting the same dialog show a different title depending on which
        /// property the caller reads.
        /// </summary>
        public static string MyUserLogin_Head { get { return getValue("MyUserLogin_Head"); } }
        public static string MyUserLogin_HeadUpload { get { return getValue("MyUserLogin_HeadUpload"); } }
        public static string MyUserLogin_TabControl_User { get { return getValue("MyUserLogin_TabControl_User"); } }
        public static string MyUserLogin_TabControl_Admin { get { return getValue("MyUserLogin_TabControl_Admin"); } }
        public static string MyUserLogin_TabControl_Agent { get { return getValue("MyUserLogin_TabControl_Agent"); } }
        public static string MyUserLogin_Label_Account { get { return getValue("MyUserLogin_Label_Account"); } }
        public static string MyUserLogin_Label_Password { get { return getValue("MyUserLogin_Label_Password"); } }
        public static string MyUserLogin_Label_ClientAccount { get { return getValue("MyUserLogin_Label_ClientAccount"); } }
        public static string MyUserLogin_Label_ServiceAccount { get { return getValue("MyUserLogin_Label_ServiceAccount"); } }
        /// <summary>
        /// MyUserLogin_Label_ServicePwd has no matching entry in the account-add set, which has
        /// ServiceAccount but no ServicePwd key.
        /// </summary>
        public static string MyUserLogin_Label_ServicePwd { get { return getValue("MyUserLogin_Label_ServicePwd"); } }
        public static string MyUserLogin_Label_AgentAddClient { get { return getValue("MyUserLogin_Label_AgentAddClient"); } }
        public static string MyUserLogin_Label_Agent_ClientAccount { get { return getValue("MyUserLogin_Label_Agent_ClientAccount"); } }
        public static string MyUserLogin_Label_Agent_Pwd { get { return getValue("MyUserLogin_Label_Agent_Pwd"); } }
        public static string MyUserLogin_RadioButton_Agent { get { return getValue("MyUserLogin_RadioButton_Agent"); } }
        public static string MyUserLogin_RadioButton_AgentCS { get { return getValue("MyUserLogin_RadioButton_AgentCS"); } }

        #endregion

        #region MyPlan

        /// <summary>
        /// Plan grid and editor text. Button, column and label keys sit side by side, each an
        /// independent entry.
        /// </summary>
        public static string MyPlan_Button_Add { get { return getValue("MyPlan_Button_Add"); } }
        public static string MyPlan_Button_Delete { get { return getValue("MyPlan_Button_Delete"); } }
        public static string MyPlan_Button_Restore { get { return getValue("MyPlan_Button_Restore"); } }
        /// <summary>
        /// The DGV_C keys name grid column headers for plan data; the column bound to each header
        /// is set by the form, not here.
        /// </summary>
        public static string MyPlan_DGV_C_Budget { get { return getValue("MyPlan_DGV_C_Budget"); } }
        public static string MyPlan_DGV_C_BudgetOfflineTimeStates { get { return getValue("MyPlan_DGV_C_BudgetOfflineTimeStates"); } }
        public static string MyPlan_DGV_C_CpcPlanName { get { return getValue("MyPlan_DGV_C_CpcPlanName"); } }
        public static string MyPlan_DGV_C_ExactNegativeWordsStates { get { return getValue("MyPlan_DGV_C_ExactNegativeWordsStates"); } }
        public static string MyPlan_DGV_C_ExcludeIpsStates { get { return getValue("MyPlan_DGV_C_ExcludeIpsStates"); } }
        public static string MyPlan_DGV_C_ID { get { return getValue("MyPlan_DGV_C_ID"); } }
        public static string MyPlan_DGV_C_Img { get { return getValue("MyPlan_DGV_C_Img"); } }
        /// <summary>
        /// The lowercase joinUnion segment is kept as written, because the key string must equal
        /// the resource name exactly.
        /// </summary>
        public static string MyPlan_DGV_C_joinUnion { get { return getValue("MyPlan_DGV_C_joinUnion"); } }
        public static string MyPlan_DGV_C_NegativeWordsStates { get { return getValue("MyPlan_DGV_C_NegativeWordsStates"); } }
        public static string MyPlan_DGV_C_Pause { get { return getValue("MyPlan_DGV_C_Pause"); } }
        public static string MyPlan_DGV_C_PID { get { return getValue("MyPlan_DGV_C_PID"); } }
        public static string MyPlan_DGV_C_RegionsStates { get { return getValue("MyPlan_DGV_C_RegionsStates"); } }
        public static string MyPlan_DGV_C_ScheduleStates { get { return getValue("MyPlan_DGV_C_ScheduleStates"); } }
        public static string MyPlan_DGV_C_Status { get { return getValue("MyPlan_DGV_C_Status"); } }
        public static string MyPlan_DGV_C_State { get { return getValue("MyPlan_DGV_C_State"); } }
        /// <summary>
        /// The Lable spelling is part of both the property name and the key, so it must stay as
        /// written unless the resource entry is renamed along with it.
        /// </summary>
        public static string MyPlan_Lable_Status { get { return getValue("MyPlan_Lable_Status"); } }
        public static string MyPlan_Lable_PlanName { get { return getValue("MyPlan_Lable_PlanName"); } }
        public static string MyPlan_Lable_PerBudget { get { return getValue("MyPlan_Lable_PerBudget"); } }
        public static string MyPlan_Lable_MobilePriceRate { get { return getValue("MyPlan_Lable_MobilePriceRate"); } }
        public static string MyPlan_Lable_BudgetOver { get { return getValue("MyPlan_Lable_BudgetOver"); } }
        public static string MyPlan_Lable_PlanPeriod { get { return getValue("MyPlan_Lable_PlanPeriod"); } }
        public static string MyPlan_Lable_Area { get { return getValue("MyPlan_Lable_Area"); } }
        public static string MyPlan_Lable_ContentJoin { get { return getValue("MyPlan_Lable_ContentJoin"); } }
        public static string MyPlan_Lable_IpExclude { get { return getValue("MyPlan_Lable_IpExclude"); } }
        public static string MyPlan_Lable_Pause { get { return getValue("MyPlan_Lable_Pause"); } }
        public static string MyPlan_Lable_NegativeKeyword { get { return getValue("MyPlan_Lable_NegativeKeyword"); } }

        /// <summary>
        /// Keys for the plan-add form; MyPlanAdd_Button_Save and MyPlanAdd_Button_Add are separate
        /// entries even though both are button captions on the same form.
        /// </summary>
        public static string MyPlanAdd_Label_PerDayBudget { get { return getValue("MyPlanAdd_Label_PerDayBudget"); } }
        public static string MyPlanAdd_Button_Save { get { return getValue("MyPlanAdd_Button_Save"); } }
        public static string MyPlanAdd_Button_Add { get { return getValue("MyPlanAdd_Button_Add"); } }
        /// <summary>
        /// The Yes and No radio captions are plain strings; what choosing either one means is
        /// decided by the form that shows them.
        /// </summary>
        public static string MyPlanAdd_RadioButton_Yes { get { return getValue("MyPlanAdd_RadioButton_Yes"); } }
        public static string MyPlanAdd_RadioButton_No { get { return getValue("MyPlanAdd_RadioButton_No"); } }
        #endregion

        #region MyGroup
        /// <summary>
        /// Group grid and editor text, using the GDV_C spelling for column keys as in the account
        /// tab.
        /// </summary>
        public static string MyGroup_Button_Add { get { return getValue("MyGroup_Button_Add"); } }
        public static string MyGroup_Button_Delete { get { return getValue("MyGroup_Button_Delete"); } }
        public static string MyGroup_GDV_C_GroupName { get { return getValue("MyGroup_GDV_C_GroupName"); } }
        public static string MyGroup_GDV_C_MaxPrice { get { return getValue("MyGroup_GDV_C_MaxPrice"); } }
        public static string MyGroup_GDV_C_NegativeWords { get { return getValue("MyGroup_GDV_C_NegativeWords"); } }
        public static string MyGroup_GDV_C_ExactNegativeWords { get { return getValue("MyGroup_GDV_C_ExactNegativeWords"); } }
        public static string MyGroup_GDV_C_Status { get { return getValue("MyGroup_GDV_C_Status"); } }
        public static string MyGroup_GDV_C_UpdateTime { get { return getValue("MyGroup_GDV_C_UpdateTime"); } }
        public static string MyGroup_GDV_C_Pause { get { return getValue("MyGroup_GDV_C_Pause"); } }
        public static string MyGroup_GDV_C_PlanName { get { return getValue("MyGroup_GDV_C_PlanName"); } }
        public static string MyGroup_GDV_C_ID { get { return getValue("MyGroup_GDV_C_ID"); } }
        public static string MyGroup_GDV_C_Img { get { return getValue("MyGroup_GDV_C_Img"); } }
        /// <summary>
        /// Both MyGroup_GDV_C_GroupID and MyGroup_GDV_C_ID exist as separate keys, so the two
        /// columns can show different headers.
        /// </summary>
        public static string MyGroup_GDV_C_GroupID { get { return getValue("MyGroup_GDV_C_GroupID"); } }
        public static string MyGroup_GDV_C_PID { get { return getValue("MyGroup_GDV_C_PID"); } }
        public static string MyGroup_Label_GroupStatus { get { return getValue("MyGroup_Label_GroupStatus"); } }
        public static string MyGroup_Label_GroupName { get { return getValue("MyGroup_Label_GroupName"); } }
        public static string MyGroup_Label_ExcludeKeyword { get { return getValue("MyGroup_Label_ExcludeKeyword"); } }
        public static string MyGroup_Label_MaxPrice { get { return getValue("MyGroup_Label_MaxPrice"); } }
        public static string MyGroup_Label_Pause { get { return getValue("MyGroup_Label_Pause"); } }

        /// <summary>
        /// The KeywordGroupItem1, 2 and 3 prefixes are kept as they stand; each prefix forms its
        /// own set of keys in the table.
        /// </summary>
        public static string KeywordGroupItem1_Button_Remove { get { return getValue("KeywordGroupItem1_Button_Remove"); } }
        public static string KeywordGroupItem2_Label_GroupItem { get { return getValue("KeywordGroupItem2_Label_GroupItem"); } }
        public static string KeywordGroupItem2_Label_Sum { get { return getValue("KeywordGroupItem2_Label_Sum"); } }
        /// <summary>
        /// The lowercase mess segment must match the resource entry byte for byte.
        /// </summary>
        public static string KeywordGroupItem2_Label_mess { get { return getValue("KeywordGroupItem2_Label_mess"); } }
        public static string KeywordGroupItem2_Checkbox_all { get { return getValue("KeywordGroupItem2_Checkbox_all"); } }
        public static string KeywordGroupItem2_Button_GiveUp { get { return getValue("KeywordGroupItem2_Button_GiveUp"); } }
        public static string KeywordGroupItem2_Button_Restoration { get { return getValue("KeywordGroupItem2_Button_Restoration"); } }
        /// <summary>
        /// The key ends in a lowercase change segment; it is looked up exactly as written.
        /// </summary>
        public static string KeywordGroupItem2_ToolStripMenuItem_change { get { return getValue("KeywordGroupItem2_ToolStripMenuItem_change"); } }//KeywordGroupItem2
        public static string KeywordGroupItem3_Label_Plan { get { return getValue("KeywordGroupItem3_Label_Plan"); } }
        /// <summary>
        /// The trailing comment marks the end of the KeywordGroupItem3 set; only two keys carry
        /// that prefix.
        /// </summary>
        public static string KeywordGroupItem3_Label_Group { get { return getValue("KeywordGroupItem3_Label_Group"); } }//KeywordGroupItem3

        /// <summary>
        /// The property is named MyGroupKeyword1 while the trailing comment spells it
        /// MyGroupKeywork1; the key string matches the property name, and only the key string
        /// affects lookup.
        /// </summary>
        public static string MyGroupKeyword1_Label_InputContent { get { return getValue("MyGroupKeyword1_Label_InputContent"); } }//MyGroupKeywork1
        public static string MyGroupKeyword1_Label_DivideKeyword { get { return getValue("MyGroupKeyword1_Label_DivideKeyword"); } }
        public static string MyGroupKeyword1_Label_Show { get { return getValue("MyGroupKeyword1_Label_Show"); } }
        public static string MyGroupKeyword1_Label_Prompt { get { return getValue("MyGroupKeyword1_Label_Prompt"); } }
        public static string MyGroupKeyword1_Label_sort { get { return getValue("MyGroupKeyword1_Label_sort"); } }
        public static string MyGroupKeyword1_Label_CoreKeyword { get { return getValue("MyGroupKeyword1_Label_CoreKeyword"); } }
        /// <summary>
        /// This key uses a lowercase label segment, unlike the Label keys around it, and is looked
        /// up with that casing.
        /// </summary>
        public static string MyGroupKeyword1_label_PacketReference { get { return getValue("MyGroupKeyword1_label_PacketReference"); } }
        public static string MyGroupKeyword1_Button_addcontrol { get { return getValue("MyGroupKeyword1_Button_addcontrol"); } }
        public static string MyGroupKeyword1_Checkbox_Onlygroup { get { return getValue("MyGroupKeyword1_Checkbox_Onlygroup"); } }

        /// <summary>
        /// KeywordGroup keys and the MyGroupAdd keys that follow share a block but are independent
        /// entries.
        /// </summary>
        public static string KeywordGroup_Head { get { return getValue("KeywordGroup_Head"); } }//KeywordGroup
        public static string KeywordGroup_Button_export { get { return getValue("KeywordGroup_Button_export"); } }
        public static string KeywordGroup_Button_save { get { return getValue("KeywordGroup_Button_save"); } }
        /// <summary>
        /// Continue and SaveGroup are two different button captions for the group-add flow; the
        /// form decides which action each triggers.
        /// </summary>
        public static string MyGroupAdd_Button_Continue { get { return getValue("MyGroupAdd_Button_Continue"); } }
        public static string MyGroupAdd_Button_SaveGroup { get { return getValue("MyGroupAdd_Button_SaveGroup"); } }
        public static string MyGroupAdd_Label_PromotionPlan { get { return getValue("MyGroupAdd_Label_PromotionPlan"); } }
        public static string MyGroupAdd_Label_GroupName { get { return getValue("MyGroupAdd_Label_GroupName"); } }
        public static string MyGroupAdd_Label_MostPrice { get { return getValue("MyGroupAdd_Label_MostPrice"); } }
        /// <summary>
        /// The key is spelled name_lenght and must stay that way to keep matching the resource
        /// entry.
        /// </summary>
        public static string MyGroupAdd_Label_name_lenght { get { return getValue("MyGroupAdd_Label_name_lenght"); } }

        /// <summary>
        /// MyGroupAdds_Label_First and _Second are separate from the MyGroupAdds2 pair further
        /// down, so the two wizard steps can label their stages differently.
        /// </summary>
        public static string MyGroupAdds_Label_First { get { return getValue("MyGroupAdds_Label_First"); } }
        public static string MyGroupAdds_Label_Second { get { return getValue("MyGroupAdds_Label_Second"); } }
        /// <summary>
        /// The MyGroupAdds1 keys include two Format/Example pairs, each with its own key, so the
        /// two input modes can show different format hints.
        /// </summary>
        public static string MyGroupAdds1_Label_PromotionGroupTarget { get { return getValue("MyGroupAdds1_Label_PromotionGroupTarget"); } }
        public static string MyGroupAdds1_Label_GroupTraget { get { return getValue("MyGroupAdds1_Label_GroupTraget"); } }
        public static string MyGroupAdds1_Label_Format { get { return getValue("MyGroupAdds1_Label_Format"); } }
        public static string MyGroupAdds1_Label_Example { get { return getValue("MyGroupAdds1_Label_Example"); } }
        public static string MyGroupAdds1_Label_Format1 { get { return getValue("MyGroupAdds1_Label_Format1"); } }
        public static string MyGroupAdds1_Label_Example1 { get { return getValue("MyGroupAdds1_Label_Example1"); } }
        public static string MyGroupAdds1_RadioButton_PromotionPlan { get { return getValue("MyGroupAdds1_RadioButton_PromotionPlan"); } }
        public static string MyGroupAdds1_RadioButton_ContainGroupName { get { return getValue("MyGroupAdds1_RadioButton_ContainGroupName"); } }
        /// <summary>
        /// The Private_SaveFilename key is read like any other label; the returned text is whatever
        /// the table holds, and any use as a file name is up to the caller.
        /// </summary>
        public static string MyGroupAdds1_Private_SaveFilename { get { return getValue("MyGroupAdds1_Private_SaveFilename"); } }

        /// <summary>
        /// Group-wide keys without a form prefix; forms that want shared wording for plan, group
        /// and format hints can read these instead of the prefixed ones above.
        /// </summary>
        public static string MyGroup_GroupTarget { get { return getValue("MyGroup_GroupTarget"); } }
        public static string MyGroup_IdeaInfo { get { return getValue("MyGroup_IdeaInfo"); } }
        public static string MyGroup_PromotionPlan { get { return getValue("MyGroup_PromotionPlan"); } }
        public static string MyGroup_PromotionGroup { get { return getValue("MyGroup_PromotionGroup"); } }
        public static string MyGroup_ContainGroupName { get { return getValue("MyGroup_ContainGroupName"); } }
        public static string MyGroup_InputGroupTarget { get { return getValue("MyGroup_InputGroupTarget"); } }
        public static string MyGroup_Format { get { return getValue("MyGroup_Format"); } }
        public static string MyGroup_Example { get { return getValue("MyGroup_Example"); } }

        /// <summary>
        /// Second step of the group-add wizard; each caption, column header and radio label is its
        /// own entry.
        /// </summary>
        public static string MyGroupAdds2_Label_First { get { return getValue("MyGroupAdds2_Label_First"); } }//MyGroupAdds2
        public static string MyGroupAdds2_Label_Second { get { return getValue("MyGroupAdds2_Label_Second"); } }
        public static string MyGroupAdds2_Label_NewGroup { get { return getValue("MyGroupAdds2_Label_NewGroup"); } }
        public static string MyGroupAdds2_Label_ErrorGroup { get { return getValue("MyGroupAdds2_Label_ErrorGroup"); } }
        /// <summary>
        /// This key carries the MyGroupAdds prefix without the 2 even though it sits among the
        /// MyGroupAdds2 keys; lookup uses the literal key, so its position here has no effect.
        /// </summary>
        public static string MyGroupAdds_Label_NewPlan { get { return getValue("MyGroupAdds_Label_NewPlan"); } }
        public static string MyGroupAdds2_DGV_C_PlanName { get { return getValue("MyGroupAdds2_DGV_C_PlanName"); } }
        public static string MyGroupAdds2_DGV_C_GroupName { get { return getValue("MyGroupAdds2_DGV_C_GroupName"); } }
        /// <summary>
        /// The pause column key is lowercase pause, unlike the Pause spelling in the other grids.
        /// </summary>
        public static string MyGroupAdds2_DGV_C_pause { get { return getValue("MyGroupAdds2_DGV_C_pause"); } }
        public static string MyGroupAdds2_DGV_C_Price { get { return getValue("MyGroupAdds2_DGV_C_Price"); } }
        public static string MyGroupAdds2_DGV_C_Message { get { return getValue("MyGroupAdds2_DGV_C_Message"); } }
        public static string MyGroupAdds2_RadioButton_AddPromotionGroup { get { return getValue("MyGroupAdds2_RadioButton_AddPromotionGroup"); } }
        public static string MyGroupAdds2_RadioButton_NotAddPromotionGroup { get { return getValue("MyGroupAdds2_RadioButton_NotAddPromotionGroup"); } }
        /// <summary>
        /// MyGroup_AddThisGroup and MyGroup_NotAddThisGroup mirror the MyGroupAdds2 radio keys
        /// above as separate entries, so the two sets can differ.
        /// </summary>
        public static string MyGroup_AddThisGroup { get { return getValue("MyGroup_AddThisGroup"); } }
        public static string MyGroup_NotAddThisGroup { get { return getValue("MyGroup_NotAddThisGroup"); } }
        public static string MyGroup_PromotionPlanName { get { return getValue("MyGroup_PromotionPlanName"); } }
        public static string MyGroup_StartStop { get { return getValue("MyGroup_StartStop"); } }
        public static string MyGroup_Bid { get { return getValue("MyGroup_Bid"); } }
        /// <summary>
        /// The key is spelled FinshCheckData and must stay so to match the table.
        /// </summary>
        public static string MyGroup_FinshCheckData { get { return getValue("MyGroup_FinshCheckData"); } }
        #endregion

        #region MyIdea
        /// <summary>
        /// Idea grid columns; the Mobile URL headers are separate keys from the plain URL headers.
        /// </summary>
        public static string MyIdea_DGV_C_Title { get { return getValue("MyIdea_DGV_C_Title"); } }
        public static string MyIdea_DGV_C_Description1 { get { return getValue("MyIdea_DGV_C_Description1"); } }
        public static string MyIdea_DGV_C_Description2 { get { return getValue("MyIdea_DGV_C_Description2"); } }
        public static string MyIdea_DGV_C_VisitUrl { get { return getValue("MyIdea_DGV_C_VisitUrl"); } }
        public static string MyIdea_DGV_C_ShowUrl { get { return getValue("MyIdea_DGV_C_ShowUrl"); } }
        public static string MyIdea_DGV_C_MobileVisitUrl { get { return getValue("MyIdea_DGV_C_MobileVisitUrl"); } }
        public static string MyIdea_DGV_C_MobileShowUrl { get { return getValue("MyIdea_DGV_C_MobileShowUrl"); } }
        public static string MyIdea_DGV_C_Status { get { return getValue("MyIdea_DGV_C_Status"); } }
        public static string MyIdea_DGV_C_Pause { get { return getValue("MyIdea_DGV_C_Pause"); } }
        public static string MyIdea_DGV_C_GroupName { get { return getValue("MyIdea_DGV_C_GroupName"); } }
        public static string MyIdea_DGV_C_GroupStatus { get { return getValue("MyIdea_DGV_C_GroupStatus"); } }
        public static string MyIdea_DGV_C_PlanName { get { return getValue("MyIdea_DGV_C_PlanName"); } }
        /// <summary>
        /// The Label keys name the idea filter or edit fields; Des1 and Des2 are separate entries
        /// from the DGV_C Description1 and Description2 headers.
        /// </summary>
        public static string MyIdea_Label_IdeaStatus { get { return getValue("MyIdea_Label_IdeaStatus"); } }
        public static string MyIdea_Label_Title { get { return getValue("MyIdea_Label_Title"); } }
        public static string MyIdea_Label_Des1 { get { return getValue("MyIdea_Label_Des1"); } }
        public static string MyIdea_Label_Des2 { get { return getValue("MyIdea_Label_Des2"); } }
        public static string MyIdea_Label_VisitUrl { get { return getValue("MyIdea_Label_VisitUrl"); } }
        public static string MyIdea_Label_ShowUrl { get { return getValue("MyIdea_Label_ShowUrl"); } }
        public static string MyIdea_Label_Start_Stop { get { return getValue("MyIdea_Label_Start_Stop"); } }
        public static string MyIdea_Label_PreSuf { get { return getValue("MyIdea_Label_PreSuf"); } }
        public static string MyIdea_Label_IdeaView { get { return getValue("MyIdea_Label_IdeaView"); } }
        /// <summary>
        /// Add, Delete and Adds are three distinct captions; Adds is its own key, not a plural form
        /// built from Add.
        /// </summary>
        public static string MyIdea_Button_Add { get { return getValue("MyIdea_Button_Add"); } }
        public static string MyIdea_Button_Delete { get { return getValue("MyIdea_Button_Delete"); } }
        public static string MyIdea_Button_Adds { get { return getValue("MyIdea_Button_Adds"); } }

        /// <summary>
        /// Idea-add dialog text. Each field label has a paired Length key, so the length hint can
        /// be edited without touching the field name.
        /// </summary>
        public static string MyIdeaAdd_Head { get { return getValue("MyIdeaAdd_Head"); } }
        public static string MyIdeaAdd_Label_AddTo { get { return getValue("MyIdeaAdd_Label_AddTo"); } }
        public static string MyIdeaAdd_Label_IdeaName { get { return getValue("MyIdeaAdd_Label_IdeaName"); } }
        public static string MyIdeaAdd_Label_IdeaNameLength { get { return getValue("MyIdeaAdd_Label_IdeaNameLength"); } }
        public static string MyIdeaAdd_Label_DescOne { get { return getValue("MyIdeaAdd_Label_DescOne"); } }
        public static string MyIdeaAdd_Label_DescOneLength { get { return getValue("MyIdeaAdd_Label_DescOneLength"); } }
        public static string MyIdeaAdd_Label_DescTwo { get { return getValue("MyIdeaAdd_Label_DescTwo"); } }
        public static string MyIdeaAdd_Label_LineURL { get { return getValue("MyIdeaAdd_Label_LineURL"); } }
        public static string MyIdeaAdd_Label_URL { get { return getValue("MyIdeaAdd_Label_URL"); } }
        public static string MyIdeaAdd_Label_URLLength { get { return getValue("MyIdeaAdd_Label_URLLength"); } }
        /// <summary>
        /// URL and LinkURL length hints are separate keys from the LineURL and URL labels above
        /// them.
        /// </summary>
        public static string MyIdeaAdd_Label_LinkURLLength { get { return getValue("MyIdeaAdd_Label_LinkURLLength"); } }
        public static string MyIdeaAdd_Button_Save { get { return getValue("MyIdeaAdd_Button_Save"); } }
        public static string MyIdeaAdd_Button_InsertWildCards { get { return getValue("MyIdeaAdd_Button_InsertWildCards"); } }
        /// <summary>
        /// The LinkLabel_URL key is for a link control and is read like any other entry.
        /// </summary>
        public static string MyIdeaAdd_LinkLabel_URL { get { return getValue("MyIdeaAdd_LinkLabel_URL"); } }

        /// <summary>
        /// Bulk idea import keys. InputInfo and ImportInfo are the two radio captions for typing or
        /// importing the data.
        /// </summary>
        public static string MyIdeaAdds1_Label_ImportFile { get { return getValue("MyIdeaAdds1_Label_ImportFile"); } }
        public static string MyIdeaAdds1_Label_DownTemplate { get { return getValue("MyIdeaAdds1_Label_DownTemplate"); } }
        public static string MyIdeaAdds1_RadioButton_InputInfo { get { return getValue("MyIdeaAdds1_RadioButton_InputInfo"); } }
        public static string MyIdeaAdds1_RadioButton_ImportInfo { get { return getValue("MyIdeaAdds1_RadioButton_ImportInfo"); } }
        public static string MyIdeaAdds1_Button_Browse { get { return getValue("MyIdeaAdds1_Button_Browse"); } }
        public static string MyIdeaAdds1_Button_Import { get { return getValue("MyIdeaAdds1_Button_Import"); } }
        /// <summary>
        /// The Checkbox_IdeaContent key shares the MyIdeaAdds1 prefix, so renaming the form would
        /// not rename its keys.
        /// </summary>
        public static string MyIdeaAdds1_Checkbox_IdeaContent { get { return getValue("MyIdeaAdds1_Checkbox_IdeaContent"); } }
        public static string MyIdeaAdds1_Label_InputContent { get { return getValue("MyIdeaAdds1_Label_InputContent"); } }
        public static string MyIdeaAdds1_Label_CheckData { get { return getValue("MyIdeaAdds1_Label_CheckData"); } }
        public static string MyIdeaAdds1_Label_IdeaTarget { get { return getValue("MyIdeaAdds1_Label_IdeaTarget"); } }
        public static string MyIdeaAdds1_Label_IdeaInfo { get { return getValue("MyIdeaAdds1_Label_IdeaInfo"); } }
        public static string MyIdeaAdds1_Label_PromotionGroup { get { return getValue("MyIdeaAdds1_Label_PromotionGroup"); } }
        /// <summary>
        /// Two Format/Example pairs follow, each with its own key, to match the two target choices
        /// offered by the radio buttons beside them.
        /// </summary>
        public static string MyIdeaAdds1_Label_Format { get { return getValue("MyIdeaAdds1_Label_Format"); } }
        public static string MyIdeaAdds1_Label_Des { get { return getValue("MyIdeaAdds1_Label_Des"); } }
        public static string MyIdeaAdds1_Label_Example { get { return getValue("MyIdeaAdds1_Label_Example"); } }
        public static string MyIdeaAdds1_RadioButton_PromotionPlan { get { return getValue("MyIdeaAdds1_RadioButton_PromotionPlan"); } }
        public static string MyIdeaAdds1_RadioButton_Contain_Plan_Group { get { return getValue("MyIdeaAdds1_RadioButton_Contain_Plan_Group"); } }
        public static string MyIdeaAdds1_Label_Format1 { get { return getValue("MyIdeaAdds1_Label_Format1"); } }
        public static string MyIdeaAdds1_Label_Example1 { get { return getValue("MyIdeaAdds1_Label_Example1"); } }
        /// <summary>
        /// The MyKeyWordAdds1 and MyKeyWordDeletes1 first/second labels sit inside the idea region,
        /// but region placement does not affect lookup.
        /// </summary>
        public static string MyKeyWordAdds1_Label_first { get { return getValue("MyKeyWordAdds1_Label_first"); } }
        public static string MyKeyWordAdds1_Label_second { get { return getValue("MyKeyWordAdds1_Label_second"); } }
        /// <summary>
        /// These Deletes1 keys are real entries of their own, unlike the Deletes1 properties
        /// further down that read Adds1 keys.
        /// </summary>
        public static string MyKeyWordDeletes1_Label_first { get { return getValue("MyKeyWordDeletes1_Label_first"); } }
        public static string MyKeyWordDeletes1_Label_second { get { return getValue("MyKeyWordDeletes1_Label_second"); } }
        /// <summary>
        /// The key is spelled UpdateKeyworlds and must match the table as written.
        /// </summary>
        public static string MyIdea_UpdateKeyworlds { get { return getValue("MyIdea_UpdateKeyworlds"); } }
        /// <summary>
        /// Unprefixed idea keys that repeat wording found under MyIdeaAdds1; being separate
        /// entries, the two sets can drift apart if only one is edited.
        /// </summary>
        public static string MyIdea_PromotionGroup { get { return getValue("MyIdea_PromotionGroup"); } }
        public static string MyIdea_Contain_Plan_Group { get { return getValue("MyIdea_Contain_Plan_Group"); } }
        public static string MyIdea_Format { get { return getValue("MyIdea_Format"); } }
        public static string MyIdea_Example { get { return getValue("MyIdea_Example"); } }
        public static string MyIdea_Idea { get { return getValue("MyIdea_Idea"); } }

        /// <summary>
        /// Results step of bulk idea import; DGV_C and DGV segments both appear in these keys and
        /// are used as written.
        /// </summary>
        public static string MyIdeaAdds2_Label_KeyWordError { get { return getValue("MyIdeaAdds2_Label_KeyWordError"); } }//MyIdeaAdds2
        public static string MyIdeaAdds2_DGV_C_Plan { get { return getValue("MyIdeaAdds2_DGV_C_Plan"); } }
        public static string MyIdeaAdds2_DGV_C_GroupName { get { return getValue("MyIdeaAdds2_DGV_C_GroupName"); } }
        public static string MyIdeaAdds2_DGV_C_IdeaTitle { get { return getValue("MyIdeaAdds2_DGV_C_IdeaTitle"); } }
        /// <summary>
        /// The description column keys drop the C_ segment that the neighboring column keys have;
        /// each must match its resource entry exactly.
        /// </summary>
        public static string MyIdeaAdds2_DGV_IdeaDes1 { get { return getValue("MyIdeaAdds2_DGV_IdeaDes1"); } }
        public static string MyIdeaAdds2_DGV_IdeaDes2 { get { return getValue("MyIdeaAdds2_DGV_IdeaDes2"); } }
        public static string MyIdeaAdds2_DGV_C_VisitUrl { get { return getValue("MyIdeaAdds2_DGV_C_VisitUrl"); } }
        public static string MyIdeaAdds2_DGV_C_ShowUrl { get { return getValue("MyIdeaAdds2_DGV_C_ShowUrl"); } }
        public static string MyIdeaAdds2_DGV_C_MobileVisitUrl { get { return getValue("MyIdeaAdds2_DGV_C_MobileVisitUrl"); } }
        public static string MyIdeaAdds2_DGV_C_MobileShowUrl { get { return getValue("MyIdeaAdds2_DGV_C_MobileShowUrl"); } }
        public static string MyIdeaAdds2_DGV_C_Pause { get { return getValue("MyIdeaAdds2_DGV_C_Pause"); } }
        /// <summary>
        /// Paired radio captions for keeping or skipping one idea row; their meaning is set by the
        /// form that reads them.
        /// </summary>
        public static string MyIdeaAdds2_RadioButton_AddThisIdea { get { return getValue("MyIdeaAdds2_RadioButton_AddThisIdea"); } }
        public static string MyIdeaAdds2_RadioButton_NotAddThisIdea { get { return getValue("MyIdeaAdds2_RadioButton_NotAddThisIdea"); } }
        /// <summary>
        /// Short idea field names without a form prefix, usable wherever a plain field name is
        /// needed.
        /// </summary>
        public static string MyIdea_Title { get { return getValue("MyIdea_Title"); } }
        public static string MyIdea_Desc1 { get { return getValue("MyIdea_Desc1"); } }
        public static string MyIdea_Desc2 { get { return getValue("MyIdea_Desc2"); } }
        public static string MyIdea_VisitUrl { get { return getValue("MyIdea_VisitUrl"); } }
        public static string MyIdea_ShowUrl { get { return getValue("MyIdea_ShowUrl"); } }
        /// <summary>
        /// Dialog title for the bulk idea flow, separate from MyIdeaAdd_Head for the single-idea
        /// dialog.
        /// </summary>
        public static string MyIdeaAdds_Head { get { return getValue("MyIdeaAdds_Head"); } }
        #endregion

        #region MyKeyworld
        /// <summary>
        /// Keyword grid and editor text; the region name is spelled MyKeyworld while the keys use
        /// MyKeyWord.
        /// </summary>
        public static string MyKeyWord_Button_Add { get { return getValue("MyKeyWord_Button_Add"); } }
        public static string MyKeyWord_Button_Delete { get { return getValue("MyKeyWord_Button_Delete"); } }
        public static string MyKeyWord_Button_Adds { get { return getValue("MyKeyWord_Button_Adds"); } }
        /// <summary>
        /// The ID-style columns AccID, CpcId, GID, ID and PID are each separate headers; the data
        /// each shows is bound by the form.
        /// </summary>
        public static string MyKeyWord_DGV_C_AccID { get { return getValue("MyKeyWord_DGV_C_AccID"); } }
        public static string MyKeyWord_DGV_C_PlanName { get { return getValue("MyKeyWord_DGV_C_PlanName"); } }
        public static string MyKeyWord_DGV_C_Cpc { get { return getValue("MyKeyWord_DGV_C_Cpc"); } }
        public static string MyKeyWord_DGV_C_CpcId { get { return getValue("MyKeyWord_DGV_C_CpcId"); } }
        public static string MyKeyWord_DGV_C_CpcQuality { get { return getValue("MyKeyWord_DGV_C_CpcQuality"); } }
        public static string MyKeyWord_DGV_C_destinationUrl { get { return getValue("MyKeyWord_DGV_C_destinationUrl"); } }
        /// <summary>
        /// MobileVisitUrl here is a separate key from the identically suffixed idea column, so
        /// keyword and idea grids can word it differently.
        /// </summary>
        public static string MyKeyWord_DGV_C_MobileVisitUrl { get { return getValue("MyKeyWord_DGV_C_MobileVisitUrl"); } }
        public static string MyKeyWord_DGV_C_GID { get { return getValue("MyKeyWord_DGV_C_GID"); } }
        public static string MyKeyWord_DGV_C_GroupName { get { return getValue("MyKeyWord_DGV_C_GroupName"); } }
        public static string MyKeyWord_DGV_C_GroupStatus { get { return getValue("MyKeyWord_DGV_C_GroupStatus"); } }
        public static string MyKeyWord_DGV_C_ID { get { return getValue("MyKeyWord_DGV_C_ID"); } }
        public static string MyKeyWord_DGV_C_Img { get { return getValue("MyKeyWord_DGV_C_Img"); } }
        public static string MyKeyWord_DGV_C_Label { get { return getValue("MyKeyWord_DGV_C_Label"); } }
        public static string MyKeyWord_DGV_C_MatchType { get { return getValue("MyKeyWord_DGV_C_MatchType"); } }
        public static string MyKeyWord_DGV_C_Pause { get { return getValue("MyKeyWord_DGV_C_Pause"); } }
        public static string MyKeyWord_DGV_C_PID { get { return getValue("MyKeyWord_DGV_C_PID"); } }
        public static string MyKeyWord_DGV_C_Price { get { return getValue("MyKeyWord_DGV_C_Price"); } }
        public static string MyKeyWord_DGV_C_Status { get { return getValue("MyKeyWord_DGV_C_Status"); } }
        /// <summary>
        /// Keyword filter or edit labels, independent from the DGV_C column headers of the same
        /// fields.
        /// </summary>
        public static string MyKeyWord_Label_Status { get { return getValue("MyKeyWord_Label_Status"); } }
        public static string MyKeyWord_Label_Keyword { get { return getValue("MyKeyWord_Label_Keyword"); } }
        public static string MyKeyWord_Label_MatchMethod { get { return getValue("MyKeyWord_Label_MatchMethod"); } }
        public static string MyKeyWord_Label_TargetUrl { get { return getValue("MyKeyWord_Label_TargetUrl"); } }
        public static string MyKeyWord_Label_KeywordBid { get { return getValue("MyKeyWord_Label_KeywordBid"); } }
        public static string MyKeyWord_Label_KeywordQuality { get { return getValue("MyKeyWord_Label_KeywordQuality"); } }
        public static string MyKeyWord_Label_Pause { get { return getValue("MyKeyWord_Label_Pause"); } }
        public static string MyKeyWord_Label_PreSuf { get { return getValue("MyKeyWord_Label_PreSuf"); } }
        /// <summary>
        /// KeywordGroup2 keys for saving grouped keywords to an account; SamePlan and DiffPlan are
        /// the two radio captions.
        /// </summary>
        public static string KeywordGroup2_Head { get { return getValue("KeywordGroup2_Head"); } }//KeywordGroup2
        public static string KeywordGroup2_Label_SelAccount { get { return getValue("KeywordGroup2_Label_SelAccount"); } }
        public static string KeywordGroup2_Label_MustSaveSameAccount { get { return getValue("KeywordGroup2_Label_MustSaveSameAccount"); } }
        public static string KeywordGroup2_RadioButton_SamePlan { get { return getValue("KeywordGroup2_RadioButton_SamePlan"); } }
        public static string KeywordGroup2_RadioButton_DiffPlan { get { return getValue("KeywordGroup2_RadioButton_DiffPlan"); } }

        /// <summary>
        /// Duplicate-keyword search dialog. The radio keys come in sets for match method and search
        /// scope, each caption its own entry.
        /// </summary>
        public static string SearchRepeatKeyword_Head { get { return getValue("SearchRepeatKeyword_Head"); } }//SearchRepeatKeyword
        public static string SearchRepeatKeyword_Label_Desc { get { return getValue("SearchRepeatKeyword_Label_Desc"); } }
        public static string SearchRepeatKeyword_Label_MatchMethod { get { return getValue("SearchRepeatKeyword_Label_MatchMethod"); } }
        public static string SearchRepeatKeyword_Label_RepeatPosition { get { return getValue("SearchRepeatKeyword_Label_RepeatPosition"); } }
        public static string SearchRepeatKeyword_Label_NotDisplayKeyword { get { return getValue("SearchRepeatKeyword_Label_NotDisplayKeyword"); } }
        public static string SearchRepeatKeyword_RadioButton_SameMatch { get { return getValue("SearchRepeatKeyword_RadioButton_SameMatch"); } }
        public static string SearchRepeatKeyword_RadioButton_DifferentMatch { get { return getValue("SearchRepeatKeyword_RadioButton_DifferentMatch"); } }
        public static string SearchRepeatKeyword_RadioButton_SameGroup { get { return getValue("SearchRepeatKeyword_RadioButton_SameGroup"); } }
        public static string SearchRepeatKeyword_RadioButton_SamePlan { get { return getValue("SearchRepeatKeyword_RadioButton_SamePlan"); } }
        public static string SearchRepeatKeyword_RadioButton_TotalAccount { get { return getValue("SearchRepeatKeyword_RadioButton_TotalAccount"); } }
        /// <summary>
        /// Deleted and Paused are separate checkbox captions; how they filter results is decided by
        /// the caller.
        /// </summary>
        public static string SearchRepeatKeyword_CheckBox_Deleted { get { return getValue("SearchRepeatKeyword_CheckBox_Deleted"); } }
        public static string SearchRepeatKeyword_CheckBox_Paused { get { return getValue("SearchRepeatKeyword_CheckBox_Paused"); } }

        /// <summary>
        /// Single keyword-add dialog; SaveContinue and SaveKeyword are two captions for the two
        /// save buttons.
        /// </summary>
        public static string MyKeywordAdd_Head { get { return getValue("MyKeywordAdd_Head"); } }//MyKeywordAdd
        public static string MyKeywordAdd_Label_AddTo { get { return getValue("MyKeywordAdd_Label_AddTo"); } }
        public static string MyKeywordAdd_Label_EnteredKeyword { get { return getValue("MyKeywordAdd_Label_EnteredKeyword"); } }
        public static string MyKeywordAdd_Label_Desc { get { return getValue("MyKeywordAdd_Label_Desc"); } }
        public static string MyKeywordAdd_Button_SaveContinue { get { return getValue("MyKeywordAdd_Button_SaveContinue"); } }
        public static string MyKeywordAdd_Button_SaveKeyword { get { return getValue("MyKeywordAdd_Button_SaveKeyword"); } }

        /// <summary>
        /// MyKeyWordAdds1 keys. KeywordTarget, KeywordInfo, PromotionPlan, PromotionGroup and the
        /// two radio keys here are also read by MyKeyWordDeletes1 properties, so editing these
        /// entries changes both dialogs.
        /// </summary>
        public static string MyKeyWordAdds1_Label_KeywordTarget { get { return getValue("MyKeyWordAdds1_Label_KeywordTarget"); } }//MyKeyWordAdds1
        public static string MyKeyWordAdds1_Label_KeywordInfo { get { return getValue("MyKeyWordAdds1_Label_KeywordInfo"); } }
        public static string MyKeyWordAdds1_Label_PromotionPlan { get { return getValue("MyKeyWordAdds1_Label_PromotionPlan"); } }
        public static string MyKeyWordAdds1_Label_PromotionGroup { get { return getValue("MyKeyWordAdds1_Label_PromotionGroup"); } }
        public static string MyKeyWordAdds1_Label_Format { get { return getValue("MyKeyWordAdds1_Label_Format"); } }
        public static string MyKeyWordAdds1_Label_Example { get { return getValue("MyKeyWordAdds1_Label_Example"); } }
        public static string MyKeyWordAdds1_RadioButton_PromotionPlan { get { return getValue("MyKeyWordAdds1_RadioButton_PromotionPlan"); } }
        public static string MyKeyWordAdds1_RadioButton_EnterInfo { get { return getValue("MyKeyWordAdds1_RadioButton_EnterInfo"); } }
        public static string MyKeyWordAdds1_Checkbox_Idea { get { return getValue("MyKeyWordAdds1_Checkbox_Idea"); } }
        /// <summary>
        /// Unprefixed keyword keys that the add flow can reuse; separate entries from the
        /// MyKeyWordAdds1 Format and Example keys.
        /// </summary>
        public static string MyKeyWord_Contain_Plan_Group { get { return getValue("MyKeyWord_Contain_Plan_Group"); } }
        public static string MyKeyWord_Format { get { return getValue("MyKeyWord_Format"); } }
        public static string MyKeyWord_Example { get { return getValue("MyKeyWord_Example"); } }
        public static string MyKeyWord_Idea { get { return getValue("MyKeyWord_Idea"); } }

        /// <summary>
        /// This and the next three properties read MyKeyWordAdds1 keys rather than keys named after
        /// themselves, so the delete dialog shows exactly the same text as the add dialog for these
        /// fields.
        /// </summary>
        public static string MyKeyWordDeletes1_Label_KeywordTarget { get { return getValue("MyKeyWordAdds1_Label_KeywordTarget"); } }//MyKeyWordDeletes1
        public static string MyKeyWordDeletes1_Label_KeywordInfo { get { return getValue("MyKeyWordAdds1_Label_KeywordInfo"); } }
        public static string MyKeyWordDeletes1_Label_PromotionPlan { get { return getValue("MyKeyWordAdds1_Label_PromotionPlan"); } }
        public static string MyKeyWordDeletes1_Label_PromotionGroup { get { return getValue("MyKeyWordAdds1_Label_PromotionGroup"); } }
        /// <summary>
        /// From here the Deletes1 keys are the dialog's own entries; each Message, Format and
        /// Example piece is stored separately.
        /// </summary>
        public static string MyKeyWordDeletes1_Label_Message1_1 { get { return getValue("MyKeyWordDeletes1_Label_Message1_1"); } }
        public static string MyKeyWordDeletes1_Label_Message1_2 { get { return getValue("MyKeyWordDeletes1_Label_Message1_2"); } }
        public static string MyKeyWordDeletes1_Label_Format1 { get { return getValue("MyKeyWordDeletes1_Label_Format1"); } }
        public static string MyKeyWordDeletes1_Label_Format2 { get { return getValue("MyKeyWordDeletes1_Label_Format2"); } }
        public static string MyKeyWordDeletes1_Label_Example1 { get { return getValue("MyKeyWordDeletes1_Label_Example1"); } }
        public static string MyKeyWordDeletes1_Label_Example2 { get { return getValue("MyKeyWordDeletes1_Label_Example2"); } }
        /// <summary>
        /// Both radio properties read MyKeyWordAdds1 keys, so these captions always match the add
        /// dialog's captions.
        /// </summary>
        public static string MyKeyWordDeletes1_RadioButton_PromotionPlan { get { return getValue("MyKeyWordAdds1_RadioButton_PromotionPlan"); } }
        public static string MyKeyWordDeletes1_RadioButton_EnterInfo { get { return getValue("MyKeyWordAdds1_RadioButton_EnterInfo"); } }

        /// <summary>
        /// Second step of bulk keyword add; the DGV_C keys here use lowercase plan, group and price
        /// segments, matched exactly.
        /// </summary>
        public static string MyKeyWordAdds2_Label_first { get { return getValue("MyKeyWordAdds2_Label_first"); } }//MyKeyWordAdds2
        public static string MyKeyWordAdds2_Label_second { get { return getValue("MyKeyWordAdds2_Label_second"); } }
        public static string MyKeyWordAdds2_Label_PromotionGroupTarget { get { return getValue("MyKeyWordAdds2_Label_PromotionGroupTarget"); } }
        public static string MyKeyWordAdds2_Label_AddPromotionGroup { get { return getValue("MyKeyWordAdds2_Label_AddPromotionGroup"); } }
        public static string MyKeyWordAdds2_Label_NotAddPromotionGroup { get { return getValue("MyKeyWordAdds2_Label_NotAddPromotionGroup"); } }
        public static string MyKeyWordAdds2_DGV_C_plan { get { return getValue("MyKeyWordAdds2_DGV_C_plan"); } }
        public static string MyKeyWordAdds2_DGV_C_group { get { return getValue("MyKeyWordAdds2_DGV_C_group"); } }
        public static string MyKeyWordAdds2_DGV_C_KeyWord { get { return getValue("MyKeyWordAdds2_DGV_C_KeyWord"); } }
        public static string MyKeyWordAdds2_DGV_C_MatchType { get { return getValue("MyKeyWordAdds2_DGV_C_MatchType"); } }
        public static string MyKeyWordAdds2_DGV_C_price { get { return getValue("MyKeyWordAdds2_DGV_C_price"); } }
        public static string MyKeyWordAdds2_DGV_C_VisitUrl { get { return getValue("MyKeyWordAdds2_DGV_C_VisitUrl"); } }
        public static string MyKeyWordAdds2_DGV_C_Pause { get { return getValue("MyKeyWordAdds2_DGV_C_Pause"); } }
        public static string MyKeyWordAdds2_Checkbox_Idea { get { return getValue("MyKeyWordAdds2_Checkbox_Idea"); } }
        /// <summary>
        /// The _Var keys hold short values such as start, pause, wide and exact as returned text;
        /// what the caller compares them against is not decided here.
        /// </summary>
        public static string MyKeyWordAdds2_start_Var { get { return getValue("MyKeyWordAdds2_start_Var"); } }
        public static string MyKeyWordAdds2_pause_Var { get { return getValue("MyKeyWordAdds2_pause_Var"); } }
        public static string MyKeyWordAdds2_wide_Var { get { return getValue("MyKeyWordAdds2_wide_Var"); } }
        public static string MyKeyWordAdds2_exact_Var { get { return getValue("MyKeyWordAdds2_exact_Var"); } }
        /// <summary>
        /// Unprefixed match and URL keys shared by the keyword screens.
        /// </summary>
        public static string MyKeyWord_Match { get { return getValue("MyKeyWord_Match"); } }
        public static string MyKeyWord_AccessUrl { get { return getValue("MyKeyWord_AccessUrl"); } }
        #endregion

        #region MySearchAdvanced
        /// <summary>
        /// Advanced search keys. SearchItem keys label one search row; the AdvancedSearch keys name
        /// the searchable fields per entity.
        /// </summary>
        public static string SearchItem_FieldName { get { return getValue("SearchItem_FieldName"); } }
        public static string SearchItem_Contain { get { return getValue("SearchItem_Contain"); } }
        public static string SearchItem_Condition { get { return getValue("SearchItem_Condition"); } }
        /// <summary>
        /// Field names are grouped by entity prefix Plan, Group, Idea and KeyWord, each an
        /// independent entry.
        /// </summary>
        public static string AdvancedSearchPlanName { get { return getValue("AdvancedSearchPlanName"); } }
        public static string AdvancedSearchPlanPause { get { return getValue("AdvancedSearchPlanPause"); } }
        public static string AdvancedSearchPlanBudget { get { return getValue("AdvancedSearchPlanBudget"); } }
        public static string AdvancedSearchPlanStatus { get { return getValue("AdvancedSearchPlanStatus"); } }
        public static string AdvancedSearchGroupName { get { return getValue("AdvancedSearchGroupName"); } }
        public static string AdvancedSearchGroupStatus { get { return getValue("AdvancedSearchGroupStatus"); } }
        public static string AdvancedSearchGroupMaxprice { get { return getValue("AdvancedSearchGroupMaxprice"); } }
        public static string AdvancedSearchIdeaTitle { get { return getValue("AdvancedSearchIdeaTitle"); } }
        public static string AdvancedSearchIdeaStatus { get { return getValue("AdvancedSearchIdeaStatus"); } }
        public static string AdvancedSearchIdeaDescription1 { get { return getValue("AdvancedSearchIdeaDescription1"); } }
        public static string AdvancedSearchIdeaDescription2 { get { return getValue("AdvancedSearchIdeaDescription2"); } }
        public static string AdvancedSearchIdeaVisitUrl { get { return getValue("AdvancedSearchIdeaVisitUrl"); } }
        public static string AdvancedSearchIdeaShowUrl { get { return getValue("AdvancedSearchIdeaShowUrl"); } }
        /// <summary>
        /// The KeyWord field keys use a capital W, unlike the Keyworld spelling elsewhere, and must
        /// match the table as written.
        /// </summary>
        public static string AdvancedSearchKeyWordCpc { get { return getValue("AdvancedSearchKeyWordCpc"); } }
        public static string AdvancedSearchKeyWordStatus { get { return getValue("AdvancedSearchKeyWordStatus"); } }
        public static string AdvancedSearchKeyWordPrice { get { return getValue("AdvancedSearchKeyWordPrice"); } }
        public static string AdvancedSearchKeyWordCpcQuality { get { return getValue("AdvancedSearchKeyWordCpcQuality"); } }
        public static string AdvancedSearchKeyWordMatchType { get { return getValue("AdvancedSearchKeyWordMatchType"); } }
        public static string AdvancedSearchKeyWordVisitUrl { get { return getValue("AdvancedSearchKeyWordVisitUrl"); } }

        #endregion

        #region MySetting

        /// <summary>
        /// Settings dialog. The three TabControl keys caption the Report, Help and Basic tabs.
        /// </summary>
        public static string MySetting_Head { get { return getValue("MySetting_Head"); } }
        public static string MySetting_TabControl_Report { get { return getValue("MySetting_TabControl_Report"); } }
        public static string MySetting_TabControl_Help { get { return getValue("MySetting_TabControl_Help"); } }
        public static string MySetting_TabControl_Basic { get { return getValue("MySetting_TabControl_Basic"); } }

        /// <summary>
        /// Report-range keys; the Radiobutton captions offer fixed ranges plus a user-defined
        /// choice.
        /// </summary>
        public static string MySetting_Label_Range { get { return getValue("MySetting_Label_Range"); } }
        public static string MySetting_Label_SaveTimeRange { get { return getValue("MySetting_Label_SaveTimeRange"); } }
        public static string MySetting_Label_Explain { get { return getValue("MySetting_Label_Explain"); } }
        public static string MySetting_Label_Des1 { get { return getValue("MySetting_Label_Des1"); } }
        public static string MySetting_Label_Des2 { get { return getValue("MySetting_Label_Des2"); } }
        public static string MySetting_Radiobutton_Week { get { return getValue("MySetting_Radiobutton_Week"); } }
        public static string MySetting_Radiobutton_Month { get { return getValue("MySetting_Radiobutton_Month"); } }
        public static string MySetting_Radiobutton_LaterMonthToday { get { return getValue("MySetting_Radiobutton_LaterMonthToday"); } }
        public static string MySetting_Radiobutton_MonthToday { get { return getValue("MySetting_Radiobutton_MonthToday"); } }
        public static string MySetting_Radiobutton_UserDefined { get { return getValue("MySetting_Radiobutton_UserDefined"); } }
        /// <summary>
        /// Basic settings: language, close behavior and system options; each caption is its own
        /// entry.
        /// </summary>
        public static string MySetting_Label_SelLanguage { get { return getValue("MySetting_Label_SelLanguage"); } }
        public static string MySetting_Label_CloseMainPanel { get { return getValue("MySetting_Label_CloseMainPanel"); } }
        /// <summary>
        /// Min, Close and Show are three radio captions grouped after the close-main-panel label.
        /// </summary>
        public static string MySetting_Radiobutton_Min { get { return getValue("MySetting_Radiobutton_Min"); } }
        public static string MySetting_Radiobutton_Close { get { return getValue("MySetting_Radiobutton_Close"); } }
        public static string MySetting_Radiobutton_Show { get { return getValue("MySetting_Radiobutton_Show"); } }
        public static string MySetting_Label_SystemSetting { get { return getValue("MySetting_Label_SystemSetting"); } }
        public static string MySetting_Checkbox_AutoRun { get { return getValue("MySetting_Checkbox_AutoRun"); } }
        public static string MySetting_Checkbox_AutoUpdate { get { return getValue("MySetting_Checkbox_AutoUpdate"); } }

        #endregion

        #region Publics

        /// <summary>
        /// Shared negative-word popup; the top and down label pairs are separate keys for the two
        /// lists.
        /// </summary>
        public static string ShowKeywords_Head { get { return getValue("ShowKeywords_Head"); } }
        public static string ShowKeywords_Label_mess { get { return getValue("ShowKeywords_Label_mess"); } }
        public static string ShowKeywords_Label_NegativeWords_top { get { return getValue("ShowKeywords_Label_NegativeWords_top"); } }
        public static string ShowKeywords_Label_exactNegativeWords_top { get { return getValue("ShowKeywords_Label_exactNegativeWords_top"); } }
        public static string ShowKeywords_Label_NegativeWords_down { get { return getValue("ShowKeywords_Label_NegativeWords_down"); } }
        public static string ShowKeywords_Label_exactNegativeWords_down { get { return getValue("ShowKeywords_Label_exactNegativeWords_down"); } }

        #endregion

        #region Keyworld
        /// <summary>
        /// Comparison keys read by the search conditions; each operator word is looked up on every
        /// read.
        /// </summary>
        public static string MyKRKeyword_Add { get { return getValue("MyKRKeyword_Add"); } }
        /// <summary>
        /// Equal, NotEqual, Include, NotInclude, GreaterThan and LesserThan are bare keys with no
        /// form prefix.
        /// </summary>
        public static string Equal { get { return getValue("Equal"); } }
        public static string NotEqual { get { return getValue("NotEqual"); } }
        public static string Include { get { return getValue("Include"); } }
        public static string NotInclude { get { return getValue("NotInclude"); } }
        public static string GreaterThan { get { return getValue("GreaterThan"); } }
        public static string LesserThan { get { return getValue("LesserThan"); } }

        /// <summary>
        /// The Status keys are grouped by their first digit: 11 and 12 form one set.
        /// </summary>
        public static string Status11 { get { return getValue("Status11"); } }
        public static string Status12 { get { return getValue("Status12"); } }

        /// <summary>
        /// The second set holds three keys, 21 to 23.
        /// </summary>
        public static string Status21 { get { return getValue("Status21"); } }
        public static string Status22 { get { return getValue("Status22"); } }
        public static string Status23 { get { return getValue("Status23"); } }

        /// <summary>
        /// The set with first digit 4 holds four keys, 41 to 44, and is declared before the 31 set;
        /// declaration order does not affect lookup.
        /// </summary>
        public static string Status41 { get { return getValue("Status41"); } }
        public static string Status42 { get { return getValue("Status42"); } }
        public static string Status43 { get { return getValue("Status43"); } }
        public static string Status44 { get { return getValue("Status44"); } }

        /// <summary>
        /// The 31 to 35 set has five keys.
        /// </summary>
        public static string Status31 { get { return getValue("Status31"); } }
        public static string Status32 { get { return getValue("Status32"); } }
        public static string Status33 { get { return getValue("Status33"); } }
        public static string Status34 { get { return getValue("Status34"); } }
        public static string Status35 { get { return getValue("Status35"); } }
        /// <summary>
        /// Two match-type keys, numbered 0 and 1; the number is part of the key only.
        /// </summary>
        public static string MatchType0 { get { return getValue("MatchType0"); } }
        public static string MatchType1 { get { return getValue("MatchType1"); } }

        /// <summary>
        /// Generic System button captions; each is its own entry, separate from the Btn keys below.
        /// </summary>
        public static string System_Button_Ok { get { return getValue("System_Button_Ok"); } }
        public static string System_Button_Submit { get { return getValue("System_Button_Submit"); } }
        public static string System_Button_Cancel { get { return getValue("System_Button_Cancel"); } }
        public static string System_Button_Select { get { return getValue("System_Button_Select"); } }
        public static string System_Button_Delete { get { return getValue("System_Button_Delete"); } }
        public static string System_Button_Search { get { return getValue("System_Button_Search"); } }
        public static string System_Button_First { get { return getValue("System_Button_First"); } }
        public static string System_Button_Up { get { return getValue("System_Button_Up"); } }
        public static string System_Button_Down { get { return getValue("System_Button_Down"); } }
        public static string System_Button_UpPage { get { return getValue("System_Button_UpPage"); } }
        public static string System_Button_DownPage { get { return getValue("System_Button_DownPage"); } }
        public static string System_Button_Last { get { return getValue("System_Button_Last"); } }
        public static string System_Button_Finish { get { return getValue("System_Button_Finish"); } }
        public static string System_Button_Add { get { return getValue("System_Button_Add"); } }
        public static string System_Button_Remove { get { return getValue("System_Button_Remove"); } }
        public static string System_Button_Reduction { get { return getValue("System_Button_Reduction"); } }
        public static string System_Button_Browse { get { return getValue("System_Button_Browse"); } }
        public static string System_Button_Import { get { return getValue("System_Button_Import"); } }
        public static string System_Button_Close { get { return getValue("System_Button_Close"); } }
        /// <summary>
        /// Import and Modify are link captions, not button captions, though kept in the same System
        /// set.
        /// </summary>
        public static string System_Link_Import { get { return getValue("System_Link_Import"); } }
        public static string System_Link_Modify { get { return getValue("System_Link_Modify"); } }

        /// <summary>
        /// Btn keys overlap the System_Button set in meaning but are separate entries, so
        /// System_Button_Ok and Btn_Ok can differ if edited separately. Btn_Add and Btn_Delete are
        /// also read by Mymain_Add and Mymain_Delete.
        /// </summary>
        public static string Btn_Ok { get { return getValue("Btn_Ok"); } }
        public static string Btn_Cancel { get { return getValue("Btn_Cancel"); } }
        public static string Btn_Select { get { return getValue("Btn_Select"); } }
        public static string Btn_Delete { get { return getValue("Btn_Delete"); } }
        public static string Btn_Search { get { return getValue("Btn_Search"); } }
        public static string Btn_Up { get { return getValue("Btn_Up"); } }
        public static string Btn_Down { get { return getValue("Btn_Down"); } }
        public static string Btn_Finish { get { return getValue("Btn_Finish"); } }
        public static string Btn_Add { get { return getValue("Btn_Add"); } }
        public static string Btn_Remove { get { return getValue("Btn_Remove"); } }
        public static string Btn_Reduction { get { return getValue("Btn_Reduction"); } }
        #endregion

        #region MyMain
        /// <summary>
        /// Main window title and File menu captions.
        /// </summary>
        public static string MyMain_Text { get { return getValue("MyMain_Text"); } }
        public static string MyMain_AccountManager { get { return getValue("MyMain_AccountManager"); } }
        public static string MyMain_Menu_File { get { return getValue("MyMain_Menu_File"); } }
        public static string MyMain_Menu_OpenAccount { get { return getValue("MyMain_Menu_OpenAccount"); } }
        public static string MyMain_Menu_ImportAccount { get { return getValue("MyMain_Menu_ImportAccount"); } }
        /// <summary>
        /// The ImportAccount submenu has Add, Modify, Move and Other captions, each its own key.
        /// </summary>
        public static string MyMain_Menu_ImportAccountAdd { get { return getValue("MyMain_Menu_ImportAccountAdd"); } }
        public static string MyMain_Menu_ImportAccountModify { get { return getValue("MyMain_Menu_ImportAccountModify"); } }
        public static string MyMain_Menu_ImportAccountMove { get { return getValue("MyMain_Menu_ImportAccountMove"); } }
        public static string MyMain_Menu_ImportAccountOther { get { return getValue("MyMain_Menu_ImportAccountOther"); } }
        public static string MyMain_Menu_ExportAccountSummary { get { return getValue("MyMain_Menu_ExportAccountSummary"); } }
        public static string MyMain_Menu_ExportAccount { get { return getValue("MyMain_Menu_ExportAccount"); } }
        public static string MyMain_Menu_ExportReport { get { return getValue("MyMain_Menu_ExportReport"); } }
        public static string MyMain_Menu_ImportAccountSummary { get { return getValue("MyMain_Menu_ImportAccountSummary"); } }
        public static string MyMain_Menu_Export_File { get { return getValue("MyMain_Menu_Export_File"); } }
        /// <summary>
        /// Backup and restore menu captions; Backup_Reduction is the parent caption for the export
        /// and import entries after it.
        /// </summary>
        public static string MyMain_Menu_Account_Backup_Reduction { get { return getValue("MyMain_Menu_Account_Backup_Reduction"); } }
        public static string MyMain_Menu_ExportBackUPAccount { get { return getValue("MyMain_Menu_ExportBackUPAccount"); } }
        public static string MyMain_Menu_ImportBackUPAccount { get { return getValue("MyMain_Menu_ImportBackUPAccount"); } }
        public static string MyMain_Menu_Exit { get { return getValue("MyMain_Menu_Exit"); } }

        /// <summary>
        /// Find-and-replace dialog text; the Combox keys name the fields the replace can target.
        /// </summary>
        public static string MyTextReplace_Head { get { return getValue("MyTextReplace_Head"); } }
        public static string MyTextReplace_Label_Desc { get { return getValue("MyTextReplace_Label_Desc"); } }
        public static string MyTextReplace_Label_SearchWord { get { return getValue("MyTextReplace_Label_SearchWord"); } }
        public static string MyTextReplace_Label_SearchLocation { get { return getValue("MyTextReplace_Label_SearchLocation"); } }
        public static string MyTextReplace_Label_ReplaceTo { get { return getValue("MyTextReplace_Label_ReplaceTo"); } }
        /// <summary>
        /// The key is spelled Button_Fnd and must stay that way to keep matching.
        /// </summary>
        public static string MyTextReplace_Button_Fnd { get { return getValue("MyTextReplace_Button_Fnd"); } }
        public static string MyTextReplace_Checkbox_IsCaseRelated { get { return getValue("MyTextReplace_Checkbox_IsCaseRelated"); } }
        public static string MyTextReplace_Checkbox_IsExact { get { return getValue("MyTextReplace_Checkbox_IsExact"); } }
        public static string MyTextReplace_Checkbox_OnlyWhole { get { return getValue("MyTextReplace_Checkbox_OnlyWhole"); } }
        public static string MyTextReplace_Checkbox_IsCopy { get { return getValue("MyTextReplace_Checkbox_IsCopy"); } }
        public static string MyTextReplace_Combox_Keyword { get { return getValue("MyTextReplace_Combox_Keyword"); } }
        public static string MyTextReplace_Combox_Title { get { return getValue("MyTextReplace_Combox_Title"); } }
        public static string MyTextReplace_Combox_Des1 { get { return getValue("MyTextReplace_Combox_Des1"); } }
        public static string MyTextReplace_Combox_Des2 { get { return getValue("MyTextReplace_Combox_Des2"); } }
        public static string MyTextReplace_Combox_TitleAndDesc { get { return getValue("MyTextReplace_Combox_TitleAndDesc"); } }
        public static string MyTextReplace_Combox_SubchainName { get { return getValue("MyTextReplace_Combox_SubchainName"); } }
        public static string MyTextReplace_Combox_SubchainUrl { get { return getValue("MyTextReplace_Combox_SubchainUrl"); } }
        /// <summary>
        /// The crown, supercrown and subchain keys are long compound names kept exactly as the
        /// table spells them.
        /// </summary>
        public static string MyTextReplace_Combox_PCCrownCommonKey_RowName { get { return getValue("MyTextReplace_Combox_PCCrownCommonKey_RowName"); } }
        public static string MyTextReplace_Combox_MobileCrownCommonKey_PageName { get { return getValue("MyTextReplace_Combox_MobileCrownCommonKey_PageName"); } }
        public static string MyTextReplace_Combox_Supercrownidea_Des { get { return getValue("MyTextReplace_Combox_Supercrownidea_Des"); } }
        public static string MyTextReplace_Combox_Supercrownidea_Subchain { get { return getValue("MyTextReplace_Combox_Supercrownidea_Subchain"); } }
        public static string MyTextReplace_Combox_MobileSupercrownidea_Des { get { return getValue("MyTextReplace_Combox_MobileSupercrownidea_Des"); } }
        public static string MyTextReplace_Combox_MobileSupercrownidea_Subchain { get { return getValue("MyTextReplace_Combox_MobileSupercrownidea_Subchain"); } }
        public static string MyTextReplace_Combox_MobileSupercrownidea_Activity_Subchain { get { return getValue("MyTextReplace_Combox_MobileSupercrownidea_Activity_Subchain"); } }
        public static string MyTextReplace_Combox_CrownList_Text { get { return getValue("MyTextReplace_Combox_CrownList_Text"); } }
        public static string MyTextReplace_Combox_CrownList_TextUrl { get { return getValue("MyTextReplace_Combox_CrownList_TextUrl"); } }
        public static string MyTextReplace_Combox_Supercrownidea_Activity { get { return getValue("MyTextReplace_Combox_Supercrownidea_Activity"); } }
        public static string MyTextReplace_Combox_Supercrownidea_Columns { get { return getValue("MyTextReplace_Combox_Supercrownidea_Columns"); } }
        /// <summary>
        /// This property and the next read MyKeyWordAdds2 column keys, so the replace dialog's
        /// group and plan choices show the same text as the bulk keyword grid's group and plan
        /// headers.
        /// </summary>
        public static string MyTextReplace_Combox_GroupName { get { return getValue("MyKeyWordAdds2_DGV_C_group"); } }
        public static string MyTextReplace_Combox_PlanName { get { return getValue("MyKeyWordAdds2_DGV_C_plan"); } }

        /// <summary>
        /// Prefix/suffix insertion dialog; Pre and Suf radio captions choose the insertion side.
        /// </summary>
        public static string MyPreSuffix_Head { get { return getValue("MyPreSuffix_Head"); } }
        public static string MyPreSuffix_Label_Desc { get { return getValue("MyPreSuffix_Label_Desc"); } }
        public static string MyPreSuffix_Label_Idea { get { return getValue("MyPreSuffix_Label_Idea"); } }
        public static string MyPreSuffix_Label_Group { get { return getValue("MyPreSuffix_Label_Group"); } }
        public static string MyPreSuffix_Label_Plan { get { return getValue("MyPreSuffix_Label_Plan"); } }
        public static string MyPreSuffix_Label_AddWorld { get { return getValue("MyPreSuffix_Label_AddWorld"); } }
        public static string MyPreSuffix_Label_AddText { get { return getValue("MyPreSuffix_Label_AddText"); } }
        public static string MyPreSuffix_Label_SelLocation { get { return getValue("MyPreSuffix_Label_SelLocation"); } }
        public static string MyPreSuffix_RadioButton_Pre { get { return getValue("MyPreSuffix_RadioButton_Pre"); } }
        public static string MyPreSuffix_RadioButton_Suf { get { return getValue("MyPreSuffix_RadioButton_Suf"); } }
        public static string MyPreSuffix_CheckBox_IsCopy { get { return getValue("MyPreSuffix_CheckBox_IsCopy"); } }
        public static string MyPreSuffix_Button_Add { get { return getValue("MyPreSuffix_Button_Add"); } }
        /// <summary>
        /// The Combox keys here duplicate the replace dialog's field names as separate entries.
        /// </summary>
        public static string MyPreSuffix_Combox_Keyword { get { return getValue("MyPreSuffix_Combox_Keyword"); } }
        public static string MyPreSuffix_Combox_Title { get { return getValue("MyPreSuffix_Combox_Title"); } }
        public static string MyPreSuffix_Combox_Des1 { get { return getValue("MyPreSuffix_Combox_Des1"); } }
        public static string MyPreSuffix_Combox_Des2 { get { return getValue("MyPreSuffix_Combox_Des2"); } }

        /// <summary>
        /// URL bulk-edit dialog. The radio captions cover set-all, replace, pre/suffix and delete
        /// modes.
        /// </summary>
        public static string MyAdvancedUrl_Head { get { return getValue("MyAdvancedUrl_Head"); } }
        public static string MyAdvancedUrl_Label_VisitUrl { get { return getValue("MyAdvancedUrl_Label_VisitUrl"); } }
        public static string MyAdvancedUrl_Label_ChangeSelected { get { return getValue("MyAdvancedUrl_Label_ChangeSelected"); } }
        public static string MyAdvancedUrl_Label_OriginalText { get { return getValue("MyAdvancedUrl_Label_OriginalText"); } }
        /// <summary>
        /// The key is spelled ReplaceTol and is looked up exactly as written.
        /// </summary>
        public static string MyAdvancedUrl_Label_ReplaceTol { get { return getValue("MyAdvancedUrl_Label_ReplaceTol"); } }
        public static string MyAdvancedUrl_Checkbox_ShowUrl { get { return getValue("MyAdvancedUrl_Checkbox_ShowUrl"); } }
        public static string MyAdvancedUrl_Checkbox_VisitUrl { get { return getValue("MyAdvancedUrl_Checkbox_VisitUrl"); } }
        public static string MyAdvancedUrl_RadioButton_SetAll { get { return getValue("MyAdvancedUrl_RadioButton_SetAll"); } }
        public static string MyAdvancedUrl_RadioButton_Replace { get { return getValue("MyAdvancedUrl_RadioButton_Replace"); } }
        public static string MyAdvancedUrl_RadioButton_PreSuf { get { return getValue("MyAdvancedUrl_RadioButton_PreSuf"); } }
        public static string MyAdvancedUrl_RadioButton_Pre { get { return getValue("MyAdvancedUrl_RadioButton_Pre"); } }
        public static string MyAdvancedUrl_RadioButton_Suf { get { return getValue("MyAdvancedUrl_RadioButton_Suf"); } }
        public static string MyAdvancedUrl_RadioButton_DeleteParam { get { return getValue("MyAdvancedUrl_RadioButton_DeleteParam"); } }
        public static string MyAdvancedUrl_RadioButton_DeleteAll { get { return getValue("MyAdvancedUrl_RadioButton_DeleteAll"); } }
        public static string MyAdvancedUrl_Button_Commit { get { return getValue("MyAdvancedUrl_Button_Commit"); } }

        /// <summary>
        /// Edit menu captions, declared here although the File menu keys sit earlier; order of
        /// declaration has no effect.
        /// </summary>
        public static string MyMain_Menu_Edit { get { return getValue("MyMain_Menu_Edit"); } }
        public static string MyMain_Menu_Cut { get { return getValue("MyMain_Menu_Cut"); } }
        public static string MyMain_Menu_Copy { get { return getValue("MyMain_Menu_Copy"); } }
        public static string MyMain_Menu_Paste { get { return getValue("MyMain_Menu_Paste"); } }
        public static string MyMain_Menu_Delete { get { return getValue("MyMain_Menu_Delete"); } }
        public static string MyMain_Menu_Advance_Edit { get { return getValue("MyMain_Menu_Advance_Edit"); } }
        public static string MyMain_Menu_World_Replace { get { return getValue("MyMain_Menu_World_Replace"); } }
        public static string MyMain_Menu_Before_End_Insert { get { return getValue("MyMain_Menu_Before_End_Insert"); } }
        public static string MyMain_Menu_Url_Change { get { return getValue("MyMain_Menu_Url_Change"); } }
        public static string MyMain_Menu_Bid_Change { get { return getValue("MyMain_Menu_Bid_Change"); } }

        /// <summary>
        /// Check-result labels; Passed and Failed caption two tabs.
        /// </summary>
        public static string MyCheck_Label_CheckResult { get { return getValue("MyCheck_Label_CheckResult"); } }
        public static string MyCheck_Tabcontrol_Passed { get { return getValue("MyCheck_Tabcontrol_Passed"); } }
        public static string MyCheck_Tabcontrol_Failed { get { return getValue("MyCheck_Tabcontrol_Failed"); } }

        /// <summary>
        /// Account and plan selection captions used before a publish step.
        /// </summary>
        public static string MySelectAccount_Label_Account { get { return getValue("MySelectAccount_Label_Account"); } }
        public static string MySelectPlan_Groupbox_SelMaterial { get { return getValue("MySelectPlan_Groupbox_SelMaterial"); } }
        public static string MySelectPlan_Radiobutton_PublishAll { get { return getValue("MySelectPlan_Radiobutton_PublishAll"); } }
        public static string MySelectPlan_Radiobutton_Selected { get { return getValue("MySelectPlan_Radiobutton_Selected"); } }

        /// <summary>
        /// Four numbered upload wizard headers; the number is part of each key.
        /// </summary>
        public static string MyUploadFrame_Head1 { get { return getValue("MyUploadFrame_Head1"); } }
        public static string MyUploadFrame_Head2 { get { return getValue("MyUploadFrame_Head2"); } }
        public static string MyUploadFrame_Head3 { get { return getValue("MyUploadFrame_Head3"); } }
        public static string MyUploadFrame_Head4 { get { return getValue("MyUploadFrame_Head4"); } }

        /// <summary>
        /// Upload wizard buttons; MyUploadFrame_Button_Cancel and _Close are separate from the
        /// System button captions.
        /// </summary>
        public static string MyUploadFrame_Button_Pre { get { return getValue("MyUploadFrame_Button_Pre"); } }
        public static string MyUploadFrame_Button_Next { get { return getValue("MyUploadFrame_Button_Next"); } }
        public static string MyUploadFrame_Button_Cancel { get { return getValue("MyUploadFrame_Button_Cancel"); } }
        public static string MyUploadFrame_Button_Close { get { return getValue("MyUploadFrame_Button_Close"); } }


        /// <summary>
        /// Upload/download menu captions.
        /// </summary>
        public static string MyMain_Menu_Upload_Download { get { return getValue("MyMain_Menu_Upload_Download"); } }
        public static string MyMain_Menu_Download_LastUpdate { get { return getValue("MyMain_Menu_Download_LastUpdate"); } }
        public static string MyMain_Menu_Download_Account { get { return getValue("MyMain_Menu_Download_Account"); } }
        /// <summary>
        /// The Keyworld spelling is part of these keys and must be kept as written.
        /// </summary>
        public static string MyMain_Menu_Update_Keyworld { get { return getValue("MyMain_Menu_Update_Keyworld"); } }
        public static string MyMain_Menu_Check_Upload_Change { get { return getValue("MyMain_Menu_Check_Upload_Change"); } }

        /// <summary>
        /// Left panel title and the four entity tab captions.
        /// </summary>
        public static string Left_Title { get { return getValue("Left_Title"); } }
        public static string Tab_Plan { get { return getValue("Tab_Plan"); } }
        public static string Tab_Group { get { return getValue("Tab_Group"); } }
        public static string Tab_Keyword { get { return getValue("Tab_Keyword"); } }
        public static string Tab_Idea { get { return getValue("Tab_Idea"); } }


        /// <summary>
        /// Operate menu tree: one parent caption per entity followed by its add, delete and restore
        /// items.
        /// </summary>
        public static string MyMain_Menu_Operate { get { return getValue("MyMain_Menu_Operate"); } }
        public static string MyMain_Menu_ManagerAccount { get { return getValue("MyMain_Menu_ManagerAccount"); } }
        public static string MyMain_Menu_PromotionPlan { get { return getValue("MyMain_Menu_PromotionPlan"); } }
        public static string MyMain_Menu_AddNewPlan { get { return getValue("MyMain_Menu_AddNewPlan"); } }
        public static string MyMain_Menu_Delete_Promotion_Plan { get { return getValue("MyMain_Menu_Delete_Promotion_Plan"); } }
        public static string MyMain_Menu_Reduction_Plan { get { return getValue("MyMain_Menu_Reduction_Plan"); } }
        public static string MyMain_Menu_Group { get { return getValue("MyMain_Menu_Group"); } }
        public static string MyMain_Menu_AddNewGroup { get { return getValue("MyMain_Menu_AddNewGroup"); } }
        public static string MyMain_Menu_AddOrUpdateGroup { get { return getValue("MyMain_Menu_AddOrUpdateGroup"); } }
        public static string MyMain_Menu_Delete_Promotion_Group { get { return getValue("MyMain_Menu_Delete_Promotion_Group"); } }
        public static string MyMain_Menu_ReductionGroup { get { return getValue("MyMain_Menu_ReductionGroup"); } }
        public static string MyMain_Menu_Keyworld { get { return getValue("MyMain_Menu_Keyworld"); } }
        public static string MyMain_Menu_AddNewKeyworld { get { return getValue("MyMain_Menu_AddNewKeyworld"); } }
        public static string MyMain_Menu_AddOrUpdate_Keyworld { get { return getValue("MyMain_Menu_AddOrUpdate_Keyworld"); } }
        public static string MyMain_Menu_Deletes_Keyworld { get { return getValue("MyMain_Menu_Deletes_Keyworld"); } }
        public static string MyMain_Menu_DeleteKeyworld { get { return getValue("MyMain_Menu_DeleteKeyworld"); } }
        public static string MyMain_Menu_DeleteMore_Keyworld { get { return getValue("MyMain_Menu_DeleteMore_Keyworld"); } }
        public static string MyMain_Menu_Reduction_Keyworld { get { return getValue("MyMain_Menu_Reduction_Keyworld"); } }
        public static string MyMain_Menu_Idea { get { return getValue("MyMain_Menu_Idea"); } }
        public static string MyMain_Menu_AddIdea { get { return getValue("MyMain_Menu_AddIdea"); } }
        public static string MyMain_Menu_Add_Update_MoreIdea { get { return getValue("MyMain_Menu_Add_Update_MoreIdea"); } }
        public static string MyMain_Menu_DeleteIdea { get { return getValue("MyMain_Menu_DeleteIdea"); } }
        public static string MyMain_Menu_ReductionIdea { get { return getValue("MyMain_Menu_ReductionIdea"); } }
        /// <summary>
        /// MyMain_Menu_ReductionKeyworld and MyMain_Menu_Reduction_Keyworld are two different keys,
        /// one with and one without the underscore.
        /// </summary>
        public static string MyMain_Menu_ReductionKeyworld { get { return getValue("MyMain_Menu_ReductionKeyworld"); } }
        /// <summary>
        /// Report menu: show/hide captions and the fixed range items.
        /// </summary>
        public static string MyMain_Menu_Report { get { return getValue("MyMain_Menu_Report"); } }
        public static string MyMain_Menu_Display_Report { get { return getValue("MyMain_Menu_Display_Report"); } }
        public static string MyMain_Menu_NotDisplay_Report { get { return getValue("MyMain_Menu_NotDisplay_Report"); } }
        public static string MyMain_Menu_Report_Yesterday { get { return getValue("MyMain_Menu_Report_Yesterday"); } }
        public static string MyMain_Menu_Report_Today { get { return getValue("MyMain_Menu_Report_Today"); } }
        public static string MyMain_Menu_Last7Days { get { return getValue("MyMain_Menu_Last7Days"); } }
        public static string MyMain_Menu_ThisMonth { get { return getValue("MyMain_Menu_ThisMonth"); } }
        public static string MyMain_Menu_LastMonth { get { return getValue("MyMain_Menu_LastMonth"); } }
        public static string MyMain_Menu_Create_Area { get { return getValue("MyMain_Menu_Create_Area"); } }
        public static string MyMain_Menu_StatPromotionMethod { get { return getValue("MyMain_Menu_StatPromotionMethod"); } }
        /// <summary>
        /// Tool menu captions.
        /// </summary>
        public static string MyMain_Menu_Tool { get { return getValue("MyMain_Menu_Tool"); } }
        public static string MyMain_Menu_SearchKeyworld { get { return getValue("MyMain_Menu_SearchKeyworld"); } }
        public static string MyMain_Menu_Advance_Search { get { return getValue("MyMain_Menu_Advance_Search"); } }
        public static string MyMain_Menu_Tool_WordGroup { get { return getValue("MyMain_Menu_Tool_WordGroup"); } }
        public static string MyMain_Menu_Keyworld_Tool { get { return getValue("MyMain_Menu_Keyworld_Tool"); } }
        public static string MyMain_Menu_SysSet { get { return getValue("MyMain_Menu_SysSet"); } }
        public static string MyMain_Menu_Popularization { get { return getValue("MyMain_Menu_Popularization"); } }
        /// <summary>
        /// Help menu captions; the Protocal and Assisant spellings are part of the keys.
        /// </summary>
        public static string MyMain_Menu_Help { get { return getValue("MyMain_Menu_Help"); } }
        public static string MyMain_Menu_OnlineHelp { get { return getValue("MyMain_Menu_OnlineHelp"); } }
        public static string MyMain_Menu_LastChange { get { return getValue("MyMain_Menu_LastChange"); } }
        public static string MyMain_Menu_Recommend_Feedback { get { return getValue("MyMain_Menu_Recommend_Feedback"); } }
        public static string MyMain_Menu_Check_Update { get { return getValue("MyMain_Menu_Check_Update"); } }
        public static string MyMain_Menu_Use_Protocal { get { return getValue("MyMain_Menu_Use_Protocal"); } }
        public static string MyMain_Menu_About_Assisant { get { return getValue("MyMain_Menu_About_Assisant"); } }

        /// <summary>
        /// Toolbar captions for download, upload and report.
        /// </summary>
        public static string Tool_DownLoad { get { return getValue("Tool_DownLoad"); } }
        public static string Tool_UpLoad { get { return getValue("Tool_UpLoad"); } }
        public static string Tool_SeeReport { get { return getValue("Tool_SeeReport"); } }

        public static string Frm_AboutMelrorix_Title_AboutMelrorix { get { return getValue("Frm_AboutMelrorix_Title_AboutMelrorix"); } }
        public static string Frm_AboutMelrorix_Button_Ok { get { return getValue("Frm_AboutMelrorix_Button_Ok"); } }
        public static string Frm_AboutMelrorix_Label_DescInfo { get { return getValue("Frm_AboutMelrorix_Label_DescInfo"); } }

        /// <summary>
        /// Plain about keys; separate from the Frm_ keys above, so the dialog and other callers can
        /// read different text.
        /// </summary>
        public static string AboutMelrorix { get { return getValue("AboutMelrorix"); } }
        public static string About_Melrorix_Assistant { get { return getValue("About_Melrorix_Assistant"); } }
        public static string About_Melrorix_Version { get { return getValue("About_Melrorix_Version"); } }
        public static string About_Melrorix_Copyright { get { return getValue("About_Melrorix_Copyright"); } }
        public static string About_Melrorix_Company { get { return getValue("About_Melrorix_Company"); } }
        public static string About_Melrorix_Description { get { return getValue("About_Melrorix_Description"); } }
        #endregion

        #region MyAccountSelect
        /// <summary>
        /// Single search hint for the account picker.
        /// </summary>
        public static string MyAccountSelect_Variable_SearchAccount { get { return getValue("MyAccountSelect_Variable_SearchAccount"); } }
        #endregion

        /// <summary>
        /// Account manager captions without a region.
        /// </summary>
        public static string Account_Manager { get { return getValue("Account_Manager"); } }
        public static string Account_Name { get { return getValue("Account_Name"); } }
        public static string Account_LastUpdateTime { get { return getValue("Account_LastUpdateTime"); } }
        public static string Account_Select { get { return getValue("Account_Select"); } }
        public static string Account_Open { get { return getValue("Account_Open"); } }
        public static string Account_Delete { get { return getValue("Account_Delete"); } }
        /// <summary>
        /// Account_Pwd is a caption, not a stored password; it is a label like the others.
        /// </summary>
        public static string Account_Pwd { get { return getValue("Account_Pwd"); } }
        public static string Account_Add { get { return getValue("Account_Add"); } }

        /// <summary>
        /// Download dialog captions; Account_RecentyUpdate is spelled as the key stands.
        /// </summary>
        public static string MyDownInfo_Label_DownPlan { get { return getValue("MyDownInfo_Label_DownPlan"); } }
        public static string Account_Download { get { return getValue("Account_Download"); } }
        public static string Account_Update_Part { get { return getValue("Account_Update_Part"); } }
        public static string Account_All_Plan { get { return getValue("Account_All_Plan"); } }
        public static string Account_Downloaded_Plan { get { return getValue("Account_Downloaded_Plan"); } }
        public static string Account_FromNew_Select { get { return getValue("Account_FromNew_Select"); } }
        public static string Account_PromotionPlanName { get { return getValue("Account_PromotionPlanName"); } }
        public static string Account_RecentyUpdate { get { return getValue("Account_RecentyUpdate"); } }
        public static string Account_UpdateDesc { get { return getValue("Account_UpdateDesc"); } }

        /// <summary>
        /// Group form captions under short Grp keys.
        /// </summary>
        public static string Group_Frm { get { return getValue("Group_Frm"); } }
        public static string Grp_Add { get { return getValue("Grp_Add"); } }
        public static string Grp_Delete { get { return getValue("Grp_Delete"); } }
        public static string Grp_AddOrUpdate { get { return getValue("Grp_AddOrUpdate"); } }

        /// <summary>
        /// MyGroupAdd unprefixed captions for the group-add form, separate from the
        /// MyGroupAdd_Label keys earlier.
        /// </summary>
        public static string MyGroupAdd { get { return getValue("MyGroupAdd"); } }
        public static string MyGroupAdd_Promotion_Plan { get { return getValue("MyGroupAdd_Promotion_Plan"); } }
        public static string MyGroupAdd_GroupName { get { return getValue("MyGroupAdd_GroupName"); } }
        public static string MyGroupAdd_MostPrice { get { return getValue("MyGroupAdd_MostPrice"); } }
        public static string MyGroupAdd_Negative_KeyWorld { get { return getValue("MyGroupAdd_Negative_KeyWorld"); } }
        public static string MyGroupAdd_Exact_keyWorld { get { return getValue("MyGroupAdd_Exact_keyWorld"); } }
        public static string MyGroupAdd_MatchMethod { get { return getValue("MyGroupAdd_MatchMethod"); } }
        public static string MyGroupAdd_Start_Pause { get { return getValue("MyGroupAdd_Start_Pause"); } }
        public static string MyGroupAdd_Keyworld { get { return getValue("MyGroupAdd_Keyworld"); } }

        /// <summary>
        /// Window captions for the bulk group, idea and keyword screens.
        /// </summary>
        public static string MyGroupAdds { get { return getValue("MyGroupAdds"); } }
        public static string MyIdea { get { return getValue("MyIdea"); } }
        public static string MyKeyworld { get { return getValue("MyKeyworld"); } }

        /// <summary>
        /// Keyword tool captions: what to add, where to save and the two target levels.
        /// </summary>
        public static string MyKeyworldAdd { get { return getValue("MyKeyworldAdd"); } }
        public static string MyKeyworldPromotion { get { return getValue("MyKeyworldPromotion"); } }
        public static string MyKeyworldAddAll { get { return getValue("MyKeyworldAddAll"); } }
        public static string MyKeyworldAddSelect { get { return getValue("MyKeyworldAddSelect"); } }
        public static string MyKeyworldKeyworld { get { return getValue("MyKeyworldKeyworld"); } }
        public static string MyKeyworldPromotionPlan { get { return getValue("MyKeyworldPromotionPlan"); } }
        public static string MyKeyworldPromotionGroup { get { return getValue("MyKeyworldPromotionGroup"); } }
        public static string MyKeyworldExportToFile { get { return getValue("MyKeyworldExportToFile"); } }
        public static string MyKeyworldSaveToAccount { get { return getValue("MyKeyworldSaveToAccount"); } }
        public static string MyKeyworldManager { get { return getValue("MyKeyworldManager"); } }

        /// <summary>
        /// Two keys for the quality update action: one before it starts and one while it runs.
        /// </summary>
        public static string MyKeyworld_UpdateQuality { get { return getValue("MyKeyworld_UpdateQuality"); } }
        public static string MyKeyworld_UpdateQualityGoing { get { return getValue("MyKeyworld_UpdateQualityGoing"); } }

        /// <summary>
        /// Plan manager captions, independent from the MyPlan_DGV and MyPlan_Lable keys.
        /// </summary>
        public static string MyPlan_Manager { get { return getValue("MyPlan_Manager"); } }
        public static string MyPlan_Add { get { return getValue("MyPlan_Add"); } }
        public static string MyPlan_PlanName { get { return getValue("MyPlan_PlanName"); } }
        public static string MyPlan_Start_Stop { get { return getValue("MyPlan_Start_Stop"); } }
        public static string MyPlan_EveryoneBudget { get { return getValue("MyPlan_EveryoneBudget"); } }
        public static string MyPlan_ShowIdea { get { return getValue("MyPlan_ShowIdea"); } }
        public static string MyPlan_PromotionPeriod { get { return getValue("MyPlan_PromotionPeriod"); } }
        public static string MyPlan_PromotionArea { get { return getValue("MyPlan_PromotionArea"); } }
        public static string MyPlan_IPExculude { get { return getValue("MyPlan_IPExculude"); } }
        public static string MyPlan_NegativeKeyworld { get { return getValue("MyPlan_NegativeKeyworld"); } }
        /// <summary>
        /// The key is spelled ExactNegativeKeyowrld and must stay so.
        /// </summary>
        public static string MyPlan_ExactNegativeKeyowrld { get { return getValue("MyPlan_ExactNegativeKeyowrld"); } }
        public static string MyPlan_OfflineList { get { return getValue("MyPlan_OfflineList"); } }
        public static string MyPlan_CreateGroup { get { return getValue("MyPlan_CreateGroup"); } }
        public static string MyPlan_CellName { get { return getValue("MyPlan_CellName"); } }
        public static string MyPlan_Bid { get { return getValue("MyPlan_Bid"); } }
        public static string MyPlan_StartStop { get { return getValue("MyPlan_StartStop"); } }
        public static string MyPlan_MustWrite { get { return getValue("MyPlan_MustWrite"); } }
        public static string MyPlan_CreateAndGoKeyworld { get { return getValue("MyPlan_CreateAndGoKeyworld"); } }
        public static string MyPlan_NotSet { get { return getValue("MyPlan_NotSet"); } }

        /// <summary>
        /// Single caption for the web view's advanced function.
        /// </summary>
        public static string MyWeb_AdvanceFunction { get { return getValue("MyWeb_AdvanceFunction"); } }

        /// <summary>
        /// Saved search-model captions for the advanced search window.
        /// </summary>
        public static string MySearchAdvanced { get { return getValue("MySearchAdvanced"); } }
        public static string MySearchAdvanced_AddSearchModel { get { return getValue("MySearchAdvanced_AddSearchModel"); } }
        public static string MySearchAdvanced_DeleteCurrentModel { get { return getValue("MySearchAdvanced_DeleteCurrentModel"); } }
        public static string MySearchAdvanced_SelectModel { get { return getValue("MySearchAdvanced_SelectModel"); } }
        public static string MySearchAdvanced_ModelName { get { return getValue("MySearchAdvanced_ModelName"); } }

        /// <summary>
        /// Keyword popup caption.
        /// </summary>
        public static string ShowKeyword { get { return getValue("ShowKeyword"); } }

        /// <summary>
        /// Usage notice dialog; the agreement text is read from the table like any label.
        /// </summary>
        public static string ShowNoticeOfUse_Title_Head { get { return getValue("ShowNoticeOfUse_Title_Head"); } }
        public static string ShowNoticeOfUse_Textbox_Agreement { get { return getValue("ShowNoticeOfUse_Textbox_Agreement"); } }
        public static string ShowNoticeOfUse_Button_ok { get { return getValue("ShowNoticeOfUse_Button_ok"); } }
        public static string ShowNoticeOfUse { get { return getValue("ShowNoticeOfUse"); } }
        public static string ShowNoticeOfUse_Assistant { get { return getValue("ShowNoticeOfUse_Assistant"); } }

        /// <summary>
        /// Region popup caption.
        /// </summary>
        public static string ShowRegions { get { return getValue("ShowRegions"); } }

        /// <summary>
        /// IP exclusion popup; the Example keys differ for a normal and a small account.
        /// </summary>
        public static string ShowRemove_UpdateIp { get { return getValue("ShowRemove_UpdateIp"); } }
        public static string ShowRemove_AddIP { get { return getValue("ShowRemove_AddIP"); } }
        public static string ShowRemoveIP_Desc { get { return getValue("ShowRemoveIP_Desc"); } }
        public static string ShowRemoveIP_Label_Example { get { return getValue("ShowRemoveIP_Label_Example"); } }
        public static string ShowRemoveIP_Label_Example_SmallAccount { get { return getValue("ShowRemoveIP_Label_Example_SmallAccount"); } }

        /// <summary>
        /// Schedule popup; one key per weekday plus the period label.
        /// </summary>
        public static string ShowSetTime { get { return getValue("ShowSetTime"); } }
        public static string ShowSetTime_Monday { get { return getValue("ShowSetTime_Monday"); } }
        public static string ShowSetTime_Tuesday { get { return getValue("ShowSetTime_Tuesday"); } }
        public static string ShowSetTime_Wednesday { get { return getValue("ShowSetTime_Wednesday"); } }
        public static string ShowSetTime_Thursday { get { return getValue("ShowSetTime_Thursday"); } }
        public static string ShowSetTime_Friday { get { return getValue("ShowSetTime_Friday"); } }
        public static string ShowSetTime_Saturday { get { return getValue("ShowSetTime_Saturday"); } }
        public static string ShowSetTime_Sunday { get { return getValue("ShowSetTime_Sunday"); } }
        public static string ShowSetTime_Select_Period { get { return getValue("ShowSetTime_Select_Period"); } }

        /// <summary>
        /// Export account dialog captions; Simple and All are the two export choices.
        /// </summary>
        public static string MyExportAccount_RadioButton_ExportBasic { get { return getValue("MyExportAccount_RadioButton_ExportBasic"); } }
        public static string MyExportAccount { get { return getValue("MyExportAccount"); } }
        public static string MyExportAccount_Des { get { return getValue("MyExportAccount_Des"); } }
        public static string MyExportAccount_Simple { get { return getValue("MyExportAccount_Simple"); } }
        public static string MyExportAccount_All { get { return getValue("MyExportAccount_All"); } }

        /// <summary>
        /// Export column headers for account and plan fields; each header is its own key.
        /// </summary>
        public static string MyExport_Describute { get { return getValue("MyExport_Describute"); } }
        public static string MyExport_SubDays { get { return getValue("MyExport_SubDays"); } }
        public static string MyExport_AccountName { get { return getValue("MyExport_AccountName"); } }
        public static string MyExport_AccountState { get { return getValue("MyExport_AccountState"); } }
        public static string MyExport_AccountBudget { get { return getValue("MyExport_AccountBudget"); } }
        public static string MyExport_AccountPutArea { get { return getValue("MyExport_AccountPutArea"); } }
        public static string MyExport_AccountIPExclude { get { return getValue("MyExport_AccountIPExclude"); } }
        public static string MyExport_PlanName { get { return getValue("MyExport_PlanName"); } }
        public static string MyExport_PlanStatus { get { return getValue("MyExport_PlanStatus"); } }
        public static string MyExport_PlanBudget { get { return getValue("MyExport_PlanBudget"); } }
        public static string MyExport_PlanIsContentJoin { get { return getValue("MyExport_PlanIsContentJoin"); } }
        public static string MyExport_PlanRegions { get { return getValue("MyExport_PlanRegions"); } }
        public static string MyExport_PlanPause { get { return getValue("MyExport_PlanPause"); } }
        public static string MyExport_PlanNegativeKeyword { get { return getValue("MyExport_PlanNegativeKeyword"); } }
        public static string MyExport_PlanPausePeriod { get { return getValue("MyExport_PlanPausePeriod"); } }
        public static string MyExport_PlanBudgetOffLine { get { return getValue("MyExport_PlanBudgetOffLine"); } }
        public static string MyExport_PlanShowProb { get { return getValue("MyExport_PlanShowProb"); } }
        public static string MyExport_PlanMobilePriceRate { get { return getValue("MyExport_PlanMobilePriceRate"); } }

        /// <summary>
        /// Export headers for group and keyword fields.
        /// </summary>
        public static string MyExport_GroupName { get { return getValue("MyExport_GroupName"); } }
        public static string MyExport_GroupPause { get { return getValue("MyExport_GroupPause"); } }
        public static string MyExport_GroupPrice { get { return getValue("MyExport_GroupPrice"); } }
        public static string MyExport_GroupStatus { get { return getValue("MyExport_GroupStatus"); } }
        public static string MyExport_KeywordName { get { return getValue("MyExport_KeywordName"); } }
        public static string MyExport_KeywordStatus { get { return getValue("MyExport_KeywordStatus"); } }
        public static string MyExport_KeywordAuditFailedReason { get { return getValue("MyExport_KeywordAuditFailedReason"); } }

        /// <summary>
        /// Keyword display and quality export headers; the R-prefixed keys are separate column
        /// names.
        /// </summary>
        public static string MyExport_KeywordIsShow { get { return getValue("MyExport_KeywordIsShow"); } }
        public static string MyExport_KeywordCanNotShowReason { get { return getValue("MyExport_KeywordCanNotShowReason"); } }
        public static string MyExport_KeywordPause { get { return getValue("MyExport_KeywordPause"); } }
        public static string MyExport_KeywordColor { get { return getValue("MyExport_KeywordColor"); } }
        public static string MyExport_KeywordPCQuality { get { return getValue("MyExport_KeywordPCQuality"); } }
        public static string MyExport_KeywordMobileQuality { get { return getValue("MyExport_KeywordMobileQuality"); } }
        public static string MyExport_KeywordRCost { get { return getValue("MyExport_KeywordRCost"); } }
        public static string MyExport_KeywordRCpc { get { return getValue("MyExport_KeywordRCpc"); } }

        /// <summary>
        /// Remaining keyword metrics and the idea export headers.
        /// </summary>
        public static string MyExport_KeywordRClick { get { return getValue("MyExport_KeywordRClick"); } }
        public static string MyExport_KeywordRImpression { get { return getValue("MyExport_KeywordRImpression"); } }
        public static string MyExport_KeywordRCtr { get { return getValue("MyExport_KeywordRCtr"); } }
        public static string MyExport_KeywordMatchMethod { get { return getValue("MyExport_KeywordMatchMethod"); } }
        public static string MyExport_KeywordPrice { get { return getValue("MyExport_KeywordPrice"); } }
        public static string MyExport_KeywordAccessUrl { get { return getValue("MyExport_KeywordAccessUrl"); } }
        public static string MyExport_KeywordMobileUrl { get { return getValue("MyExport_KeywordMobileUrl"); } }
        public static string MyExport_IdeaName { get { return getValue("MyExport_IdeaName"); } }
        public static string MyExport_IdeaDes1 { get { return getValue("MyExport_IdeaDes1"); } }
        public static string MyExport_IdeaDes2 { get { return getValue("MyExport_IdeaDes2"); } }
        public static string MyExport_IdeaPause { get { return getValue("MyExport_IdeaPause"); } }
        public static string MyExport_IdeaURL { get { return getValue("MyExport_IdeaURL"); } }
        public static string MyExport_IdeaShowURL { get { return getValue("MyExport_IdeaShowURL"); } }
        public static string MyExport_IdeaMobileURL { get { return getValue("MyExport_IdeaMobileURL"); } }
        public static string MyExport_IdeaMobileShowURL { get { return getValue("MyExport_IdeaMobileShowURL"); } }
        public static string MyExport_IdeaPreference { get { return getValue("MyExport_IdeaPreference"); } }
        public static string MyExport_IdeaStatus { get { return getValue("MyExport_IdeaStatus"); } }
        public static string MyExport_IdeaQuality { get { return getValue("MyExport_IdeaQuality"); } }
        public static string MyExport_IdeaShadowStatus { get { return getValue("MyExport_IdeaShadowStatus"); } }

        /// <summary>
        /// Summary export title and description.
        /// </summary>
        public static string MyExportSummary { get { return getValue("MyExportSummary"); } }
        public static string MyExportSummary_Des { get { return getValue("MyExportSummary_Des"); } }

        /// <summary>
        /// Backup export and import dialog captions.
        /// </summary>
        public static string Export_Account_backup_Head { get { return getValue("Export_Account_backup_Head"); } }
        public static string Export_Account_backup_Account { get { return getValue("Export_Account_backup_Account"); } }
        public static string Import_Account_backup_Head { get { return getValue("Import_Account_backup_Head"); } }
        public static string Import_Account_backup_Account { get { return getValue("Import_Account_backup_Account"); } }

        /// <summary>
        /// Account report dialog; SubDays and Summary are the two layout choices.
        /// </summary>
        public static string MyAccountReport_Head { get { return getValue("MyAccountReport_Head"); } }
        public static string MyAccountReport_Label_TimeRange { get { return getValue("MyAccountReport_Label_TimeRange"); } }
        public static string MyAccountReport_Label_DefineDate { get { return getValue("MyAccountReport_Label_DefineDate"); } }
        public static string MyAccountReport_Label_Begin { get { return getValue("MyAccountReport_Label_Begin"); } }
        public static string MyAccountReport_Label_End { get { return getValue("MyAccountReport_Label_End"); } }
        public static string MyAccountReport_Label_SelLocalAccount { get { return getValue("MyAccountReport_Label_SelLocalAccount"); } }
        public static string MyAccountReport_Label_SelPlan_Group { get { return getValue("MyAccountReport_Label_SelPlan_Group"); } }
        public static string MyAccountReport_RadioButton_SubDays { get { return getValue("MyAccountReport_RadioButton_SubDays"); } }
        public static string MyAccountReport_RadioButton_Summary { get { return getValue("MyAccountReport_RadioButton_Summary"); } }
        public static string MyAccountReport_Checkbox_MaterialProperty { get { return getValue("MyAccountReport_Checkbox_MaterialProperty"); } }

        /// <summary>
        /// Region list caption.
        /// </summary>
        public static string Areas { get { return getValue("Areas"); } }

        /// <summary>
        /// Reads the Btn_Add key, so this caption always equals Btn_Add.
        /// </summary>
        public static string Mymain_Add { get { return getValue("Btn_Add"); } }
        /// <summary>
        /// Reads the Btn_Delete key, so it matches Btn_Delete.
        /// </summary>
        public static string Mymain_Delete { get { return getValue("Btn_Delete"); } }
        /// <summary>
        /// Reads the MyMain_Menu_Reduction_Plan key, so the main window's restore caption is the
        /// plan-restore menu text.
        /// </summary>
        public static string Mymain_Restore { get { return getValue("MyMain_Menu_Reduction_Plan"); } }
        /// <summary>
        /// The remaining Mymain keys are their own entries.
        /// </summary>
        public static string Mymain_StartPause { get { return getValue("Mymain_StartPause"); } }
        public static string Mymain_NegativeKeyword { get { return getValue("Mymain_NegativeKeyword"); } }
        public static string Mymain_ExactNegativeKeyword { get { return getValue("Mymain_ExactNegativeKeyword"); } }

        #region Plan

        /// <summary>
        /// Plan field names under short P_ keys, separate from the MyPlan keys.
        /// </summary>
        public static string P_PlanExactKeyword { get { return getValue("P_PlanExactKeyword"); } }
        public static string P_PlanShowIdea { get { return getValue("P_PlanShowIdea"); } }
        public static string P_PlanName { get { return getValue("P_PlanName"); } }
        public static string P_PlanStatus { get { return getValue("P_PlanStatus"); } }
        public static string P_PlanPause { get { return getValue("P_PlanPause"); } }
        public static string P_PlanPerBudget { get { return getValue("P_PlanPerBudget"); } }
        public static string P_PlanArea { get { return getValue("P_PlanArea"); } }
        public static string P_PlanExcludeIPS { get { return getValue("P_PlanExcludeIPS"); } }
        public static string P_PlanPausePeriod { get { return getValue("P_PlanPausePeriod"); } }
        public static string P_PlanTargetOfflineTime { get { return getValue("P_PlanTargetOfflineTime"); } }
        public static string P_PlanIsInnerJoin { get { return getValue("P_PlanIsInnerJoin"); } }
        public static string P_PlanNegativeKeyword { get { return getValue("P_PlanNegativeKeyword"); } }

        #endregion

        #region Group
        /// <summary>
        /// Group field names under G_ keys.
        /// </summary>
        public static string G_Add_Update_Group { get { return getValue("G_Add_Update_Group"); } }
        public static string G_GroupName { get { return getValue("G_GroupName"); } }
        public static string G_MaxPrice { get { return getValue("G_MaxPrice"); } }
        public static string G_IsPause { get { return getValue("G_IsPause"); } }
        public static string G_Status { get { return getValue("G_Status"); } }
        public static string G_UpdateTime { get { return getValue("G_UpdateTime"); } }

        #endregion

        #region Idea
        /// <summary>
        /// Idea field names under I_ keys.
        /// </summary>
        public static string I_Add_Update { get { return getValue("I_Add_Update"); } }
        public static string I_Title { get { return getValue("I_Title"); } }
        public static string I_Des1 { get { return getValue("I_Des1"); } }
        public static string I_Des2 { get { return getValue("I_Des2"); } }
        public static string I_AccessURL { get { return getValue("I_AccessURL"); } }
        public static string I_ShowURL { get { return getValue("I_ShowURL"); } }
        public static string I_Status { get { return getValue("I_Status"); } }
        public static string I_IsPause { get { return getValue("I_IsPause"); } }
        public static string I_PromotionGroup { get { return getValue("I_PromotionGroup"); } }
        public static string I_GroupStatus { get { return getValue("I_GroupStatus"); } }

        #endregion

        #region Keyword
        /// <summary>
        /// Keyword field names under K_ keys.
        /// </summary>
        public static string K_Add_Update { get { return getValue("K_Add_Update"); } }
        public static string K_Keyword { get { return getValue("K_Keyword"); } }
        public static string K_Status { get { return getValue("K_Status"); } }
        public static string K_IsPause { get { return getValue("K_IsPause"); } }
        public static string K_Bid { get { return getValue("K_Bid"); } }
        public static string K_Quality { get { return getValue("K_Quality"); } }
        public static string K_MatchMethod { get { return getValue("K_MatchMethod"); } }
        public static string K_TargetUrl { get { return getValue("K_TargetUrl"); } }
        public static string K_PromotionGroup { get { return getValue("K_PromotionGroup"); } }
        public static string K_GroupStatus { get { return getValue("K_GroupStatus"); } }
        /// <summary>
        /// The key is spelled K_Plantatus and is matched as written.
        /// </summary>
        public static string K_Plantatus { get { return getValue("K_Plantatus"); } }
        public static string K_KeywordPrice { get { return getValue("K_KeywordPrice"); } }
        public static string K_KeywordQuality { get { return getValue("K_KeywordQuality"); } }


        #endregion


        /// <summary>
        /// Group checking dialog title and message, plus the upload caption; they sit outside any
        /// region.
        /// </summary>
        public static string MyGroupAddsChecking_Title { get { return getValue("MyGroupAddsChecking_Title"); } }
        public static string MyGroupAddsChecking_Label_Message { get { return getValue("MyGroupAddsChecking_Label_Message"); } }
        public static string MyUploadFrame_Upload { get { return getValue("MyUploadFrame_Upload"); } }


    }
}
