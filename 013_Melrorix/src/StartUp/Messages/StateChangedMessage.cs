namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload; receivers only learn that a state changed.
    /// </summary>
    public class StateChangedMessage : IMessage
    {
    }
}
