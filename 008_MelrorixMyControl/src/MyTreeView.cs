/*
 * A TreeView that draws node text itself. It paints a gradient highlight behind the selected node,
 * light-coral text for MyTreeNode items whose LocalType is not OK, and a pause icon after paused
 * nodes. Check changes made by the user cascade down to every descendant and up to parents, and a
 * parent is checked only when all its children are. With IsCollapse set, once more than two
 * top-level expansions are tracked, expanding another collapses the oldest. Left double-clicks
 * still raise the double-click events but do not expand or collapse a node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using RENNOTIA.Common;
using System.Drawing.Drawing2D;

namespace Melrorix.MyControl
{
    public class MyTreeView : TreeView
    {
        #region 字段/属性
        public System.Drawing.Image MinusImage
        {
            get { return _minusImage; }
            set { _minusImage = value; }
        }
        public System.Drawing.Image PlusImage
        {
            get { return _plusImage; }
            set { _plusImage = value; }
        }

        public System.Drawing.Image CheckedImage
        {
            get { return _checkedImage; }
            set { _checkedImage = value; }
        }

        public System.Drawing.Image CheckImage
        {
            get { return _checkImage; }
            set { _checkImage = value; }
        }

        public System.Drawing.Image CheckingImage
        {
            get { return _checkingImage; }
            set { _checkingImage = value; }
        }
        
        public bool BackGround
        {
            get { return _background; }
            set { _background = value; }
        }

        private bool _isCollapse = false;
        public bool IsCollapse
        {
            get { return _isCollapse; }
            set { _isCollapse = value; }
        }
        

        System.Drawing.Image _minusImage = Melrorix.MyControl.Properties.Resources.minus;
        System.Drawing.Image _plusImage = Melrorix.MyControl.Properties.Resources.plus;
        System.Drawing.Image _pauseImage = Melrorix.MyControl.Properties.Resources.pause;

        System.Drawing.Image _checkingImage = Melrorix.MyControl.Properties.Resources.checkingImage;
        System.Drawing.Image _checkImage = Melrorix.MyControl.Properties.Resources.checkImage;
        System.Drawing.Image _checkedImage = Melrorix.MyControl.Properties.Resources.checkedImage;
        bool _background = true;

        /// <summary>
        /// Top-level nodes in the order they were expanded; used only while IsCollapse is true.
        /// </summary>
        Queue<TreeNode> ExpandNodes;
        #endregion
        #region 构造方法
        public MyTreeView()
            : base()
        {
            ExpandNodes = new Queue<TreeNode>();
            //设置默认属性
            SetDefaultProperty();

            //绘制node
            this.DrawNode += new DrawTreeNodeEventHandler(CustomDrawNode);
            //重绘节点
            this.AfterCheck += new TreeViewEventHandler(CustomRefreshNode);
            //展开
            this.BeforeExpand += new TreeViewCancelEventHandler(TreeViewBeforeExpand);
        }
        #endregion
        #region 逻辑方法
        /// <summary>
        /// 默认属性
        /// </summary>
        private void SetDefaultProperty()
        {
            // With OwnerDrawText the control still draws lines, plus/minus glyphs and check boxes
            // itself; only the text area goes through CustomDrawNode.
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
        }
        /// <summary>
        /// 刷新节点
        /// </summary>
        private void CustomRefreshNode(object sender, TreeViewEventArgs e)
        {
            // Setting Checked from code, as RefreshChild and RefreshParent do, raises AfterCheck
            // again with Action Unknown. Skipping those events keeps the cascade from re-entering
            // itself for every node it touches.
            if(e.Action != TreeViewAction.Unknown)
            {
                TreeNode node = e.Node;
                RefreshChild(node);
                // Top-level nodes have no parent, and RefreshParent reads node.Parent.Nodes, so it
                // runs only below level 0.
                if (node.Level > 0)
                {
                   RefreshParent(node);
                } 
                this.Refresh();
            }
        }
        /// <summary>
        /// 绘制Node
        /// </summary>
        private void CustomDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            //文字占用范围
            Rectangle nodeRect = new Rectangle(e.Bounds.Location.X + 1, e.Bounds.Location.Y, e.Bounds.Width + 5, e.Bounds.Height);
            if (nodeRect.Width <= 0 || nodeRect.Height <= 0)
            {
                return;
            }
            if (e.Node.IsSelected && _background)
            {
                LinearGradientBrush backBrush = new LinearGradientBrush(nodeRect, MyColor.TreeViewNodeSelectedNorth, MyColor.TreeViewNodeSelectedSouth, LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(backBrush, nodeRect);
                backBrush.Dispose();
                // Shrinking the rectangle to its top 3 pixels lays a solid strip of the north
                // colour over the top edge of the gradient.
                nodeRect.Height = 3;
                LinearGradientBrush selectEdgeBrush = new LinearGradientBrush(nodeRect, MyColor.TreeViewNodeSelectedNorth, MyColor.TreeViewNodeSelectedNorth, LinearGradientMode.Vertical);
                e.Graphics.FillRectangle(selectEdgeBrush, nodeRect);
                selectEdgeBrush.Dispose();
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(brush, nodeRect);
                }
            }
            //绘制text
            Font font = e.Node.NodeFont == null ? this.Font : e.Node.NodeFont; ;
            float x = 0;
            float y = 0;
            if (e.Node.IsSelected && _background)
            {
                // The fresh font keeps bold, italic and strikeout but drops underline. It is
                // disposed after drawing, while the node's own font is left undisposed.
                font = new Font(font.FontFamily, font.Size, (font.Bold ? FontStyle.Bold : 0) | (font.Italic ? FontStyle.Italic : 0) | (font.Strikeout ? FontStyle.Strikeout : 0), font.Unit);
                x = e.Bounds.Location.X + 3;
                // Vertical centring: bounds at Y 40 with height 20 and text 14 high put the text
                // at 40 + (20 - 14) / 2 = 43.
                y = e.Bounds.Location.Y + (e.Bounds.Height - e.Graphics.MeasureString(e.Node.Text, font).Height) / 2;
              
                using (SolidBrush textBrush = new SolidBrush(e.Node.ForeColor))
                {
                    e.Graphics.DrawString(e.Node.Text, font, textBrush, x, y);
                }
                font.Dispose();
            }
            else
            {
                Brush bru = Brushes.Black;
                // The exact-type comparison means subclasses of MyTreeNode fall through to the
                // black branches.
                if (typeof(MyTreeNode) == e.Node.GetType() && ((MyTreeNode)e.Node).LocalType != MelrorixEnum.ErrorCode.OK)
                {
                    x = e.Bounds.Location.X + 3;
                    y = e.Bounds.Location.Y + (e.Bounds.Height - e.Graphics.MeasureString(e.Node.Text, font).Height) / 2;
                   
                    e.Graphics.DrawString(e.Node.Text, font, Brushes.LightCoral, x, y);
                }
                else if (this.CheckBoxes)
                {
                    x = e.Bounds.Location.X + 3;
                    y = e.Bounds.Location.Y + (e.Bounds.Height - e.Graphics.MeasureString(e.Node.Text, font).Height) / 2;
                    e.Graphics.DrawString(e.Node.Text, font, Brushes.Black, x, y);
                }
                else
                {
                    x = e.Bounds.Location.X + 3;
                    y = e.Bounds.Location.Y + (e.Bounds.Height - e.Graphics.MeasureString(e.Node.Text, font).Height) / 2;

                    e.Graphics.DrawString(e.Node.Text, font, bru, x, y);
                }
            }

            if (typeof(MyTreeNode) == e.Node.GetType() && ((MyTreeNode)e.Node).Pause)
            {
                // The pause icon goes 5 px after the text, which is measured with NodeFont, or the
                // tree font when none is set. For
                // example, text at x 23 that is 60 px wide puts the icon at 88.
                SizeF stringSize = e.Graphics.MeasureString(e.Node.Text, e.Node.NodeFont ?? this.Font);
                e.Graphics.DrawImage(_pauseImage, x + stringSize.ToSize().Width + 5, (float)(e.Bounds.Location.Y + (e.Bounds.Height - _pauseImage.Height) / 2));
            }
        }

        /// <summary>
        /// 刷新子节点
        /// </summary>
        private void RefreshChild(TreeNode node)
        {
            // Recursion reaches every descendant, each set to the clicked node's state.
            foreach (TreeNode item in node.Nodes)
            {
                item.Checked = node.Checked;
                if (item.Nodes.Count > 0)
                {
                    RefreshChild(item);
                }
            }
        }
        /// <summary>
        /// 刷新父节点
        /// </summary>
        private void RefreshParent(TreeNode node)
        {
            // The parent is checked only if every sibling, this node included, is checked; one
            // unchecked child unchecks it.
            Boolean ish = true;
            foreach (var item in node.Parent.Nodes)
            {
                if (!((TreeNode)item).Checked)
                {
                    ish = false;
                    break;
                }
            }
            node.Parent.Checked = ish;
            // Recursion continues only while the grandparent is top-level. A change at level 2
            // updates its level-1 parent and then the level-0 node, while a change at level 3
            // updates only its level-2 parent.
            if (node.Parent.Parent != null && node.Parent.Parent.Level <= 0)
            {
                RefreshParent(node.Parent);
            }
        }
        #endregion

        #region 事件
        private void TreeViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Without IsCollapse, expansions are not tracked at all.
            if (!this._isCollapse)
            {
                return;
            }
            if (e.Node.Level == 0)
            {
                // A node already in the queue keeps its place, so expanding it again does not make
                // it count as newer.
                if (!ExpandNodes.Contains(e.Node))
                {
                    ExpandNodes.Enqueue(e.Node);
                }                
                // Example: expanding A, B and then C queues A, B, C. The count of 3 exceeds 2, so
                // A is removed and collapsed, leaving B and C. Expanding A again queues it afresh,
                // and B is then collapsed.
                if (ExpandNodes.Count > 2)
                {
                    ExpandNodes.Dequeue().Collapse();
                }
            }
        }
        #endregion

        #region 重写winform方法

        protected override void WndProc(ref Message m)
        {
            // The double-click is still reported through NodeMouseDoubleClick and MouseDoubleClick;
            // only the default handling (expand or collapse) is suppressed below.
            if (m.Msg == 0x0203)
            {
                // LParam packs the client point as x in the low word and y in the high word; for
                // example 0x00280064 gives x 100, y 40.
                Point point = new Point(m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16);
                if (GetNodeAt(point) != null)
                    OnNodeMouseDoubleClick(new TreeNodeMouseClickEventArgs(GetNodeAt(point), MouseButtons.Left, 2, point.X, point.Y));
                OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, point.X, point.Y, 0));
            }
            // Suppress WM_LBUTTONDBLCLK and WM_ERASEBKGND
            if (m.Msg == 0x0203 || m.Msg == 0x14)
                return;

            base.WndProc(ref m);
        
        }
        #endregion
    }
}
