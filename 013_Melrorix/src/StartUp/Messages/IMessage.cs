namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// A message of the event aggregator.
    /// </summary>
    public interface IMessage
    {
    }
}
