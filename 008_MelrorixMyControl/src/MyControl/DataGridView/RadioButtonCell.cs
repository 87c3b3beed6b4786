/*
 * Defines a callback that receives the sender and a single boolean state.
 */
namespace Melrorix.MyControl.MyControl.DataGridView
{
    public delegate void RadioButtonClickedHandler(object sender, bool state);
}
