/*
 * Drives a preview of a short subchain style: four label slots, each with text and a Visibility,
 * plus one ChainWidth shared by all visible slots. Init, run on view attach, shows four
 * placeholder labels at width 75. ShowSubchain redraws the preview from a SubchainShortModel. A
 * single model shows only the first label at width 300. A group either keeps the four placeholders
 * or hands the names to GetNameNum, which shows the non-empty names and divides 300 evenly among
 * them.
 */
namespace Melrorix.StartUp.Views.Subchain
{
    using Caliburn.Micro;
    using Melrorix.StartUp.Interfaces;
    using System;
    using System.Windows;
    using Melrorix.StartUp.Core.Models.Subchain;

    public class ShortChainStyleBrowserViewModel : BaseViewModel,ISingleInstance
    {
        #region bindings

        /// <summary>
        /// Label text for each slot. The setters notify, so the preview updates on every
        /// assignment.
        /// </summary>
        private string _shortChain1 = string.Empty;
        private string _shortChain2 = string.Empty;
        private string _shortChain3 = string.Empty;
        private string _shortChain4 = string.Empty;

        public string ShortChain1
        {
            get { return _shortChain1; }
            set { _shortChain1 = value; NotifyOfPropertyChange(() => ShortChain1); }
        }

        public string ShortChain2
        {
            get { return _shortChain2; }
            set { _shortChain2 = value; NotifyOfPropertyChange(() => ShortChain2); }
        }

        public string ShortChain3
        {
            get { return _shortChain3; }
            set { _shortChain3 = value; NotifyOfPropertyChange(() => ShortChain3); }
        }

        public string ShortChain4
        {
            get { return _shortChain4; }
            set { _shortChain4 = value; NotifyOfPropertyChange(() => ShortChain4); }
        }

        #endregion

        #region Properties 子链名称Visibility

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

        #endregion

        #region Properties 子链显示宽度
        /// <summary>
        /// Width of each visible slot. In every case the code sets, the visible slot count times
        /// ChainWidth is 300 (4×75, 3×100, 2×150, 1×300).
        /// </summary>
        private int _chainWidth;
      
        public int ChainWidth
        {
            get { return _chainWidth; }
            set { _chainWidth = value; NotifyOfPropertyChange(() => ChainWidth); }
        }
        #endregion

        /// <summary>
        /// Init runs on every attach and resets the preview to its placeholder state.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            Init();
        }

        private void Init()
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

        public void ShowSubchain(SubchainShortModel model)
        {
            // All four visibilities are reset here, so an all-empty group shows every placeholder
            // even after an earlier GetNameNum call collapsed some of them.
            if (model.IsGroup == true)
            {
                #region 组合的样式

                ShortChain1Visibility = Visibility.Visible;
                ShortChain2Visibility = Visibility.Visible;
                ShortChain3Visibility = Visibility.Visible;
                ShortChain4Visibility = Visibility.Visible;
                // Width 75 matches the four visible placeholders. GetNameNum overrides it when
                // real names are present.
                ChainWidth = 75;

                string shortChain1 = model.ChainName1;
                string shortChain2 = model.ChainName2;
                string shortChain3 = model.ChainName3;
                string shortChain4 = model.ChainName4;

                int shortChainNum = 0;

                // Placeholders are used only when all four names are empty. Otherwise empty names
                // are hidden rather than replaced.
                if (CheckNameAllAreNull(shortChain1, shortChain2, shortChain3, shortChain4))
                {
                    ShortChain1 = "子链一";
                    ShortChain2 = "子链二";
                    ShortChain3 = "子链三";
                    ShortChain4 = "子链四";
                }
                else
                {
                    shortChainNum = GetNameNum(shortChain1, shortChain2, shortChain3, shortChain4, shortChainNum);
                }
                #endregion
            }
            else
            {
                #region 单列的样式

                // Single mode reads only ChainName1 and gives that one label the full width of
                // 300.
                ShortChain1Visibility = Visibility.Visible;
                ShortChain2Visibility = Visibility.Collapsed;
                ShortChain3Visibility = Visibility.Collapsed;
                ShortChain4Visibility = Visibility.Collapsed;
                ChainWidth = 300;

                string shortChain1 = model.ChainName1;

                if (String.IsNullOrEmpty(shortChain1))
                {
                    ShortChain1 = "子链一";
                }
                else
                {
                    ShortChain1 = shortChain1;
                }
                #endregion
            }
        }

        /// <summary>
        /// Null and empty are treated alike. A whitespace-only name counts as non-empty here and in
        /// GetNameNum.
        /// </summary>
        private static bool CheckNameAllAreNull(string name1, string name2, string name3, string name4)
        {
            return
                String.IsNullOrEmpty(name1) &&
                String.IsNullOrEmpty(name2) &&
                String.IsNullOrEmpty(name3) &&
                String.IsNullOrEmpty(name4);
        }

        /// <summary>
        /// Collapses every slot, counts the non-empty names starting from the passed nameNum, sets
        /// ChainWidth to 300 divided by that count, and then fills and shows only the non-empty
        /// slots. The caller passes 0 and calls this only after CheckNameAllAreNull returned false,
        /// so the count is 1 to 4 and the division is never by zero. Example: with names 1 and 3
        /// set, the count is 2, the width is 150 and slots 1 and 3 are visible, while slots 2 and 4
        /// keep their old text while collapsed.
        /// </summary>
        private int GetNameNum(string name1, string name2, string name3, string name4, int nameNum)
        {
            ShortChain1Visibility = Visibility.Collapsed;
            ShortChain2Visibility = Visibility.Collapsed;
            ShortChain3Visibility = Visibility.Collapsed;
            ShortChain4Visibility = Visibility.Collapsed;
            if (!String.IsNullOrEmpty(name1))
            {
                nameNum++;
            }
            if (!String.IsNullOrEmpty(name2))
            {
                nameNum++;
            }
            if (!String.IsNullOrEmpty(name3))
            {
                nameNum++;
            }
            if (!String.IsNullOrEmpty(name4))
            {
                nameNum++;
            }

            ChainWidth = 300 / nameNum;

            // Each name stays in its own numbered slot, and later names never move into an empty
            // earlier slot, so slot numbers in the preview match the model's ChainName numbers.
            if (!String.IsNullOrEmpty(name1))
            {
                ShortChain1 = name1;
                ShortChain1Visibility = Visibility.Visible;
            }
          
            if (!String.IsNullOrEmpty(name2))
            {
                ShortChain2 = name2;
                ShortChain2Visibility = Visibility.Visible;
            }
          
            if (!String.IsNullOrEmpty(name3))
            {
                ShortChain3 = name3;
                ShortChain3Visibility = Visibility.Visible;
            }

            if (!String.IsNullOrEmpty(name4))
            {
                ShortChain4 = name4;
                ShortChain4Visibility = Visibility.Visible;
            }
            // The returned count equals the number of slots left visible.
            return nameNum;
        }
    }
}
