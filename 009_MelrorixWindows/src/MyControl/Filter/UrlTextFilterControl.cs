namespace Melrorix.Windows.MyControl.Filter
{
    /// <summary>
    /// The URL filter's input: the same one-value-per-line text box as the name filter.
    /// </summary>
    public class UrlTextFilterControl : FilterNameTextControl
    {
    }
}
