/*
 * Holds one subchain entry for display and editing, on top of BaseMaterialStyleModel: a rank, a
 * name, content and a landing-page URL. The three text properties raise a change notification each
 * time they are set.
 */
using Melrorix.StartUp.Core.Models.Base;

namespace Melrorix.StartUp.Core.Models.Subchain
{
    public class SubchainItemModel:BaseMaterialStyleModel
    {
        /// <summary>
        /// Backing field of ItemName. Rank is an auto-property and raises no notification, so a
        /// bound view does not see later changes to it.
        /// </summary>
        private string name;

        /// <summary>
        /// 公共部分
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// 物料名称 Name
        /// </summary>
        public string ItemName
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(() => this.ItemName);
            }
        }

        private string _itemContent;
        /// <summary>
        /// 物料内容 Content
        /// </summary>
        public string ItemContent
        {
            get { return _itemContent; }
            set
            {
                _itemContent = value;
                NotifyOfPropertyChange(() => this.ItemContent);
            }
        }
        private string _uRL;

        /// <summary>
        /// 落地页URL URL
        /// </summary>
        public string URL
        {
            get { return _uRL; }
            set { 
                _uRL = value;
                NotifyOfPropertyChange(() => this.URL);
            }
        }
    }
}
