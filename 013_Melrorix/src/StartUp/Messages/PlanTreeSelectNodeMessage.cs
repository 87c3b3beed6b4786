using Melrorix.StartUp.Models;

namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Carries only the node's type, not the node, so receivers must find the selected item
    /// themselves.
    /// </summary>
    public class PlanTreeSelectNodeMessage : IMessage
    {
        public PlanTreeNode.MelrorixType MelrorixType { get; set; }

        public PlanTreeSelectNodeMessage(PlanTreeNode.MelrorixType melrorixType)
        {
            this.MelrorixType = melrorixType;
        }
    }
}
