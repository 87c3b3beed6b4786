namespace Melrorix.MyControl
{
    /// <summary>
    /// Drop-down column without an image (the keyword grid's pause and match-type columns).
    /// </summary>
    public class MyDataGridViewDropDownColumn : MyDataGridViewImageDropDownColumn
    {
    }
}
