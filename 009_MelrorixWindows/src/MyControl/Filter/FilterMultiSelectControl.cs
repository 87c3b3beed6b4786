/*
 * Builds a multi-select filter panel with one check box per allowed value of a chosen filter
 * field, and reads the user's picks back. The constructor calls Init, which fills
 * statusValuesByfieldDes with one table per field description, mapping display text to stored
 * value. SetFieldDescription then picks a table, remembers it in selectStatusValues, and hands it
 * to InitCheckBoxs, which rebuilds the check boxes. GetSelectValues maps each checked box's text
 * back through that same remembered table. So SetFieldDescription must run before GetSelectValues
 * whenever any box exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterMultiSelectControl : UserControl
    {
        /// <summary>
        /// Field description -&gt; (display text -&gt; stored value as a string); filled once by
        /// Init and only read afterwards.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> statusValuesByfieldDes = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Table of the field last passed to SetFieldDescription; null until then, and
        /// GetSelectValues needs it to turn check box texts back into values.
        /// </summary>
        private Dictionary<string, string> selectStatusValues;

        public FilterMultiSelectControl()
        {
            InitializeComponent();
            // Init must run only once per instance: statusValuesByfieldDes.Add throws on a key
            // that is already present, so calling it again would fail.
            Init();
        }

        /// <summary>
        /// 初始化对应的状态
        /// </summary>
        public void Init()
        {
            #region 查询条件状态可选值
            // Each table maps the shown text to the stored integer as a string. Keys must be
            // distinct, because Add throws on a repeated display text.
            Dictionary<string, string> statusValues_KS = new Dictionary<string, string>();
            statusValues_KS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Normal), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Normal).ToString());
            statusValues_KS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Pause), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Pause).ToString());
            statusValues_KS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Stop), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Stop).ToString());
            statusValues_KS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.KS_New), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.KS_New).ToString());
            statusValues_KS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Hold), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Hold).ToString());
            statusValues_KS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Refuse), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Refuse).ToString());
            statusValues_KS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Untreat), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.KS_Untreat).ToString());
            // An extra option stored as "0", listed after the enum-backed statuses.
            statusValues_KS.Add("本地新增", "0");

            Dictionary<string, string> statusValues_KU = new Dictionary<string, string>();
            // The values here are fixed literals rather than enum casts: "1", "2" and "0", in that
            // display order.
            statusValues_KU.Add(Melrorix.Language.AppSetting.Can, "1");
            statusValues_KU.Add(Melrorix.Language.AppSetting.PartShow, "2");
            statusValues_KU.Add(Melrorix.Language.AppSetting.No, "0");

            Dictionary<string, string> statusValues_KQ = new Dictionary<string, string>();
            // Star levels 0 to 5 map to the same digit; the last option stores "-100", outside
            // that range.
            statusValues_KQ.Add("0 星", "0");
            statusValues_KQ.Add("1 星", "1");
            statusValues_KQ.Add("2 星", "2");
            statusValues_KQ.Add("3 星", "3");
            statusValues_KQ.Add("4 星", "4");
            statusValues_KQ.Add("5 星", "5");
            statusValues_KQ.Add("搜索量过低", "-100");

            // The stored match types that MatchTypeValue names (it has no text for NEGATIVE and DEFAULT, which no keyword carries).
            Dictionary<string, string> statusValues_KMatch = new Dictionary<string, string>();
            statusValues_KMatch.Add(RENNOTIA.Bll.ModelService.KeywordValue.MatchTypeValue(RENNOTIA.Model.MelrorixEnum.MatchType.EXACT), ((int)RENNOTIA.Model.MelrorixEnum.MatchType.EXACT).ToString());
            statusValues_KMatch.Add(RENNOTIA.Bll.ModelService.KeywordValue.MatchTypeValue(RENNOTIA.Model.MelrorixEnum.MatchType.PHRASE), ((int)RENNOTIA.Model.MelrorixEnum.MatchType.PHRASE).ToString());
            statusValues_KMatch.Add(RENNOTIA.Bll.ModelService.KeywordValue.MatchTypeValue(RENNOTIA.Model.MelrorixEnum.MatchType.BROAD), ((int)RENNOTIA.Model.MelrorixEnum.MatchType.BROAD).ToString());

            Dictionary<string, string> statusValues_GS = new Dictionary<string, string>();
            // Group statuses, built the same way as the keyword table: the status text is the key
            // and the enum's integer is the value.
            statusValues_GS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.US_Normal), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.US_Normal).ToString());
            statusValues_GS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.US_Pause), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.US_Pause).ToString());
            statusValues_GS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.US_Suspend), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.US_Suspend).ToString());


            Dictionary<string, string> statusValues_IP = new Dictionary<string, string>();
            // Preference texts come from PreferenceTypeValue rather than StatusValue, but the
            // value is still the enum's integer as a string.
            statusValues_IP.Add(RENNOTIA.Model.ModelService.GetValue.PreferenceTypeValue(RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.PC), ((int)RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.PC).ToString());
            statusValues_IP.Add(RENNOTIA.Model.ModelService.GetValue.PreferenceTypeValue(RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Mobile), ((int)RENNOTIA.Model.MelrorixEnum.IdeaPreferenceType.Mobile).ToString());

            Dictionary<string, string> statusValues_IS = new Dictionary<string, string>();
            statusValues_IS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Audit), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Audit).ToString());
            statusValues_IS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Hold), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Hold).ToString());
            statusValues_IS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Normal), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Normal).ToString());
            statusValues_IS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Pause), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Pause).ToString());
            statusValues_IS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Suspend), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Suspend).ToString());
            // Same extra "0" option as in the keyword status table.
            statusValues_IS.Add("本地新增", "0");

            //创意神隐
            Dictionary<string, string> statusValues_IS_MYSTERIOUS = new Dictionary<string, string>();
            // The first option stores the literal string "NULL". Because check boxes are matched
            // by string equality, a caller must pass "NULL" in selectValues to pre-check it.
            statusValues_IS_MYSTERIOUS.Add("(无)", "NULL");
            statusValues_IS_MYSTERIOUS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Normal), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Normal).ToString());
            statusValues_IS_MYSTERIOUS.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Pause), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.IS_Pause).ToString());

            Dictionary<string, string> statusValues_IQ = new Dictionary<string, string>();
            // Quality texts are produced for 1 and 0, listed with 1 first.
            statusValues_IQ.Add(RENNOTIA.Bll.ModelService.IdeaValue.QualityStr(1), "1");
            statusValues_IQ.Add(RENNOTIA.Bll.ModelService.IdeaValue.QualityStr(0), "0");

            //否定关键词设置情况
            Dictionary<string, string> statusValues_GN = new Dictionary<string, string>();
            // Four states stored as "0" to "3".
            statusValues_GN.Add("未设置", "0");
            statusValues_GN.Add("已设置否词和精确否词", "1");
            statusValues_GN.Add("仅设置否词", "2");
            statusValues_GN.Add("仅设置精确否词", "3");

            //计划层定向 正常 暂停 推广受限  预算不足 全天暂停
            Dictionary<string, string> statusValues_PLAN = new Dictionary<string, string>();
            // Plan statuses are stored as "11" to "15", with their texts taken from the language
            // settings.
            statusValues_PLAN.Add(Melrorix.Language.AppSetting.Status11String, "11");
            statusValues_PLAN.Add(Melrorix.Language.AppSetting.Status12String, "12");
            statusValues_PLAN.Add(Melrorix.Language.AppSetting.Status13String, "13");
            statusValues_PLAN.Add(Melrorix.Language.AppSetting.Status14String, "14");
            statusValues_PLAN.Add(Melrorix.Language.AppSetting.Status15String, "15");
            //计划层否定词
            Dictionary<string, string> statusValues_PN = new Dictionary<string, string>();
            // Same four entries as the group table, but built as a separate instance.
            statusValues_PN.Add("未设置", "0");
            statusValues_PN.Add("已设置否词和精确否词", "1");
            statusValues_PN.Add("仅设置否词", "2");
            statusValues_PN.Add("仅设置精确否词", "3");
            #endregion
            #region 添加可选的条件到statusValuesByfieldDes
            // Keys here are the exact strings SetFieldDescription must receive; any other string
            // makes its lookup throw KeyNotFoundException.
            statusValuesByfieldDes.Add("关键词状态", statusValues_KS);
            statusValuesByfieldDes.Add("关键词能否展现", statusValues_KU);
            statusValuesByfieldDes.Add("关键词计算机质量度", statusValues_KQ);
            // Both quality fields share the one statusValues_KQ instance, so they always offer
            // identical options.
            statusValuesByfieldDes.Add("关键词移动质量度", statusValues_KQ);
            statusValuesByfieldDes.Add("关键词匹配方式", statusValues_KMatch);
            statusValuesByfieldDes.Add("推广组状态", statusValues_GS);
            statusValuesByfieldDes.Add("创意偏好", statusValues_IP);
            statusValuesByfieldDes.Add("创意状态", statusValues_IS);
            statusValuesByfieldDes.Add("创意影子创意", statusValues_IS_MYSTERIOUS);
            statusValuesByfieldDes.Add("创意质量", statusValues_IQ);
            statusValuesByfieldDes.Add("推广组否定词", statusValues_GN);
            statusValuesByfieldDes.Add("推广计划状态", statusValues_PLAN);
            statusValuesByfieldDes.Add("推广计划否定词", statusValues_PN);
            #endregion
        }

        /// <summary>
        /// 根据所选状态添加具体的状态选项
        /// </summary>
        public void InitCheckBoxs(Dictionary<string, string> statusValues, List<string> selectValues)
        {
            // Disposing a child removes it from pnItems.Controls, so the loop walks backwards to
            // keep the remaining indices valid.
            for (int i = pnItems.Controls.Count - 1; i >= 0; i--)
            {
                pnItems.Controls[i].Dispose();
            }
            pnItems.Controls.Clear();
            // Starting with an unadded box keeps checkBox non-null when statusValues is empty, so
            // the height line below still works and gives 5.
            CheckBox checkBox = new CheckBox();
            System.Drawing.Point location = new System.Drawing.Point(0, 0);
            foreach (KeyValuePair<string, string> kvp in statusValues)
            {
                checkBox = new CheckBox();
                checkBox.AutoSize = true;
                checkBox.Text = kvp.Key;
                checkBox.Location = location;

                // Matching is on the stored value, not the text. For example, selectValues ["11"]
                // checks only the box whose value is "11".
                checkBox.Checked = selectValues.Contains(kvp.Value);
                // Boxes are stacked top to bottom, each one placed its own height below the
                // previous one, and all stay at X = 0.
                location = new System.Drawing.Point(location.X, location.Y + checkBox.Height);
                pnItems.Controls.Add(checkBox);
            }
            // The height comes from the last box. With 3 entries and a box height of 24, this
            // gives 3 * 24 + 5 = 77.
            pnItems.Height = statusValues.Count * checkBox.Height + 5;
        }

        public Dictionary<string, string> GetSelectValues()
        {
            // Result is display text -> stored value for the checked boxes, in the order the boxes
            // were added.
            Dictionary<string, string> selectValues = new Dictionary<string, string>();
            foreach (Control control in pnItems.Controls)
            {
                // The as-cast skips any child that is not a CheckBox.
                CheckBox itemControl = control as CheckBox;
                if (itemControl != null && itemControl.Checked)
                {
                    // The box text is looked up in selectStatusValues. This throws if the boxes
                    // were built by calling InitCheckBoxs directly with a table other than the
                    // remembered one.
                    selectValues.Add(itemControl.Text, selectStatusValues[itemControl.Text]);
                }
            }
            return selectValues;
        }

        public void SetFieldDescription(string fieldDescription, List<string> selectValues)
        {
            // A null list means nothing is pre-checked.
            if (selectValues == null)
            {
                selectValues = new List<string>();
            }
            // The indexer throws for an unknown description before anything changes. It assigns
            // the remembered table before the boxes are rebuilt, so both always refer to the same
            // table.
            selectStatusValues = statusValuesByfieldDes[fieldDescription];
            InitCheckBoxs(statusValuesByfieldDes[fieldDescription], selectValues);
        }
    }
}
