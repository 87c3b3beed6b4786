/*
 * Groups three public dictionaries of MyTreeNode keyed by string, one each for the user, plan and
 * group levels. Each is created empty and is shared by reference with whoever holds the instance.
 */
using System.Collections.Generic;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.SearchTermsReport
{
    /// <summary>
    /// 账户/计划/单元树，需要保存以下该控件的状态，否则会造成关闭再重新打开时无法打开子节点
    /// </summary>
    public class MyNodesModel
    {
        public Dictionary<string, MyTreeNode> MyNodesUser = new Dictionary<string, MyTreeNode>();
        public Dictionary<string, MyTreeNode> MyNodesPlan = new Dictionary<string, MyTreeNode>();
        public Dictionary<string, MyTreeNode> MyNodesGroup = new Dictionary<string, MyTreeNode>();
    }
}
