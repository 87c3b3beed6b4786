using RENNOTIA.Model;

namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// User and ad type are set through the initializer; either may be left at its default.
    /// </summary>
    public class SwitchAccountWithAdTypeMessage : IMessage
    {
        public MUser User { get; set; }

        public MelrorixAdTypes AdType { get; set; }
    }
}
