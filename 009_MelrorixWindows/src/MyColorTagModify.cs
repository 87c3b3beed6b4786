/*
 * Lets the user pick one colour tag for a record and exposes the pick through TagValue.
 * SetColorTags fills the six radio buttons and their labels from the tag list that BAccount
 * returns, and checks the current value. All six buttons share one CheckedChanged handler, which
 * copies the sender's Tag into TagValue. The OK and Cancel buttons only set DialogResult.
 */
using Melrorix.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using System.Collections.Generic;
using System;

namespace Melrorix.Windows
{
    public partial class MyColorTagModify : MyDialogForm
    {
        public MyColorTagModify()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this before showing the dialog, since it is the only place that puts an int into
        /// each button's Tag. Checking a button here also raises the shared handler, so for example
        /// tagValue 3 checks rb_Yellow and sets TagValue to 3.
        /// </summary>
        public void SetColorTags(DBKey key, int tagType, int tagValue)
        {
            List<MColorTag> tags = BAccount.GetColorTags(key, tagType);
            foreach (MColorTag item in tags)
            {
                switch (item.tagValue)
                {
                    case 0:
                        rb_None.Tag = item.tagValue;
                        lb_None.Text = item.tagValueDesc;
                        rb_None.Checked = (item.tagValue == tagValue);
                        break;
                    case 1:
                        rb_Red.Tag = item.tagValue;
                        lb_Red.Text = item.tagValueDesc;
                        rb_Red.Checked = (item.tagValue == tagValue);
                        break;
                    case 2:
                        rb_Blue.Tag = item.tagValue;
                        lb_Blue.Text = item.tagValueDesc;
                        rb_Blue.Checked = (item.tagValue == tagValue);
                        break;
                    case 3:
                        rb_Yellow.Tag = item.tagValue;
                        lb_Yellow.Text = item.tagValueDesc;
                        rb_Yellow.Checked = (item.tagValue == tagValue);
                        break;
                    case 4:
                        rb_Green.Tag = item.tagValue;
                        lb_Green.Text = item.tagValueDesc;
                        rb_Green.Checked = (item.tagValue == tagValue);
                        break;
                    case 5:
                        rb_Gray.Tag = item.tagValue;
                        lb_Gray.Text = item.tagValueDesc;
                        rb_Gray.Checked = (item.tagValue == tagValue);
                        break;
                    // Tags with a value outside 0 to 5 have no button, so they are skipped.
                    default:
                        break;
                }
            }
        }
        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btn_cantel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Wired to all six radio buttons. The cast to int relies on SetColorTags having stored the
        /// tag value in the sender's Tag.
        /// </summary>
        private void rb_Red_CheckedChanged(object sender, EventArgs e)
        {
            this.TagValue = (int)((MyRadioButton)sender).Tag;
        }
    }
}
