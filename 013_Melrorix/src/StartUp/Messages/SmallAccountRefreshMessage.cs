namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload, asking listeners to refresh small-account data.
    /// </summary>
    public class SmallAccountRefreshMessage : IMessage
    {
    }
}
