using System;

namespace Melrorix.MyControl
{
    //鼠标状态
    public enum ControlState
    {
        /// <summary>
        /// Zero is the default, so an unset state reads as Normal.
        /// </summary>
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        Focused = 3
    }

    //鼠标状态
    public enum MyButtonState
    {
        MouseLeave=0,
        MouseOver=1,
        // The designers' resting state; it reads as MouseLeave.
        Normal=0,
        // MyButton leaves the painting to the standard button.
        Native=2
    }
   
    //翻页控件事件传递委托
    public delegate void PageChangedEventHandler(object sender, PageArgs args);

    /// <summary>
    /// Zero means the pointer is outside; the two hover values distinguish which search area it is
    /// over.
    /// </summary>
    public enum SearchButtonState
    {
        MouseLeave = 0,
        MouseSearchOver = 1,
        MouseSearchHighOver = 2
    }

    public enum StarTypes
    {
        Normal = 0,
        Half = 1,
        Gray = 2
    }
}
