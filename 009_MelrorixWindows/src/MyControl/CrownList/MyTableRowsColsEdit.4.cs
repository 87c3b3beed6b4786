/*
 * Shows a grid of text-box cells whose visible rows and columns are set at run time. ShowRows and
 * ShowColumns give the first N rows or columns a fixed cell size and the rest zero, then resize
 * the control to match the TableLayoutPanel. The cell size is measured once in the constructor
 * from the designer layout, and both methods rely on it. ShowColumns also picks one of two radio
 * buttons per column. rbTextUrl_CheckedChanged limits those choices by nCurrCols and enables each
 * column's tbUrl boxes only while that column's rbTextUrl button is checked. Controls are found by
 * composed names through FindControlByName.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.CrownList
{
    public partial class MyTableRowsColsEdit : UserControl
    {
        private int nRowTotal = 7;       //行的最大值
        private int nColTotal = 7;       //列的最大值
        private int nCurrRows = 3;       //当前的行值
        private int nCurrCols = 4;       //当前的列值
        /// <summary>
        /// Starts at 3, so a first ShowColumns call with 1 or 2 columns counts as a shrink and
        /// resets columns 1 to 4 to rbText.
        /// </summary>
        private int lastNCol = 3;        //上次的列值
        /// <summary>
        /// Width in pixels of one data column, set once in the constructor; ShowColumns multiplies
        /// it by the column count and gives it to each visible column.
        /// </summary>
        float pRowColWidth;
        /// <summary>
        /// Height in pixels of one data row, set once in the constructor and used the same way by
        /// ShowRows.
        /// </summary>
        float pRowColHeight;

        /// <summary>
        /// Hides the inherited Control.TextChanged: handlers added through a MyTableRowsColsEdit
        /// reference go to this event, while handlers added through a Control reference go to the
        /// base event.
        /// </summary>
        public new event EventHandler TextChanged;

        public MyTableRowsColsEdit()
        {
            // Must run first, because the lines below read the designer's table size and the row 0
            // and column 0 styles.
            InitializeComponent();
            // Example: a 640-pixel table whose column 0 is 100 wide gives (640 - 100) / 6 = 90.
            // The style width is a float, so the division keeps fractions. ShowColumns later
            // changes the table width, so measuring anywhere else would give a different result.
            pRowColWidth = (tbpRowsColumns.Width - tbpRowsColumns.ColumnStyles[0].Width) / (nColTotal - 1);
            // Same rule for rows: the height left after row 0 is split over nRowTotal - 1 = 6
            // rows.
            pRowColHeight = (tbpRowsColumns.Height - tbpRowsColumns.RowStyles[0].Height) / (nRowTotal - 1);
        }

        /// <summary>
        /// 返回自定义样式列表控件中指定名称的第一个子控件对象  
        /// 等效于直接  'Control ctrl = this.控件名;'
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Control FindControlByName(string name)
        {
            Control c = this;
            if (c != null)
            {
                // Passing true searches all nested panels, so a button inside a header panel is
                // found. If several controls match, the first one returned wins; if none match,
                // the method falls through to null.
                Control[] ca = c.Controls.Find(name, true);
                if (ca != null && ca.Length > 0)
                {
                    return ca[0];
                }
            }
            return null;
        }       

        /// <summary>
        /// Expects sender to be an rbTextUrlN button, because its name is turned into rbTextN
        /// below. Only an unchecked sender changes any selection. A sender that has just been
        /// checked goes straight to the Enabled updates.
        /// </summary>
        private void rbTextUrl_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton sdr = sender as RadioButton;
            if (sdr == null)
            {
                return;
            }
            // num counts the rbTextUrl1..6 buttons checked after the change that raised this
            // event, so an unchecked sender is not included in it.
            int num = 0;
            //判断所有的rbTextUrl控件的选中状态,单选按钮只能选择一个而且必须选择一个
            if (rbTextUrl1.Checked)
            {
                num++;
            }
            if (rbTextUrl2.Checked)
            {
                num++;
            }
            if (rbTextUrl3.Checked)
            {
                num++;
            }
            if (rbTextUrl4.Checked)
            {
                num++;
            }
            if (rbTextUrl5.Checked)
            {
                num++;
            }
            if (rbTextUrl6.Checked)
            {
                num++;
            }
            // Example with nCurrCols = 4: the limit is Max(2, 2) = 2. If rbTextUrl1 is unchecked
            // while two others stay checked, num = 2 and rbText1 gets checked. If only one other
            // stays checked, num = 1 and rbTextUrl1 is checked back.
            if (sdr.Checked == false)
            {
                //列只有1列或者2列时是无法设置纯文字的(按钮必须选其中一个),否则选中相应的rbText控件即可
                if (num >= Math.Max(nCurrCols - 2, 2))
                {
                    // Removing "Url" turns rbTextUrlN into rbTextN, the other button of the same
                    // column.
                    RadioButton rd = (RadioButton)FindControlByName(sdr.Name.Replace("Url", ""));
                    rd.Checked = true;
                }
                else
                {
                    // Checking the sender again raises CheckedChanged again if this handler is
                    // attached. That nested call sees Checked true, skips this block and only
                    // reruns the Enabled updates.
                    sdr.Checked = true;
                }
            }

            //根据指定列设置或清除链接的系统属性
            //纯文字清除
            tbUrl11.Enabled = rbTextUrl1.Checked;
            tbUrl21.Enabled = rbTextUrl1.Checked;
            tbUrl31.Enabled = rbTextUrl1.Checked;
            tbUrl41.Enabled = rbTextUrl1.Checked;
            tbUrl51.Enabled = rbTextUrl1.Checked;
			tbUrl61.Enabled = rbTextUrl1.Checked;
            // The second digit of each tbUrlRC name is the column, so each block of six follows
            // one column's rbTextUrl button across rows 1 to 6.
            tbUrl12.Enabled = rbTextUrl2.Checked;
            tbUrl22.Enabled = rbTextUrl2.Checked;
            tbUrl32.Enabled = rbTextUrl2.Checked;
            tbUrl42.Enabled = rbTextUrl2.Checked;
            tbUrl52.Enabled = rbTextUrl2.Checked;
			tbUrl62.Enabled = rbTextUrl2.Checked;
            tbUrl13.Enabled = rbTextUrl3.Checked;
            tbUrl23.Enabled = rbTextUrl3.Checked;
            tbUrl33.Enabled = rbTextUrl3.Checked;
            tbUrl43.Enabled = rbTextUrl3.Checked;
            tbUrl53.Enabled = rbTextUrl3.Checked;
			tbUrl63.Enabled = rbTextUrl3.Checked;
            tbUrl14.Enabled = rbTextUrl4.Checked;
            tbUrl24.Enabled = rbTextUrl4.Checked;
            tbUrl34.Enabled = rbTextUrl4.Checked;
            tbUrl44.Enabled = rbTextUrl4.Checked;
            tbUrl54.Enabled = rbTextUrl4.Checked;
			tbUrl64.Enabled = rbTextUrl4.Checked;
            tbUrl15.Enabled = rbTextUrl5.Checked;
            tbUrl25.Enabled = rbTextUrl5.Checked;
            tbUrl35.Enabled = rbTextUrl5.Checked;
            tbUrl45.Enabled = rbTextUrl5.Checked;
            tbUrl55.Enabled = rbTextUrl5.Checked;
			tbUrl65.Enabled = rbTextUrl5.Checked;
            tbUrl16.Enabled = rbTextUrl6.Checked;
            tbUrl26.Enabled = rbTextUrl6.Checked;
            tbUrl36.Enabled = rbTextUrl6.Checked;
            tbUrl46.Enabled = rbTextUrl6.Checked;
            tbUrl56.Enabled = rbTextUrl6.Checked;
			tbUrl66.Enabled = rbTextUrl6.Checked;
        }

        /// <summary>
        /// With T = Max(nCol - 2, 2), columns 1..T get rbTextUrl and later columns get rbText. In
        /// the end every column up to nCol is pRowColWidth wide and the rest are 0. nCol = 6 gives
        /// T = 4: columns 1-4 take rbTextUrl, 5-6 take rbText, and all six are visible. nCol = 1
        /// still gives T = 2, so hidden column 2 is set to rbTextUrl.
        /// </summary>
        public void ShowColumns(int nCol)
        {
            // Set before any radio button is checked, so a CheckedChanged handler that reads
            // nCurrCols during the loop already sees the new count.
            nCurrCols = nCol;
            this.tbpRowsColumns.SuspendLayout();
            this.SuspendLayout();   //UserControl不会自动触发resize事件，必须手工使该控件整体处于挂起布局，强制表格控件自动伸缩
            // Example: a 94-pixel plRow0Col0 with 3-pixel side margins and pRowColWidth 90 gives
            // 100 + 4 * 90 = 460 for nCol = 4. Convert.ToInt32 rounds the float sum to an integer.
            tbpRowsColumns.Width = Convert.ToInt32(this.plRow0Col0.Width + plRow0Col0.Margin.Left + plRow0Col0.Margin.Right + nCol * pRowColWidth);
            // Starts at 1, so column 0 keeps its designer width; the loop stops at nColTotal - 1 =
            // 6.
            for (int i = 1; i < nColTotal; i++)
            {
                //判断当前的列数是包括一个或两个超链接控件
                if (i <= Math.Max(nCurrCols - 2, 2))
                {
                    // This width is overwritten in the branch below, which sets the final width for
                    // the same indices. Only the radio selection made here remains.
                    tbpRowsColumns.ColumnStyles[i].Width = 0;
                    //默认超链接样式为第二种（单选按钮分隔符='|'，作为其他行的默认样式）
                    RadioButton radiobtn = (RadioButton)FindControlByName(string.Format("rbTextUrl{0}", i));
                    if (radiobtn != null)
                    {
                        radiobtn.Checked = true;
                    }
                }//如果不包括超链接控件，只有第一列显示,单选按钮选择（直接文本）
                // Columns past the threshold are set to plain text; only columns past nCol are
                // collapsed to zero width. With nCol = 4 columns 1 to 4 stay visible.
                if (i > Math.Max(nCurrCols - 2, 2))
                {
                    tbpRowsColumns.ColumnStyles[i].Width = i > nCurrCols ? 0 : pRowColWidth;
                    RadioButton radiobtn = (RadioButton)FindControlByName(string.Format("rbText{0}", i));
                    if (radiobtn != null)
                    {
                        radiobtn.Checked = true;
                    }
                }
                else
                {
                    // Same width rule as the branch above; the two branches differ only in which
                    // radio button they check.
                    tbpRowsColumns.ColumnStyles[i].Width = i > nCurrCols ? 0 : pRowColWidth;
                }
            }
            //如果列小于上次的列值，则以直接文本为初始样式(第一种)
            if (nCol < lastNCol)
            {
                // Runs after the loop, so it overrides the loop's rbTextUrl choices for columns 1
                // to 4. Columns 5 and 6 keep whatever the loop chose.
                this.rbText1.Checked = true;
                this.rbText2.Checked = true;
                this.rbText3.Checked = true;
                this.rbText4.Checked = true;
            }
            // Saved so the next call can tell a shrink from a grow; an equal count does not reset.
            lastNCol = nCol;
            // The control takes the table's width as it is, with nothing added around it.
            this.Width = this.tbpRowsColumns.Width;
            // Passing false resumes without forcing an immediate layout, so the new styles take
            // effect on the next layout pass.
            tbpRowsColumns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Rows 1..nRow get pRowColHeight, rows above nRow collapse to 0, and row 0 is left alone.
        /// nRow = 0 leaves only row 0 showing. Unlike ShowColumns, it checks no radio buttons and
        /// stores no previous count.
        /// </summary>
        public void ShowRows(int nRow)
        {
            nCurrRows = nRow;
            this.tbpRowsColumns.SuspendLayout();
            this.SuspendLayout();
            // Example: a 30-pixel plRow0Col0 with 3-pixel top and bottom margins and pRowColHeight
            // 40 gives 36 + 3 * 40 = 156 for nRow = 3.
            tbpRowsColumns.Height = Convert.ToInt32(this.plRow0Col0.Height + plRow0Col0.Margin.Top + plRow0Col0.Margin.Bottom + nRow * pRowColHeight);
            // Stops at nRowTotal - 1 = 6, so a larger nRow still adds its full count to the height
            // but can show at most six rows.
            for (int i = 1; i < nRowTotal; i++)
            {
                //判断当前的行数是否大于最大的行数
                if (i > nRow)
                {
                    tbpRowsColumns.RowStyles[i].Height = 0;
                }
                else
                {
                    tbpRowsColumns.RowStyles[i].Height = pRowColHeight;
                }
            }
            // The control's height follows the table height just set, so the control grows and
            // shrinks with the rows.
            this.Height = this.tbpRowsColumns.Height;
            tbpRowsColumns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Child controls follow a grid naming scheme. plRowRColC is the cell panel at row R and
        /// column C, tbTextRC and tbUrlRC are its two MyTextBox fields, and rbTextC and rbTextUrlC
        /// are column C's pair of radio buttons. Several panels use other names.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tbpRowsColumns;
        private Panel plRow4Col0;
        private Label label48;
        private Label label49;
        private Label label50;
        private Panel plRow3Col0;
        private Label label37;
        private Label label38;
        private Label label39;
        private Panel plRow2Col0;
        private Label label22;
        private Label label23;
        private Label label24;
        private Panel plRow4Col4;
        private Label lbUrl44;
        private Melrorix.MyControl.MyTextBox tbUrl44;
        private Label lbText44;
        private Melrorix.MyControl.MyTextBox tbText44;
        private Panel plRow4Col3;
        private Label lbUrl43;
        private Melrorix.MyControl.MyTextBox tbUrl43;
        private Label lbText43;
        private Melrorix.MyControl.MyTextBox tbText43;
        private Panel plRow4Col2;
        private Label lbUrl42;
        private Melrorix.MyControl.MyTextBox tbUrl42;
        private Label lbText42;
        private Melrorix.MyControl.MyTextBox tbText42;
        private Panel plRow4Col1;
        private Label lbUrl41;
        private Melrorix.MyControl.MyTextBox tbUrl41;
        private Label lbText41;
        private Melrorix.MyControl.MyTextBox tbText41;
        private Panel plRow3Col4;
        private Label lbUrl34;
        private Melrorix.MyControl.MyTextBox tbUrl34;
        private Label lbText34;
        private Melrorix.MyControl.MyTextBox tbText34;
        private Panel plRow3Col3;
        private Label lbUrl33;
        private Melrorix.MyControl.MyTextBox tbUrl33;
        private Label lbText33;
        private Melrorix.MyControl.MyTextBox tbText33;
        private Panel plRow3Col2;
        private Label lbUrl32;
        private Melrorix.MyControl.MyTextBox tbUrl32;
        private Label lbText32;
        private Melrorix.MyControl.MyTextBox tbText32;
        private Panel plRow3Col1;
        private Label lbUrl31;
        private Melrorix.MyControl.MyTextBox tbUrl31;
        private Label lbText31;
        private Melrorix.MyControl.MyTextBox tbText31;
        private Panel plRow2Col4;
        private Label lbUrl24;
        private Melrorix.MyControl.MyTextBox tbUrl24;
        private Label lbText24;
        private Melrorix.MyControl.MyTextBox tbText24;
        private Panel plRow2Col3;
        private Label lbUrl23;
        private Melrorix.MyControl.MyTextBox tbUrl23;
        private Label lbText23;
        private Melrorix.MyControl.MyTextBox tbText23;
        private Panel plRow2Col2;
        private Label lbUrl22;
        private Melrorix.MyControl.MyTextBox tbUrl22;
        private Label lbText22;
        private Melrorix.MyControl.MyTextBox tbText22;
        private Panel plRow2Col1;
        private Label lbUrl21;
        private Melrorix.MyControl.MyTextBox tbUrl21;
        private Label lbText21;
        private Melrorix.MyControl.MyTextBox tbText21;
        private Panel plRow1Col4;
        private Label lbUrl14;
        private Melrorix.MyControl.MyTextBox tbUrl14;
        private Label lbText14;
        private Melrorix.MyControl.MyTextBox tbText14;
        private Panel plRow1Col3;
        private Label lbUrl13;
        private Melrorix.MyControl.MyTextBox tbUrl13;
        private Label lbText13;
        private Melrorix.MyControl.MyTextBox tbText13;
        private Panel plRow1Col2;
        private Label lbUrl12;
        private Melrorix.MyControl.MyTextBox tbUrl12;
        private Label lbText12;
        private Melrorix.MyControl.MyTextBox tbText12;
        /// <summary>
        /// Its width or height plus its margins is the fixed base that ShowColumns and ShowRows add
        /// cell sizes to.
        /// </summary>
        private Panel plRow0Col0;
        private Panel plRowCol4;
        /// <summary>
        /// rbTextUrl_CheckedChanged finds rbText4 by deleting "Url" from this button's name, so the
        /// two names must stay in step.
        /// </summary>
        private RadioButton rbTextUrl4;
        private RadioButton rbText4;
        private Label label5;
        private Panel plRow0Col3;
        private RadioButton rbTextUrl3;
        private RadioButton rbText3;
        private Label label4;
        private Panel plRow0Col2;
        private RadioButton rbTextUrl2;
        private RadioButton rbText2;
        private Label label3;
        private Panel plRow0Col1;
        private RadioButton rbTextUrl1;
        private RadioButton rbText1;
        private Label label2;
        private Panel plRow1Col0;
        private Label label8;
        private Label label7;
        private Label label6;
        private Panel plRow1Col1;
        private Label lbUrl11;
        private Melrorix.MyControl.MyTextBox tbUrl11;
        private Label lbText11;
        private Melrorix.MyControl.MyTextBox tbText11;
        private Panel plRow2Col6;
        private Label lbUrl26;
        private Melrorix.MyControl.MyTextBox tbUrl26;
        private Label lbText26;
        private Melrorix.MyControl.MyTextBox tbText26;
        private Panel plRow2Col5;
        private Label lbUrl25;
        private Melrorix.MyControl.MyTextBox tbUrl25;
        private Label lbText25;
        private Melrorix.MyControl.MyTextBox tbText25;
        private Panel plRow1Col6;
        private Label lbUrl16;
        private Melrorix.MyControl.MyTextBox tbUrl16;
        private Label lbText16;
        private Melrorix.MyControl.MyTextBox tbText16;
        private Panel plRow6Col1;
        private Label lbUrl61;
        private Melrorix.MyControl.MyTextBox tbUrl61;
        private Label lbText61;
        private Melrorix.MyControl.MyTextBox tbText61;
        private Panel plRow1Col5;
        private Label lbUrl15;
        private Melrorix.MyControl.MyTextBox tbUrl15;
        private Label lbText15;
        private Melrorix.MyControl.MyTextBox tbText15;
        private Panel plRow3Col5;
        private Label lbUrl35;
        private Melrorix.MyControl.MyTextBox tbUrl35;
        private Label lbText35;
        private Melrorix.MyControl.MyTextBox tbText35;
        private Panel panel1;
        private Label label1;
        private Label label63;
        private Label label64;
        private Panel panel24;
        private Label label60;
        private Label label61;
        private Label label62;
        private Panel plRow5Col1;
        private Label lbUrl51;
        private Melrorix.MyControl.MyTextBox tbUrl51;
        private Label lbText51;
        private Melrorix.MyControl.MyTextBox tbText51;
        private Panel panel22;
        private Label lbUrl62;
        private Melrorix.MyControl.MyTextBox tbUrl62;
        private Label lbText62;
        private Melrorix.MyControl.MyTextBox tbText62;
        private Panel plRow5Col2;
        private Label lbUrl52;
        private Melrorix.MyControl.MyTextBox tbUrl52;
        private Label lbText52;
        private Melrorix.MyControl.MyTextBox tbText52;
        private Panel plRow5Col3;
        private Label lbUrl53;
        private Melrorix.MyControl.MyTextBox tbUrl53;
        private Label lbText53;
        private Melrorix.MyControl.MyTextBox tbText53;
        private Panel plRow5Col4;
        private Label lbUrl54;
        private Melrorix.MyControl.MyTextBox tbUrl54;
        private Label lbText54;
        private Melrorix.MyControl.MyTextBox tbText54;
        /// <summary>
        /// tbUrl66, like the other column-6 tbUrl boxes, is enabled only while rbTextUrl6 is
        /// checked.
        /// </summary>
        private Panel plRow6Col6;
        private Label lbUrl66;
        private Melrorix.MyControl.MyTextBox tbUrl66;
        private Label lbText66;
        private Melrorix.MyControl.MyTextBox tbText66;
        private Panel plRow5Col6;
        private Label lbUrl56;
        private Melrorix.MyControl.MyTextBox tbUrl56;
        private Label lbText56;
        private Melrorix.MyControl.MyTextBox tbText56;
        private Panel plRow4Col6;
        private Label lbUrl46;
        private Melrorix.MyControl.MyTextBox tbUrl46;
        private Label lbText46;
        private Melrorix.MyControl.MyTextBox tbText46;
        private Panel plRow4Col5;
        private Label lbUrl45;
        private Melrorix.MyControl.MyTextBox tbUrl45;
        private Label lbText45;
        private Melrorix.MyControl.MyTextBox tbText45;
        private Panel panel10;
        /// <summary>
        /// Columns 5 and 6 take their style only from the ShowColumns loop and the handler; the
        /// shrink reset in ShowColumns covers only rbText1 to rbText4.
        /// </summary>
        private RadioButton rbTextUrl6;
        private RadioButton rbText6;
        private Label label27;
        private Panel panel9;
        private RadioButton rbTextUrl5;
        private RadioButton rbText5;
        private Label label26;
        private Panel plRow3Col6;
        private Label lbUrl36;
        private Melrorix.MyControl.MyTextBox tbUrl36;
        private Label lbText36;
        private Melrorix.MyControl.MyTextBox tbText36;
        private Panel plRow5Col5;
        private Label lbUrl55;
        private Melrorix.MyControl.MyTextBox tbUrl55;
        private Label lbText55;
        private Melrorix.MyControl.MyTextBox tbText55;
        private Panel plRow6Col5;
        private Label lbUrl65;
        private Melrorix.MyControl.MyTextBox tbUrl65;
        private Label lbText65;
        private Melrorix.MyControl.MyTextBox tbText65;
        private Panel plRow6Col4;
        private Label lbUrl64;
        private Melrorix.MyControl.MyTextBox tbUrl64;
        private Label lbText64;
        private Melrorix.MyControl.MyTextBox tbText64;
        private Panel plRow6Col3;
        private Label lbUrl63;
        private Melrorix.MyControl.MyTextBox tbUrl63;
        private Label lbText63;
        private Melrorix.MyControl.MyTextBox tbText63;
    }
}
