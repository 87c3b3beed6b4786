/*
 * Part of a user control that edits a six-by-six grid of cells, each with a name text box and a
 * URL text box, plus one title box per row. Edits in any grid box are forwarded to the shared
 * textChangedHandler delegate, so one subscriber sees changes from every cell. On load,
 * SetControlLastValue fills the grid from the crown list held by MyApplication by turning each
 * subchain's rank name into a control name. ClearTextbox empties the cell boxes, and Dispose
 * releases the designer components before calling the base class.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RENNOTIA.Model;
using Melrorix.MyControl;
using RENNOTIA.API.Melrorix;

namespace Melrorix.Windows.MyControl.CrownList
{
    public partial class MyTableRowsColsEdit : UserControl
    {
        /// <summary>
        /// Passes the original sender along so the subscriber can tell which cell's name box
        /// changed; nothing is raised while no handler is attached.
        /// </summary>
        private void tbText_TextChanged(object sender, EventArgs e)
        {
            //事件句柄有效
            if (textChangedHandler != null)
            {
                //触发事件
                textChangedHandler(sender, e);
            }
        }

        /// <summary>
        /// Same forwarding as for the name boxes, so URL edits reach the same single handler.
        /// </summary>
        private void tbUrl_TextChanged(object sender, EventArgs e)
        {
            //事件句柄有效
            if (textChangedHandler != null)
            {
                //触发事件
                textChangedHandler(sender, e);
            }
        }


        /// <summary>
        /// 清除表格中数据
        /// </summary>
        public void ClearTextbox()
        {
            // Resets all 36 name boxes and then all 36 URL boxes; the tbTab row title boxes that
            // SetControlLastValue also fills are left as they are.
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


        private void SetControlLastValue()
        {
            // When the crown list has no subchain list, nothing is written and the boxes keep
            // their current text.
            MCrownList crownList = MyApplication.C_PCCrownList.CrownList;

            if (crownList.SubchainList != null)
            {
                string controlPart;
                Control[] controls;
                MyTextBox control = null;

                Regex regexSubchain;
                Regex regexName;

                foreach (MCrownListSubchain crownSubchain in crownList.SubchainList)
                {
                    // The rank name decides which box receives this subchain's data; control and
                    // controls are cleared so a match from the previous subchain is not reused.
                    controlPart = MCrownListSubchain.GetRankName(crownSubchain.Rank);
                    control = null;
                    controls = null;

                    // IgnoreCase lets "row2subchain5" match as well as "Row2Subchain5".
                    regexSubchain = new Regex(@"Row\d+Subchain\d+", RegexOptions.IgnoreCase);
                    regexName = new Regex(@"Row\d+Name", RegexOptions.IgnoreCase);

                    // For a rank name like Row2Subchain5, the character at index 3 is read as the
                    // row and the last character as the column, giving tbText25 and tbUrl25. Only
                    // one character is read for each, so this mapping relies on single-digit rows
                    // and columns, which fits the 6x6 grid.
                    if (regexSubchain.IsMatch(controlPart))
                    {
                        // name
                        controls = this.Controls.Find("tbText" + controlPart[3].ToString() + controlPart[controlPart.Length - 1].ToString(), true);
                        // Find with true searches nested containers too; a box is taken only when
                        // exactly one control has that name.
                        if (controls != null && controls.Length == 1)
                        {
                            control = controls[0] as MyTextBox;
                        }

                        if (control != null)
                        {
                            // The subchain's Name goes in the cell's name box, and its Url goes in
                            // the matching tbUrl box below.
                            control.Text = crownSubchain.Name;
                        }

                        // url
                        controls = this.Controls.Find("tbUrl" + controlPart[3].ToString() + controlPart[controlPart.Length - 1].ToString(), true);
                        if (controls != null && controls.Length == 1)
                        {
                            control = controls[0] as MyTextBox;
                        }

                        if (control != null)
                        {
                            control.Text = crownSubchain.Url;
                        }
                    }
                    else if (regexName.IsMatch(controlPart))
                    {
                        // A rank name such as Row4Name targets that row's title box tbTab4Name,
                        // again reading the row digit at index 3.
                        controls = this.Controls.Find("tbTab" + controlPart[3].ToString() + "Name", true);
                        if (controls != null && controls.Length == 1)
                        {
                            control = controls[0] as MyTextBox;
                        }

                        if (control != null)
                        {
                            control.Text = crownSubchain.Name;
                        }
                    }
                }
            }
        }

        private void MyTableRowsColsEdit_Load(object sender, EventArgs e)
        {
            // Fills the grid once the control loads, after the designer has created the boxes that
            // Controls.Find looks up.
            SetControlLastValue();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call, when disposing is
            // true; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
