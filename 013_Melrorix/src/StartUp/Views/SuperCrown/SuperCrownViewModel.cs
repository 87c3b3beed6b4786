/*
 * Switches the editing area between four child view models, for PC and mobile keywords and ideas.
 * Four EditTabButton objects are built in the constructor and gathered in EditTabs. A selection
 * comes in through the SelectedIndex setter or through SwitchToTab. Either path checks the
 * matching button and calls SetTabContent. SetTabContent records the choice on MyApplication,
 * points ContentViewModel at the matching child, and then calls MyApplication.Loading(false). Each
 * child view model is resolved from the IoC container on first use and cached in a field, so
 * returning to a tab shows the same instance.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using System.Linq;
using RENNOTIA.Model;
using System.Collections.Generic;

namespace Melrorix.StartUp.Views.SuperCrown
{
    public class SuperCrownViewModel : BaseViewModel, ISingleInstance
    {
        #region 私有变量
        /// <summary>
        /// Starts as EditTabItem.KeyWord, which none of the four constructor-built buttons carries.
        /// ContentViewModel stays null until SelectedIndex or SwitchToTab is used.
        /// </summary>
        private EditTabItem _selectIndex = EditTabItem.KeyWord;
        #endregion

        #region 公共变量


        private IEventAggregator _eventAggregator;

        /// <summary>
        /// The setter stores the value before looking up the button. If no button in EditTabs has
        /// that TabItem, First throws InvalidOperationException after _selectIndex has already
        /// changed. No change notification is raised for SelectedIndex itself.
        /// </summary>
        public EditTabItem SelectedIndex
        {
            get
            {
                return _selectIndex;
            }
            set
            {
                _selectIndex = value;
                    EditTabs.First(m => m.TabItem == _selectIndex).IsChecked = true;
                SetTabContent(_selectIndex);

            }
        }

        private Screen _contentViewModel;
        private PcSuperCrownKeyWordViewModel _pcSuperCrownKeyWordViewModel;
        private MobileSuperCrownKeyWordViewModel _mobileSuperCrownKeyWordViewModel;
        private PcSuperCrownIdeaViewModel _pcSuperCrownIdeaViewModel;
        private MobileSuperCrownIdeaViewModel _mobileSuperCrownIdeaViewModel;
        private EditTabButton _tabPcSuperCrownKeyWord;
        private EditTabButton _tabMobileSuperCrownKeyWord;
        private EditTabButton _tabPcSuperCrownIdea;
        private EditTabButton _tabMobileSuperCrownIdea;

        /// <summary>
        /// Resolved from the IoC container on first read and then cached, so every later switch to
        /// this tab reuses the same instance. The three getters below follow the same pattern.
        /// </summary>
        public PcSuperCrownKeyWordViewModel PcSuperCrownKeyWordViewModel
        {
            get
            {
                if (_pcSuperCrownKeyWordViewModel == null)
                    _pcSuperCrownKeyWordViewModel = IoC.Get<PcSuperCrownKeyWordViewModel>();
                return _pcSuperCrownKeyWordViewModel;
            }
        }

        public MobileSuperCrownKeyWordViewModel MobileSuperCrownKeyWordViewModel
        {
            get
            {
                if (_mobileSuperCrownKeyWordViewModel == null)
                    _mobileSuperCrownKeyWordViewModel = IoC.Get<MobileSuperCrownKeyWordViewModel>();
                return _mobileSuperCrownKeyWordViewModel;
            }
        }


        public PcSuperCrownIdeaViewModel PcSuperCrownIdeaViewModel
        {
            get
            {
                if (_pcSuperCrownIdeaViewModel == null)
                    _pcSuperCrownIdeaViewModel = IoC.Get<PcSuperCrownIdeaViewModel>();
                return _pcSuperCrownIdeaViewModel;
            }
        }

        public MobileSuperCrownIdeaViewModel MobileSuperCrownIdeaViewModel
        {
            get
            {
                if (_mobileSuperCrownIdeaViewModel == null)
                    _mobileSuperCrownIdeaViewModel = IoC.Get<MobileSuperCrownIdeaViewModel>();
                return _mobileSuperCrownIdeaViewModel;
            }
        }

        /// <summary>
        /// 按钮栏
        /// </summary>
        public List<EditTabButton> EditTabs { get; set; }

        /// <summary>
        /// (PC)关键词编辑
        /// </summary>
        public EditTabButton TabPcSuperCrownkeyword
        {
            get { return _tabPcSuperCrownKeyWord; }
            set
            {
                _tabPcSuperCrownKeyWord = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        /// <summary>
        /// (Mobile)关键词编辑
        /// </summary>
        public EditTabButton TabMobileSuperCrownkeyword
        {
            get { return _tabMobileSuperCrownKeyWord; }
            set
            {
                _tabMobileSuperCrownKeyWord = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        /// <summary>
        /// (PC)创意编辑
        /// </summary>
        public EditTabButton TabPcSuperCrownidea
        {
            get { return _tabPcSuperCrownIdea; }
            set
            {
                _tabPcSuperCrownIdea = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        /// <summary>
        /// (Mobile)创意编辑
        /// </summary>
        public EditTabButton TabMobileSuperCrownidea
        {
            get { return _tabMobileSuperCrownIdea; }
            set
            {
                _tabMobileSuperCrownIdea = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        /// <summary>
        /// 编辑区内容
        /// </summary>
        public Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        #endregion
        #region 构造函数

        public SuperCrownViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            // The buttons are assigned through their property setters, so each assignment raises a
            // ContentViewModel change even though no content has been set yet. Only the first
            // button gets true as its third argument.
            TabPcSuperCrownkeyword = new EditTabButton(EditTabItem.PcCrownKeyWord, "计算机超级皇冠关键词", true);
            TabMobileSuperCrownkeyword = new EditTabButton(EditTabItem.MobileCrownKeyWord, "移动超级皇冠关键词", false);
            TabPcSuperCrownidea = new EditTabButton(EditTabItem.PcCrownIdea, "计算机超级皇冠创意", false);
            TabMobileSuperCrownidea = new EditTabButton(EditTabItem.MobileCrownIdea, "移动超级皇冠创意", false);

            // The list holds the same instances as the four tab properties, so checking a button
            // found through EditTabs changes the one exposed by its property.
            EditTabs = new List<EditTabButton>()
            {
                TabPcSuperCrownkeyword, 
                TabMobileSuperCrownkeyword, 
                TabPcSuperCrownidea, 
                TabMobileSuperCrownidea
            };
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }
        #endregion
        #region 公共方法

        /// <summary>
        /// 切换Tab
        /// </summary>
        /// <param name="tabName"></param>
        public void SwitchToTab(string tabName)
        {
            // Matches on Name exactly. If no button matches, First throws
            // InvalidOperationException before any state is touched.
            var tab = EditTabs.First(m => m.Name == tabName);

            tab.IsChecked = true;
            // Writes the backing field instead of SelectedIndex. This skips the setter's second
            // lookup and a duplicate SetTabContent call, and no SelectedIndex change is announced.
            _selectIndex = tab.TabItem;
            SetTabContent(tab.TabItem);
        }

        #endregion

        /// <summary>
        /// 判断应该切换的Content
        /// </summary>
        /// <param name="editType"></param>
        private void SetTabContent(EditTabItem editType)
        {
            // The chosen tab is stored globally on MyApplication before the content swap,
            // including for values that fall to the default branch.
            MyApplication.GetEditTabItem = editType;
            switch (editType)
            {
                case EditTabItem.PcCrownKeyWord:
                    ContentViewModel = this.PcSuperCrownKeyWordViewModel;
                    break;
                case EditTabItem.MobileCrownKeyWord:
                    ContentViewModel = this.MobileSuperCrownKeyWordViewModel;
                    break;
                case EditTabItem.PcCrownIdea:
                    ContentViewModel = this.PcSuperCrownIdeaViewModel;
                    break;
                case EditTabItem.MobileCrownIdea:
                    ContentViewModel = this.MobileSuperCrownIdeaViewModel;
                    break;
                // Any value other than the four tab values falls back to the PC keyword editor.
                // For example, SetTabContent(EditTabItem.KeyWord) shows
                // PcSuperCrownKeyWordViewModel.
                default:
                    ContentViewModel = this.PcSuperCrownKeyWordViewModel;
                    break;
            }
            // Runs after every branch, so each switch ends by calling Loading(false).
            MyApplication.Loading(false);
        }
    }
}
