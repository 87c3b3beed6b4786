/*
 * Defines a callback shape: the sender plus an AccountSelectChangedEventArgs payload.
 */
namespace Melrorix.MyControl
{
    public delegate void AccountSelectedChangedEventHandler(object sender, AccountSelectChangedEventArgs args);
}
