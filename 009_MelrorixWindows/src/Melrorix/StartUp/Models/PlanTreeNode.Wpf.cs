using Caliburn.Micro;

namespace Melrorix.StartUp.Models
{
    /// <summary>
    /// What the shell's check trees (download, upload, export) and the effect selector read of a node.
    /// </summary>
    public partial class PlanTreeNode
    {
        private bool isChecked;
        private string textExt;

        /// <summary>是否勾选</summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }

        /// <summary>节点值（如计划ID）</summary>
        public object Value { get; set; }

        /// <summary>节点标记（如计划uuid）</summary>
        public string Tag { get; set; }

        /// <summary>节点的数字ID（账户、计划或组ID）</summary>
        public long NodeIDLong { get; set; }

        /// <summary>已选的下级节点</summary>
        public BindableCollection<PlanTreeNode> ExtNodes { get; } = new BindableCollection<PlanTreeNode>();

        /// <summary>节点文本(+已选数)</summary>
        public string TextExt
        {
            get { return textExt; }
            set
            {
                textExt = value;
                NotifyOfPropertyChange(() => TextExt);
            }
        }

        /// <summary>
        /// The label followed by the number of chosen children, e.g. "Plan A(2)"; the bare label
        /// when none is chosen.
        /// </summary>
        public void SetTextExt()
        {
            TextExt = ExtNodes.Count == 0 ? aText : string.Format("{0}({1})", aText, ExtNodes.Count);
        }
    }
}
