/*
 * Lets the user edit a grid of up to six data rows by six data columns, where every cell has a
 * text box and a URL box and row 0 and column 0 hold header panels. Each column header has a pair
 * of radio buttons that sets the column to text only or to text with a link; the CheckedChanged
 * handler limits how many columns may carry links and enables only the URL boxes of link columns.
 * ShowColumns and ShowRows resize the TableLayoutPanel by giving hidden tracks zero size and
 * visible tracks a fixed per-track size. That per-track size is measured once in the constructor,
 * so the designer layout must have all six data columns and rows at full size when the control is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.CrownList
{
  public partial class MyTableRowsColsEdit : UserControl
  {
    /// <summary>
    /// Width of one data column, taken from the designer layout as the table width minus header
    /// column 0, split six ways; for example, a 620-pixel table with an 80-pixel header column
    /// gives 540 / 6 = 90.
    /// </summary>
    private float pRowColWidth;

    /// <summary>
    /// Height of one data row, derived the same way from the table height minus header row 0.
    /// </summary>
    private float pRowColHeight;

    /// <summary>
    /// Backing delegate for the TextChanged event below; the add and remove accessors swap it
    /// atomically.
    /// </summary>
    private EventHandler textChangedHandler;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Grid of 7 columns by 7 rows; cell fields follow the pattern plRow{r}Col{c}, tbText{r}{c} and
    /// tbUrl{r}{c}, with header radio buttons rbText{c} and rbTextUrl{c}.
    /// </summary>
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

    private Panel plRow0Col0;

    private Panel plRowCol4;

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

    /// <summary>
    /// Track counts including the header row and column, so loops over data tracks run from 1 to 6;
    /// ColumnStyles and RowStyles must each hold at least this many entries or the indexers in
    /// ShowColumns and ShowRows throw.
    /// </summary>
    private int nRowTotal = 7;

    private int nColTotal = 7;

    private int nCurrRows = 3;

    /// <summary>
    /// Number of data columns currently shown; it sets the link-column limit in
    /// rbTextUrl_CheckedChanged.
    /// </summary>
    private int nCurrCols = 4;

    /// <summary>
    /// Column count from the previous ShowColumns call; a smaller new count triggers the reset of
    /// the first four columns to text only.
    /// </summary>
    private int lastNCol = 3;

    /// <summary>
    /// Declares a TextChanged event on this control with its own delegate storage, separate from
    /// the UserControl event of the same name.
    /// </summary>
    public event EventHandler TextChanged
    {
      add
      {
        // Lock-free subscribe: combine the handler into a snapshot, then publish it only if the
        // field still holds that snapshot, and retry with the fresh value if another thread
        // changed it in between.
        EventHandler previous;
        EventHandler current = this.textChangedHandler;
        do
        {
          previous = current;
          EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange<EventHandler>(ref this.textChangedHandler, combined, previous);
        }
        while ((object)current != (object)previous);
      }
      remove
      {
        // Mirror of the add loop: remove the handler from a snapshot and retry until
        // CompareExchange confirms no concurrent change.
        EventHandler previous;
        EventHandler current = this.textChangedHandler;
        do
        {
          previous = current;
          EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange<EventHandler>(ref this.textChangedHandler, reduced, previous);
        }
        while ((object)current != (object)previous);
      }
    }

    /// <summary>
    /// The sizes must be read right after InitializeComponent, before any ShowColumns or ShowRows
    /// call shrinks the table, or the per-track size would come out too small.
    /// </summary>
    public MyTableRowsColsEdit()
    {
      InitializeComponent();
      this.pRowColWidth = (float)(this.tbpRowsColumns.Width - this.tbpRowsColumns.ColumnStyles[0].Width) / 6f;
      this.pRowColHeight = (float)(this.tbpRowsColumns.Height - this.tbpRowsColumns.RowStyles[0].Height) / 6f;
    }

    /// <summary>
    /// Searches the whole control tree recursively and returns the first control with that name, or
    /// null if none exists.
    /// </summary>
    private Control FindControlByName(string name)
    {
      Control root = this;
      if (root != null)
      {
        Control[] matches = root.Controls.Find(name, true);

        if (matches != null && matches.Length > 0)
        {
          return matches[0];
        }
      }
      return null;
    }

    /// <summary>
    /// Shared handler for the column header radio buttons; it expects sender to be a RadioButton
    /// whose name has a matching counterpart without "Url".
    /// </summary>
    private void rbTextUrl_CheckedChanged(object sender, EventArgs e)
    {
      RadioButton radioButton = sender as RadioButton;
      if (radioButton == null)
      {
        return;
      }
      // Count every column currently set to text with link, including the button that just
      // changed.
      int linkColumnCount = 0;
      if (this.rbTextUrl1.Checked)
      {
        linkColumnCount++;
      }
      if (this.rbTextUrl2.Checked)
      {
        linkColumnCount++;
      }
      if (this.rbTextUrl3.Checked)
      {
        linkColumnCount++;
      }
      if (this.rbTextUrl4.Checked)
      {
        linkColumnCount++;
      }
      if (this.rbTextUrl5.Checked)
      {
        linkColumnCount++;
      }
      if (this.rbTextUrl6.Checked)
      {
        linkColumnCount++;
      }
      // The limit is the larger of two and the shown column count minus two. For example, with
      // four columns the limit is 2, so checking a third link column gives 3 > 2 and reverts that
      // column; with six columns the limit is 4.
      if (radioButton.Checked && linkColumnCount > Math.Max(this.nCurrCols - 2, 2))
      {
        // Removing "Url" maps rbTextUrl3 to rbText3; checking that partner clears the link button
        // when both share a parent, because WinForms radio buttons in one container are mutually
        // exclusive.
        RadioButton textRadioButton = (RadioButton)this.FindControlByName(radioButton.Name.Replace("Url", ""));
        textRadioButton.Checked = true;
      }
      // Enable state is read after any reversal above, so a reverted column keeps its URL boxes
      // disabled; each tbUrl{r}{c} follows rbTextUrl{c} for all six rows, including hidden ones.
      this.tbUrl11.Enabled = this.rbTextUrl1.Checked;
      this.tbUrl21.Enabled = this.rbTextUrl1.Checked;
      this.tbUrl31.Enabled = this.rbTextUrl1.Checked;
      this.tbUrl41.Enabled = this.rbTextUrl1.Checked;
      this.tbUrl51.Enabled = this.rbTextUrl1.Checked;
      this.tbUrl61.Enabled = this.rbTextUrl1.Checked;
      this.tbUrl12.Enabled = this.rbTextUrl2.Checked;
      this.tbUrl22.Enabled = this.rbTextUrl2.Checked;
      this.tbUrl32.Enabled = this.rbTextUrl2.Checked;
      this.tbUrl42.Enabled = this.rbTextUrl2.Checked;
      this.tbUrl52.Enabled = this.rbTextUrl2.Checked;
      this.tbUrl62.Enabled = this.rbTextUrl2.Checked;
      this.tbUrl13.Enabled = this.rbTextUrl3.Checked;
      this.tbUrl23.Enabled = this.rbTextUrl3.Checked;
      this.tbUrl33.Enabled = this.rbTextUrl3.Checked;
      this.tbUrl43.Enabled = this.rbTextUrl3.Checked;
      this.tbUrl53.Enabled = this.rbTextUrl3.Checked;
      this.tbUrl63.Enabled = this.rbTextUrl3.Checked;
      this.tbUrl14.Enabled = this.rbTextUrl4.Checked;
      this.tbUrl24.Enabled = this.rbTextUrl4.Checked;
      this.tbUrl34.Enabled = this.rbTextUrl4.Checked;
      this.tbUrl44.Enabled = this.rbTextUrl4.Checked;
      this.tbUrl54.Enabled = this.rbTextUrl4.Checked;
      this.tbUrl64.Enabled = this.rbTextUrl4.Checked;
      this.tbUrl15.Enabled = this.rbTextUrl5.Checked;
      this.tbUrl25.Enabled = this.rbTextUrl5.Checked;
      this.tbUrl35.Enabled = this.rbTextUrl5.Checked;
      this.tbUrl45.Enabled = this.rbTextUrl5.Checked;
      this.tbUrl55.Enabled = this.rbTextUrl5.Checked;
      this.tbUrl65.Enabled = this.rbTextUrl5.Checked;
      this.tbUrl16.Enabled = this.rbTextUrl6.Checked;
      this.tbUrl26.Enabled = this.rbTextUrl6.Checked;
      this.tbUrl36.Enabled = this.rbTextUrl6.Checked;
      this.tbUrl46.Enabled = this.rbTextUrl6.Checked;
      this.tbUrl56.Enabled = this.rbTextUrl6.Checked;
      this.tbUrl66.Enabled = this.rbTextUrl6.Checked;
    }

    /// <summary>
    /// Shows the first nCol data columns and hides the rest. Layout is suspended so all column
    /// widths change in one pass, and ResumeLayout(false) resumes without forcing an immediate
    /// layout.
    /// </summary>
    public void ShowColumns(int nCol)
    {
      this.nCurrCols = nCol;
      this.tbpRowsColumns.SuspendLayout();
      this.SuspendLayout();
      // Total width is the header cell plus its horizontal margins plus nCol column widths; for
      // example, 80 + 3 + 3 + 4 × 90 = 446.
      this.tbpRowsColumns.Width = Convert.ToInt32((float)this.plRow0Col0.Width + this.plRow0Col0.Margin.Left + this.plRow0Col0.Margin.Right + (float)nCol * this.pRowColWidth);
      int i = 1;
      while (i < this.nColTotal)
      {
        // A hidden column gets zero width and is switched back to text only, so it no longer
        // counts toward the link limit or keeps its URL boxes enabled.
        if (i > nCol)
        {
          this.tbpRowsColumns.ColumnStyles[i].Width = 0f;
          RadioButton radioButton = (RadioButton)this.FindControlByName(string.Format("rbText{0}", i));
          if (radioButton != null)
          {
            radioButton.Checked = true;
          }
        }
        else
        {
          this.tbpRowsColumns.ColumnStyles[i].Width = this.pRowColWidth;
        }
        i++;
      }
      // When the column count shrinks, the first four columns are also forced back to text only,
      // clearing any link choices the user made.
      if (nCol < this.lastNCol)
      {
        this.rbText1.Checked = true;
        this.rbText2.Checked = true;
        this.rbText3.Checked = true;
        this.rbText4.Checked = true;
      }
      this.lastNCol = nCol;
      // The control adopts the table width so the host sees the new size.
      this.Width = this.tbpRowsColumns.Width;
      this.tbpRowsColumns.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Shows the first nRow data rows by the same method as ShowColumns, but changes no radio
    /// buttons, so hidden rows keep their contents and enable states.
    /// </summary>
    public void ShowRows(int nRow)
    {
      this.nCurrRows = nRow;
      this.tbpRowsColumns.SuspendLayout();
      this.SuspendLayout();
      // Height is the header cell plus its vertical margins plus nRow row heights; nRow 0 leaves
      // only the header row.
      this.tbpRowsColumns.Height = Convert.ToInt32((float)this.plRow0Col0.Height + this.plRow0Col0.Margin.Top + this.plRow0Col0.Margin.Bottom + (float)nRow * this.pRowColHeight);
      int i = 1;
      while (i < this.nRowTotal)
      {
        if (i > nRow)
        {
          this.tbpRowsColumns.RowStyles[i].Height = 0f;
        }
        else
        {
          this.tbpRowsColumns.RowStyles[i].Height = this.pRowColHeight;
        }
        i++;
      }
      // The control adopts the table height so the host sees the new size.
      this.Height = this.tbpRowsColumns.Height;
      this.tbpRowsColumns.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
