using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.MyControl.MyControl;

namespace Melrorix.MyControl
{
    /// <summary>
    /// 超级皇冠下的二级tab：计算机/移动超级皇冠关键词、计算机/移动超级皇冠创意。
    /// </summary>
    public class SubTabControlBar : UserControl
    {
        public delegate void TabSelectedChanged_Event(TabItem aTabItem);

        public event TabSelectedChanged_Event TabSelectedChanged;

        protected readonly Dictionary<TabItem, TabControlButton> Buttons = new Dictionary<TabItem, TabControlButton>();

        private TabItem _selectIndex;

        public SubTabControlBar()
            : this(TabItem.PCSuperCrownkeyword, TabItem.MobileSuperCrownkeyword, TabItem.PCSuperCrownidea, TabItem.MobileSuperCrownidea)
        {
        }

        protected SubTabControlBar(params TabItem[] items)
        {
            // Dock Left 按添加的逆序排列，所以倒序添加
            for (int i = items.Length - 1; i >= 0; i--)
            {
                var button = new TabControlButton
                {
                    Text = GetDescription(items[i]),
                    Tag = items[i],
                    Dock = DockStyle.Left,
                    Width = 130,
                    BorderAnchor = AnchorStyles.Bottom,
                    BottomColor = Color.FromArgb(242, 250, 255),
                    State = TabControlButtonState.UP
                };
                button.Click += new EventHandler(tabButton_Click);
                Buttons[items[i]] = button;
                this.Controls.Add(button);
            }
        }

        private static string GetDescription(TabItem item)
        {
            // 同一值有多个名称，取带 Description 的那个
            foreach (FieldInfo field in typeof(TabItem).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (attribute != null && (TabItem)field.GetValue(null) == item)
                {
                    return attribute.Description;
                }
            }
            return item.ToString();
        }

        /// <summary>
        /// 选中tab，不触发事件
        /// </summary>
        public TabItem SelectedIndex
        {
            get { return _selectIndex; }
            set
            {
                _selectIndex = value;
                ButtonRefresh();
            }
        }

        /// <summary>
        /// 选中tab并触发TabSelectedChanged
        /// </summary>
        public TabItem SelectedIndexEvent
        {
            get { return _selectIndex; }
            set
            {
                _selectIndex = value;
                ButtonRefresh();
                if (TabSelectedChanged != null)
                {
                    TabSelectedChanged(_selectIndex);
                }
            }
        }

        private void tabButton_Click(object sender, EventArgs e)
        {
            var item = (TabItem)((Control)sender).Tag;
            if (item != _selectIndex)
            {
                SelectedIndexEvent = item;
            }
        }

        private void ButtonRefresh()
        {
            foreach (var pair in Buttons)
            {
                var state = pair.Key == _selectIndex ? TabControlButtonState.DOWN : TabControlButtonState.UP;
                if (pair.Value.State != state)
                {
                    pair.Value.State = state;
                }
            }
        }
    }
}
