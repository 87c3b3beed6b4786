using Melrorix.StartUp.Models;

namespace Melrorix.StartUp.Messages
{
    /// <summary>
    /// Carries only the double-clicked node's type, as the select message does.
    /// </summary>
    public class PlanTreeNodeDoubleClickedMessage : IMessage
    {
        public PlanTreeNode.MelrorixType MelrorixType { get; set; }

        public PlanTreeNodeDoubleClickedMessage(PlanTreeNode.MelrorixType melrorixType)
        {
            this.MelrorixType = melrorixType;
        }
    }
}
