namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload, asking listeners to check for updates.
    /// </summary>
    public class CheckUpdateMessage : IMessage
    {
    }
}
