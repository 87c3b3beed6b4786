/*
 * Declares the contract for a plan tree that is loaded for an account and then patched in place.
 * Callers add, update or remove plan and group nodes by passing an account uuid and lists of plan
 * or group uuids, and most of these calls also take a DBKey. Node selection and double clicks are
 * reported through events that carry only a node's MelrorixType.
 */
using RENNOTIA.Model;
using Melrorix.StartUp.Models;
using System.Collections.Generic;

namespace Melrorix.StartUp.Interfaces
{
    #region 一些控件的结点事件

    /// <summary>
    /// Handlers receive only the node's MelrorixType, so subscribers learn which kind of node was
    /// hit, not which node.
    /// </summary>
    public delegate void NodeSelectHandler(PlanTreeNode.MelrorixType MelrorixType);
    public delegate void NodeDoubleClickHandler(PlanTreeNode.MelrorixType sType);
    public delegate void DisplayHandler();

    public delegate void UserLoadHandler(int userCount);

    #endregion

    public interface IPlanTree
    {
        void Loading();
        void LoadNodes(MAccount acc);
        void NodesAccountLoading();

        void TreeViewNodesRemoveByKey(string key);
        void NodesPlanUpdateAll(DBKey adbkey, string accuuid);
        void NodesPlanUpdate(DBKey dbkey, string accuuid, List<string> planuuids);
        void NodesPlanAppend(DBKey adbkey, string accuuid, List<string> planuuids);
        void NodesPlanRemove(string accuuid, List<string> planuuids);
        /// <summary>
        /// Unlike the other group calls, this one takes plan uuids as well as group uuids, so
        /// callers must supply both lists.
        /// </summary>
        void NodesGroupRemove(DBKey dbkey, string accuuid, List<string> planuuids, List<string> groupuuids);
        void NodesGroupUpdate(DBKey dbkey, string accuuid, List<string> groupUuids);
        void NodesGroupAppend(DBKey dbkey, string accuuid, List<string> planuuids);
        void ExpendLeftPlan();
        event NodeDoubleClickHandler OnNodeDoubleClicked;
        event NodeSelectHandler OnSelectNode;
        void ExpandPlan(string accuuid, string planuuid, string groupuuid);
        void SelectNode();
        /// <summary>
        /// DisplayHandler takes no arguments, so subscribers learn that the selection changed but
        /// get no data about the node.
        /// </summary>
        event DisplayHandler SetSelectChange;
    }
}
