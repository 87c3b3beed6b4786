/*
 * Shows a date-range choice as a one-line drop-down: a label on the left and a painted arrow
 * square on the right. Clicking the label opens a single reused SearchTermDateSetting dialog
 * positioned under the control. Only when the dialog returns OK does the control copy its range
 * into the public DateRange. The label is then set to the chosen mode's Description text, or for
 * the custom mode to the begin and end dates, shortened with an ellipsis to fit. The label's
 * initial text matches the dialog's initial Yesterday mode.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RENNOTIA.Model;
using RENNOTIA.Common;

namespace Melrorix.Windows.MyControl.SearchTermsReport
{
    /// <summary>
    /// 搜索词关键词报告日期选择
    /// </summary>
    public class SearchTermDropDown : UserControl
    {
        private IContainer components;
        /// <summary>
        /// The dialog is created once with the control and kept, so its selected mode, highlighted
        /// button and picker values carry over between openings. It is not in components, so
        /// Dispose frees it explicitly.
        /// </summary>
        private SearchTermDateSetting lstTextBox = new SearchTermDateSetting();
        private Label lbDateMode;
        /// <summary>
        /// 数值
        /// </summary>
        public DateTimePair DateRange = new DateTimePair() { BeginDate = System.DateTime.Today.AddDays(-1), EndDate = System.DateTime.Today.AddDays(-1) };

        /// <summary>
        /// A square the height of the control at its right edge. It is recomputed on every paint,
        /// and ShowText subtracts its width from the label width.
        /// </summary>
        private Rectangle arrowButtonRec = new Rectangle();
        private Color _baseColor = MyColor.CombolBoxBaseColor;
        private Color _borderColor = MyColor.CombolBoxBorderColor;
        private Color _arrowColor = MyColor.CombolBoxArrowColor;
        private Color _hoverColor = MyColor.CombolBoxHoverColor;
        private Color backColor = MyColor.CombolBoxBaseColor;
        private ToolTip tip;

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchTermDropDown()
        {
            this.InitializeComponent();
            // Sized here so that ShowText has the arrow width even before the first paint. Its
            // Location is set only in Paint.
            arrowButtonRec.Size = new Size(this.Height, this.Height);
        }

        #region 绘图

        private void SearchTermDropDown_Paint(object sender, PaintEventArgs e)
        {
            // Recomputed on each paint so the arrow follows resizing. Example: a 145×25 control
            // gets a 25×25 square at x 120.
            this.arrowButtonRec.Location = new Point(this.ClientRectangle.Right - this.Height, 0);
            this.arrowButtonRec.Size = new Size(this.Height, this.Height);
            e.Graphics.FillRectangle(Brushes.White, this.ClientRectangle);
            // Keeps the label, which sits at y 1, inside the one-pixel border.
            this.lbDateMode.Height = this.Height - 2;
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, MyColor.CombolBoxBorderColor, ButtonBorderStyle.Solid);
            // drawBorder is false, so the square is filled with backColor without an outline.
            RenderBackgroundInternal(e.Graphics, arrowButtonRec, backColor, _borderColor, false);
            RenderArrowInternal(e.Graphics, arrowButtonRec, ArrowDirection.Down, Brushes.White);
        }

        private void RenderArrowInternal(Graphics graph, Rectangle dropDownRect, ArrowDirection direction, Brush brush)
        {
            // Example: for the 25×25 square at x 120 the centre is (132, 12), and the down arrow
            // spans x 126 to 138 and y 8 to 16.
            Point point = new Point(
                dropDownRect.Left + dropDownRect.Width / 2,
                dropDownRect.Top + dropDownRect.Height / 2);

            Point[] arrows = null;

            switch (direction)
            {
                case ArrowDirection.Left:
                    arrows = new Point[]{
					new Point(point.X + 2, point.Y - 6),
					new Point(point.X + 4, point.Y - 5),
					new Point(point.X - 1, point.Y),
					new Point(point.X + 4, point.Y + 5),
					new Point(point.X + 2, point.Y + 6),
					new Point(point.X - 4, point.Y)
					};
                    break;

                case ArrowDirection.Up:
                    arrows = new Point[]{
					new Point(point.X - 6, point.Y + 2),
					new Point(point.X - 5, point.Y + 4),
					new Point(point.X, point.Y - 1),
					new Point(point.X + 4, point.Y + 4),
					new Point(point.X + 6, point.Y + 2),
					new Point(point.X, point.Y - 4)
					};
                    break;

                case ArrowDirection.Right:
                    arrows = new Point[]{
					new Point(point.X - 4, point.Y - 4),
					new Point(point.X - 2, point.Y - 6),
					new Point(point.X + 1, point.Y),
					new Point(point.X - 2, point.Y + 6),
					new Point(point.X - 4, point.Y + 4),
					new Point(point.X + 4, point.Y)
					};
                    break;

                // Down
                default:
                    // Any direction not listed above, including Down, uses this shape.
                    arrows = new Point[]{
					new Point(point.X - 6, point.Y - 2),
					new Point(point.X - 5, point.Y - 4),
					new Point(point.X, point.Y + 1),
					new Point(point.X + 4, point.Y - 4),
					new Point(point.X + 6, point.Y - 2),
					new Point(point.X, point.Y + 4)
					};
                    break;
            }

            graph.FillPolygon(brush, arrows);
        }

        /// <summary>
        /// When drawBorder is true, the fill is inset by one pixel on each side. The rectangle is
        /// restored to full size before the outline is drawn.
        /// </summary>
        private void RenderBackgroundInternal(Graphics graph, Rectangle rect, Color baseColor,Color borderColor, bool drawBorder)
        {
            if (drawBorder)
            {
                rect.X += 1;
                rect.Y += 1;
                rect.Width -= 2;
                rect.Height -= 2;
            }
            using (SolidBrush sb = new SolidBrush(baseColor))
            {
                graph.FillRectangle(sb, rect);
                if (drawBorder)
                {
                    using (Pen p = new Pen(borderColor))
                    {
                        rect.X -= 1;
                        rect.Y -= 1;
                        rect.Width += 2;
                        rect.Height += 2;
                        graph.DrawRectangle(p, rect);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// If the measured input fits the label width minus the arrow square, it is returned
        /// unchanged. Otherwise the result is the longest prefix, at least one character shorter,
        /// that measures under that space less the width of "..." and the label's horizontal
        /// margins, followed by "...". Null or empty input gives an empty string. If even the empty
        /// prefix does not fit, the result is also empty.
        /// </summary>
        private string ShowText(string input)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(input))
            {
                using (Graphics g = this.CreateGraphics())
                {
                    SizeF size = g.MeasureString(input, this.lbDateMode.Font);
                    if (size.Width > this.lbDateMode.Width - this.arrowButtonRec.Width)
                    {
                        //形如"长度不足的提示..."这样字符串,注意省略号这3个点
                        float length = this.lbDateMode.Width - this.arrowButtonRec.Width - g.MeasureString("...", this.lbDateMode.Font).Width - (this.lbDateMode.Margin.Left + this.lbDateMode.Margin.Right);
                        // Example: a 145-pixel label and a 25-pixel square leave 120 pixels, so a
                        // 150-pixel date pair loses one character at a time until it measures
                        // under 120 minus the ellipsis width.
                        int i = input.Length;
                        for (; i > 0; i--)
                        {
                            string temp = new string(input.ToCharArray(), 0, i - 1);
                            float templength = g.MeasureString(temp, this.lbDateMode.Font).Width;
                            if (templength < length)
                            {
                                result=temp + "...";
                                return result;
                            }
                        }
                    }
                    else
                    {
                        result= input;
                        return result;
                    }
                }
            }
            return result;
        }

        private void labelAccount_Click(object sender, System.EventArgs e)
        {
           // The cursor is converted to this control's client coordinates and tested against the
           // label's DisplayRectangle.
           System.Drawing.Point mp = this.PointToClient(MousePosition);
            //点击下拉列表区, 这个列表区是指, 点击到编辑框右边的那个, 也就是往下拉的按钮的区域, 或整行
            if (this.lbDateMode.DisplayRectangle.Contains(mp))
            {
                label_Select_Click();
            }
        }
        private void label_Select_Click()
        {
            // ShowDialog(this) positions the dialog just under this control. On Cancel nothing
            // here changes.
            if (this.lstTextBox.ShowDialog(this) == DialogResult.OK)
            {
                this.lbDateMode.Text = MyTools.GetEnumDescription(lstTextBox.DateMode);
                // The fields of the existing DateRange object are assigned, so code holding a
                // reference to it sees the new range.
                this.DateRange.BeginDate = this.lstTextBox.DateRange.BeginDate;
                this.DateRange.EndDate = this.lstTextBox.DateRange.EndDate;
                if (lstTextBox.DateMode == SearchTermDateSetting.DateSettingMode.SelfDefined)
                {
                    // The custom range is shown in the current culture's short date format and
                    // trimmed by ShowText.
                    this.lbDateMode.Text = ShowText(DateRange.BeginDate.ToShortDateString() + "-" + DateRange.EndDate.ToShortDateString());
                }
            }
        }
        #region 代码生成区域

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing) lstTextBox.Dispose();
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.lbDateMode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbDateMode
            // 
            this.lbDateMode.BackColor = System.Drawing.Color.Transparent;
            this.lbDateMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDateMode.Location = new System.Drawing.Point(1, 1);
            this.lbDateMode.Margin = new System.Windows.Forms.Padding(0);
            this.lbDateMode.Name = "lbDateMode";
            this.lbDateMode.Size = new System.Drawing.Size(145, 21);
            this.lbDateMode.TabIndex = 4;
            this.lbDateMode.Text = "昨日";
            this.lbDateMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbDateMode.Click += new System.EventHandler(this.labelAccount_Click);
            // 
            // SearchTermDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbDateMode);
            this.Name = "SearchTermDropDown";
            this.Size = new System.Drawing.Size(145, 25);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SearchTermDropDown_Paint);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
