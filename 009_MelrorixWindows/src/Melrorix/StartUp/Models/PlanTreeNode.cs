/*
 * A node in the account, plan and group tree that stores display state for a tree view and derives
 * part of it from other values. The shown Text is built as "label(count)" from MyText and Count.
 * Count also adds one placeholder child to a node that has none. Assigning OnlineType sets the
 * Add, Update and Delete flags and carries an update mark up through the Parent chain. Parent is
 * never set inside this class, so the upward walk only reaches ancestors that other code has
 * linked. Nodes is created only by the four-argument constructor; the parameterless one leaves it
 * null.
 */
using Caliburn.Micro;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;

namespace Melrorix.StartUp.Models
{
    public partial class PlanTreeNode : PropertyChangedBase
    {
        /// <summary>账户id</summary>
        public DBKey DBKey { get; set; }
        /// <summary>节点父辈</summary>
        public PlanTreeNode Parent { get; set; }
        /// <summary>节点列表</summary>
        public BindableCollection<PlanTreeNode> Nodes { get; set; }
        /// <summary>节点ID</summary>
        private string aNodeID;

        /// <summary>
        /// Unlike most properties here, NodeID raises no change notification when set.
        /// </summary>
        public string NodeID
        {
            get { return aNodeID; }
            set
            {
                aNodeID = value;
            }
        }

        /// <summary>节点名称</summary>
        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>是否显示</summary>
        private bool ifShow;

        public bool IfShow
        {
            get { return ifShow; }
            set
            {
                ifShow = value;
                NotifyOfPropertyChange(() => IfShow);
            }
        }

        /// <summary>图标</summary>
        private string icon;

        public string Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                NotifyOfPropertyChange(() => Icon);
            }
        }

        /// <summary>节点显示文本</summary>
        private string text;
        /// <summary>节点文本</summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                NotifyOfPropertyChange(() => Text);
            }
        }

        /// <summary>节点文本(+计数)</summary>
        private String aText;

        /// <summary>
        /// Stores the base label and rebuilds Text from it and the current Count. For example, with
        /// Count 3, setting "Plan A" gives Text "Plan A(3)". An empty string or an unchanged value
        /// is ignored, and Text is then left as it was.
        /// </summary>
        public string MyText
        {
            get { return aText; }
            set
            {
                if (aText != value && value != "")
                {
                    aText = value;
                    Text = string.Format("{0}({1})", aText, aCount);
                }
            }
        }
        /// <summary>节点字体样式</summary>
        private string nodeFont;
        /// <summary>节点字体样式</summary>
        public string NodeFont
        {
            get { return nodeFont; }
            set
            {
                nodeFont = value;
                NotifyOfPropertyChange(() => NodeFont);
            }
        }

        /// <summary>节点字体颜色</summary>
        private string foreColor;
        /// <summary>节点字体颜色</summary>
        public string ForeColor
        {
            get { return foreColor; }
            set
            {
                foreColor = value;
                NotifyOfPropertyChange(() => ForeColor);
            }
        }

        /// <summary>节点是否被展开</summary>
        private bool isExpanded;
        /// <summary>节点是否被选中</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        /// <summary>节点是否被选中</summary>
        private bool isSelected;
        /// <summary>节点是否被展开</summary>
        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                NotifyOfPropertyChange(() => IsExpanded);
            }
        }

        /// <summary>是否初始化加载过</summary>
        private bool aIsFirstLoading;

        public bool IsFirstLoading
        {
            get
            {
                // Reads true only when the flag is set and Nodes holds exactly Count children. For
                // example, a node with Count 5 that still holds only its placeholder has 1 child
                // against 5, so it reads false. The setter only stores the flag.
                if (aIsFirstLoading && Nodes.Count == Count)
                    return true;

                return false;
            }
            set { aIsFirstLoading = value; }
        }

        /// <summary>节点类型</summary>
        public enum MelrorixType
        {
            Account,
            Plan,
            Group,
            None
        }

        private bool isPause;
        /// <summary>是否暂停</summary>
        public bool IsPause
        {
            get { return isPause; }
            set
            {
                isPause = value;
                NotifyOfPropertyChange(() => IsPause);
            }
        }
        /// <summary>是否新建</summary>
        private bool isAdd;

        public bool IsAdd
        {
            get { return isAdd; }
            set
            {
                isAdd = value;
                NotifyOfPropertyChange(() => IsAdd);
            }
        }
        /// <summary>是否修改</summary>
        private bool isUpdate;
        public bool IsUpdate
        {
            get { return isUpdate; }
            set
            {
                isUpdate = value;
                NotifyOfPropertyChange(() => IsUpdate);
            }
        }
        /// <summary>是否删除</summary>
        private bool isDelete;

        public bool IsDelete
        {
            get { return isDelete; }
            set
            {
                isDelete = value;
                NotifyOfPropertyChange(() => IsDelete);
            }
        }

        /// <summary>节点类型</summary>
        public MelrorixType NodeType
        {
            get { return aNodeType; }
            set { aNodeType = value; }
        }

        /// <summary>在线状态</summary>
        public OnlineType OnlineType
        {
            get
            {
                return aOnlineType;
            }
            set
            {
                aOnlineType = value;
                // Every assignment re-applies the style flags through GetTreeViewFontStyle,
                // including the same value again, and this may also mark ancestors.
                GetTreeViewFontStyle(value);
            }
        }
        
        /// <summary>本地添加错位状态</summary>
        public ErrorCode LocalType
        {
            get { return aLocalType; }
            set
            {
                aLocalType = value;
                // ForeColor follows every assignment: any code other than Success gives
                // "LightCoral", and Success gives "Black".
                if (aLocalType != ErrorCode.Success)
                    ForeColor = "LightCoral";
                else
                    ForeColor = "Black";
            }
        }

        /// <summary>节点类型</summary>
        private MelrorixType aNodeType;

        private OnlineType aOnlineType;
        /// <summary>错误状态</summary>
        private ErrorCode aLocalType;



        /// <summary>下级数量</summary>
        private Int32 aCount;

        public Int32 Count
        {
            get { return aCount; }
            set
            {
                // Text is rebuilt only when the count actually changes, using the new value with
                // the current base label. For example, label "Group1" going from 2 to 4 gives
                // "Group1(4)".
                if (aCount != value)
                    Text = string.Format("{0}({1})", aText, value);

                aCount = value;

                // A node of any type except Group, with a positive count and no children, gets one
                // placeholder child, so it has something to expand before its real children are
                // loaded. IsFirstLoading is cleared at the same time. The placeholder is named
                // after this node's type, and its empty MyText is ignored by that setter, so its
                // Text stays null.
                if (Nodes.Count == 0 && aCount > 0 && aNodeType != MelrorixType.Group)
                {
                    IsFirstLoading = false;
                    Nodes.Add(new PlanTreeNode() { Name = this.aNodeType.ToString(), MyText = "" });
                }
            }

        }

        /// <summary>
        /// Leaves Nodes, DBKey and NodeID unset. This is the form used for the placeholder child.
        /// </summary>
        public PlanTreeNode()
        {
            IsFirstLoading = false;
        }

        public PlanTreeNode(MelrorixType aNodeType, string aNodeID, bool pause,long accountid)
        {
            this.aNodeType = aNodeType;
            this.aNodeID = aNodeID;
            // Name joins the type and the ID. For example, type Plan with ID "12" gives "Plan_12".
            // DBKey is looked up from the account ID, and none of the setters called before Nodes
            // is created read Nodes.
            Name = string.Format("{0}_{1}", aNodeType, aNodeID);
            DBKey = RENNOTIA.Bll.BAccount.GetDBKey(accountid);
            IsPause = pause;
            Nodes = new BindableCollection<PlanTreeNode>();

        }
        /// <summary>获取树节点的显示样式</summary>
        private void GetTreeViewFontStyle(OnlineType aOnlineType)
        {
            bool upState = false;

            // Add, Update and Delete each set only their own flag and leave the other two as they
            // were, so one node can carry more than one flag. Null, Sync and any other value clear
            // all three. NodeFont is set to an empty string in every case.
            switch (aOnlineType)
            {
                case OnlineType.Add:
                    NodeFont = "";
                    IsAdd = true;
                    upState = true;
                    break;
                case OnlineType.Update:
                    NodeFont = "";
                    IsUpdate = true;
                    upState = true;
                    break;
                case OnlineType.Delete:
                    NodeFont = "";
                    IsDelete = true;
                    upState = true;
                    break;
                case OnlineType.Null:
                case OnlineType.Sync:
                default:
                    NodeFont = "";
                    IsAdd = false;
                    IsUpdate = false;
                    IsDelete = false;
                    break;
            }
            // Only the three change states propagate, and only when a Parent is linked. The walk
            // starts at the parent, not at this node.
            if (upState && Parent != null)
                SetTreeNode(Parent);
        }

        /// <summary>设置节点路径</summary>
        /// <param name="aNode">变动节点</param>
        private void SetTreeNode(PlanTreeNode aNode)
        {
            // The walk stops at the first Account ancestor, so account nodes never take an update
            // mark.
            if (aNode.NodeType == PlanTreeNode.MelrorixType.Account)

                return;

            // Only ancestors in Sync or Update state take this node's IsUpdate, and an Update
            // ancestor keeps its own mark; an ancestor in Add or Delete state stops the walk so
            // its own flags stay intact.
            switch (aNode.OnlineType)
            {
                case OnlineType.Sync:
                case OnlineType.Update:
                    aNode.NodeFont = "";
                    // IsUpdate here is the flag of the node that started the walk, because the
                    // recursion runs on that instance. For example, a fresh Delete node with
                    // IsUpdate false sets a Sync parent's IsUpdate to false, and an Update
                    // parent's to true.
                    aNode.IsUpdate = IsUpdate || aNode.OnlineType == OnlineType.Update;
                    if (aNode.Parent != null)
                        SetTreeNode(aNode.Parent);
                    break;
            }
        }
    }
}
