namespace Melrorix.Update.MyControl
{
    using System.Windows.Forms;

    /// <summary>
    /// The updater's text box (the release notes of Version).
    /// </summary>
    public class MyBaseTextBox : TextBox
    {
    }
}
