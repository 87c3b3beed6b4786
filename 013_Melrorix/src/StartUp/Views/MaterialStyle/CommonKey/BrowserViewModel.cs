/*
 * Holds the text and visibility of four sub-chain labels, plus one shared label width, for a bound
 * view. Every property setter calls NotifyOfPropertyChange. When a view attaches, Init fills all
 * four labels with default text, shows them and sets the width to 75. ShowSubchain replaces that
 * state: it collapses all four labels, counts the non-empty names, splits a width of 300 among
 * them, and shows only the slots whose names are non-empty. If all four names are null or empty,
 * it calls Init instead.
 */
using System.Windows;
using Melrorix.StartUp.Interfaces;

namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey
{
    public class BrowserViewModel : BaseViewModel, ISingleInstance
    {
        /// <summary>
        /// Each setter calls NotifyOfPropertyChange without comparing against the old value, so
        /// every assignment produces a notification, even one that repeats the current value.
        /// </summary>
        public string ShortChain1 { get { return _shortChain1; } set { _shortChain1 = value; NotifyOfPropertyChange(() => ShortChain1); } }
        public string ShortChain2 { get { return _shortChain2; } set { _shortChain2 = value; NotifyOfPropertyChange(() => ShortChain2); } }
        public string ShortChain3 { get { return _shortChain3; } set { _shortChain3 = value; NotifyOfPropertyChange(() => ShortChain3); } }
        public string ShortChain4 { get { return _shortChain4; } set { _shortChain4 = value; NotifyOfPropertyChange(() => ShortChain4); } }

        public Visibility ShortChain1Visibility { get { return _shortChain1Visibility; } set { _shortChain1Visibility = value; NotifyOfPropertyChange(() => ShortChain1Visibility); } }
        public Visibility ShortChain2Visibility { get { return _shortChain2Visibility; } set { _shortChain2Visibility = value; NotifyOfPropertyChange(() => ShortChain2Visibility); } }
        public Visibility ShortChain3Visibility { get { return _shortChain3Visibility; } set { _shortChain3Visibility = value; NotifyOfPropertyChange(() => ShortChain3Visibility); } }
        public Visibility ShortChain4Visibility { get { return _shortChain4Visibility; } set { _shortChain4Visibility = value; NotifyOfPropertyChange(() => ShortChain4Visibility); } }

        /// <summary>
        /// Width given to each visible label. Init sets 75, which equals 300 split over four slots,
        /// so Init and ShowSubchain with four names produce the same width.
        /// </summary>
        public int ChainWidth { get { return _chainWidth; } set { _chainWidth = value; NotifyOfPropertyChange(() => ChainWidth); } }

        private string _shortChain1 = string.Empty;
        private string _shortChain2 = string.Empty;
        private string _shortChain3 = string.Empty;
        private string _shortChain4 = string.Empty;

        /// <summary>
        /// These start at Visibility's default value, Visible, until Init or ShowSubchain assigns
        /// them.
        /// </summary>
        private Visibility _shortChain1Visibility;
        private Visibility _shortChain2Visibility;
        private Visibility _shortChain3Visibility;
        private Visibility _shortChain4Visibility;

        private int _chainWidth;

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Init runs after the base handling each time a view attaches, so labels set earlier
            // through ShowSubchain are reset to their defaults.
            Init();
        }

        public void Init()
        {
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

        public void ShowSubchain(string name1, string name2, string name3, string name4)
        {
            // The all-empty check below runs before the division by shownCount, so the division
            // only ever sees a count of at least one.
            var shownCount = 0;

            //如果传入四个空参则默认返回Init效果
            if (CheckName(name1, name2, name3, name4))
            {
                Init();
                return;
            }

            //先统一设置成不可见
            ShortChain1Visibility = Visibility.Collapsed;
            ShortChain2Visibility = Visibility.Collapsed;
            ShortChain3Visibility = Visibility.Collapsed;
            ShortChain4Visibility = Visibility.Collapsed;

            //统计要展示的快捷键数量
            if (!string.IsNullOrEmpty(name1))
            {
                shownCount++;
            }
            if (!string.IsNullOrEmpty(name2))
            {
                shownCount++;
            }
            if (!string.IsNullOrEmpty(name3))
            {
                shownCount++;
            }
            if (!string.IsNullOrEmpty(name4))
            {
                // Here shownCount is between one and four. With names for slots 1 and 3 only, it
                // is 2, so the width becomes 300 / 2 = 150. Three names give 100, and one name
                // gives 300.
                shownCount++;
            }

            //根据数量调整窗体宽度
            ChainWidth = 300 / shownCount;

            //进行展示
            if (!string.IsNullOrEmpty(name1))
            {
                // A slot whose name is empty stays collapsed but keeps its previous text, because
                // only non-empty names overwrite ShortChain1 to ShortChain4.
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
        /// Returns true only when all four names are null or empty. A whitespace-only name counts
        /// as present, so it is counted and shown.
        /// </summary>
        private static bool CheckName(string name1, string name2, string name3, string name4)
        {
            return string.IsNullOrEmpty(name1) && string.IsNullOrEmpty(name2) && string.IsNullOrEmpty(name3) && string.IsNullOrEmpty(name4);
        }
    }
}
