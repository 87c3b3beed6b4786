/*
 * A user control for editing a six-by-six table, where each cell has a text box and a url box and
 * each table row has a name box. When the control loads, it fills these boxes from the subchain
 * list of the shared crown-list model. Each entry's Rank string picks which box it fills. Edits to
 * the text and url boxes are passed on through the ajg delegate. ClearTextbox blanks every cell
 * box.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.CrownList
{
    public partial class MyTableRowsColsEdit : UserControl
    {
        /// <summary>
        /// The event is passed on unchanged, including sender, so a listener can tell which box
        /// changed. If ajg is null, the edit is not reported.
        /// </summary>
        private void tbText_TextChanged(object sender, EventArgs e)
        {
            if( ajg != null )
                ajg(sender, e);
        }

        /// <summary>
        /// Url edits go through the same ajg delegate as text edits, so a listener can only tell
        /// the two apart through sender.
        /// </summary>
        private void tbUrl_TextChanged(object sender, EventArgs e)
        {
            if (ajg != null)
                ajg(sender, e);
        }

        /// <summary>
        /// The digits in each box name are row then column, both from 1 to 6. The row name boxes
        /// (tbTab…Name) are not cleared here.
        /// </summary>
        public void ClearTextbox()
        {
            tbText11.Text = string.Empty;
            tbText12.Text = string.Empty;
            tbText13.Text = string.Empty;
            tbText14.Text = string.Empty;
            tbText15.Text = string.Empty;
            tbText16.Text = string.Empty;
            tbText21.Text = string.Empty;
            tbText22.Text = string.Empty;
            tbText23.Text = string.Empty;
            tbText24.Text = string.Empty;
            tbText25.Text = string.Empty;
            tbText26.Text = string.Empty;
            tbText31.Text = string.Empty;
            tbText32.Text = string.Empty;
            tbText33.Text = string.Empty;
            tbText34.Text = string.Empty;
            tbText35.Text = string.Empty;
            tbText36.Text = string.Empty;
            tbText41.Text = string.Empty;
            tbText42.Text = string.Empty;
            tbText43.Text = string.Empty;
            tbText44.Text = string.Empty;
            tbText45.Text = string.Empty;
            tbText46.Text = string.Empty;
            tbText51.Text = string.Empty;
            tbText52.Text = string.Empty;
            tbText53.Text = string.Empty;
            tbText54.Text = string.Empty;
            tbText55.Text = string.Empty;
            tbText56.Text = string.Empty;
            tbText61.Text = string.Empty;
            tbText62.Text = string.Empty;
            tbText63.Text = string.Empty;
            tbText64.Text = string.Empty;
            tbText65.Text = string.Empty;
            tbText66.Text = string.Empty;

            // The url grid is cleared in the same row-then-column order as the text grid above.
            tbUrl11.Text = string.Empty;
            tbUrl12.Text = string.Empty;
            tbUrl13.Text = string.Empty;
            tbUrl14.Text = string.Empty;
            tbUrl15.Text = string.Empty;
            tbUrl16.Text = string.Empty;
            tbUrl21.Text = string.Empty;
            tbUrl22.Text = string.Empty;
            tbUrl23.Text = string.Empty;
            tbUrl24.Text = string.Empty;
            tbUrl25.Text = string.Empty;
            tbUrl26.Text = string.Empty;
            tbUrl31.Text = string.Empty;
            tbUrl32.Text = string.Empty;
            tbUrl33.Text = string.Empty;
            tbUrl34.Text = string.Empty;
            tbUrl35.Text = string.Empty;
            tbUrl36.Text = string.Empty;
            tbUrl41.Text = string.Empty;
            tbUrl42.Text = string.Empty;
            tbUrl43.Text = string.Empty;
            tbUrl44.Text = string.Empty;
            tbUrl45.Text = string.Empty;
            tbUrl46.Text = string.Empty;
            tbUrl51.Text = string.Empty;
            tbUrl52.Text = string.Empty;
            tbUrl53.Text = string.Empty;
            tbUrl54.Text = string.Empty;
            tbUrl55.Text = string.Empty;
            tbUrl56.Text = string.Empty;
            tbUrl61.Text = string.Empty;
            tbUrl62.Text = string.Empty;
            tbUrl63.Text = string.Empty;
            tbUrl64.Text = string.Empty;
            tbUrl65.Text = string.Empty;
            tbUrl66.Text = string.Empty;

        }

        //根据之前的参数设置所有的数值
        private void SetControlLastValue()
        {
            // The model is read from the application-wide crown list. If SubchainList is null, the
            // loop is skipped and every box keeps its current text.
            RENNOTIA.Model.MCrownList model = MyApplication.C_PCCrownList.CrownList;
            if (model.SubchainList != null)
            {
                foreach (var item in model.SubchainList)
	            {
		            // Rank = "Row0Subchain0"
                    string strRank = item.Rank.ToString();
                    MyTextBox mytextbox = null;
                    Control[] ctrls = null;
                    // Both patterns ignore case and are not anchored. A rank matches if the
                    // pattern appears anywhere in it.
                    Regex re_text = new Regex("Row\\d+Subchain\\d+", RegexOptions.IgnoreCase);
                    Regex re_name = new Regex("Row\\d+Name", RegexOptions.IgnoreCase);

                    if (re_text.IsMatch(strRank))
                    {
                        #region Text

                        // The row digit is taken from position 3, just after "Row", and the column
                        // digit from the last character. For example, "Row2Subchain5" gives '2'
                        // and '5', so the name is "tbText25". Only single-digit rows and columns
                        // map correctly this way. Find with true also searches nested child
                        // controls.
                        ctrls = this.Controls.Find("tbText" + strRank[3] + strRank[strRank.Length -1], true);
                        // For the text box, the control is used only when exactly one control has
                        // that name and it is a MyTextBox. Otherwise, the entry's Name is not
                        // shown.
                        if (ctrls != null && ctrls.Length == 1)
                        {
                            mytextbox = ctrls[0] as MyTextBox;
                        }
                        if (mytextbox != null)
                        {
                            mytextbox.Text = item.Name;
                        }
                        #endregion

                        #region Url
                        // The url box uses the same row and column digits as the text box for the
                        // same entry.
                        ctrls = this.Controls.Find("tbUrl" + strRank[3] + strRank[strRank.Length - 1], true);
                        if (ctrls != null && ctrls.Length == 1)
                        {
                            mytextbox = ctrls[0] as MyTextBox;
                        }
                        if (mytextbox != null)
                        {
                            mytextbox.Text = item.Url;
                        }
                        #endregion
                    }
                    else if (re_name.IsMatch(strRank))  //表格的名称
                    {
                        #region Name

                        // A rank of "Row3Name" produces "tbTab3Name", so the entry's Name becomes
                        // that row's table name.
                        ctrls = this.Controls.Find("tbTab" + strRank[3] + "Name", true);
                        if (ctrls != null && ctrls.Length == 1)
                        {
                            mytextbox = ctrls[0] as MyTextBox;
                        }
                        if (mytextbox != null)
                        {
                            mytextbox.Text = item.Name;
                        }
                        #endregion

                    }
	            }
            }
        }

        /// <summary>
        /// The boxes are filled on Load rather than in the constructor.
        /// </summary>
        private void MyTableRowsColsEdit_Load(object sender, EventArgs e)
        {
            //根据之前的参数设置所有的数值
            SetControlLastValue();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. They are disposed only on an
            // explicit dispose, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
