/*
 * Maintains the strip of filter tags shown above a search list and keeps it in step with the
 * search state in MyApplication.C_SearchPromotion. The constructor puts a close-all item into
 * TabSearchItems. New tags are inserted just before the last item, and removals skip the close-all
 * item, so Count > 1 means at least one real tag, and SetVisibility uses that test to show or
 * collapse the strip. Three reserved names (SEARCH_TIP, SEARCH_CI_TIP, SearchIncrement) are
 * managed through the SearchCondition, SearchText and SearchMergeState properties. Other tags come
 * from UpdateFilters. Closing a non-reserved tag, or the close-all item, raises CloseLabel so the
 * owner can react.
 */
using Caliburn.Micro;
using Melrorix.Controls;
using Melrorix.Language;
using Melrorix.Present;
using static Melrorix.StartUp.Controls.MessageDialog;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.TabSearch;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using Melrorix.Windows;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using DataTable = System.Data.DataTable;
using UserControl = System.Windows.Controls.UserControl;

namespace Melrorix.StartUp.Views.TabSearch
{
    /// <summary>
    /// 搜索列表ViewModel(顶部筛选标签)
    /// </summary>
    public class TabSearchListViewModel : BaseViewModel
    {
        /// <summary>
        /// Reserved tag names are compared against TabSearchItemModel.Name, so changing a string
        /// changes which tag each property finds.
        /// </summary>
        private const string SEARCH_TIP = "筛选条件";//排除筛选标签
        private const string SEARCH_CI_TIP = "搜索词";//排除筛选标签
        /// <summary>
        /// The condition value that means "no condition", so assigning it removes the condition tag
        /// instead of showing it.
        /// </summary>
        private const string ALL_TIP = "全部物料";
        private const string SearchIncrement = "最近更新";

        /// <summary>
        /// Sender is the WPF button whose DataContext is the clicked tag. Anything else, or an
        /// empty collection, does nothing.
        /// </summary>
        public void BtnCloseItemClick(object sender)
        {
            if (TabSearchItems.Count > 0)
            {
                var item = ((sender as System.Windows.Controls.Button)?.DataContext) as TabSearchItemModel;
                if (item != null)
                {
                    // Close-all only raises CloseLabel with true. It removes nothing itself and
                    // leaves clearing to the handler.
                    if (item.IsCloseAll)
                    {
                        //全部关闭
                        CloseLabel?.Invoke(sender, new SearchListCloseEventArgs(true, item.Name));
                        return;
                    }

                    var commonArg = new MyCommonArgs();
                    commonArg.Obj = item.Name;
                    //移除按钮
                    RemoveControl(item.Name);

                    // For the reserved tags the tag is removed first and then the matching search
                    // state is reset. The search-text and increment branches also call
                    // MyApplication.Loading(false), but the condition branch does not.
                    if (item.Name == SEARCH_TIP)
                    {
                        RemoveSearchConditionButton();
                        MyApplication.C_SearchPromotion.SearchCondition = ALL_TIP;
                    }
                    else if (item.Name == SEARCH_CI_TIP)
                    {
                        MyApplication.C_SearchPromotion.SearchText = string.Empty;

                        RemoveSearchTextButton();
                        //load
                        MyApplication.Loading(false);
                    }
                    else if (item.Name == SearchIncrement)
                    {
                        MyApplication.C_SearchPromotion.SearchMergeState = string.Empty;
                        RemoveSearchIncrementButton();
                        //load
                        MyApplication.Loading(false);
                    }
                    else if (item.Name != SEARCH_TIP &&
                        item.Name != SEARCH_CI_TIP &&
                        item.Name != SearchIncrement)
                    {
                        //关闭
                        CloseLabel?.Invoke(sender, new SearchListCloseEventArgs(false, item.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Adds or updates one tag per dictionary entry, keyed by name, inserting new tags before
        /// the close-all item. Unlike UpdateControl, it applies no limit on the number of tags.
        /// </summary>
        public void UpdateFilters(Dictionary<string, string> nameValueDic)
        {
            foreach (var kvp in nameValueDic)
            {
                if (TabSearchItems.Any(m => m.Name == kvp.Key))
                {
                    TabSearchItems.First(m => m.Name == kvp.Key).Text = kvp.Value;
                }
                else
                {
                    var item = new TabSearchItemModel()
                    {
                        Name = kvp.Key,
                        Text = kvp.Value
                    };
                    TabSearchItems.Insert(TabSearchItems.Count -1, item);
                }
            }
            
            SetVisibility();

        }
        public void RemoveControl(string name)
        {
            // The matches are copied with ToArray before any are removed, so the collection is not
            // modified while it is being queried. The close-all item is excluded so it always
            // stays last.
            var removeItems = TabSearchItems.Where(m => m.Name == name && !m.IsCloseAll).ToArray();
            for (int i = removeItems.Length - 1; i >= 0; i--)
            {
                var removeItem = removeItems[i];
                TabSearchItems.Remove(removeItem);
            }
            SetVisibility();
        }


        public void ClearFilters()
        {
            // Removes every tag except close-all, leaving Count at 1 so SetVisibility collapses
            // the strip.
            var itemsExceptCloseButton = TabSearchItems.Where(m => !m.IsCloseAll).ToArray();
            for (int i = itemsExceptCloseButton.Length - 1; i >= 0; i--)
            {
                var item = itemsExceptCloseButton[i];
                TabSearchItems.Remove(item);
            }
            SetVisibility();
        }


        public void ClearUi()
        {
            ClearFilters();

            // IsOnlyResetText is set before the two reset calls below, so they run with it already
            // true. The tags themselves were removed by ClearFilters above.
            MyApplication.C_SearchPromotion.IsOnlyResetText = true;

            RemoveSearchConditionButton();
            RemoveSearchTextButton();

            MyApplication.C_SearchPromotion.SearchCondition = ALL_TIP;
            MyApplication.C_SearchPromotion.SearchText = string.Empty;
        }

        private Visibility visibility;

        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
        }

        public BindableCollection<TabSearchItemModel> TabSearchItems { get; set; }

        /// <summary>
        /// Returns the text of the first tag named SEARCH_TIP, or empty if there is none. Setting
        /// ALL_TIP removes the tag; any other value adds or updates it through UpdateControl, whose
        /// false result is ignored here.
        /// </summary>
        public string SearchCondition
        {
            get
            {
                if (TabSearchItems.Count == 0)
                {
                    return string.Empty;
                }
                foreach (var item in TabSearchItems)
                {
                    if (item.Name == SEARCH_TIP)
                    {
                        return item.Text;
                    }
                }
                return string.Empty;

            }
            set
            {
                if (value != ALL_TIP)
                {
                    UpdateControl(SEARCH_TIP, value.ToString());
                }
                else
                {
                    RemoveControl(SEARCH_TIP);
                }
            }
        }

        /// <summary>
        /// Same as SearchCondition for the search-text tag, except that null or empty removes the
        /// tag.
        /// </summary>
        public string SearchText
        {
            get
            {
                if (TabSearchItems.Count == 0)
                {
                    return string.Empty;
                }
                foreach (var item in TabSearchItems)
                {
                    if (item.Name == SEARCH_CI_TIP)
                    {
                        return item.Text;
                    }
                }
                return string.Empty;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    UpdateControl(SEARCH_CI_TIP, value.ToString());
                }
                else
                {
                    RemoveControl(SEARCH_CI_TIP);
                }
            }
        }

        /// <summary>
        /// Same as SearchText for the recent-update tag. This tag counts toward TabCount.
        /// </summary>
        public string SearchMergeState
        {
            get
            {
                if (TabSearchItems.Count == 0)
                {
                    return string.Empty;
                }
                foreach (var item in TabSearchItems)
                {
                    if (item.Name == SearchIncrement)
                    {
                        return item.Text;
                    }
                }
                return string.Empty;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    UpdateControl(SearchIncrement, value);
                }
                else
                {
                    RemoveControl(SearchIncrement);
                }
            }
        }

        /// <summary>
        /// Counts every item whose name is neither SEARCH_TIP nor SEARCH_CI_TIP. That includes
        /// SearchIncrement tags and the close-all item, which is created without setting Name.
        /// </summary>
        public int TabCount
        {
            get
            {
                int tabCount = 0;
                foreach (var item in TabSearchItems)
                {
                    if (item.Name != SEARCH_CI_TIP && item.Name != SEARCH_TIP)
                    {
                        tabCount += 1;
                    }
                }
                return tabCount;
            }
        }

        /// <summary>
        /// The close-all item is added first, so later inserts at Count - 1 always land before it.
        /// The strip starts collapsed.
        /// </summary>
        public TabSearchListViewModel()
        {
            TabSearchItems = new BindableCollection<TabSearchItemModel>();
            var closeItem = new TabSearchItemModel() { IsCloseAll = true };
            TabSearchItems.Add(closeItem);
            Visibility = Visibility.Collapsed;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

        }

        public delegate void SearchListCloseEventHandler(object sender, SearchListCloseEventArgs e);

        public event SearchListCloseEventHandler CloseLabel;

        /// <summary>
        /// Raises CloseLabel as a close-all, with an empty name.
        /// </summary>
        private void TabSearchListControl_Close(object sender, EventArgs e)
        {
            CloseLabel?.Invoke(sender, new SearchListCloseEventArgs(true, string.Empty));
        }

        /// <summary>
        /// 不存在则add
        /// </summary>
        private bool UpdateControl(string name, string text)
        {
            // Adding a new ordinary tag is refused once TabCount reaches 6. With the close-all
            // item plus five other counted tags, a sixth name shows FilterMoreTip and returns
            // false. Updating an existing tag, or adding one of the two search tags, still goes
            // through.
            if (TabCount >= 6 && name != SEARCH_CI_TIP && name != SEARCH_TIP && 
                !TabSearchItems.Any(m => m.Name == name))
            {
                var moreTip = new FilterMoreTip();
                moreTip.ShowDialog();
                SetVisibility();
                return false;

            }
            else
            {
                //add 修改状态
                if (TabSearchItems.Any(m => m.Name == name))
                {
                    TabSearchItems.First(m => m.Name == name).Text = text;
                }
                else
                {
                    var item = new TabSearchItemModel()
                    {
                        Name = name,
                        Text = text
                    };

                    TabSearchItems.Insert(TabSearchItems.Count - 1, item);
                }

                SetVisibility();
                return true;
            }
        }

        private void SetVisibility()
        {
            // Count > 1 means a real tag exists beside the close-all item. Refresh re-notifies
            // bound views, so a text change on an existing item is redrawn as well.
            this.Visibility = TabSearchItems.Count > 1 ? Visibility.Visible : Visibility.Collapsed;
            TabSearchItems.Refresh();
        }

        private void RemoveSearchConditionButton()
        {
            // Resets the condition combo box to SearchCondition_ALL.
            MyApplication.C_SearchPromotion.SetCommboBoxSelected(SearchConType.SearchCondition_ALL);
        }

        private void RemoveSearchTextButton()
        {
            // The sender and EventArgs are placeholders so an event-handler-shaped reset method
            // can be called directly.
            MyApplication.C_SearchPromotion.ResetSearchText(new object(), new EventArgs());
        }

        private void RemoveSearchIncrementButton()
        {
            MyApplication.C_SearchPromotion.ResetSearchIncrementState(new object(), new EventArgs());
        }
    }
}
