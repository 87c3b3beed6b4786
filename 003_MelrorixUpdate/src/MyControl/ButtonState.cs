/*
 * Plain enums naming window-button mouse states, general control states and a two-state hover flag
 * for buttons.
 */
namespace Melrorix.Update.MyControl
{
    using System.Runtime.CompilerServices;
 public enum ButtonState
    {
        MouseLeave,
        MouseMinOver,
        MouseMaxOver,
        MouseCloseOver
    }

    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused
    }

    public enum MyButtonState
    {
        MouseLeave,
        MouseOver
    }
}
