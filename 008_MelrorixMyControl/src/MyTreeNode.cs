/*
 * A TreeNode for a User, Plan or Group level. It carries an id, a pause flag and a database key
 * looked up from an account id, and keeps its Text as "name(count)", built from MyText and Count.
 * Setting OnlineType restyles the node's font; for OFF, UNKNOWN or PRICOFF it also bolds ancestors
 * that are themselves ON or UNKNOWN. Setting LocalType colours the text. A positive Count on a
 * childless non-Group node adds a blank placeholder child, and IsFirstLoading reports whether the
 * loaded children match Count.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RENNOTIA.Common;
using System.Drawing.Design;
using RENNOTIA.Model;

namespace Melrorix.MyControl
{
    public class MyTreeNode : TreeNode
    {

        public MyTreeNode()
        {
            this.IsFirstLoading = false;
        }
        /// <summary>
        /// IsFirstLoading keeps its false default here. Name joins the level's enum name and the id
        /// with an underscore, so equal ids on different levels still give different names.
        /// </summary>
        public MyTreeNode(MelrorixType aNodeType, string aNodeID, bool pause, long accountid)
        {
            this.aNodeType = aNodeType;
            this.aNodeID = aNodeID;
            this.Name = string.Format("{0}_{1}", aNodeType, aNodeID);
            this.DBKey = RENNOTIA.Bll.BAccount.GetDBKey(accountid);
            this.Pause = pause;
        }

        public Boolean IfShow
        {
            get;
            set;
        }
        private Boolean aIsFirstLoading;
        public Boolean IsFirstLoading
        {
            set { this.aIsFirstLoading = value; }
            get
            {
                // With only the placeholder child from Count's setter, Nodes.Count is 1. A node
                // with Count 5 therefore reads false, even with the flag set, until five children
                // exist.
                if (this.aIsFirstLoading == false || this.Nodes.Count != this.Count)
                {
                    return false;
                }
                return true;
            }
        }
        private string aNodeID;
        public string NodeID
        {
            get { return aNodeID; }
            set { aNodeID = value; }
        }

        public DBKey DBKey { get; set; }

        public Boolean Pause
        {
            get;
            set;
        }

        private string aText;
        public string MyText
        {
            set
            {
                if (this.aText != value)
                {
                    // Empty names are ignored, so the placeholder child that Count creates with
                    // MyText "" never has its Text set here. A name "Sales" with Count 3 gives
                    // "Sales(3)".
                    if (value != "")
                    {
                        this.aText = value;
                        this.Text = string.Format("{0}({1})", this.aText, this.aCount);
                    }

                }
            }
            get
            {
                return aText;
            }
        }

        public enum MelrorixType
        {
            User,
            Plan,
            Group,
            // The main window's names for the same levels.
            root = User,
            plan = Plan,
            group = Group,
        }
        private MelrorixType aNodeType;
        public MelrorixType NodeType
        {
            get { return aNodeType; }
            set { aNodeType = value; }
        }

        private MelrorixEnum.OnlineType aOnlineType;
        public MelrorixEnum.OnlineType OnlineType
        {
            get
            {
                return aOnlineType;
            }
            set
            {
                this.aOnlineType = value;
                GetTreeViewFontStyle(this.aOnlineType);
            }
        }

        private MelrorixEnum.ErrorCode aLocalType;
        public MelrorixEnum.ErrorCode LocalType
        {
            get
            {
                return aLocalType;
            }
            set
            {
                aLocalType = value;
                if (aLocalType == MelrorixEnum.ErrorCode.OK)
                {
                    this.ForeColor = SystemColors.WindowText;
                }
                else
                {
                    this.ForeColor = Color.LightCoral;  
                }
            }
        }


        private int aCount;
        public int Count
        {
            get { return aCount; }
            set
            {
                // Text is rebuilt only when the count actually changes. Before MyText is set the
                // name part is blank, so Count 3 gives "(3)".
                if (this.aCount != value)
                {
                    this.Text = string.Format("{0}({1})", this.aText, value);
                }
                this.aCount = value;

                // IsFirstLoading is reset so it reads false until real children replace the
                // placeholder. Group nodes never get a placeholder here.
                if (this.Nodes.Count == 0 && this.aCount > 0 && aNodeType != MelrorixType.Group)
                {
                    this.IsFirstLoading = false;
                    this.Nodes.Add(new MyTreeNode() { Name = aNodeType.ToString(), MyText = "" });
                }
            }
        }
        /// <summary>
        /// Family and size are taken from the current NodeFont, so it must be set beforehand. The
        /// parent cast requires each parent reached to be a MyTreeNode.
        /// </summary>
        private void GetTreeViewFontStyle(MelrorixEnum.OnlineType aOnlineType)
        {
            Boolean bl = false;
            switch (aOnlineType)
            {
                case MelrorixEnum.OnlineType.OFF:
                    this.NodeFont = new Font(this.NodeFont.FontFamily.Name, this.NodeFont.Size, FontStyle.Italic, GraphicsUnit.Pixel);
                    bl = true;
                    break;
                case MelrorixEnum.OnlineType.UNKNOWN:
                    this.NodeFont = new Font(this.NodeFont.FontFamily.Name, this.NodeFont.Size, FontStyle.Bold, GraphicsUnit.Pixel);
                    bl = true;
                    break;
                case MelrorixEnum.OnlineType.PRICOFF:
                    this.NodeFont = new Font(this.NodeFont.FontFamily.Name, this.NodeFont.Size, FontStyle.Strikeout, GraphicsUnit.Pixel);
                    bl = true;
                    break;
                default:
                    this.NodeFont = new Font(this.NodeFont.FontFamily.Name, this.NodeFont.Size, FontStyle.Regular, GraphicsUnit.Pixel);
                    break;
            }
            if (bl)
            {
                if (this.Parent != null)
                {
                    SetTreeNode((MyTreeNode)this.Parent);
                }
            }
        }

        /// <summary>
        /// 递归设置上级节点的字体，在线或未知状态的节点设为粗体
        /// </summary>
        /// <param name="aNode">当前节点</param>
        private void SetTreeNode(MyTreeNode aNode)
        {
            // The walk stops at a User node, or at the first ancestor that is neither ON nor
            // UNKNOWN, and leaves higher ancestors unchanged. The bold font takes its family and
            // size from the node that started the walk.
            if (aNode.NodeType == MelrorixType.User)
            {
                return;
            }
            MelrorixEnum.OnlineType aOnlineType = aNode.OnlineType;
            if (aOnlineType == MelrorixEnum.OnlineType.ON || MelrorixEnum.OnlineType.UNKNOWN == aOnlineType)
            {
                aNode.NodeFont = new Font(this.NodeFont.FontFamily.Name, this.NodeFont.Size, FontStyle.Bold, GraphicsUnit.Pixel);
                if (aNode.Parent != null)
                {
                    SetTreeNode((MyTreeNode)aNode.Parent);
                }
            }
        }
    }
}
