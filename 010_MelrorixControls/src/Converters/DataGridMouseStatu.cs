namespace Melrorix.Controls.Converters
{
    /// <summary>
    /// The mouse button state and the Shift or Ctrl modifier in effect for grid selection.
    /// </summary>
    public enum DataGridMouseStatu
    {
        None,
        Down,
        Up,
        ShiftDown,
        ShiftUp,
        CtrDown,
        CtrUp
    }

    /// <summary>
    /// Whether the grid allows one selected row or several.
    /// </summary>
    public enum DataGridSelectionType
    {
        Single,
        Multiple
    }
}
