namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload; receivers only learn that the user list changed.
    /// </summary>
    public class UsersChangedMessage : IMessage
    {
    }
}
