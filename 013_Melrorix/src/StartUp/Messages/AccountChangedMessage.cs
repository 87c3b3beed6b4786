namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload; receivers only learn that the account changed.
    /// </summary>
    public class AccountChangedMessage : IMessage
    {
    }
}
