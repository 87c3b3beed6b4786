/*
 * A dialog turns a bid change for the selected keywords into the text of an SQL UPDATE statement
 * without running it. The change is one of three kinds: set every bid to one value, or raise or
 * lower bids by a yuan amount or a percentage. On load, the controls are filled from the
 * MAdvancePrice setting passed to the constructor. On commit, hasPrice checks the input and a
 * Yes/No dialog shows the selected count; the statement is then built into UpdateKeywordsSql, and
 * the setting field is rewritten with the chosen operation, unit and value. Text and unit change
 * handlers re-check the raise and lower amounts and can disable the commit button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using Melrorix.Language;
using RENNOTIA.Model.SaveSetting;

namespace Melrorix.Windows
{
    public partial class MyAdvancedPrice : Melrorix.MyControl.MyDialogForm
    {
        /// <summary>
        /// Set only when a commit gets past every check; otherwise it keeps its previous value,
        /// which starts as null.
        /// </summary>
        public string UpdateKeywordsSql { get; set; }

        /// <summary>
        /// Only its Count is read: in the confirmation text and in the single-keyword limits of the
        /// two validators.
        /// </summary>
        private List<string> _selectedKwdUuidList;
        private MyMessageDialog my_Ask;

        public MyAdvancedPrice(List<string> selectedKwdUuidList, MAdvancePrice advancePriceSetting)
        {
            InitializeComponent();
            this._selectedKwdUuidList = selectedKwdUuidList;
            // Built once and reused; btnCommit_Click overwrites its Message before each showing.
            this.my_Ask = new MyMessageDialog(AppErrors.System_Title_Ask, "共找到{0}个符合查找条件的项目", DialogType.QUESTION, MessageBoxButtons.YesNo);
            this._advancePriceSetting = advancePriceSetting;
        }


        /// <summary>
        /// The constructor replaces this initial object with its argument, and btnCommit_Click
        /// writes the chosen operation, unit and value back into it.
        /// </summary>
        private MAdvancePrice _advancePriceSetting = new MAdvancePrice();

        private void AdvancedPrice_Load(object sender, EventArgs e)
        {
            // Index 0 is 元 and index 1 is %, following the Items order in the designer; both are
            // reset first so only the restored operation's unit can differ.
            cmbDecreaseUnit.SelectedIndex = 0;
            cmbIncreaseUnit.SelectedIndex = 0;

            tb_SetNum.Text = string.Empty;
            tb_IncreaseNum.Text = string.Empty;
            tb_DecreaseNum.Text = string.Empty;

            switch (_advancePriceSetting.Operation)
            {
                case PriceOperation.SETALL:
                    radio_SetAll.Checked = true;
                    // NaN means no stored amount, so the text box stays empty.
                    if (!double.IsNaN(_advancePriceSetting.Value))
                    {
                        tb_SetNum.Text = _advancePriceSetting.Value.ToString();
                    }
                    break;
                case PriceOperation.INCREASE:
                    radio_Increase.Checked = true;
                    // Any unit other than YUAN selects index 1, the percent entry.
                    cmbIncreaseUnit.SelectedIndex = _advancePriceSetting.Unit == PriceUnit.YUAN ? 0 : 1;
                    if (!double.IsNaN(_advancePriceSetting.Value))
                    {
                        tb_IncreaseNum.Text = _advancePriceSetting.Value.ToString();
                    }
                    break;
                case PriceOperation.DECREASE:
                    radio_Decrease.Checked = true;
                    cmbDecreaseUnit.SelectedIndex = _advancePriceSetting.Unit == PriceUnit.YUAN ? 0 : 1;
                    if (!double.IsNaN(_advancePriceSetting.Value))
                    {
                        tb_DecreaseNum.Text = _advancePriceSetting.Value.ToString();
                    }
                    break;
                // An unknown operation leaves radio_SetAll checked, as the designer sets it, with
                // all three boxes empty.
                default:
                    break;
            }
        }

        #region btn_click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves both UpdateKeywordsSql and the setting unchanged.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            // When the set-all value is out of range, hasPrice has already shown a range warning,
            // and the else branch then shows a second one.
            if (hasPrice())
            {
                //弹出确认提示框
                my_Ask.Message = String.Format("共查找到{0}个符合查找条件的项目，是否在这{0}个项目更改出价", this._selectedKwdUuidList.Count.ToString());
                // Any answer other than Yes returns before the setting or UpdateKeywordsSql is
                // touched.
                if (System.Windows.Forms.DialogResult.Yes != my_Ask.ShowDialog(this))
                    return;

                #region 
                var SQL = new System.Text.StringBuilder("update Keyword set Price=");
                double pValue = 0;
                if (radio_SetAll.Checked)
                {
                    pValue = RENNOTIA.Common.MyConvert.ToDouble(tb_SetNum.Text.Trim());
                    // A true result ends the commit here, so DialogResult is not set and the
                    // dialog stays open.
                    if (ModelService.KeywordValue.ValidateCpcPriceError(pValue))
                    {
                        return;
                    }
                    SQL.Append(pValue);
                    _advancePriceSetting.Operation = PriceOperation.SETALL;
                    _advancePriceSetting.Value = pValue;
                    _advancePriceSetting.Unit = PriceUnit.YUAN;
                }
                else if (radio_Increase.Checked)
                {
                    double cValue = RENNOTIA.Common.MyConvert.ToDouble(tb_IncreaseNum.Text.Trim());
                    if (cmbIncreaseUnit.SelectedIndex == 0)
                    {
                        // With 1.5 entered this appends Round(Price+1.5,2); the percent branch
                        // with 10 appends Round(Price*(1 + 10 / 100.0),2), turning a price of 2.00
                        // into 2.20.
                        SQL.Append(("Round(Price+" + cValue + ",2)"));
                        _advancePriceSetting.Unit = PriceUnit.YUAN;
                    }
                    else
                    {
                        SQL.Append("Round(Price*(1 + " + cValue + " / 100.0),2)");
                        _advancePriceSetting.Unit = PriceUnit.PERSENT;
                    }
                    _advancePriceSetting.Operation = PriceOperation.INCREASE;
                    _advancePriceSetting.Value = cValue;
                }
                else if (radio_Decrease.Checked)
                {
                    double dValue = RENNOTIA.Common.MyConvert.ToDouble(tb_DecreaseNum.Text.Trim());
                    if (cmbDecreaseUnit.SelectedIndex == 0)
                    {
                        SQL.Append("Round(Price-" + dValue + ",2)");
                        _advancePriceSetting.Unit = PriceUnit.YUAN;
                    }
                    else
                    {
                        SQL.Append("Round(Price*(1 - " + dValue + " / 100.0),2)");
                        _advancePriceSetting.Unit = PriceUnit.PERSENT;
                    }
                    _advancePriceSetting.Operation = PriceOperation.DECREASE;
                    _advancePriceSetting.Value = dValue;
                }
                #endregion
                // Every operation then clears the group price flag. IsGroupPriceTag becomes 0 when
                // IsGroupPriceBackup is 0 and 1 otherwise, tag stays 1 if it was 1 and becomes 2
                // otherwise, and localState 504 becomes 0 while other values are kept.
                SQL.Append(",IsGroupPrice=0");
                SQL.Append(string.Format(",IsGroupPriceTag=(case 0 when IsGroupPriceBackup then {0} else {1} end)", 0, 1));//将有效状态的关键词出价设置为非组出价
                SQL.Append(",priceTag=1");
                SQL.Append(string.Format(",tag=(case tag when {0} then {0} else {1} end)", 1, 2));
                SQL.Append(string.Format(",localState=(case localState when {0}  then {1} else  localState end)", 504
                    , 0));

                // For raise and lower, the WHERE clause repeats the new price expression so only
                // rows whose result stays within (0, 999.99] are updated. For example, a price of
                // 0.50 lowered by 1 yuan gives -0.50, so that row keeps its old price.
                bool hasWhere = false;
                if (radio_Increase.Checked)
                {
                    double IncreaseNum = RENNOTIA.Common.MyConvert.ToDouble(tb_IncreaseNum.Text.Trim());
                    if (cmbIncreaseUnit.SelectedIndex == 0)
                    {
                        SQL.Append(" where Round(Price+" + IncreaseNum + ",2) >0 and Round(Price+" + IncreaseNum + ",2) <=999.99");
                    }
                    else
                    {
                        SQL.Append(" where Round(Price*(1 + " + IncreaseNum + " / 100.0),2) >0 and Round(Price*(1 + " + IncreaseNum + " / 100.0),2) <=999.99");
                    }
                    hasWhere = true;
                }
                else if (radio_Decrease.Checked)
                {
                    double DecreaseNum = RENNOTIA.Common.MyConvert.ToDouble(tb_DecreaseNum.Text.Trim());
                    if (cmbDecreaseUnit.SelectedIndex == 0)
                    {
                        SQL.Append(" where Round(Price-" + DecreaseNum + ",2) >0 and Round(Price-" + DecreaseNum + ",2) <=999.99");
                    }
                    else
                    {
                        SQL.Append(" where Round(Price*(1 - " + DecreaseNum + " / 100.0),2) >0 and Round(Price*(1 - " + DecreaseNum + " / 100.0),2) <=999.99");
                    }
                    hasWhere = true;
                }
                // Set-all needs no range filter because hasPrice already kept its value within (0,
                // 999.99]; this still ends the statement with a WHERE clause.
                if (!hasWhere)
                {
                    SQL.Append(" where 1=1 ");
                }

                UpdateKeywordsSql = SQL.ToString();
                // Setting DialogResult on a dialog shown modally closes it.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MyMessageDialog my_Confirm = new MyMessageDialog(AppErrors.System_Title_Pompt, "请输入调整出价！", DialogType.WARNING, MessageBoxButtons.OK);
                my_Confirm.ShowDialog(this);
                return;
            }
        }

        /// <summary>
        /// 验证是否需要填写金额
        /// </summary>
        /// <returns></returns>
        private bool hasPrice()
        {
            // For set-all, text that does not parse counts as 0 and gets the range warning. For
            // raise and lower, any non-empty text is enough here, and their limits are left to the
            // WHERE clause and the two validators.
            bool hasprice = false;
            double d;
            if (radio_SetAll.Checked && tb_SetNum.Text.Trim().Length > 0)
            {
                if (!double.TryParse(tb_SetNum.Text.Trim(), out d))
                    d = 0;
                if (d <= 0 || d > 999.99)
                {
                    new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING)
                    {
                        Message = AppErrors.MyKeyword_Price_Range
                    }.ShowDialog(this);
                }
                else
                    hasprice = true;
            }
            else if (radio_Increase.Checked && tb_IncreaseNum.Text.Trim().Length > 0)
            {
                hasprice = true;
            }
            else if (radio_Decrease.Checked && tb_DecreaseNum.Text.Trim().Length > 0)
            {
                hasprice = true;
            }

            return hasprice;
        }

        #endregion

        private void tb_SetNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            Melrorix.MyControl.MyTextBox myTextBox = sender as Melrorix.MyControl.MyTextBox;
            // All three boxes share this handler through the designer. It lets through digits, '.'
            // and backspace (char 8), and a second '.' is rejected when the text already has one.
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != '.') && (e.KeyChar != 8)))//0-9&backspace
            {
                e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '.' && myTextBox.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Counts the keywords whose IsGroupPrice is false, giving 0 for an empty list.
        /// </summary>
        private int EditKeyWordCount(List<MKeyWord> list)
        {
            int ownPriceCount = 0;
            foreach (MKeyWord keyword in list)
            {
                if (!keyword.IsGroupPrice)
                {
                    ownPriceCount++;
                }
            }
            return ownPriceCount;
        }


        #region 验证条数
        private void tb_DecreaseNum_TextChanged(object sender, EventArgs e)
        {
            DecreaseValidate();
        }

        private void tb_IncreaseNum_TextChanged(object sender, EventArgs e)
        {
            IncreaseValidate();
        }

        private void cmbIncreaseUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            IncreaseValidate();
        }

        /// <summary>
        /// When parsing fails, TryParse leaves ival at 0, which enables the button. The block
        /// applies only when exactly one keyword is selected and the amount is at least 1000,
        /// whatever the unit: 1000 disables the button and 999.995 leaves it enabled.
        /// </summary>
        private void IncreaseValidate()
        {
            label_AlertMsg.Text = "";
            double ival;
            double.TryParse(tb_IncreaseNum.Text, out ival);
            if (this._selectedKwdUuidList.Count == 1 && ival >= 1000)
            {
                label_AlertMsg.Text = "您输入的关键词出价增加量大于999.99！请更改";
                btnCommit.Enabled = false;
            }
            else
            {
                btnCommit.Enabled = true;
            }
        }

        private void cmbDecreaseUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            DecreaseValidate();
        }
        #endregion
        /// <summary>
        /// In yuan the limit is amounts above 999.99, and in percent amounts above 100; both apply
        /// only when exactly one keyword is selected. The button keeps whatever state the last
        /// validator to run gave it, because changing the radio selection re-runs neither
        /// validator.
        /// </summary>
        private void DecreaseValidate()
        {
            label_AlertMsg.Text = "";
            double dval;
            double.TryParse(tb_DecreaseNum.Text, out dval);
            if (cmbDecreaseUnit.SelectedIndex == 0)//元
            {
                if (this._selectedKwdUuidList.Count == 1 && 999.99 < dval)
                {
                    label_AlertMsg.Text = "您输入的关键词出价减少量大于999.99！请更改";
                    btnCommit.Enabled = false;
                }
                else
                {
                    btnCommit.Enabled = true;
                }
            }
            else//百分比
            {
                if (this._selectedKwdUuidList.Count == 1 && 100 < dval)
                {
                    label_AlertMsg.Text = "您输入的关键词出价减少量大于100%！请更改";
                    btnCommit.Enabled = false;
                }
                else
                {
                    btnCommit.Enabled = true;
                }
            }
        }
    }
}
