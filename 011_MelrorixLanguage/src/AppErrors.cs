/*
 * Supplies localized message texts, such as dialog titles, confirmations, validation failures and
 * check failures, as static read-only properties. Each property resolves one fixed resource key
 * against the ResourceManager held in Language at the moment it is read. The field starts out
 * pointing at the zh_CHS_error resources, and AppConfig.SetLanguage replaces it, so a language
 * switch affects every later read without any change to this class. Each getter goes through
 * getValue, which passes the manager and key to AppConfig.GetValue, and that in turn calls
 * ResourceManager.GetString. Nothing is cached here, and a key that has no entry comes back as
 * null rather than raising an exception.
 */
using System.Reflection;
using System.Resources;

namespace Melrorix.Language
{
	public class AppErrors
	{
		/// <summary>
		/// This runs once, when AppErrors is first touched. It uses the same base name that
		/// SetLanguage builds for a LanguageType member named zh_CHS, so texts resolve even if
		/// SetLanguage is never called. Building a ResourceManager loads nothing yet. A base name
		/// with no embedded resource fails only at the first lookup, with
		/// MissingManifestResourceException. The field is public and writable, which is how
		/// SetLanguage swaps languages. If null is assigned, every property throws
		/// NullReferenceException inside AppConfig.GetValue.
		/// </summary>
		public static ResourceManager Language = new ResourceManager("Melrorix.Language." + "zh_CHS_error", Assembly.GetExecutingAssembly());

		/// <summary>
		/// Language is read on every call instead of being captured, so a switch made by
		/// SetLanguage takes effect on the very next property read. GetString without a culture
		/// argument uses the thread's CurrentUICulture and falls back to the neutral resources. The
		/// resulting text therefore depends on both the base name chosen here and the UI culture. A
		/// missing key gives null.
		/// </summary>
		private static string getValue(string key)
		{
            return AppConfig.GetValue(Language, key);
		}

		/// <summary>
		/// "询问"
		/// </summary>
		public static string System_Title_Ask
		{
            // The key is a string literal, matched against resource entry names by
            // ResourceManager's default case-sensitive lookup. Renaming the property alone leaves
            // the lookup unchanged. Changing the literal means renaming the entry in every
            // language's _error resources, or the property returns null.
            get { return getValue("System_Title_Ask"); }
		}

		/// <summary>
		/// "提示"
		/// </summary>
        public static string System_Title_Pompt
		{
            // The key is spelled exactly as the property name, Pompt included. Each language's
            // _error resources need an entry with that same spelling for the lookup to find
            // anything.
            get { return getValue("System_Title_Pompt"); }
		}

		/// <summary>
		/// "警告"
		/// </summary>
        public static string System_Title_Warning
		{
            get { return getValue("System_Title_Warning"); }
		}

		/// <summary>
		/// "由于剪贴板数据包含超出一定层级的RTF内容，为避免程序发生错误，系统已仅粘贴纯文本内容。"
		/// </summary>
		public static string MyMain_Paste_Tip
		{
            get { return getValue("MyMain_Paste_Tip"); }
		}

		/// <summary>
		/// "当前剪贴板中无内容可以粘贴！"
		/// </summary>
		public static string MyGroup_PasteGroup_Title
		{
            // This shares its documented text with MyPlan_PastePlan_Title but reads its own key,
            // so the two can be translated differently. Editing one resource entry leaves the
            // other text unchanged.
            get { return getValue("MyGroup_PasteGroup_Title"); }
		}

		/// <summary>
		/// "当前剪贴板中无内容可以粘贴！"
		/// </summary>
		public static string MyPlan_PastePlan_Title
		{
            // This is a separate key from MyGroup_PasteGroup_Title even though the documented text
            // is the same. Both entries must exist in each language's resources.
            get { return getValue("MyPlan_PastePlan_Title"); }
		}

		/// <summary>
		/// "剪贴板中的计划多于可上传的数量！如果粘贴，计划ID将全部被重新编号。\n确定？"
		/// </summary>
        public static string MyPlan_DeletePlan_Title
		{
            get { return getValue("MyPlan_DeletePlan_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的推广组？"
		/// </summary>
		public static string MyGroup_DeleteGroup_Title
		{
            get { return getValue("MyGroup_DeleteGroup_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的关键字？"
		/// </summary>
		public static string MyKeyword_DeleteKeyword_Title
		{
            get { return getValue("MyKeyword_DeleteKeyword_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的创意？"
		/// </summary>
		public static string MyIdea_DeleteIdea_Title
		{
            get { return getValue("MyIdea_DeleteIdea_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的创意阴影数据？"
		/// </summary>
        public static string DeleteIdeaShadow_Title
		{
            get { return getValue("DeleteIdeaShadow_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的创意扩展数据？"
		/// </summary>
		public static string MyExtraidea_DeleteExtraidea_Title
		{
            get { return getValue("MyExtraidea_DeleteExtraidea_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的皇冠创意数据？"
		/// </summary>
		public static string MySupercrownidea_DeleteSupercrownidea_Title
		{
            get { return getValue("MySupercrownidea_DeleteSupercrownidea_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的无线皇冠推广组数据？"
		/// </summary>
		public static string MyMobileCrownCommonKey_DeleteMobileCrownCommonKey_Title
		{
            get { return getValue("MyMobileCrownCommonKey_DeleteMobileCrownCommonKey_Title"); }
		}

		/// <summary>
		/// "是否确认删除选择的无线皇冠关键词数据？"
		/// </summary>
		public static string MyMobileCrownList_DeleteMobileCrownList_Title
		{
            get { return getValue("MyMobileCrownList_DeleteMobileCrownList_Title"); }
		}

		/// <summary>
		/// "模板"
		/// </summary>
		public static string MyGroupAdds1_TemplateSave
		{
            get { return getValue("MyGroupAdds1_TemplateSave"); }
		}

		/// <summary>
		/// "选择关键词模板文件……"
		/// </summary>
		public static string MyGroupAdds1_SelectTemplateFile
		{
            get { return getValue("MyGroupAdds1_SelectTemplateFile"); }
		}

		/// <summary>
		/// "文本框{0}不能为空！"
		/// </summary>
		public static string TextBoxValidata
		{
            // The documented text carries a {0} placeholder, so the value is a composite format
            // string that expects one argument. For example,
            // string.Format(AppErrors.TextBoxValidata, "Price") puts Price where {0} stands. If
            // the value is shown without formatting, the braces appear literally. If the key is
            // missing, the null format makes string.Format throw ArgumentNullException.
            get { return getValue("TextBoxValidata"); }
		}

		/// <summary>
		/// "文本框{0}应该输入正整数！"
		/// </summary>
		public static string TextBoxValidataInt
		{
            // This follows the same single-placeholder pattern as TextBoxValidata. Each
            // translation must keep exactly one {0}, because an index of 1 or higher with only one
            // argument makes string.Format throw FormatException.
            get { return getValue("TextBoxValidataInt"); }
		}

		/// <summary>
		/// "文本框{0}应该输入数字！"
		/// </summary>
		public static string TextBoxValidataDouble
		{
            // This is another one-argument format string. A translation must keep any literal
            // braces doubled as {{ and }}, or string.Format rejects it.
            get { return getValue("TextBoxValidataDouble"); }
		}

		/// <summary>
		/// "文本框{0}不能有空字符！"
		/// </summary>
		public static string TextBoxValidataNotNull
		{
            // This is the last of the text-box validation formats, and it also takes a single
            // argument in {0}.
            get { return getValue("TextBoxValidataNotNull"); }
		}

		/// <summary>
		/// "没有输入关键字，将创建与推广组名相同的关键字。\n继续？"
		/// </summary>
		public static string MyKeywordAdd_NotSelected_Content
		{
            get { return getValue("MyKeywordAdd_NotSelected_Content"); }
		}

		/// <summary>
		/// "您离开当前组件后关键词数量会超出当前推广组数量的上限！"
		/// </summary>
		public static string MyKeywordAdd_ExceedLimit_Content
		{
            // The documented text is identical to that of MyKeywordAdd_ExceedLimit, but the key
            // differs. The two properties resolve independently, and each entry must be maintained
            // in every language.
            get { return getValue("MyKeywordAdd_ExceedLimit_Content"); }
		}

		/// <summary>
		/// "关键词存在CPC值！是否删除？"
		/// </summary>
		public static string MyKeywordAdd_ExistCpc_Content
		{
            get { return getValue("MyKeywordAdd_ExistCpc_Content"); }
		}

		/// <summary>
		/// "删除的账户信息将无法恢复，是否确认删除？"
		/// </summary>
		public static string MyAccountSelect_DeletePrompt_Content
		{
            get { return getValue("MyAccountSelect_DeletePrompt_Content"); }
		}

		/// <summary>
		/// "选中账户数据已下载，删除的账户信息将无法恢复，是否确认删除？"
		/// </summary>
		public static string MyAccountSelect_DownLoadDeletePrompt_Content
		{
            get { return getValue("MyAccountSelect_DownLoadDeletePrompt_Content"); }
		}

		/// <summary>
		/// "选中账户处于上传流程中，删除的账户信息将无法恢复，是否确认删除？"
		/// </summary>
		public static string MyAccountSelect_IsUsingNotDeletePrompt_Content
		{
            get { return getValue("MyAccountSelect_IsUsingNotDeletePrompt_Content"); }
		}

		/// <summary>
		/// "已创建帐户数据，且有部分账户已经下载过，删除的账户信息将无法恢复，是否确认删除？"
		/// </summary>
		public static string MyAccountSelect_WhetherDeletePrompt_Content
		{
            get { return getValue("MyAccountSelect_WhetherDeletePrompt_Content"); }
		}

		/// <summary>
		/// "删除账户成功！"
		/// </summary>
		public static string MyAccountSelect_DeleteAccountSuccess_Content
		{
            get { return getValue("MyAccountSelect_DeleteAccountSuccess_Content"); }
		}

		/// <summary>
		/// "删除账户失败！"
		/// </summary>
		public static string MyAccountSelect_DeleteAccountFail_Content
		{
            get { return getValue("MyAccountSelect_DeleteAccountFail_Content"); }
		}

		/// <summary>
		/// "个账户，删除了"
		/// </summary>
        public static string MyAccountSelect_DeleteAccountCount_Content
		{
            // The documented text is a sentence fragment with no placeholder. Any counts therefore
            // have to be concatenated around this value rather than formatted into it, and
            // translations must keep the fragment's word order compatible with that joining.
            get { return getValue("MyAccountSelect_DeleteAccountCount_Content"); }
		}

		/// <summary>
		/// "请先选择账户！"
		/// </summary>
		public static string MyUserLogin_SelAccount_Content
		{
            // MyUploadFrame_SelAccountFirst_Content has the same documented text under a different
            // key. Changing this entry does not affect that one.
            get { return getValue("MyUserLogin_SelAccount_Content"); }
		}

		/// <summary>
		/// "请至少选择一个下载数据源！"
		/// </summary>
		public static string MyDownInfo_SelDownLoadPlan_Content
		{
            get { return getValue("MyDownInfo_SelDownLoadPlan_Content"); }
		}

		/// <summary>
		/// "计划检查未通过：\n账户设置信息不完整！"
		/// </summary>
		public static string MyCheck_PlanNotPass_Content
		{
            // This is the first of the MyCheck_*NotPass_Content group, one key per entity kind.
            // Each text documents a line break between the failed check and its reason, so the
            // value spans two lines when displayed.
            get { return getValue("MyCheck_PlanNotPass_Content"); }
		}

		/// <summary>
		/// "推广组检查未通过：\n账户设置信息不完整！"
		/// </summary>
		public static string MyCheck_GroupNotPass_Content
		{
            get { return getValue("MyCheck_GroupNotPass_Content"); }
		}

		/// <summary>
		/// "创意检查未通过：\n账户设置信息不完整！"
		/// </summary>
		public static string MyCheck_IdeaNotPass_Content
		{
            get { return getValue("MyCheck_IdeaNotPass_Content"); }
		}

		/// <summary>
		/// "扩展创意检查未通过：\n账户设置信息不完整！"
		/// </summary>
		public static string MyCheck_ExtraIdeaNotPass_Content
		{
            get { return getValue("MyCheck_ExtraIdeaNotPass_Content"); }
		}

		/// <summary>
		/// "关键词检查未通过：\n账户设置信息不完整！"
		/// </summary>
		public static string MyCheck_KeywordNotPass_Content
		{
            // This closes the NotPass group. The Changed group that follows uses the same two-line
            // shape, with a separate key for each entity kind.
            get { return getValue("MyCheck_KeywordNotPass_Content"); }
		}

		/// <summary>
		/// "账户数据检查未通过：\n本地账户数据被改变！"
		/// </summary>
        public static string MyCheck_AccountChanged_Content
		{
            // This key starts the MyCheck_*Changed_Content family. Each member is a plain string
            // with no placeholders, so it can be shown as is or concatenated.
            get { return getValue("MyCheck_AccountChanged_Content"); }
		}

		/// <summary>
		/// "推广计划检查未通过：\n本地推广计划数据被改变！"
		/// </summary>
        public static string MyCheck_PlanChanged_Content
		{
            get { return getValue("MyCheck_PlanChanged_Content"); }
		}

		/// <summary>
		/// "推广组检查未通过：\n本地推广组数据被改变！"
		/// </summary>
        public static string MyCheck_GroupChanged_Content
		{
            get { return getValue("MyCheck_GroupChanged_Content"); }
		}

		/// <summary>
		/// "关键字检查未通过：\n本地关键字数据被改变！"
		/// </summary>
        public static string MyCheck_KeywordChanged_Content
		{
            get { return getValue("MyCheck_KeywordChanged_Content"); }
		}

		/// <summary>
		/// "创意检查未通过：\n本地创意数据被改变！"
		/// </summary>
        public static string MyCheck_IdeaChanged_Content
		{
            get { return getValue("MyCheck_IdeaChanged_Content"); }
		}

		/// <summary>
		/// "扩展创意检查未通过：\n本地扩展创意数据被改变！"
		/// </summary>
        public static string MyCheck_ExtraIdeaChanged_Content
		{
            get { return getValue("MyCheck_ExtraIdeaChanged_Content"); }
		}

		/// <summary>
		/// "无线样式设置检查未通过：\n本地无线样式设置数据被改变！"
		/// </summary>
        public static string MyCheck_PhoneStyleChanged_Content
		{
            get { return getValue("MyCheck_PhoneStyleChanged_Content"); }
		}

		/// <summary>
		/// "皇冠创意设置检查未通过：\n本地皇冠创意数据被改变！"
		/// </summary>
        public static string MyCheck_SuperCrownideaChanged_Content
		{
            get { return getValue("MyCheck_SuperCrownideaChanged_Content"); }
		}

		/// <summary>
		/// "无线皇冠创意设置检查未通过：\n本地无线皇冠创意数据被改变！"
		/// </summary>
        public static string MyCheck_MobileSuperCrownideaChanged_Content
		{
            get { return getValue("MyCheck_MobileSuperCrownideaChanged_Content"); }
		}

		/// <summary>
		/// "皇冠关键设置检查未通过：\n本地皇冠关键词数据被改变！"
		/// </summary>
        public static string MyCheck_SuperCrownkeywordChanged_Content
		{
            get { return getValue("MyCheck_SuperCrownkeywordChanged_Content"); }
		}

		/// <summary>
		/// "无线皇冠关键词设置检查未通过：\n本地无线皇冠关键词数据被改变！"
		/// </summary>
        public static string MyCheck_MobileSuperCrownkeywordChanged_Content
		{
            get { return getValue("MyCheck_MobileSuperCrownkeywordChanged_Content"); }
		}

		/// <summary>
		/// "PC皇冠公共推广组检查未通过：\n本地PC皇冠公共推广组数据被改变！"
		/// </summary>
        public static string MyCheck_PCCrownCommonKeyChanged_Content
		{
            // The PC and mobile crown variants are separate keys, so each language needs both
            // entries even where the texts differ only by the platform word.
            get { return getValue("MyCheck_PCCrownCommonKeyChanged_Content"); }
		}

		/// <summary>
		/// "无线皇冠公共推广组检查未通过：\n本地无线皇冠公共推广组数据被改变！"
		/// </summary>
        public static string MyCheck_MobileCrownCommonKeyChanged_Content
		{
            get { return getValue("MyCheck_MobileCrownCommonKeyChanged_Content"); }
		}

		/// <summary>
		/// "PC皇冠关键设置检查未通过：\n本地PC皇冠关键词数据被改变！"
		/// </summary>
        public static string MyCheck_PCCrownListChanged_Content
		{
            get { return getValue("MyCheck_PCCrownListChanged_Content"); }
		}

		/// <summary>
		/// "无线皇冠关键词设置检查未通过：\n本地无线皇冠关键词数据被改变！"
		/// </summary>
        public static string MyCheck_MobileCrownListChanged_Content
		{
            get { return getValue("MyCheck_MobileCrownListChanged_Content"); }
		}

		/// <summary>
		/// "创意阴影检查未通过：\n本地创意阴影数据被改变！"
		/// </summary>
        public static string MyCheck_ShadowChanged_Content
		{
            get { return getValue("MyCheck_ShadowChanged_Content"); }
		}

		/// <summary>
		/// "\n------不通过列表------\n"
		/// </summary>
		public static string MyUploadFrame_NotPassInfo_Content
		{
            // The documented text begins and ends with a line break. When concatenated, it already
            // separates whatever precedes and follows it, so callers should not add extra
            // separators to get the same layout.
            get { return getValue("MyUploadFrame_NotPassInfo_Content"); }
		}

		/// <summary>
		/// "请先选择账户！"
		/// </summary>
        public static string MyUploadFrame_SelAccountFirst_Content
		{
            // This has the same documented text as MyUserLogin_SelAccount_Content but a different
            // key.
            get { return getValue("MyUploadFrame_SelAccountFirst_Content"); }
		}

		/// <summary>
		/// "没有可用账户，请先完善所建账户基本信息后再进行发布操作"
		/// </summary>
        public static string MyUploadFrame_NoEnableAccount_Content
		{
            get { return getValue("MyUploadFrame_NoEnableAccount_Content"); }
		}

		/// <summary>
		/// "请先选择推广计划！"
		/// </summary>
		public static string MyUploadFrame_SelPlanFirst_Content
		{
            get { return getValue("MyUploadFrame_SelPlanFirst_Content"); }
		}

		/// <summary>
		/// "发布结果"
		/// </summary>
        public static string MyUpload_UploadFinish_Content
		{
            get { return getValue("MyUpload_UploadFinish_Content"); }
		}

		/// <summary>
		/// "释放结果"
		/// </summary>
        public static string MyUpload_ReleaseFinish_Content
		{
            get { return getValue("MyUpload_ReleaseFinish_Content"); }
		}

		/// <summary>
		/// "您选择的推广计划个数超出100个，只选中该上限范围内的推广计划。"
		/// </summary>
		public static string MySelectPlan_Show100_Content
		{
            // The limit of 100 exists here only as part of the localized text. If the selection
            // limit changes, each language's entry must be edited by hand to keep the message
            // accurate.
            get { return getValue("MySelectPlan_Show100_Content"); }
		}

		/// <summary>
		/// "否定关键字长度不能超过{0}个字节。"
		/// </summary>
		public static string My_NegativeWords_ExceedMaxLength
		{
            // The key read here, NegativeWordsExceedMaxLength, is not the property name. The
            // resource entry must use that exact key. The documented text has one {0}, meant for
            // the byte limit; for example, formatting with 40 puts 40 in its place.
            get { return getValue("NegativeWordsExceedMaxLength"); }
		}

		/// <summary>
		/// "此账户有{0}个推广计划可发布：\n"
		/// </summary>
		public static string MyUpload_ShowPlan_Content
		{
            // This has one {0} for a count, and the documented text ends with a line break. A
            // formatted result such as the one for a count of 3 can therefore be followed directly
            // by a list of items.
            get { return getValue("MyUpload_ShowPlan_Content"); }
		}

		/// <summary>
		/// "此账户有{0}个推广组可发布：\n"
		/// </summary>
        public static string MyUpload_ShowGrooup_Content
		{
            // The key is spelled with Grooup, matching the property name, and each language's
            // entry must match it. Like the plan variant, it takes one count in {0}.
            get { return getValue("MyUpload_ShowGrooup_Content"); }
		}

		/// <summary>
		/// "此账户有{0}个关键字可发布：\n"
		/// </summary>
        public static string MyUpload_ShowKeyword_Content
		{
            // This is a one-argument count format for keywords. The documented text ends with a
            // line break.
            get { return getValue("MyUpload_ShowKeyword_Content"); }
		}

		/// <summary>
		/// "此账户有{0}个创意可发布：\n"
		/// </summary>
        public static string MyUpload_ShowIdea_Content
		{
            // This is a one-argument count format for ideas. It belongs to the same four-member
            // group as the plan, group and keyword texts.
            get { return getValue("MyUpload_ShowIdea_Content"); }
		}

		/// <summary>
		/// "账户名或密码无效！"
		/// </summary>
		public static string MyAccountAdd_UseOrPwdInvalid_Content
		{
            get { return getValue("MyAccountAdd_UseOrPwdInvalid_Content"); }
		}

		/// <summary>
		/// "基本账户信息添加无效！"
		/// </summary>
		public static string MyAccountAdd_AddAccInfoInvalid_Content
		{
            get { return getValue("MyAccountAdd_AddAccInfoInvalid_Content"); }
		}

		/// <summary>
		/// "账户名称已存在，不能添加！"
		/// </summary>
		public static string MyAccountAdd_AccountExist_Content
		{
            get { return getValue("MyAccountAdd_AccountExist_Content"); }
		}

		/// <summary>
		/// "请选择需要添加的账户！"
		/// </summary>
		public static string MyAccountAdd_AddAccountError_Content
		{
            get { return getValue("MyAccountAdd_AddAccountError_Content"); }
		}

		/// <summary>
		/// "导入完成！"
		/// </summary>
		public static string MyAccountAdd_Importfinish_Content
		{
            get { return getValue("MyAccountAdd_Importfinish_Content"); }
		}

		/// <summary>
		/// "软件正在进行其它高资源占用操作，请导入完成后再重新导入！"
		/// </summary>
		public static string MyAccountAdd_ImportBusy_Content
		{
            get { return getValue("MyAccountAdd_ImportBusy_Content"); }
		}

		/// <summary>
		/// "请选择要导出的账户！"
		/// </summary>
        public static string MyAccountAdd_PleaseSelAccount_Content
		{
            get { return getValue("MyAccountAdd_PleaseSelAccount_Content"); }
		}

		/// <summary>
		/// "选择文件格式错误！\n软件只支持从推广助手导出的账户备份文件进行导入。"
		/// </summary>
		public static string MyAccountAdd_FormatError_Content
        {
            // The documented text contains a line break between the error and the explanation, and
            // no placeholders.
            get { return getValue("MyAccountAdd_FormatError_Content"); }
        }
        /// <summary>
        /// "您选择的天数超过了账户本身所能查到的最早日期"
        /// </summary>
        public static string AccountView_SelAccount_Var
        {
            // Unlike most of the file, this key uses the _Var suffix.
            get { return getValue("AccountView_SelAccount_Var"); }
        }
		/// <summary>
		/// "每日限额无限制"
		/// </summary>
		public static string MyPlanAdd_notlimitmoney_Ver
		{
            get { return getValue("MyPlanAdd_notlimitmoney_Ver"); }
		}

		/// <summary>
		/// "没有任何计划点击“创建新计划”或者任意选中一个计划！"
		/// </summary>
		public static string MyPlanAdd_NotAddPlan_Ver
		{
            get { return getValue("MyPlanAdd_NotAddPlan_Ver"); }
		}

		/// <summary>
		/// "请输入推广计划名称！"
		/// </summary>
        public static string MyPlanAdd_WritePlanName_Ver
		{
            get { return getValue("MyPlanAdd_WritePlanName_Ver"); }
		}
        /// <summary>
        ///  "推广计划名输入不能超过30个字符！"
        /// </summary>
        public static string MyPlanAdd_WritePlanName_TooLong
        {
            // The 30-character limit appears only inside the text. Changing the enforced length
            // means updating this entry in every language.
            get { return getValue("MyPlanAdd_WritePlanName_TooLong"); }
        }

		/// <summary>
		/// "请输入1-2位数字表示单计划下限额（建议并附上原因），后面保留2为小数点；\n如果不限定请输入“不限”。"
		/// </summary>
		public static string MyPlanAdd_PerBudget_Ver
		{
            get { return getValue("MyPlanAdd_PerBudget_Ver"); }
		}

		/// <summary>
		/// "输入数值范围在50~99999之间。"
		/// </summary>
		public static string MyPlanAdd_MoneyRange_Ver
		{
            // The bounds 50 and 99999 are part of the localized string, not values the code can
            // read. They must be kept in step by hand across languages.
            get { return getValue("MyPlanAdd_MoneyRange_Ver"); }
		}

		/// <summary>
		/// "推广计划{0}在你下载的账户数据中，请修改计划名后操作！"
		/// </summary>
		public static string MyPlanAdd_PleaseChangePlanName_Ver
		{
            // This has one {0} for the plan name. For example, formatting with the name Spring
            // puts Spring in the middle of the sentence.
            get { return getValue("MyPlanAdd_PleaseChangePlanName_Ver"); }
		}

		/// <summary>
		/// "输入数值范围在10~99999之间。"
		/// </summary>
		public static string MyPlanAdd_MobilePriceRateRange_Ver
		{
            // This documents the bounds 10 to 99999. Like the money range above, these numbers
            // live only in the text.
            get { return getValue("MyPlanAdd_MobilePriceRateRange_Ver"); }
		}

		/// <summary>
		/// "没有任何商户点击“创建新门店”或者任意选中一个商户！"
		/// </summary>
        public static string MyStore_SelectStore_Ver
		{
            get { return getValue("MyStore_SelectStore_Ver"); }
		}

		/// <summary>
		/// "访问网址不可超过100个字符"
		/// </summary>
		public static string MyStore_VisitWebSite_TooLong
		{
			// The 100-character limit is stated in the text only.
			get { return getValue("MyStore_VisitWebSite_TooLong"); }
		}

		/// <summary>
		/// "请输入访问网址！"
		/// </summary>
		public static string MyStore_FillInVisitWebSite_Ver
		{
			get { return getValue("MyStore_FillInVisitWebSite_Ver"); }
		}


		/// <summary>
		/// "访问网址：必须填写！（访问网址是创意的重要组成部分）"
		/// </summary>
		public static string MyStore_FillInVisitWebSite
		{
            // This documents a different text from MyStore_FillInVisitWebSite_Ver, which reads its
            // own key, so the two are not interchangeable.
            get { return getValue("MyStore_FillInVisitWebSite"); }
		}

		/// <summary>
		/// "引用的推广商户名与所绑定的访问网站不一致，请确认后再操作！"
		/// </summary>
		public static string MyStore_VisitWebSiteDiscordancy_Ver
		{
            get { return getValue("MyStore_VisitWebSiteDiscordancy_Ver"); }
		}

		/// <summary>
		/// "未匹配关键词的关键词组将被系统过滤！"
		/// </summary>
		public static string MyGroupAdd_Warning_Ver
		{
            get { return getValue("MyGroupAdd_Warning_Ver"); }
		}

		/// <summary>
		/// "请输入出价或在规则值中选择出价！"
		/// </summary>
		public static string MyGroupAdd_WritePrice_Ver
		{
            get { return getValue("MyGroupAdd_WritePrice_Ver"); }
		}

		/// <summary>
		/// "出价 > 3。"
		/// </summary>
		public static string MyGroupAdd_BidIsHigh_Ver
		{
            get { return getValue("MyGroupAdd_BidIsHigh_Ver"); }
		}

		/// <summary>
		/// "出价不可以为0。"
		/// </summary>
		public static string MyGroupAdd_BidCannotZero_Ver
		{
            get { return getValue("MyGroupAdd_BidCannotZero_Ver"); }
		}

		/// <summary>
		/// "推广组{0}在你下载的账户数据中，请修改组名后操作！"
		/// </summary>
		public static string MyGroupAdd_PleaseChangePlanName_Ver
		{
            // This has one {0} for the group name, formatted the same way as the plan-name
            // counterpart MyPlanAdd_PleaseChangePlanName_Ver.
            get { return getValue("MyGroupAdd_PleaseChangePlanName_Ver"); }
		}

		/// <summary>
		/// "请选择计划下的推广组！"
		/// </summary>
		public static string MyGroupAdd_CanCreateGroupInPlan_Ver
		{
            get { return getValue("MyGroupAdd_CanCreateGroupInPlan_Ver"); }
		}

		/// <summary>
		/// "保留输入的推广组出价，并在左侧规则值中添加新的规则值。"
		/// </summary>
		public static string MyGroupAdds_AddOrUpdate_Content
		{
            get { return getValue("MyGroupAdds_AddOrUpdate_Content"); }
		}

		/// <summary>
		/// "请选择推广计划！"
		/// </summary>
		public static string MyIdeaAdd_SelPlan_Ver
		{
            get { return getValue("MyIdeaAdd_SelPlan_Ver"); }
		}

		/// <summary>
		/// "请选择推广组！"
		/// </summary>
		public static string MyIdeaAdd_SelGroup_Ver
		{
            get { return getValue("MyIdeaAdd_SelGroup_Ver"); }
		}

		/// <summary>
		/// "请填写创意标题！"
		/// </summary>
		public static string MyIdeaAdd_WriteTitle_Ver
		{
            get { return getValue("MyIdeaAdd_WriteTitle_Ver"); }
		}

		/// <summary>
		/// "请选择推广计划和推广组！"
		/// </summary>
		public static string MyIdeaAdd_SelPlanAndGroup_Ver
		{
            get { return getValue("MyIdeaAdd_SelPlanAndGroup_Ver"); }
		}

		/// <summary>
		/// "请避免敏感词或者网址（如www、http://、.com/、.com.cn/、.net/、.org/、.cn/）出现在创意标题或创意描述中！"
		/// </summary>
		public static string MyIdeaAdd_NotContainSpecialCharacter_Ver
		{
            get { return getValue("MyIdeaAdd_NotContainSpecialCharacter_Ver"); }
		}

		/// <summary>
		/// "因【{0}】属于敏感词/特殊符号，系统一定会替换而不是删除！\n请耐心等待系统处理。"
		/// </summary>
		public static string MyIdeaAdd_TitleNotRule_Ver
		{
            // The documented text has {0} inside full-width brackets, so the formatted value shows
            // the offending term bracketed. Translations should keep the single placeholder.
            get { return getValue("MyIdeaAdd_TitleNotRule_Ver"); }
		}

		/// <summary>
		/// "请输入描述！"
		/// </summary>
		public static string MyIdeaAdd_PleWriteDesc_Ver
		{
            get { return getValue("MyIdeaAdd_PleWriteDesc_Ver"); }
		}

		/// <summary>
		/// "请输入访问网址！"
		/// </summary>
		public static string MyIdeaAdd_PleWriteVisitUrl_Ver
		{
            get { return getValue("MyIdeaAdd_PleWriteVisitUrl_Ver"); }
		}

		/// <summary>
		/// "请先保存上次修改后再操作！或点击关键词管理单击重选所需推广组！"
		/// </summary>
		public static string MyIdeaAdd_PleUpdateSave_Ver
		{
            get { return getValue("MyIdeaAdd_PleUpdateSave_Ver"); }
		}

		/// <summary>
		/// "请输入示例：* 北京宽带 - 388，* 中关村 - 388* 1 - 318，北京宽带 - 388"
		/// </summary>
		public static string MyGroupAdds2_Example_Ver
		{
            get { return getValue("MyGroupAdds2_Example_Ver"); }
		}

		/// <summary>
		/// "请选择要导入到的备用推广计划！"
		/// </summary>
		public static string MyGroupAdds2_SelPlan_Ver
		{
            get { return getValue("MyGroupAdds2_SelPlan_Ver"); }
		}

		/// <summary>
		/// "请选择要导入到的推广组！"
		/// </summary>
		public static string MyGroupAdds2_SelGroup_Ver
		{
            get { return getValue("MyGroupAdds2_SelGroup_Ver"); }
		}

		/// <summary>
		/// "请先保存上次修改后再操作！"
		/// </summary>
		public static string MyGroupAdds2_AddOrUpdateTemplate_Ver
		{
            get { return getValue("MyGroupAdds2_AddOrUpdateTemplate_Ver"); }
		}

		/// <summary>
		/// "备用推广计划名称不能为空。"
		/// </summary>
		public static string MyGroupAdds2_PlanNotEmpty_Ver
		{
            get { return getValue("MyGroupAdds2_PlanNotEmpty_Ver"); }
		}

		/// <summary>
		/// "备用推广计划名称应该为1到30个字符。"
		/// </summary>
        public static string MyGroupAdds2_PlanLengthOutOfRange_Ver
		{
            // The range of 1 to 30 is stated in the text only, and the group counterpart states
            // the same numbers under its own key.
            get { return getValue("MyGroupAdds2_PlanLengthOutOfRange_Ver"); }
		}

		/// <summary>
		/// "备用推广组名称不能为空。"
		/// </summary>
		public static string MyGroupAdds2_GroupNotEmpty_Ver
		{
            get { return getValue("MyGroupAdds2_GroupNotEmpty_Ver"); }
		}

		/// <summary>
		/// "备用推广组名称应该为1到30个字符。"
		/// </summary>
		public static string MyGroupAdds2_GroupLengthOutOfRange_Ver
		{
            get { return getValue("MyGroupAdds2_GroupLengthOutOfRange_Ver"); }
		}

		/// <summary>
		/// "备用推广组出价需为不小于0.05的正数。"
		/// </summary>
		public static string MyGroupAdds2_BidNotSpecification_Ver
		{
            // The minimum bid of 0.05 appears only in the text.
            get { return getValue("MyGroupAdds2_BidNotSpecification_Ver"); }
		}

		/// <summary>
		/// "备用推广组名称重复。"
		/// </summary>
        public static string MyGroupAdds2_GroupExists_Ver
		{
            get { return getValue("MyGroupAdds2_GroupExists_Ver"); }
		}

		/// <summary>
		/// "请选择要导入到的推广计划！"
		/// </summary>
        public static string MyKeywordAdd_SelPlan_Ver
		{
            get { return getValue("MyKeywordAdd_SelPlan_Ver"); }
		}

		/// <summary>
		/// "请选择要导入到的推广组！"
		/// </summary>
        public static string MyKeywordAdd_SelGroup_Ver
		{
            get { return getValue("MyKeywordAdd_SelGroup_Ver"); }
		}

		/// <summary>
		/// "已输入的关键词："
		/// </summary>
		public static string MyKeywordAdd_EnteredKeyword_Ver
		{
            get { return getValue("MyKeywordAdd_EnteredKeyword_Ver"); }
		}

		/// <summary>
		/// "关键词不能为空！"
		/// </summary>
        public static string MyKeywordAdd_KeywordIsEmpty_Ver
		{
            get { return getValue("MyKeywordAdd_KeywordIsEmpty_Ver"); }
		}

		/// <summary>
		/// "关键词检查未通过：\n对该推广组，关键词：【{0}】存在重复！"
		/// </summary>
        public static string MyKeywordAdd_SameKeyword_Ver
		{
            // This is a one-argument format where {0} receives the duplicated keyword. The
            // documented text puts the keyword after a line break.
            get { return getValue("MyKeywordAdd_SameKeyword_Ver"); }
		}

		/// <summary>
		/// "您只能输入一个关键词！ 请在右侧选择“批量添加”"
		/// </summary>
        public static string MyKeywordAdd_KeywordOnlyOne_Ver
		{
            get { return getValue("MyKeywordAdd_KeywordOnlyOne_Ver"); }
		}

		/// <summary>
		/// "该推广组内已存在相同关键词！"
		/// </summary>
		public static string MyKeywordAdd_KeywordExistInGroup_Ver
		{
            get { return getValue("MyKeywordAdd_KeywordExistInGroup_Ver"); }
		}

		/// <summary>
		/// "没有查找到可添加的关键词！"
		/// </summary>
		public static string MyKeywordAdd_NotAddKeyword_Ver
		{
			get { return getValue("MyKeywordAdd_NotAddKeyword_Ver"); }
		}

		/// <summary>
		/// "输入的关键词的CPC应该大于等于0.05并且小于等于50，否则出价将使用默认出价！"
		/// </summary>
		public static string MyKeyword_Price_Range
		{
            // The documented text states both bounds, 0.05 and 50. As with the other ranges, the
            // numbers are not exposed separately.
            get { return getValue("MyKeyword_Price_Range"); }
		}

		/// <summary>
		/// "您离开当前组件后关键词数量会超出当前推广组数量的上限！"
		/// </summary>
		public static string MyKeywordAdd_ExceedLimit
		{
            // The documented text is the same as that of MyKeywordAdd_ExceedLimit_Content, but the
            // two keys are read independently.
            get { return getValue("MyKeywordAdd_ExceedLimit"); }
		}

		/// <summary>
		/// "关键词组内的关键词的推广组将与您敲定关键词分组保持一致，您确定这么做吗？"
		/// </summary>
		public static string KeywordGroupItem1_GropuCore_Content
		{
            get { return getValue("KeywordGroupItem1_GropuCore_Content"); }
		}

		/// <summary>
		/// "导出成功！"
		/// </summary>
		public static string KeywordGroup_ExportSuccess_Content
		{
            get { return getValue("KeywordGroup_ExportSuccess_Content"); }
		}

		/// <summary>
		/// "推广组名称"
		/// </summary>
        public static string KeywordGroup_GroupName_Var
		{
            get { return getValue("KeywordGroup_GroupName_Var"); }
		}


		/// <summary>
		/// "关键词"
		/// </summary>
		public static string KeywordGroup_Keyword_Var
		{
            // The documented text is the same as that of System_Keyword_Content, though it comes
            // from a separate key.
            get { return getValue("KeywordGroup_Keyword_Var"); }
		}

		/// <summary>
		/// "未分组"
		/// </summary>
		public static string KeywordGroup_NotGroup_Var
		{
            // The documented text duplicates that of MyGroupKeyword1_UnGrouped_Var, again under a
            // separate key.
            get { return getValue("KeywordGroup_NotGroup_Var"); }
		}

		/// <summary>
		/// "请选择目标账户！"
		/// </summary>
		public static string KeywordGroup2_SelAccount_Content
		{
            get { return getValue("KeywordGroup2_SelAccount_Content"); }
		}

		/// <summary>
		/// "是否为关键词分组自动建立同名的备用计划和推广组？"
		/// </summary>
		public static string KeywordGroup2_CreatePlanAndGroup_Content
		{
            get { return getValue("KeywordGroup2_CreatePlanAndGroup_Content"); }
		}

		/// <summary>
		/// "是否为关键词分组自动为每个备用推广计划创建同名的备用推广组，以获得更为精细化的管理？"
		/// </summary>
		public static string KeywordGroup2_CreateGroup_Content
		{
            get { return getValue("KeywordGroup2_CreateGroup_Content"); }
		}

		/// <summary>
		/// "请选择要保存数据的账户！"
		/// </summary>
		public static string KeywordGroup2_SelExportAccount_Content
		{
            get { return getValue("KeywordGroup2_SelExportAccount_Content"); }
		}

		/// <summary>
		/// "关键词数据库备份成功！"
		/// </summary>
        public static string KeywordGroup2_ExportSuccess_Content
		{
            get { return getValue("KeywordGroup2_ExportSuccess_Content"); }
		}

		/// <summary>
		/// "未分组"
		/// </summary>
		public static string MyGroupKeyword1_UnGrouped_Var
		{
            // This is the second key with the same documented text as KeywordGroup_NotGroup_Var.
            // Each language must supply both entries.
            get { return getValue("MyGroupKeyword1_UnGrouped_Var"); }
		}

		/// <summary>
		/// "推广组显示"
		/// </summary>
		public static string MyGroupKeyword1_PutKeyword_Var
		{
            get { return getValue("MyGroupKeyword1_PutKeyword_Var"); }
		}

		/// <summary>
		/// "最大匹配"
		/// </summary>
		public static string MyGroupKeyword1_MostKeyword_Var
		{
            get { return getValue("MyGroupKeyword1_MostKeyword_Var"); }
		}

		/// <summary>
		/// "离散匹配"
		/// </summary>
		public static string MyGroupKeyword1_Away_Var
		{
            get { return getValue("MyGroupKeyword1_Away_Var"); }
		}

		/// <summary>
		/// "同义扩展"
		/// </summary>
		public static string MyGroupKeyword1_Expansion_Var
		{
            get { return getValue("MyGroupKeyword1_Expansion_Var"); }
		}

		/// <summary>
		/// "排除正选分隔符"
		/// </summary>
		public static string MyGroupKeyword1_PlusWordDivide_Var
		{
            get { return getValue("MyGroupKeyword1_PlusWordDivide_Var"); }
		}

		/// <summary>
		/// "排除负选分隔符"
		/// </summary>
        public static string MyGroupKeyword1_MinusWordDivide_Var
		{
            get { return getValue("MyGroupKeyword1_MinusWordDivide_Var"); }
		}

		/// <summary>
		/// "请选择要导出的推广计划或推广组！"
		/// </summary>
		public static string MyExportAccount_SelPlanGroup_Content
		{
            get { return getValue("MyExportAccount_SelPlanGroup_Content"); }
		}

		/// <summary>
		/// "导出Excel成功！"
		/// </summary>
		public static string MyExportAccount_ExportSuccess_Content
		{
            get { return getValue("MyExportAccount_ExportSuccess_Content"); }
		}

		/// <summary>
		/// "导出Excel失败！"
		/// </summary>
		public static string MyExportAccount_ExportFail_Content
		{
            get { return getValue("MyExportAccount_ExportFail_Content"); }
		}

		/// <summary>
		/// "请选择要导出的推广计划或推广组或创意！"
		/// </summary>
		public static string MyAccountReport_SelPlanAndGroup_content
		{
            get { return getValue("MyAccountReport_SelPlanAndGroup_content"); }
		}
		public static string MyAccountReport_ExportSuccess_Content
		{
            // This reads the MyExportAccount_ExportSuccess_Content key, not a key of its own name.
            // It returns exactly the same text as MyExportAccount_ExportSuccess_Content, and
            // editing that one entry changes both properties.
            get { return getValue("MyExportAccount_ExportSuccess_Content"); }
		}

		/// <summary>
		/// "导出创意数据失败！"
		/// </summary>
		public static string MyAccountReport_ExportFail_Content
		{
            // Unlike the success text above, the failure text reads a key named after this
            // property, so the two report messages come from different entries.
            get { return getValue("MyAccountReport_ExportFail_Content"); }
		}

		/// <summary>
		/// "备份文件路径不存在！\n请先使用“设置账户备份文件路径...”菜单设置合法的路径后再操作！"
		/// </summary>
		public static string Export_Account_backup_DirectoryNotExist_Content
		{
            get { return getValue("Export_Account_backup_DirectoryNotExist_Content"); }
		}

		/// <summary>
		/// "账户备份"
		/// </summary>
		public static string Export_Account_backup_AccountBackUp
		{
            get { return getValue("Export_Account_backup_AccountBackUp"); }
		}

		/// <summary>
		/// "备份文件：\n{0}\n\n账户数据备份成功！"
		/// </summary>
		public static string Export_Account_backup_ExportSuccess_Content
		{
            // This has one {0}, which the documented text places between line breaks and which is
            // meant for the backup file's path. For example, formatting with a path puts the path
            // on its own line, followed by a blank line and the success sentence.
            get { return getValue("Export_Account_backup_ExportSuccess_Content"); }
		}

		/// <summary>
		/// "备份文件创建失败！"
		/// </summary>
		public static string Export_Account_backup_ExportFail_Content
		{
            get { return getValue("Export_Account_backup_ExportFail_Content"); }
		}

		/// <summary>
		/// "本操作将覆盖推广助手所有数据！\n导入备份数据可能花费较长时间，导入过程中请勿操作或关闭软件？"
		/// </summary>
		public static string Import_Account_OverrideAllInfoIsContinue_Content
		{
            get { return getValue("Import_Account_OverrideAllInfoIsContinue_Content"); }
		}

		/// <summary>
		/// "账户备份数据导入成功！"
		/// </summary>
        public static string Import_Account_backup_ImportSuccess_Content
		{
            get { return getValue("Import_Account_backup_ImportSuccess_Content"); }
		}

		/// <summary>
		/// "账户备份数据导入失败！"
		/// </summary>
		public static string Import_Account_backup_ImportFail_Content
		{
            get { return getValue("Import_Account_backup_ImportFail_Content"); }
		}

		/// <summary>
		/// "账户推广数据导出成功！"
		/// </summary>
		public static string MyAccountSummary_ExportSuccess_Content
		{
            get { return getValue("MyAccountSummary_ExportSuccess_Content"); }
		}

		/// <summary>
		/// "账户还没有保存，是否先保存？"
		/// </summary>
		public static string MyMain_ClosePrompt_Content
		{
            get { return getValue("MyMain_ClosePrompt_Content"); }
		}

		/// <summary>
		/// "没有选择素材！"
		/// </summary>
		public static string MyMain_NoSeleMaterial_Content
		{
            get { return getValue("MyMain_NoSeleMaterial_Content"); }
		}

		/// <summary>
		/// "是否还原选择的计划数据？"
		/// </summary>
		public static string MyMain_IsReStorePlan_Content
		{
            get { return getValue("MyMain_IsReStorePlan_Content"); }
		}

		/// <summary>
		/// "是否还原选择的推广组数据？"
		/// </summary>
		public static string MyMain_IsReStoreGroup_Content
		{
            get { return getValue("MyMain_IsReStoreGroup_Content"); }
		}

		/// <summary>
		/// "是否还原选择的关键词数据？"
		/// </summary>
		public static string MyMain_IsReStoreKeyword_Content
		{
            get { return getValue("MyMain_IsReStoreKeyword_Content"); }
		}

		/// <summary>
		/// "是否还原选择的创意数据？"
		/// </summary>
		public static string MyMain_IsReStoreIdea_Content
		{
            get { return getValue("MyMain_IsReStoreIdea_Content"); }
		}

		/// <summary>
		/// "被删除内容中可能含有备用计划或备选推广组或备选关键词数据，继续删除或将丢失该部分数据。\n是否继续删除？"
		/// </summary>
		public static string MyMain_IsDeleteAPGKI_Content
		{
            get { return getValue("MyMain_IsDeleteAPGKI_Content"); }
		}

		/// <summary>
		/// "今天该账户已经有过删除操作，继续还原将丢失关键的信息，是否确定还原？"
		/// </summary>
		public static string MyMain_IsResotreAPGKI_Content
		{
            get { return getValue("MyMain_IsResotreAPGKI_Content"); }
		}

		/// <summary>
		/// "\n账户数据已经被软件占用，操作失败！\n请稍候再进行操作！"
		/// </summary>
		public static string MyMain_IsUseItem_Content
		{
            // The documented text begins with a line break, so the value can be appended directly
            // after other text and still start on a new line.
            get { return getValue("MyMain_IsUseItem_Content"); }
		}

		/// <summary>
		/// "账户备份数据量较大，覆盖所有本地账户数据可能花费较长时间，是否继续覆盖？"
		/// </summary>
		public static string MyMain_OverrideAllInfoIsContinue_Content
		{
            get { return getValue("MyMain_OverrideAllInfoIsContinue_Content"); }
		}

		/// <summary>
		/// "账户"
		/// </summary>
		public static string System_Account_Content
		{
            // This is the first of the System_*_Content labels, which hold bare entity names with
            // no placeholders.
            get { return getValue("System_Account_Content"); }
		}

		/// <summary>
		/// "推广计划"
		/// </summary>
		public static string System_Plan_Content
		{
            get { return getValue("System_Plan_Content"); }
		}

		/// <summary>
		/// "推广组"
		/// </summary>
		public static string System_Group_Content
		{
            get { return getValue("System_Group_Content"); }
		}

		/// <summary>
		/// "关键词"
		/// </summary>
		public static string System_Keyword_Content
		{
            get { return getValue("System_Keyword_Content"); }
		}

		/// <summary>
		/// "创意"
		/// </summary>
		public static string System_Idea_Content
		{
            get { return getValue("System_Idea_Content"); }
		}

		/// <summary>
		/// "扩展创意"
		/// </summary>
		public static string System_Extraidea_Content
		{
            get { return getValue("System_Extraidea_Content"); }
		}

		/// <summary>
		/// "皇冠创意"
		/// </summary>
		public static string System_Supercrownidea_Content
		{
            get { return getValue("System_Supercrownidea_Content"); }
		}

		/// <summary>
		/// "无线皇冠公共推广组信息"
		/// </summary>
		public static string System_MobileCrownCommonKey_Content
		{
            get { return getValue("System_MobileCrownCommonKey_Content"); }
		}

		/// <summary>
		/// "皇冠关键词"
		/// </summary>
		public static string System_PCCrownList_Content
		{
            get { return getValue("System_PCCrownList_Content"); }
		}

		/// <summary>
		/// "无线皇冠关键词"
		/// </summary>
		public static string System_MobileCrownList_Content
		{
            // This is the last of the System_*_Content labels. As with the others, a missing entry
            // gives null.
            get { return getValue("System_MobileCrownList_Content"); }
		}

		/// <summary>
		/// "请先选中要替换的关键词！"
		/// </summary>
		public static string MyTextReplace_NotSelChangeKeyword_Content
		{
            get { return getValue("MyTextReplace_NotSelChangeKeyword_Content"); }
		}
		/// <summary>
		/// "你确定输出格式按照选中顺序替换吗，替换效果为：关键词替换后的结果。"
		/// </summary>
		public static string MyTextReplace_EnsureIsRight_Content
		{
            get { return getValue("MyTextReplace_EnsureIsRight_Content"); }
		}

		/// <summary>
		/// "你确定按照目前的方式替换吗，替换效果为：关键词替换后的结果。"
		/// </summary>
		public static string MyTextReplace_EnsureIsReplace_Content
		{
            get { return getValue("MyTextReplace_EnsureIsReplace_Content"); }
		}

		/// <summary>
		/// "请先选中关键词，在进行替换操作！"
		/// </summary>
		public static string MyTextReplace_NotSelChange_Content
		{
            get { return getValue("MyTextReplace_NotSelChange_Content"); }
		}

		/// <summary>
		/// "前后缀会导致匹配问题，是否确定添加？"
		/// </summary>
        public static string MyPreSuffix_IsAddWorld_Content
		{
            get { return getValue("MyPreSuffix_IsAddWorld_Content"); }
		}

		/// <summary>
		/// "你确定输出格式按照选中顺序添加吗，添加效果为：关键词添加内容后的结果。"
		/// </summary>
		public static string MyPreSuffix_SelContentLocaIsRight_Content
		{
            get { return getValue("MyPreSuffix_SelContentLocaIsRight_Content"); }
		}

		/// <summary>
		/// "请先选中修改目标，再进行修改！"
		/// </summary>
		public static string MyAdvancedUrl_ChangeUrlPrompt
		{
            get { return getValue("MyAdvancedUrl_ChangeUrlPrompt"); }
		}

		/// <summary>
		/// "你确定输出格式按照选中顺序添加吗，添加效果为：添加后的内容和自定义内容的顺序一致，请放心使用。"
		/// </summary>
		public static string MyAdvancedUrl_EnsureIsRight_Content
		{
            get { return getValue("MyAdvancedUrl_EnsureIsRight_Content"); }
		}

		/// <summary>
		/// "更新数据下载成功！"
		/// </summary>
        public static string MyDownProgressbar_DownLoadSuccess_Content
		{
            get { return getValue("MyDownProgressbar_DownLoadSuccess_Content"); }
		}

		/// <summary>
		/// "模板保存失败！\n\n模板配置保存过程中代码出现错误。程序将继续运行，请将此出错信息反馈给开发人员，谢谢！"
		/// </summary>
		public static string SaveTemplate_Fail
		{
            get { return getValue("SaveTemplate_Fail"); }
		}

		/// <summary>
		/// "创意模板保存成功！"
		/// </summary>
        public static string SaveTemplate_Success
		{
            get { return getValue("SaveTemplate_Success"); }
		}

		/// <summary>
		/// "账户数据需要重新再下载，是否关闭？"
		/// </summary>
		public static string MyAccountDownloadWhether
		{
            get { return getValue("MyAccountDownloadWhether"); }
		}

		/// <summary>
		/// "关键词数量超出当前选中推广组的关键词数量上限！"
		/// </summary>
		public static string SearchTerm_KeywordCount_ExceedLimit
		{
			get { return getValue("SearchTerm_KeywordCount_ExceedLimit"); }
		}

		/// <summary>
		/// "删除样式"
		/// </summary>
		public static string MyInputStyle_DeleteInputStyle_Title
        {
            // The key read is MyInputStyle_DeleteInputSyule_Title, which is spelled differently
            // from the property name. The resource entry in each language must carry that exact
            // spelling to be found.
            get { return getValue("MyInputStyle_DeleteInputSyule_Title"); }
        }

        /// <summary>
        /// "是否确定删除已选择的样式配置"
        /// </summary>
        public static string MyMain_IsDeleteInputStyle_Content
        {
            get { return getValue("MyMain_IsDeleteInputStyle_Content"); }
        }

        /// <summary>
        /// "主标题长度不合法"
        /// </summary>
        public static string InputStyle_MainTitleLength
        {
            get { return getValue("InputStyle_MainTitleLength"); }
        }
        /// <summary>
        /// "描述长度不合法"
        /// </summary> 
        public static string InputStyle_SubTitleLength
        {
            get { return getValue("InputStyle_SubTitleLength"); }
        }

        /// <summary>
        ///  "如果给值替换，那么值必须为：如果出发条件为（all）或者为空。那么值应该填入某个衣服的一个id号；如果出发条件为category，那么值应该填入某个分类的一个id；如果出发条件为color，那么值必须是某种颜色的一个名称；如果出发条件为（size）那么值必须是第一个分类下的所有尺码，尺码之间用逗号分隔开，如果出发条件为price,那么值只能填入一个价格"
        /// </summary>
        public static string  InputStyle_Wildcard
        {
            // This is the longest documented text in the file. It has no {0} placeholders.
            get { return getValue("InputStyle_Wildcard"); }
        }

        /// <summary>
        /// "样式中图片尺寸不合法"
        /// </summary>
        public static string InputStyleImage_Size
        {
            get { return getValue("InputStyleImage_Size"); }
        }

        /// <summary>
        /// "样式中图片小图尺寸不合法"
        /// </summary>
        public static string InputStyleImage_SmallSize
        {
            get { return getValue("InputStyleImage_SmallSize"); }
        }

        /// <summary>
        /// "样式中副标题含有非法字符"
        /// </summary>
        public static string InputStyleSubTitle_ContainsInvalidSymbol
        {
            get { return getValue("InputStyleSubTitle_ContainsInvalidSymbol"); }
        }

        /// <summary>
        /// "样式中副标题不能为空"
        /// </summary>
        public static string InputStyleSubTitle_NotNull
        {
            get { return getValue("InputStyleSubTitle_NotNull"); }
        }

        /// <summary>
        /// "样式主标题含有非法字符"
        /// </summary>
        public static string InputStyleTitle_ContainsInvalidSymbol
        {
            get { return getValue("InputStyleTitle_ContainsInvalidSymbol"); }
        }

        /// <summary>
        /// "样式主标题不能为空"
        /// </summary>
        public static string InputStyleTitle_NotNull
        {
            get { return getValue("InputStyleTitle_NotNull"); }
        }
        /// <summary>
        /// 样式中图片可以为空
        /// </summary>
        public static string InputStylePicIsNull
        {
            // Like each property here, this returns null if the active language's _error resources
            // have no InputStylePicIsNull entry.
            get { return getValue("InputStylePicIsNull"); }
        }
	}
}
