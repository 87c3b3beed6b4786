/*
 * A Windows Forms control that draws a row of up to five star images, optionally followed by the
 * score as text. StarScore is divided by StarIn to get the number of lit stars, and any remainder
 * adds one half star. The remaining slots are drawn gray. Setting either property invalidates the
 * control so that OnPaint redraws, and DrawStar supplies each star image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

namespace Melrorix.MyControl
{
    /// <summary>
    /// 星级【仿照优酷设计】
    /// </summary>
    public class StarRating : Control
    {
        /// <summary>
        /// Gap in pixels between star slots, so each slot advances X by 13 + 2 = 15.
        /// </summary>
        private const int margin = 2;

         /// <summary>
         /// 分数
         /// </summary>
         protected int m_starScore = 5;


         /// <summary>
         /// 几个星级计算1分
         /// </summary>
         protected int m_starIn = 2;

         /// <summary>
         /// 构造函数
         /// </summary>
         public StarRating()
        {


            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            SetStyle(ControlStyles.UserPaint, true);

            SetStyle(ControlStyles.DoubleBuffer, true);

            // ResizeRedraw repaints the whole control on resize; the styles above let OnPaint do
            // all drawing through a double buffer.
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;

            // Five stars start at x = 2, 17, 32, 47 and 62, so the text starts at x = 77, within
            // this default width.
            this.Width = 95;

            this.Height = 17;

            ShowScore = true;

            InitializeComponent();

        }

        /// <summary>
         /// 分数
         /// </summary>
        public int StarScore
        {
            get { return m_starScore; }
            set 
            {
                if (m_starScore != value)
                 {
                    // Values above 10 are stored as 10; lower values, negatives included, are
                    // stored unchanged.
                    m_starScore = (value > 10) ? 10 : value;
                    Invalidate();
                  }
            }
        }

        /// <summary>
        /// 显示分数
        /// </summary>
        public bool ShowScore { get; set; }


         /// <summary>
         /// 几个星级单位
         /// </summary>
         public int StarIn
         {
             get { return m_starIn; }
             set 
             {
                 if (m_starIn != value)
                 {
                     m_starIn = value;
                     Invalidate();
                 }
             }
         }


        /// <summary>
        /// 获取位图
        /// </summary>
        /// <returns></returns>
         public Bitmap ToBitmap()
         {
             Bitmap bmp = new Bitmap(Width, Height);
             // DrawToBitmap runs the control's painting into the new bitmap, which the caller then
             // owns.
             this.DrawToBitmap(bmp, new Rectangle(0, 0, Width, Height));
             return bmp;
         }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="pe"></param>

        protected override void OnPaint(PaintEventArgs pe)
         {
             pe.Graphics.Clear(this.BackColor);
            
             int NotNormalSum = 0; bool IsHalf = false; 
             // The StarIn check prevents division by zero; a score of zero or below leaves every
             // count at zero.
             if (this.StarScore > 0 && this.StarIn != 0)
             {
                 //整数  小数
                 NotNormalSum = this.StarScore / this.StarIn;
                 // For example, score 7 with StarIn 2 gives 3 lit stars plus a half star, because
                 // 7 % 2 is 1.
                 IsHalf = this.StarScore % this.StarIn == 0 ? false : true;
             }
             Rectangle prect = new Rectangle(2, 2, 13, 13);
             for (int i = 0; i < NotNormalSum; i++)
             {
                 //亮星
                 DrawStar(pe.Graphics, prect, StarTypes.Normal);
                 prect.X += (prect.Width + margin);
             }

             //半亮星
             if (IsHalf)
             {
                 DrawStar(pe.Graphics, prect, StarTypes.Half);
                 prect.X += (prect.Width + margin);
             }

             //正常星数
             int normalSum = NotNormalSum + (IsHalf ? 1 : 0);
             // This count goes negative when more than five stars are lit, for example score 10
             // with StarIn 1; the gray loop then does not run.
             int graySum = 5 - normalSum;
             //灰星
             if (graySum!=5)
             {
                 // When graySum is exactly 5, meaning no lit or half stars, this block is skipped,
                 // so neither gray stars nor the score are drawn.
                 for (int i = 0; i < graySum; i++)
                 {
                     DrawStar(pe.Graphics, prect, StarTypes.Gray);
                     prect.X += (prect.Width + margin);
                 }

                 //评分数
                 if (ShowScore)
                 {
                     // The text is placed just after the last star drawn, using the slot position
                     // the loops left in prect.
                     pe.Graphics.DrawString(this.StarScore.ToString(), this.Font, System.Drawing.Brushes.Black, prect.X, prect.Y + 1);
                 }
             }

             // The base call raises the Paint event after the custom drawing.
             base.OnPaint(pe);

         }

        /// <summary>
        /// 画星
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="st"></param>
        protected void DrawStar(Graphics g, Rectangle rect, StarTypes st)
        {
            Image img = null;

            switch (st)
            {
                case StarTypes.Normal:

                    img = Properties.Resources.xing_1;

                    break;
                case StarTypes.Half:

                    img = Properties.Resources.xing_2;

                    break;
                case StarTypes.Gray:

                    img = Properties.Resources.xing_3;

                    break;
            }

            // The image is disposed after each draw.
            using (img)
            {
                g.DrawImage(img, rect);
            }

        }



         /// <summary>

         /// 资源加载

         /// </summary>
         private System.ComponentModel.IContainer components = null;



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }






        /// <summary>
        /// Only creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
    }


}
