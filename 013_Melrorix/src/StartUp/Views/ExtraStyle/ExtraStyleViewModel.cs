/*
 * Hosts the three tabs built in the constructor and swaps the view model exposed as
 * ContentViewModel when one is chosen. A selection arrives either through the SelectedIndex
 * setter, matched by TabItem, or through SwitchToTab, matched by Name. Both paths check the chosen
 * EditTabButton and call SetTabContent. SetTabContent records the choice in
 * MyApplication.GetEditTabItem, assigns the child view model and then calls
 * MyApplication.Loading(false). Child view models are resolved from IoC on first use and kept in
 * fields, so returning to a tab shows the same instance.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Melrorix.StartUp.Interfaces;
using Screen = Caliburn.Micro.Screen;


namespace Melrorix.StartUp.Views.ExtraStyle
{
    public class ExtraStyleViewModel : BaseViewModel, ISingleInstance
    {
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Starts as NoAdvance, which matches none of the three tabs; the constructor selects
        /// nothing, so ContentViewModel stays null until a tab is selected.
        /// </summary>
        private EditTabItem _selectIndex = EditTabItem.NoAdvance;
        public EditTabItem SelectedIndex
        {
            get
            {
                return _selectIndex;
            }

            set
            {
                _selectIndex = value;
                // The value must match the TabItem of one of EditTabs. Otherwise First throws
                // InvalidOperationException, and _selectIndex has already been overwritten by
                // then.
                EditTabs.First(m => m.TabItem == _selectIndex).IsChecked = true;
                this.SetTabContent(_selectIndex);
            }
        }


        /// <summary>
        /// Holds the three tab buttons in constructor order; both selection paths search this list.
        /// </summary>
        public List<EditTabButton> EditTabs { get; set; }

        private Caliburn.Micro.Screen _contentViewModel;

        private ExtraIdeaViewModel _extraIdeaViewModel;
        private PcCrownListViewModel _pcCrownListViewModel;
        private PcCrownCommonKeyViewModel _pcCrownCommonKeyViewModel;
        private EditTabButton _tabExtraIdea;
        private EditTabButton _tabPcCrownList;
        private EditTabButton _tabPcCrownCommonKey;

        #region SelectMenu 

        public EditTabButton TabExtraidea
        {
            get
            {
                return _tabExtraIdea;
            }
            set
            {
                _tabExtraIdea = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        public EditTabButton TabPCCrownList
        {
            get
            {
                return _tabPcCrownList;
            }
            set
            {
                _tabPcCrownList = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        public EditTabButton TabPCCrownCommonKey
        {
            get
            {
                return _tabPcCrownCommonKey;
            }
            set
            {
                _tabPcCrownCommonKey = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        #endregion

        #region TabContent

        public Caliburn.Micro.Screen ContentViewModel
        {
            get
            {
                return _contentViewModel;
            }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        /// <summary>
        /// Resolved from IoC on first read and cached in the field, so later reads and tab switches
        /// reuse that object; the two properties below work the same way.
        /// </summary>
        public ExtraIdeaViewModel ExtraIdeaViewModel
        {
            get
            {
                if (_extraIdeaViewModel == null)
                {
                    _extraIdeaViewModel = IoC.Get<ExtraIdeaViewModel>();
                }
                return _extraIdeaViewModel;
            }
        }

        public PcCrownListViewModel PcCrownListViewModel
        {
            get
            {
                if (_pcCrownListViewModel == null)
                {
                    _pcCrownListViewModel = IoC.Get<PcCrownListViewModel>();
                }
                return _pcCrownListViewModel;
            }
        }

        public PcCrownCommonKeyViewModel PcCrownCommonKeyViewModel
        {
            get
            {
                if (_pcCrownCommonKeyViewModel == null)
                {
                    _pcCrownCommonKeyViewModel = IoC.Get<PcCrownCommonKeyViewModel>();
                }
                return _pcCrownCommonKeyViewModel;
            }
        }

        #endregion


        #region 方法

        public ExtraStyleViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            TabExtraidea = new EditTabButton(EditTabItem.ExtraIdea, "皇冠样式", true);
            TabPCCrownList = new EditTabButton(EditTabItem.PCCrownList, "计算机皇冠列表");
            TabPCCrownCommonKey = new EditTabButton(EditTabItem.PCCrownCommonKey, "计算机皇冠通用词");

            // Built from the properties just assigned, so the list holds the same button objects
            // that the Tab properties return.
            EditTabs = new List<EditTabButton>() { TabExtraidea, TabPCCrownList, TabPCCrownCommonKey };

            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public void SwitchToTab(string tabName)
        {
            // First throws if no tab has this Name. The backing field is written directly and the
            // setter's lookup by TabItem is skipped, but the outcome matches: the tab is checked
            // and its content shown.
            var item = EditTabs.First(m => m.Name == tabName);
            item.IsChecked = true;
            _selectIndex = item.TabItem;
            this.SetTabContent(item.TabItem);
        }

        private void SetTabContent(EditTabItem editType)
        {
            // The value is stored before the switch. An unmatched value such as NoAdvance is
            // therefore recorded as is, even though the default branch shows the ExtraIdea
            // content.
            MyApplication.GetEditTabItem = editType;
            switch (editType)
            {
                case EditTabItem.ExtraIdea:
                    this.ContentViewModel = this.ExtraIdeaViewModel;
                    break;
                case EditTabItem.PCCrownCommonKey:
                    this.ContentViewModel = this.PcCrownCommonKeyViewModel;
                    break;
                case EditTabItem.PCCrownList:
                    this.ContentViewModel = this.PcCrownListViewModel;
                    break;
                // Any value other than the three tab items, NoAdvance included, falls back to the
                // ExtraIdea view model.
                default:
                    this.ContentViewModel = this.ExtraIdeaViewModel;
                    break;
            }

            // Runs after every branch, once ContentViewModel has been replaced.
            MyApplication.Loading(false);
        }

        #endregion
    }
}
