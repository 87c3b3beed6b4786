/*
 * A node of a bindable tree of filter templates. Each node carries a name, a search term type and
 * an element kind, and holds its children in Items. Only IsExpanded and IsSelected raise change
 * notifications, so a bound tree follows expansion and selection but not later changes to the
 * other properties.
 */
using Caliburn.Micro;
using Melrorix.Windows.MyControl.Filter;

namespace Melrorix.StartUp.Models
{
    public class FilterTemplateNode : PropertyChangedBase
    {
        public FilterTemplateNode(string name)
        {
            Name = name;
            // Items starts as an empty collection, so children can be added without a null check,
            // and bound views are told of each addition or removal.
            Items = new BindableCollection<FilterTemplateNode>();
        }

        /// <summary>节点名称</summary>
        public string Name { get; set; }
        /// <summary>搜索词类型</summary>
        public RENNOTIA.Model.MelrorixEnum.SearchConType SearchConType { get; set; }
        /// <summary>元素种类</summary>
        public FilterTemplateElement Element { get; set; }

        /// <summary>是否展开节点</summary>
        private bool _isExpanded;
        /// <summary>是否展开节点</summary>
        public bool IsExpanded
        {
            get { return this._isExpanded; }
            set
            {
                this._isExpanded = value;
                this.NotifyOfPropertyChange(() => this.IsExpanded);
            }
        }
        /// <summary>是否选中节点</summary>
        private bool _isSelected;
        /// <summary>是否选中节点</summary>
        public bool IsSelected
        {
            get { return this._isSelected; }
            set
            {
                this._isSelected = value;
                this.NotifyOfPropertyChange(() => this.IsSelected);
            }
        }
        /// <summary>儿子列表</summary>
        public BindableCollection<FilterTemplateNode> Items { get; set; }
    }
}
