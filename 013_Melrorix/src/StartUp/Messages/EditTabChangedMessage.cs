namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload; receivers only learn that the edit tab changed.
    /// </summary>
    public class EditTabChangedMessage : IMessage
    {
    }
}
