/*
 * A tab page with a fixed 13-pixel font that tracks a three-state TabPageState, switching between
 * UP and MouseEnter as the mouse enters and leaves. Every assignment to State repaints the page at
 * once. OnPaint is empty, so handlers attached to the page's Paint event are not called.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using RENNOTIA.Log;

namespace Melrorix.MyControl
{
    public class MyTabPage : TabPage
    {
        #region 构造方法
        public MyTabPage()
            : base()
        {
            this.Font = new Font("宋体", 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.MouseLeave += new EventHandler(MyTabPage_MouseLeave);
            this.MouseEnter += new EventHandler(MyTabPage_MouseEnter);
        }

        void MyTabPage_MouseLeave(object sender, EventArgs e)
        {
            // DOWN is left alone, so leaving the page does not clear a pressed state.
            if (this.State == TabPageState.MouseEnter)
            {
                this.State = TabPageState.UP;
            }
        }
        void MyTabPage_MouseEnter(object sender, EventArgs e)
        {
            if (this.State == TabPageState.UP)
            {
                this.State = TabPageState.MouseEnter;
            }
        }
        #endregion
        private AnchorStyles _borderAnchor;
        public AnchorStyles BorderAnchor
        {
            get { return _borderAnchor; }
            set { _borderAnchor = value; }
        }

        private TabPageState _state;
        public TabPageState State
        {
            get { return _state; }
            // Refresh repaints synchronously on every set, even when the value has not changed.
            set { _state = value; this.Refresh(); }
        }

        private Color _bottomColor = Color.FromArgb(217, 231, 242);
        /// <summary>
        /// The designer compares against this value and does not write BottomColor into generated
        /// code when the two match.
        /// </summary>
        [DefaultValue(typeof(Color), "217, 231, 242")]
        public Color BottomColor
        {
            get { return _bottomColor; }
            set { _bottomColor = value; }
        }
        

        #region 枚举
        public enum TabPageState
        {
            UP,
            DOWN,
            MouseEnter
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
        }
    }
}
