/*
 * A dialog for editing one group's deeplink. The constructor loads the group by uuid and shows its
 * current deeplink. Every text change normalizes the text, trims it to the box's byte limit and
 * updates the remaining-bytes label. The wildcard button is enabled only while the text lacks
 * {landingpage}. On OK the text is validated, the group's change state is updated and the group is
 * saved. The closed handler turns the saved flag into the DialogResult.
 */
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;


namespace Melrorix.Windows.MyControl.Group
{
    public partial class DeepLinkDlg : MyDialogForm
    {
        private DBKey _dbKey;
        private string _uuid;
        private MGroup _group;
        /// <summary>
        /// Set only after a successful save in btAddOk_Click; DeepLinkDlg_FormClosed reads it to
        /// choose between OK and Cancel.
        /// </summary>
        bool isSuccess = false;
        /// <summary>
        /// Becomes true the first time the text box gains focus; btnAddWildcard_Click reads it.
        /// </summary>
        bool _hasInputEnter = false;
        string _wildcardText = "{landingpage}";


        public DeepLinkDlg(string uuid)
        {
            InitializeComponent();
            this._uuid = uuid;
            _dbKey = BAccount.GetDBKey();
            _group = BGroup.GetGroupByUuid(_dbKey, _uuid);
            this.tbDeepLink.Text = _group.DeepLink;
        }

        private void tbDeepLink_Enter(object sender, EventArgs e)
        {
            _hasInputEnter = true;
        }

        /// <summary>
        /// 将输入转换为半角字符，超过最大长度时自动截断；截断时“{”和“}”不计入长度。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDeepLink_TextChanged(object sender, EventArgs e)
        {
            this.lbErrorTip.Visible = false;
            MyTextBox textBox = sender as MyTextBox;
            int curIndex = textBox.SelectionStart;
            string value = MyConvert.ConvertToEn(textBox.Text.Trim());
            int length = MyValidata.StrLength(value);

            if (length > textBox.MaxLength)
            {
                int lastNum = value.Length - 1;
                byte[] byteStr;

                // Walks back from the end, subtracting each non-brace character's byte count in
                // the system default encoding until the total fits. For example, with MaxLength
                // 1024, a length of 1026 and two trailing ASCII letters, the loop stops at the
                // second-to-last index and both letters are removed.
                for (int i = value.Length - 1; i >= 0; i--)
                {
                    byteStr = ASCIIEncoding.Default.GetBytes(value.Substring(i, 1));

                    if (!ASCIIEncoding.Default.GetString(byteStr).Equals("{") && !ASCIIEncoding.Default.GetString(byteStr).Equals("}"))
                    {
                        // subtract byte of the character 
                        length -= byteStr.Length;
                        if (length <= textBox.MaxLength)
                        {
                            lastNum = i;
                            break;
                        }
                    }                    
                }
                    
                // Removes the character at lastNum and everything after it.
                value = value.Remove(lastNum);
            }

            // Assigning a different value raises TextChanged again; on that pass the text is
            // already within the limit.
            textBox.Text = value;
            this.btnAddWildcard.Enabled = !value.Contains(_wildcardText);
            // Puts the caret back where it was, because replacing Text moves it.
            textBox.SelectionStart = curIndex;
            this.lbTextLengthTip.Text = string.Format("还可输入{0}个字节", textBox.MaxLength - length);
        }

        /// <summary>
        /// 在光标处插入通配符{landingpage}，之后将光标置于通配符之后。
        /// 若文本框尚未获得过焦点，则插入至末尾；已包含通配符时不再插入。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddWildcard_Click(object sender, EventArgs e)
        {
            string value = this.tbDeepLink.Text;
            if (value.Contains(_wildcardText))
            {
                return;
            }

            if (!_hasInputEnter)
                this.tbDeepLink.SelectionStart = value.Length;

            int curIndex = this.tbDeepLink.SelectionStart;
            value = value.Insert(curIndex, _wildcardText);
            this.tbDeepLink.Text = value;
            this.tbDeepLink.SelectionStart = curIndex + _wildcardText.Length;
            this.tbDeepLink.Focus();
        }

        private void btAddOk_Click(object sender, EventArgs e)
        {
            string value = this.tbDeepLink.Text.Trim();
            if (value == _wildcardText)
            {
                this.lbErrorTip.Text = "仅填写通配符deeplink链接无效";
                this.lbErrorTip.Visible = true;
                return;
            }

            // Two or more wildcards split the text into at least three parts; for example,
            // "a{landingpage}b{landingpage}" splits into three.
            if (value.Split(new string[] { "{landingpage}" }, StringSplitOptions.None).Length >= 3)
            {
                this.lbErrorTip.Text = "仅限一个通配符";
                this.lbErrorTip.Visible = true;
                return;
            }               

            // On the first edit of an unchanged group, the old deeplink is kept as a backup and
            // the group is marked modified. If a later edit restores the backup value, the group
            // is marked normal again.
            if (_group.DeepLinkTag == MelrorixEnum.ColumnState.Normal)
            {
                _group.DeepLinkBackup = _group.DeepLink;
                _group.DeepLinkTag = MelrorixEnum.ColumnState.Modify;
            }
            else if (_group.DeepLinkBackup == value)
            {
                _group.DeepLinkTag = MelrorixEnum.ColumnState.Normal;
            }

            _group.DeepLink = value;
            GroupValue.GetTag(_group);
            BGroup.Update(_dbKey, _group, null);
            isSuccess = true;
            MyTools.FormClose(this);
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void DeepLinkDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.DialogResult = isSuccess ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
