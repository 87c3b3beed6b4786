/*
 * Extends MyButton with a square drop-down arrow button on its right edge and a context menu that
 * pops up below it. Each item added to MenuNames becomes a ToolStripMenuItem whose Tag is its list
 * index, and the first addition reveals the arrow. Clicking the arrow shows the menu right-aligned
 * under the control. Clicking a menu item raises MenuClicked with that index. Each paint resizes
 * and moves the arrow so it follows changes to the control's size and background colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TFUI=TraceFramework.UI;
namespace Melrorix.MyControl
{
    /// <summary>
    /// 这是一个功能是自定义按钮，右方带下拉菜单的控件
    /// </summary>
    [TFUI.TraceControl]
    public class MyButtonWithMenu : MyButton
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; nothing shown adds anything to
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        ///增加新的事件，及实现这个事件的相关方法和变量
        /// </summary>
        public event EventHandler<MenuClickedEventArgs> MenuClicked = null;
        /// <summary>
        /// Only ItemAdded changes are copied into contextMenuStrip, and each item's position at the
        /// time it was added becomes its menu item's Tag.
        /// </summary>
        private BindingList<ButtonMenuItem> menuNames = new BindingList<ButtonMenuItem>();
        /// <summary>
        /// Square child button drawn over the right end of the control; it stays hidden until the
        /// first menu item exists.
        /// </summary>
        private Button dropDownButton = new Button();
        /// <summary>
        /// Filled by MenuNames_ListChanged and shown by DropDown_Click.
        /// </summary>
        private ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
        /// <summary>
        ///菜单
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindingList<ButtonMenuItem> MenuNames
        {
            get { return menuNames; }
            set { menuNames = value; }
        }

        public MyButtonWithMenu()
        {
            
            InitializeComponent();
            // 设置下拉按钮的属性
            dropDownButton.FlatStyle = FlatStyle.Flat;
            dropDownButton.FlatAppearance.BorderSize = 0;
            // Matching the border to the background keeps the flat button's border invisible;
            // OnPaint reapplies this in case BackGroundColor changes later.
            dropDownButton.FlatAppearance.BorderColor = this.BackGroundColor;
            dropDownButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            dropDownButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            dropDownButton.BackColor = Color.Transparent;
            dropDownButton.Cursor = Cursors.Hand;
            dropDownButton.Dock = System.Windows.Forms.DockStyle.None;
            dropDownButton.Image = global::Melrorix.MyControl.Properties.Resources.arrow_big;
            dropDownButton.Name = "dropDownButton";
            // Uses the height known at construction, for example 30x30 at X = Width - 30; OnPaint
            // and DropDown_Click recompute this because the control's size can change after
            // construction.
            dropDownButton.Size = new Size(this.Height, this.Height);
            dropDownButton.Location = new Point(this.Width - dropDownButton.Width, 0);
            dropDownButton.TabIndex = 8;
            dropDownButton.UseVisualStyleBackColor = true;
            dropDownButton.Click += new EventHandler(DropDown_Click);
            dropDownButton.MouseEnter += new EventHandler(DropDownButton_MouseEnter);
            dropDownButton.MouseLeave += new EventHandler(DropDownButton_MouseLeave);
            this.Controls.Add(dropDownButton);

            menuNames.ListChanged += new ListChangedEventHandler(MenuNames_ListChanged);
            // Hidden until MenuNames_ListChanged sees its first ItemAdded.
            dropDownButton.Visible = false;
        }

        /// <summary>
        /// 鼠标离开下拉按钮的处理方法，设置鼠标离开事件
        /// </summary>
        private void DropDownButton_MouseLeave(object sender, EventArgs e)
        {
            // Forwards the child's leave to this control's own OnMouseLeave, so leaving the arrow
            // is handled like leaving the button.
            OnMouseLeave(e);
        }
        /// <summary>
        /// 鼠标移到下拉按钮的处理方法，设置鼠标进入事件
        /// </summary>
        private void DropDownButton_MouseEnter(object sender, EventArgs e)
        {
            // Likewise treats entering the arrow as entering the button, which keeps the hover
            // state used by OnPaint's separator line.
            OnMouseEnter(e);
        }
        /// <summary>
        /// 当menu发生了改变，那么就需要重新设置menu里面的内容
        /// </summary>
        private void MenuNames_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The text is copied once at add time; later edits to the ButtonMenuItem's Text
                // are not shown in the menu.
                ToolStripMenuItem item = new ToolStripMenuItem(menuNames[e.NewIndex].Text);
                // The index stored here is what Item_Click reports: the third item added gets Tag
                // 2 and later raises MenuClickedIndex 2.
                item.Tag = e.NewIndex;
                item.Click += new EventHandler(Item_Click);
                contextMenuStrip.Items.Add(item);
                dropDownButton.Visible = true;
            }
        }
        /// <summary>
        /// 设置menu中的item的单击事件
        /// </summary>
        private void Item_Click(object sender, EventArgs e)
        {
            // 如果MenuClicked没有被绑定，则直接返回
            if (MenuClicked == null) return;
            //如果是菜单触发的事件，那么就获得相应的menu
            ToolStripMenuItem menuClicked = (ToolStripMenuItem)sender;
            //如果菜单单击了，那么说明产生了相应的事件，那么就设置相应的单击菜单时间的事件参数
            MenuClickedEventArgs menu = new MenuClickedEventArgs((int)menuClicked.Tag);
            // The (int) cast relies on every menu item's Tag having been set to an int in
            // MenuNames_ListChanged.
            MenuClicked(this, menu);
        }

        /// <summary>
        /// 因为右边需要一个菜单按钮，所以这篇在设置按钮这块的时候与直接继承button具是有不同
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Recomputed on every paint: a 120x24 control gets a 24x24 arrow at X 96, and the
            // separator below is drawn at X 95.
            dropDownButton.Size = new Size(this.Height, this.Height);
            dropDownButton.Location = new Point(this.Width - dropDownButton.Width, 0);
            dropDownButton.FlatAppearance.BorderColor = this.BackGroundColor;
            // 鼠标进入时在下拉按钮左侧绘制分隔线
            if ((State == MyButtonState.MouseOver) && dropDownButton.Visible)
                pe.Graphics.DrawLine(Pens.White, dropDownButton.Location.X - 1, 1,
                    dropDownButton.Location.X - 1, this.Height - 2);
        }
        /// <summary>
        /// 设置button中的图片
        /// </summary>
        protected override void DrawImage(PaintEventArgs pe, Image img)
        {
            // Places the image 8px from the left and centred vertically: a 16px image in a
            // 30px-high control is drawn at Y 7.
            pe.Graphics.DrawImage(img, new RectangleF(8, (this.Height - img.Height) / 2, img.Width, img.Height));   
        }
        protected override void DrawString(PaintEventArgs pe, string text, SolidBrush brush)
        {
            // The text starts 6px after the image (8px margin plus image width, then 6 more) and
            // is centred using its measured height.
            pe.Graphics.DrawString(text, this.Font, brush,
                14 + this.Image.Width, (this.Height - pe.Graphics.MeasureString(text, this.Font).Height) / 2);
        }


        /// <summary>
        /// 当单机下拉按钮的时候产生的事件
        /// </summary>
        public void DropDown_Click(object sender, EventArgs e)
        {
            dropDownButton.Size = new Size(this.Height, this.Height);
            dropDownButton.Location = new Point(this.Width - dropDownButton.Width, 0);
            //显示menu的样式
            contextMenuStrip.PerformLayout();
            // PerformLayout first so that Width reflects the current items; X = arrow's right edge
            // minus menu width right-aligns them. With the arrow at 96 (width 24) and an 80px
            // menu, X is 40 and Y is just below the control.
            contextMenuStrip.Show(this, new Point(dropDownButton.Location.X + dropDownButton.Width - contextMenuStrip.Width, this.Height + 2));
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
                
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
    /// <summary>
    /// 用于处理鼠标点击的事件参数
    /// </summary>
    public class MenuClickedEventArgs : EventArgs
    {
        public MenuClickedEventArgs(int menuClickedIndex)
        {
            // The index is the clicked item's Tag, meaning its position in MenuNames when it was
            // added.
            this.MenuClickedIndex = menuClickedIndex;
        }
        public int MenuClickedIndex { get; set; }
    }

    /// <summary>
    /// context的item的实现类，
    /// 让vs中设计器序列化的时候比较容易。
    /// </summary>
    [Serializable()]
    public class ButtonMenuItem
    {
        /// <summary>
        /// The parameterless constructor and settable Text let the designer create and fill items
        /// when it writes MenuNames as content.
        /// </summary>
        public ButtonMenuItem()
        {
        }
        public string Text { get; set; }
    }
}
