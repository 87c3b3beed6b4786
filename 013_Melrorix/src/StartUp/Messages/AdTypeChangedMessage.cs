namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload; receivers only learn that the ad type changed.
    /// </summary>
    public class AdTypeChangedMessage : IMessage
    {
    }
}
