/*
 * Holds the label, visibility flag and shared width for up to four sub-chain items, and each
 * setter raises a property change for binding. Init resets the items to four visible placeholder
 * labels, each 75 wide, and runs each time a view attaches. ShowSubchain shows only the non-empty
 * names passed in and splits a total width of 300 evenly among them. If all four names are empty,
 * it goes back to the Init defaults.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.StartUp.Models;
using System.Windows;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent
{
    public class BrowserViewModel : BaseViewModel, Interfaces.ISingleInstance
    {
        /// <summary>
        /// The labels stay empty until Init or ShowSubchain sets them.
        /// </summary>
        private string _shortChain1 = string.Empty;
        public string ShortChain1
        {
            get { return _shortChain1; }
            set
            {
                _shortChain1 = value;
                NotifyOfPropertyChange(() => ShortChain1);
            }
        }
        private string _shortChain2 = string.Empty;
        public string ShortChain2
        {
            get { return _shortChain2; }
            set
            {
                _shortChain2 = value;
                NotifyOfPropertyChange(() => ShortChain2);
            }
        }
        private string _shortChain3 = string.Empty;
        public string ShortChain3
        {
            get { return _shortChain3; }
            set
            {
                _shortChain3 = value;
                NotifyOfPropertyChange(() => ShortChain3);
            }
        }
        private string _shortChain4 = string.Empty;
        public string ShortChain4
        {
            get { return _shortChain4; }
            set
            {
                _shortChain4 = value;
                NotifyOfPropertyChange(() => ShortChain4);
            }
        }

        /// <summary>
        /// The default Visibility value is Visible, so before Init all four items count as shown.
        /// </summary>
        private Visibility _shortChain1Visibility;
        public Visibility ShortChain1Visibility
        {
            get { return _shortChain1Visibility; }
            set
            {
                _shortChain1Visibility = value;
                NotifyOfPropertyChange(() => ShortChain1Visibility);
            }
        }
        private Visibility _shortChain2Visibility;
        public Visibility ShortChain2Visibility
        {
            get { return _shortChain2Visibility; }
            set
            {
                _shortChain2Visibility = value;
                NotifyOfPropertyChange(() => ShortChain2Visibility);
            }
        }
        private Visibility _shortChain3Visibility;
        public Visibility ShortChain3Visibility
        {
            get { return _shortChain3Visibility; }
            set
            {
                _shortChain3Visibility = value;
                NotifyOfPropertyChange(() => ShortChain3Visibility);
            }
        }
        private Visibility _shortChain4Visibility;
        public Visibility ShortChain4Visibility
        {
            get { return _shortChain4Visibility; }
            set
            {
                _shortChain4Visibility = value;
                NotifyOfPropertyChange(() => ShortChain4Visibility);
            }
        }

        /// <summary>
        /// Width given to each visible item. It stays 0 until Init runs.
        /// </summary>
        private int _chainWidth;
        public int ChainWidth
        {
            get { return _chainWidth; }
            set
            {
                _chainWidth = value;
                NotifyOfPropertyChange(() => ChainWidth);
            }
        }

        /// <summary>
        /// Init runs on every attach, so any sub-chain layout set earlier by ShowSubchain is reset
        /// to the defaults.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            Init();
        }
        public void Init()
        {
            // The four defaults of 75 add up to 300, the total that ShowSubchain divides.
            ShortChain1 = "子链一";
            ShortChain2 = "子链二";
            ShortChain3 = "子链三";
            ShortChain4 = "子链四";
            ShortChain1Visibility = Visibility.Visible;
            ShortChain2Visibility = Visibility.Visible;
            ShortChain3Visibility = Visibility.Visible;
            ShortChain4Visibility = Visibility.Visible;
            ChainWidth = 75;
        }
        #region 展示子链情况
        /// <summary>
        /// For example, names ("a", "", "b", null) count as 2, so each item gets width 150, items 1
        /// and 3 show "a" and "b", and items 2 and 4 are collapsed while keeping their old labels.
        /// </summary>
        public void ShowSubchain(string name1, string name2, string name3, string name4)
        {
            int shownCount = 0;
            // This early return also keeps shownCount above zero for the division below.
            if (CheckName(name1, name2, name3, name4))
            {
                Init();
                return;
            }
            // Every item is collapsed first so that a slot left empty in this call does not stay
            // visible from an earlier call.
            ShortChain1Visibility = Visibility.Collapsed;
            ShortChain2Visibility = Visibility.Collapsed;
            ShortChain3Visibility = Visibility.Collapsed;
            ShortChain4Visibility = Visibility.Collapsed;
            if (!string.IsNullOrEmpty(name1))
                shownCount++;
            if (!string.IsNullOrEmpty(name2))
                shownCount++;
            if (!string.IsNullOrEmpty(name3))
                shownCount++;
            if (!string.IsNullOrEmpty(name4))
                shownCount++;

            // Integer division: 1 name gives 300, 2 give 150, 3 give 100 and 4 give 75.
            ChainWidth = 300/shownCount;
            // Only non-empty names replace a label, and each replaced item is shown again.
            if (!string.IsNullOrEmpty(name1))
            {
                ShortChain1 = name1;
                ShortChain1Visibility = Visibility.Visible;
            }
            if (!string.IsNullOrEmpty(name2))
            {
                ShortChain2 = name2;
                ShortChain2Visibility = Visibility.Visible;
            }
            if (!string.IsNullOrEmpty(name3))
            {
                ShortChain3 = name3;
                ShortChain3Visibility = Visibility.Visible;
            }
            if (!string.IsNullOrEmpty(name4))
            {
                ShortChain4 = name4;
                ShortChain4Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Returns true only when every one of the four names is null or empty.
        /// </summary>
        private static bool CheckName(string name1, string name2, string name3, string name4)
        {
            return string.IsNullOrEmpty(name1) && string.IsNullOrEmpty(name2) && string.IsNullOrEmpty(name3) && string.IsNullOrEmpty(name4);
        }
        #endregion
    }
}
