/*
 * Two-option radio filter whose choices depend on a field description. Init builds a lookup from
 * each description to a map of display text to stored value. SetFieldDescription picks one map and
 * puts its two keys on the radio buttons. SetSelectValue and GetSelectValues then translate
 * between stored values and button state through that map, so SetFieldDescription must be called
 * before either of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterSingleSelectControl : UserControl
    {

        /// <summary>
        /// Keyed by the five descriptions added in Init; each inner map has exactly two entries,
        /// display text to stored value.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> statusValuesByfieldDes =
            new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Set by SetFieldDescription; it stays null until then, and SetSelectValue and
        /// GetSelectValues look values up in it.
        /// </summary>
        private Dictionary<string, string> selectStatusValues;

        public FilterSingleSelectControl()
        {
            InitializeComponent();
            // Init fills the maps with Dictionary.Add, so a second call on the same instance
            // throws on the duplicate keys.
            Init();

        }

        public void Init()
        {
            //"启用/暂停","内容关联" ,"每日预算","投放时段","投放地区"
            Dictionary<string, string> statusValues = new Dictionary<string, string>();
            statusValues.Add(Melrorix.Language.AppSetting.KeywordPauseFalseString, "0");
            statusValues.Add(Melrorix.Language.AppSetting.KeywordPauseTrueString, "1");

            Dictionary<string, string> OptimizationStatusValues = new Dictionary<string, string>();
            OptimizationStatusValues.Add(Melrorix.Language.AppSetting.Yes, "1");
            OptimizationStatusValues.Add(Melrorix.Language.AppSetting.No, "0");

            Dictionary<string, string> dailyAmountStatusValues = new Dictionary<string, string>();
            dailyAmountStatusValues.Add("不限定额度", "0");
            dailyAmountStatusValues.Add("限定额度", "1");

            Dictionary<string, string> timeStatusValues = new Dictionary<string, string>();
            // Both "全部时段" and "指定时段" store a comparison string, "[]" or "!=[]", rather than a
            // number.
            timeStatusValues.Add("全部时段", "[]");
            timeStatusValues.Add("指定时段", "!=[]");

            Dictionary<string, string> townStatusValues = new Dictionary<string, string>();
            townStatusValues.Add("使用账户投放地区", "[]");
            townStatusValues.Add("使用计划投放地区", "!=[]");

            statusValuesByfieldDes.Add("启用/暂停", statusValues);
            statusValuesByfieldDes.Add("内容关联", OptimizationStatusValues);
            statusValuesByfieldDes.Add("每日预算", dailyAmountStatusValues);
            statusValuesByfieldDes.Add("投放时段", timeStatusValues);
            statusValuesByfieldDes.Add("投放地区", townStatusValues);

        }

        public void SetFieldDescription(string fieldDescription)
        {
            // An unknown description throws KeyNotFoundException before selectStatusValues
            // changes.
            selectStatusValues = statusValuesByfieldDes[fieldDescription];
            InitCheckBoxs(statusValuesByfieldDes[fieldDescription]);
        }

        public void InitCheckBoxs(Dictionary<string, string> statusValues)
        {
            List<string> statusDes = statusValues.Keys.ToList();
            // The first key labels the upper button and the second key the lower one. Button text
            // is later used as the lookup key, so the labels must match the map's keys exactly.
            rdbtFirst.Text = statusDes[0];
            rdbtSencond.Text = statusDes[1];
        }

        public void SetSelectValue(string selectValue)
        {
            // Null or empty clears both buttons, so no value is selected.
            if (string.IsNullOrEmpty(selectValue))
            {
                rdbtFirst.Checked = false;
                rdbtSencond.Checked = false;
                return;
            }
            // Any value other than the first option's value selects the second button. For "投放时段",
            // both "!=[]" and an unexpected string check the lower button.
            if (selectValue == selectStatusValues[rdbtFirst.Text])
            {
                // Both buttons sit in panel1, so checking one unchecks the other automatically.
                rdbtFirst.Checked = true;
                return;
            }
            else
            {
                rdbtSencond.Checked = true;
            }
        }

        public Dictionary<string, string> GetSelectValues()
        {
            // This holds at most one entry, button text to stored value, and it is empty when
            // neither button is checked.
            Dictionary<string, string> selectedValues = new Dictionary<string, string>();
            if (rdbtFirst.Checked)
            {
                selectedValues.Add(rdbtFirst.Text, selectStatusValues[rdbtFirst.Text]);
            }
            else if (rdbtSencond.Checked)
            {
                selectedValues.Add(rdbtSencond.Text, selectStatusValues[rdbtSencond.Text]);
            }
            return selectedValues;
        }

        
    }
}
