/*
 * Shows hot feedback topics grouped by category. On load the categories are fetched, and the first
 * one is selected and its hot items are fetched. Picking another category fetches that category's
 * items. ZIndex is raised to TOP when the user clicks while a hot item is selected. It is lowered
 * to UNTOP by Return2HotList and by every completed category load.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Biz;
using RENNOTIA.API.Melrorix.Servers;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Feedback
{
    /// <summary>
    /// TabHotView.xaml 的交互逻辑
    /// </summary>
    public class TabHotViewModel : BaseViewModel
    {
        private ApplicationDict selectedFeedbackCate = null;
        private FeedbackHot selectedFeedbackHot = null;
        private BindableCollection<ApplicationDict> feedbackCates = new BindableCollection<ApplicationDict>();
        private BindableCollection<FeedbackHot> feedbackhots = new BindableCollection<FeedbackHot>();
        /// <summary>
        /// Z-order values exposed through ZIndex; TOP (3) sits above UNTOP (1).
        /// </summary>
        private const int TOP = 3;
        private const int UNTOP = 1;
        private int zIndex = UNTOP;

        public int ZIndex
        {
            get { return zIndex; }
            set
            {
                zIndex = value;
                NotifyOfPropertyChange(() => ZIndex);
            }
        }

        public BindableCollection<ApplicationDict> FeedbackCates
        {
            get { return feedbackCates; }
            set
            {
                feedbackCates = value;
                NotifyOfPropertyChange(() => FeedbackCates);
            }
        }
        public ApplicationDict SelectedFeedbackCate
        {
            get { return selectedFeedbackCate; }
            set
            {
                selectedFeedbackCate = value;
                NotifyOfPropertyChange(() => SelectedFeedbackCate);
            }
        }
        public FeedbackHot SelectedFeedbackHot
        {
            get { return selectedFeedbackHot; }
            set
            {
                selectedFeedbackHot = value;
                NotifyOfPropertyChange(() => SelectedFeedbackHot);
            }
        }
        public BindableCollection<FeedbackHot> FeedbackHots
        {
            get { return feedbackhots; }
            set
            {
                feedbackhots = value;
                NotifyOfPropertyChange(() => FeedbackHots);
            }
        }

        public void MouseLeftButtonDown()
        {
            // Without a selected hot item, nothing is raised.
            if (selectedFeedbackHot == null) return;
            ZIndex = TOP;
        }
        public void Return2HotList()
        {
            ZIndex = UNTOP;
        }

        public void SelectionChanged()
        {
            // A null category skips the request and leaves the hot list and ZIndex unchanged.
            if (SelectedFeedbackCate == null) return;
            ServiceFeedback service = new ServiceFeedback();
            NotifyResult<PageResult<FeedbackHot>> ret = service.GetFeedbackHots(selectedFeedbackCate.dictId);
            if (ret.success)
            {
                FeedbackHots = new BindableCollection<FeedbackHot>(ret.data.list);
                if (FeedbackHots.Count > 0)
                {
                    // The first item becomes the selection, so a click can raise it without the
                    // user picking one. An empty result keeps the previous selection.
                    selectedFeedbackHot = FeedbackHots[0];
                }
            }
            else
            {
                // On failure both the list and the selection are cleared, so a later click raises
                // nothing.
                FeedbackHots = new BindableCollection<FeedbackHot>();
                selectedFeedbackHot = null;
                ShowWarningMessage(ret.errorMsg);
            }
            // This is reached after both success and failure, so the list layer is restored after
            // every category load.
            ZIndex = UNTOP;
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            ServiceFeedback service = new ServiceFeedback();
            NotifyResult<List<ApplicationDict>> ret = service.GetFeedbackHotCates();
            if (ret.success)
            {
                FeedbackCates = new BindableCollection<ApplicationDict>(ret.data);
                if (FeedbackCates.Count > 0)
                {
                    // SelectionChanged is called directly to load the first category's hot items.
                    // With no categories, nothing is selected or loaded.
                    selectedFeedbackCate = FeedbackCates[0];
                    SelectionChanged();
                }
            }
            else
            {
                ShowWarningMessage(ret.errorMsg);
            }
        }
    }
}
