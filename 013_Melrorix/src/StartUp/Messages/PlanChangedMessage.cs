namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Marker message with no payload; receivers only learn that a plan changed.
    /// </summary>
    public class PlanChangedMessage : IMessage
    {
    }
}
