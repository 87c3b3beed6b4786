namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload, asking listeners to clear search navigation.
    /// </summary>
    public class ClearSearchNavigateMessage : IMessage
    {
    }
}
