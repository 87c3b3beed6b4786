/*
 * Drives a preview of a long subchain style with up to three slots, each bound as a name, a
 * content string and a Visibility. When the view attaches, Init fills every slot with placeholder
 * text and shows all three. ShowSubchain then redraws the preview from a SubchainLongModel: a
 * single model shows only the first slot, a group shows all three, and empty input falls back to
 * the placeholders. In the group case with data, SetChainNameAndContent decides slot by slot which
 * slots appear again.
 */
namespace Melrorix.StartUp.Views.Subchain
{
    using Caliburn.Micro;
    using Melrorix.StartUp.Interfaces;
    using System;
    using System.Windows;
    using Melrorix.StartUp.Core.Models.Subchain;

    public class LongChainStyleBrowserViewModel : BaseViewModel,ISingleInstance
    {
        #region bindings

        /// <summary>
        /// Backing text for the three slots. Each property setter raises change notification, so
        /// the bound view refreshes as soon as Init or ShowSubchain writes a value.
        /// </summary>
        string _chainName1 = string.Empty;
        string _chainContent1 = string.Empty;
        string _chainName2 = string.Empty;
        string _chainContent2 = string.Empty;
        string _chainName3 = string.Empty;
        string _chainContent3 = string.Empty;

        public string ChainName1
        {
            get { return _chainName1; }
            set { _chainName1 = value; NotifyOfPropertyChange(() => ChainName1); }
        }

        public string ChainContent1
        {
            get { return _chainContent1; }
            set { _chainContent1 = value; NotifyOfPropertyChange(() => ChainContent1); }
        }

        public string ChainName2
        {
            get { return _chainName2; }
            set { _chainName2 = value; NotifyOfPropertyChange(() => ChainName2); }
        }

        public string ChainContent2
        {
            get { return _chainContent2; }
            set { _chainContent2 = value; NotifyOfPropertyChange(() => ChainContent2); }
        }

        public string ChainName3
        {
            get { return _chainName3; }
            set { _chainName3 = value; NotifyOfPropertyChange(() => ChainName3); }
        }

        public string ChainContent3
        {
            get { return _chainContent3; }
            set { _chainContent3 = value; NotifyOfPropertyChange(() => ChainContent3); }
        }
        #endregion

        #region Chain Visibility
        /// <summary>
        /// The field default is Visibility.Visible. ShowSubchain switches between Visible and
        /// Collapsed rather than Hidden, so a collapsed slot also gives up its layout space.
        /// </summary>
        private Visibility _chain1Visibility;
        public Visibility Chain1Visibility
        {
            get { return _chain1Visibility; }
            set
            {
                _chain1Visibility = value;
                NotifyOfPropertyChange(() => this.Chain1Visibility);
            }
        }
        private Visibility _chain2Visibility;
        public Visibility Chain2Visibility
        {
            get { return _chain2Visibility; }
            set
            {
                _chain2Visibility = value;
                NotifyOfPropertyChange(() => this.Chain2Visibility);
            }
        }
        private Visibility _chain3Visibility;
        public Visibility Chain3Visibility
        {
            get { return _chain3Visibility; }
            set
            {
                _chain3Visibility = value;
                NotifyOfPropertyChange(() => this.Chain3Visibility);
            }
        }
        #endregion

        /// <summary>
        /// Init runs on every attach, so reattaching the view discards whatever an earlier
        /// ShowSubchain put on screen and shows the placeholders again.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            Init();
        }

        /// <summary>
        /// Placeholder state: sample text in all three label and content pairs, with every slot
        /// visible.
        /// </summary>
        private void Init()
        {
            ChainName1 = "[标签一]";
            ChainName2 = "[标签二]";
            ChainName3 = "[标签三]";
            ChainContent1 = "内容一";
            ChainContent2 = "内容二";
            ChainContent3 = "内容三";

            Chain1Visibility = Visibility.Visible;
            Chain2Visibility = Visibility.Visible;
            Chain3Visibility = Visibility.Visible;
        }

        public void ShowSubchain(SubchainLongModel model)
        {
            // Single mode reads only the first pair of the model, so the second and third pairs
            // are ignored even when they are filled.
            if (model.IsGroup == false)
            {
                #region 单列的样式

                Chain1Visibility = Visibility.Visible;
                Chain2Visibility = Visibility.Collapsed;
                Chain3Visibility = Visibility.Collapsed;

                string chainName1 = model.ChainName1;
                string chainContent1 = model.ChainContent1;
                // Placeholders are used only when both name and content are empty. If just one of
                // them has text, both are copied as given, so the other one shows empty.
                if (String.IsNullOrEmpty(chainName1) && String.IsNullOrEmpty(chainContent1))
                {
                    ChainName1 = "[标签一]";
                    ChainContent1 = "内容一";
                }
                else
                {
                    ChainName1 = chainName1;
                    ChainContent1 = chainContent1;
                }
                #endregion
            }
            else
            {
                #region 组合的样式

                Chain1Visibility = Visibility.Visible;
                Chain2Visibility = Visibility.Visible;
                Chain3Visibility = Visibility.Visible;

                string chainName1 = model.ChainName1;
                string chainName2 = model.ChainName2;
                string chainName3 = model.ChainName3;

                string chainContent1 = model.ChainContent1;
                string chainContent2 = model.ChainContent2;
                string chainContent3 = model.ChainContent3;

                // All six fields must be empty to get the placeholder set. A single non-empty
                // field anywhere sends the call to the per-slot path below.
                if (
                    String.IsNullOrEmpty(chainName1) &&
                    String.IsNullOrEmpty(chainContent1) &&
                    String.IsNullOrEmpty(chainName2) &&
                    String.IsNullOrEmpty(chainContent2) &&
                    String.IsNullOrEmpty(chainName3) &&
                    String.IsNullOrEmpty(chainContent3))
                {
                    ChainName1 = "[标签一]";
                    ChainName2 = "[标签二]";
                    ChainName3 = "[标签三]";
                    ChainContent1 = "内容一";
                    ChainContent2 = "内容二";
                    ChainContent3 = "内容三";
                }
                else
                {
                    // Every slot is collapsed first, so SetChainNameAndContent only has to turn
                    // slots back on, and a slot with no data stays hidden. Example: with only pair
                    // 2 filled, slots 1 and 3 stay collapsed and slot 2 becomes visible.
                    Chain1Visibility = System.Windows.Visibility.Collapsed;
                    Chain2Visibility = System.Windows.Visibility.Collapsed;
                    Chain3Visibility = System.Windows.Visibility.Collapsed;

                    SetChainNameAndContent(chainName1, chainName2, chainName3, chainContent1, chainContent2, chainContent3);
                }
                #endregion
            }
        }

        /// <summary>
        /// A slot is overwritten and shown when its name or its content is non-empty. A slot that
        /// fails this test keeps its earlier text but stays collapsed, which relies on the caller
        /// having collapsed it first.
        /// </summary>
        private void SetChainNameAndContent(string name1, string name2, string name3, string content1, string content2, string content3)
        {
            if (!String.IsNullOrEmpty(name1) || !String.IsNullOrEmpty(content1))
            {
                ChainName1 = name1;
                ChainContent1 = content1;
                Chain1Visibility = System.Windows.Visibility.Visible;
            }

            if (!String.IsNullOrEmpty(name2) || !String.IsNullOrEmpty(content2))
            {
                ChainName2 = name2;
                ChainContent2 = content2;
                Chain2Visibility = System.Windows.Visibility.Visible;
            }

            if (!String.IsNullOrEmpty(name3) || !String.IsNullOrEmpty(content3))
            {
                ChainName3 = name3;
                ChainContent3 = content3;
                Chain3Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
