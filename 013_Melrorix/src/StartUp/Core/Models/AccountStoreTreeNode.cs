/*
 * A node in a bindable tree, tagged with one of three StoreType kinds and linked to a parent and
 * to child nodes. Most settable properties raise change notifications through Caliburn.Micro's
 * PropertyChangedBase, so bound views refresh when they change. NodeID and NodeType are the
 * exceptions: they raise none. The constructor fills the identity and text fields and creates an
 * empty child collection. Parent, DBKey and NodeType are left to the caller.
 */
using Caliburn.Micro;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Core.Models
{
    public class AccountStoreTreeNode : PropertyChangedBase
    {
        /// <summary>
        /// The constructor does not assign this, so it keeps its default until a caller sets it.
        /// </summary>
        public DBKey DBKey { get; set; }

        /// <summary>
        /// Adding a node to another node's Nodes does not set this, so callers must link both
        /// directions of the tree themselves.
        /// </summary>
        public AccountStoreTreeNode Parent { get; set; }

        /// <summary>
        /// A BindableCollection raises collection-change notifications, so adding or removing
        /// children updates a bound tree. The constructor creates it empty, so it is never null
        /// after construction unless replaced.
        /// </summary>
        public BindableCollection<AccountStoreTreeNode> Nodes { get; set; }

        /// <summary>
        /// NodeType starts at AccountNode, the first member, until a caller assigns another kind.
        /// </summary>
        public enum StoreType
        {
            AccountNode,

            ProvinceNode,

            StoreNode
        }

        private long aNodeID;

        /// <summary>
        /// The setter raises no change notification, so a view bound to NodeID will not see a later
        /// reassignment.
        /// </summary>
        public long NodeID
        {
            get { return aNodeID; }
            set { aNodeID = value; }
        }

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

        private string text;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                NotifyOfPropertyChange(() => Text);
            }
        }

        private bool isExpanded;

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                NotifyOfPropertyChange(() => IsExpanded);
            }
        }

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

        /// <summary>
        /// Starts true, but the constructor overwrites it with its own parameter, which also
        /// defaults to true.
        /// </summary>
        private bool isVisibility = true;

        public bool IsVisibility
        {
            get { return isVisibility; }
            set
            {
                isVisibility = value;
                NotifyOfPropertyChange(() => IsVisibility);
            }
        }

        private string urlText;

        public string UrlText
        {
            get { return urlText; }
            set
            {
                urlText = value;
                NotifyOfPropertyChange(() => UrlText);
            }
        }

        /// <summary>
        /// Starts true, so the URL part counts as shown until a caller hides it.
        /// </summary>
        private bool isUrlVisible = true;

        public bool IsUrlVisible
        {
            get { return isUrlVisible; }
            set
            {
                isUrlVisible = value;
                NotifyOfPropertyChange(() => IsUrlVisible);
            }
        }

        private string urlMessage;

        public string UrlMessage
        {
            get { return urlMessage; }
            set
            {
                urlMessage = value;
                NotifyOfPropertyChange(() => UrlMessage);
            }
        }

        private bool isError;

        public bool IsError
        {
            get { return isError; }
            set
            {
                isError = value;
                NotifyOfPropertyChange(() => IsError);
            }
        }


        /// <summary>
        /// Kept as a plain string rather than a brush object, starting from the colour text shown.
        /// </summary>
        private string urlTexBorderBrush = "#272727";

        public string UrlTexBorderBrush
        {
            get { return urlTexBorderBrush; }
            set
            {
                urlTexBorderBrush = value;
                NotifyOfPropertyChange(() => UrlTexBorderBrush);
            }
        }

        private StoreType nodeType;

        /// <summary>
        /// Like NodeID, this setter does not notify, so the kind is expected to be fixed when the
        /// node is built.
        /// </summary>
        public StoreType NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }

        /// <summary>
        /// Being nullable, null can stand for a third state beside checked and unchecked. It starts
        /// as false.
        /// </summary>
        private bool? isChecked = false;
        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }

        /// <summary>
        /// Assigns through the properties, so Name, Text and IsVisibility each raise a notification
        /// during construction.
        /// </summary>
        public AccountStoreTreeNode(long aNodeID, string name, string text, bool isVisibility = true)
        {
            this.NodeID = aNodeID;
            this.Name = name;
            this.Text = text;
            this.IsVisibility = isVisibility;
            this.Nodes = new BindableCollection<AccountStoreTreeNode>();
        }
    }
}
