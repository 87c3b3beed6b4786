namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload, sent once accounts have finished loading.
    /// </summary>
    public class LoadAccountCompletedMessage : IMessage
    {
    }
}
