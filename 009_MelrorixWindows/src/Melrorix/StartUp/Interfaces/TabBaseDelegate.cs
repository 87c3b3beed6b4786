/*
 * Declares tab event signatures: one passes a generic message object, the other a TabItem.
 */
namespace Melrorix.StartUp.Interfaces
{
    public delegate void TabMessage_Event(object obj);
    public delegate void TabSelectedChanged_Event(Melrorix.MyControl.MyControl.TabItem aTabItem);

}
