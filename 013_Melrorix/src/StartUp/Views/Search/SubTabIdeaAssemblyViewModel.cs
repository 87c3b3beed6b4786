/*
 * Hosts a seven-tab editor in which each EditTabButton maps to a child screen that is resolved
 * from the Caliburn.Micro IoC container on first use and then cached. A tab is selected either by
 * setting SelectedIndex to an EditTabItem or by calling SwitchToTab with a button name. Both paths
 * mark the matching button checked, store the tab in _selectIndex and pass it to SetTabContent.
 * SetTabContent publishes the tab through MyApplication.GetEditTabItem, points ContentViewModel at
 * the matching screen, then calls MyApplication.Loading(true).
 */
using Caliburn.Micro;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.BigImage;
using Melrorix.StartUp.Views.MaterialStyle.CommonKey;
using Melrorix.StartUp.Views.MaterialStyle.ListComponent;
using Melrorix.StartUp.Views.PicSet;
using Melrorix.StartUp.Views.PicText;
using Melrorix.StartUp.Views.SingleImage;
using Melrorix.StartUp.Views.Subchain;
using Melrorix.Windows;
using RENNOTIA.Model;
using System.Collections.Generic;
using RENNOTIA.Model.MelrorixEnum;
using System.Linq;
using Melrorix.StartUp.Models;

namespace Melrorix.StartUp.Views.Search
{
    public class SubTabIdeaAssemblyViewModel : BaseViewModel, ISingleInstance
    {
        #region [ Private Fields ]
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds the screen currently shown. It stays null after construction until a tab is
        /// selected, because the constructor sets no content.
        /// </summary>
        private Screen _contentViewModel;
        private Views.Subchain.ListViewModel _subchainViewModel;
        private ListComponentViewModel _mobileCrownListViewModel;
        private CommonKeyViewModel _mobileCrownCommonKeyViewModel;
        private Views.SingleImage.ListViewModel _singleImageViewModel;
        private Views.PicText.ListViewModel _picTextViewModel;
        private Views.PicSet.ListViewModel _picSetViewModel;
        private Views.BigImage.ListViewModel _bigImageViewModel;
        /// <summary>
        /// These are the backing fields for the seven tab buttons created in the constructor; the
        /// same instances are also held by EditTabs, in the order listed there.
        /// </summary>
        private EditTabButton _tabSubchainViewModel;
        private EditTabButton _tabListComponent;
        private EditTabButton _tabCommonKey;
        private EditTabButton _tabSingleImage;
        private EditTabButton _tabPicText;
        private EditTabButton _tabPicSet;
        private EditTabButton _tabBigImage;
        #endregion

        #region [ Public Properties ]
        /// <summary>
        /// 选项卡
        /// </summary>
        private EditTabItem _selectIndex = EditTabItem.MobileCrown;

        public EditTabItem SelectedIndex
        {
            get { return _selectIndex; }
            set
            {
                _selectIndex = value;
                // The value must match the TabItem of a button in EditTabs, since First throws
                // InvalidOperationException when nothing matches. The button is marked checked
                // before the content is swapped.
                EditTabs.First(m => m.TabItem == _selectIndex).IsChecked = true;
                SetTabContent(_selectIndex);
            }
        }
        /// <summary>
        /// 子链.
        /// </summary>
        public Views.Subchain.ListViewModel SubchainViewModel
        {
            get
            {
                // The null-coalescing assignment resolves the screen from IoC only on first access
                // and keeps it in the field, so returning to a tab shows the same instance with
                // its state intact. The other screen getters follow the same pattern.
                _subchainViewModel = _subchainViewModel ?? IoC.Get<Views.Subchain.ListViewModel>();
                return _subchainViewModel;
            }
        }
        /// <summary>
        /// 单图创意.
        /// </summary>
        public Views.SingleImage.ListViewModel SingleImageViewModel
        {
            get
            {
                _singleImageViewModel = _singleImageViewModel ?? IoC.Get<Views.SingleImage.ListViewModel>();
                return _singleImageViewModel;
            }
        }
        /// <summary>
        /// 文本创意.
        /// </summary>
        public Views.PicText.ListViewModel PicTextViewModel
        {
            get
            {
                _picTextViewModel = _picTextViewModel ?? IoC.Get<Views.PicText.ListViewModel>();
                return _picTextViewModel;
            }
        }
        /// <summary>
        /// 组图创意.
        /// </summary>
        public Views.PicSet.ListViewModel PicSetViewModel
        {
            get
            {
                _picSetViewModel = _picSetViewModel ?? IoC.Get<Views.PicSet.ListViewModel>();
                return _picSetViewModel;
            }

        }
        /// <summary>
        /// 大图创意.
        /// </summary>
        public Views.BigImage.ListViewModel BigImageViewModel
        {
            get
            {
                _bigImageViewModel = _bigImageViewModel ?? IoC.Get<Views.BigImage.ListViewModel>();
                return _bigImageViewModel;
            }
        }
        /// <summary>
        /// 选项卡集合.
        /// </summary>
        public List<EditTabButton> EditTabs { get; set; }
        /// <summary>
        /// 子链.
        /// </summary>
        public EditTabButton TabSubchain
        {
            get { return _tabSubchainViewModel; }
            set { _tabSubchainViewModel = value; }
        }
        /// <summary>
        /// 单图创意.
        /// </summary>
        public EditTabButton TabSingleImage
        {
            get { return _tabSingleImage; }
            set { _tabSingleImage = value; }
        }
        /// <summary>
        /// 文本创意.
        /// </summary>
        public EditTabButton TabPicText
        {
            get { return _tabPicText; }
            set { _tabPicText = value; }
        }
        /// <summary>
        /// 组图创意.
        /// </summary>
        public EditTabButton TabPicSet
        {
            get { return _tabPicSet; }
            set { _tabPicSet = value; }
        }
        /// <summary>
        /// 移动皇冠.
        /// </summary>
        public ListComponentViewModel ListComponentViewModel
        {
            get
            {
                _mobileCrownListViewModel = _mobileCrownListViewModel ?? IoC.Get<ListComponentViewModel>();
                return _mobileCrownListViewModel;
            }
        }
        /// <summary>
        /// 通用词.
        /// </summary>
        public CommonKeyViewModel CommonKeyViewModel
        {
            get
            {
                _mobileCrownCommonKeyViewModel = _mobileCrownCommonKeyViewModel ?? IoC.Get<CommonKeyViewModel>();
                return _mobileCrownCommonKeyViewModel;
            }
        }
        /// <summary>
        /// 移动皇冠.
        /// </summary>
        public EditTabButton TabListComponent
        {
            get { return _tabListComponent; }
            set
            {
                _tabListComponent = value;
                // This setter, and those of TabCommonKey and TabBigImage, raise a change
                // notification for ContentViewModel rather than for the tab button property.
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        /// <summary>
        /// 通用词.
        /// </summary>
        public EditTabButton TabCommonKey
        {
            get { return _tabCommonKey; }
            set
            {
                _tabCommonKey = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        /// <summary>
        /// 大图创意.
        /// </summary>
        public EditTabButton TabBigImage
        {
            get { return _tabBigImage; }
            set
            {
                _tabBigImage = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        /// <summary>
        /// 当前内容。
        /// </summary>
        public Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                // Raises the change notification so bindings on ContentViewModel pick up each
                // screen that SetTabContent assigns.
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// The event aggregator is supplied by the container. The constructor builds the seven
        /// buttons but selects no content.
        /// </summary>
        public SubTabIdeaAssemblyViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // Only the Subchain button receives true as the third constructor argument. The list
            // below fixes the lookup order: First, in SelectedIndex and SwitchToTab, returns the
            // earliest matching button.
            TabSubchain = new EditTabButton(EditTabItem.Subchain, "子链", true);
            TabListComponent = new EditTabButton(EditTabItem.ListComponent, "列表", false);
            TabCommonKey = new EditTabButton(EditTabItem.CommonKey, "通用词", false);
            TabSingleImage = new EditTabButton(EditTabItem.SingleImage, "单图", false);
            TabPicText = new EditTabButton(EditTabItem.PicText, "图文", false);
            TabPicSet = new EditTabButton(EditTabItem.PicSet, "图集", false);
            TabBigImage = new EditTabButton(EditTabItem.BigImage, "大图", false);
            EditTabs = new List<EditTabButton> { TabSubchain, TabListComponent, TabCommonKey, TabSingleImage, TabPicText, TabPicSet, TabBigImage };
        }
        #endregion

        #region [ Override Methods ]
        /// <summary>
        /// Called when a view is attached.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="context">The context value.</param>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// 切换选项卡
        /// </summary>
        /// <param name="tabName"></param>
        public void SwitchToTab(string tabName)
        {
            // tabName is matched against each button's Name; with no match First throws, and with
            // duplicates the earliest button in EditTabs wins. _selectIndex is written directly,
            // bypassing the SelectedIndex setter, so the lookup and the IsChecked update are not
            // repeated.
            var model = EditTabs.First(m => m.Name == tabName);
            model.IsChecked = true;
            _selectIndex = model.TabItem;
            SetTabContent(model.TabItem);
        }
        /// <summary>
        /// 设置选项卡内容视图.
        /// </summary>
        /// <param name="editType">编辑项卡.</param>
        private void SetTabContent(EditTabItem editType)
        {
            // The chosen tab is stored globally before the content changes, so code reading
            // MyApplication.GetEditTabItem sees the tab being shown.
            MyApplication.GetEditTabItem = editType;
            switch (editType)
            {
                case EditTabItem.Subchain:
                    ContentViewModel = SubchainViewModel;
                    break;
                case EditTabItem.CommonKey:
                    ContentViewModel = CommonKeyViewModel;
                    break;
                case EditTabItem.ListComponent:
                    ContentViewModel = ListComponentViewModel;
                    break;
                case EditTabItem.SingleImage:
                    ContentViewModel = SingleImageViewModel;
                    break;
                case EditTabItem.PicText:
                    ContentViewModel = PicTextViewModel;
                    break;
                case EditTabItem.PicSet:
                    ContentViewModel = PicSetViewModel;
                    break;
                case EditTabItem.BigImage:
                    ContentViewModel = BigImageViewModel;
                    break;
                // Any tab without its own case, such as MobileCrown, shows the Subchain screen.
                default:
                    ContentViewModel = SubchainViewModel;
                    break;
            }
            // Loading(true) is called after every switch, including a switch to the tab already
            // shown.
            MyApplication.Loading(true);
        }
        #endregion
    }
}
