namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Unlike the other messages, this class does not implement IMessage.
    /// </summary>
    class RefreshPlanTreeMessage
    {
    }
}
