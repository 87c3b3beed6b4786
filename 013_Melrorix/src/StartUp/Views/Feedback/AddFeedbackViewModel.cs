/*
 * Backs the feedback dialog. When the view loads, it fetches the category and scene lists from the
 * feedback service, preselects the first entry of each and shows a placeholder picture. Choosing a
 * category recomputes ShowOtherCase, which shows or hides an extra reason input. SelectImageDialog
 * swaps the placeholder for a local file. CreateFeedback validates the form and uploads the
 * picture only if its path differs from the placeholder's. It then submits a FeedbackInfo and
 * closes the dialog with true on success. The placeholder is captured in OnViewLoaded, so
 * submission relies on the view having loaded first.
 */
using Caliburn.Micro;
using Microsoft.Win32;
using Newtonsoft.Json;
using RENNOTIA.API.Melrorix.Biz;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using static RENNOTIA.Common.Setting;
using RENNOTIA.Model;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Idea;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Melrorix.StartUp.Views.Feedback
{
    public class AddFeedbackViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty collection from the field initializer, so the view never binds to
        /// null. The whole collection is replaced only when the category lookup succeeds.
        /// </summary>
        public BindableCollection<ApplicationDict> FeedbackCates
        {
            get { return feedbackCates; }
            set
            {
                feedbackCates = value; NotifyOfPropertyChange(() => FeedbackCates);
            }
        }

        public BindableCollection<ApplicationDict> FeedbackScenes
        {
            get { return feedbackScenes; }
            set
            {
                feedbackScenes = value; NotifyOfPropertyChange(() => FeedbackScenes);
            }
        }

        public ApplicationDict SelectedFeedbackCate
        {
            get { return selectedFeedbackCate; }
            set
            {
                selectedFeedbackCate = value; NotifyOfPropertyChange(() => SelectedFeedbackCate);
            }
        }

        public ApplicationDict SelectedFeedbackScene
        {
            get { return selectedFeedbackScene; }
            set
            {
                selectedFeedbackScene = value; NotifyOfPropertyChange(() => SelectedFeedbackScene);
            }
        }

        public string Content
        {
            get { return content; }
            set
            {
                content = value; NotifyOfPropertyChange(() => Content);
            }
        }

        public string Contact
        {
            get { return contact; }
            set { contact = value; NotifyOfPropertyChange(() => Contact); }
        }

        /// <summary>
        /// Set only through SelectionCateChanged. While true, CreateFeedback refuses to submit with
        /// an empty OtherCase.
        /// </summary>
        public bool ShowOtherCase
        {
            get { return showOtherCase; }
            set { showOtherCase = value; NotifyOfPropertyChange(() => ShowOtherCase); }
        }
        public string OtherCase
        {
            get { return otherCase; }
            set { otherCase = value; NotifyOfPropertyChange(() => OtherCase); }
        }

        /// <summary>
        /// Holds the placeholder until the user picks a file. CreateFeedback compares its UriSource
        /// local path against the placeholder's to decide whether there is a real picture to
        /// upload.
        /// </summary>
        public BitmapImage SelectImage
        {
            get { return selectImage; }
            set { selectImage = value; NotifyOfPropertyChange(() => SelectImage); }
        }

        private BindableCollection<ApplicationDict> feedbackCates = new BindableCollection<ApplicationDict>();
        private BindableCollection<ApplicationDict> feedbackScenes = new BindableCollection<ApplicationDict>();

        private ApplicationDict selectedFeedbackCate;
        private ApplicationDict selectedFeedbackScene;

        private string content = string.Empty;

        private string contact = string.Empty;
        //用于记录选择的图片
        private BitmapImage selectImage;
        //用于记录初始化默认添加图片
        private System.Windows.Media.Imaging.BitmapImage initImage;
        //用于记录是否展示其他原因
        private bool showOtherCase = false;
        //用于记录其他原因输入框内的内容
        private string otherCase = string.Empty;


        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            // The same object is stored in initImage and in SelectImage, so their paths match
            // until a file is chosen.
            initImage = new BitmapImage(new Uri("pack://application:,,,/RalveDor;component/Resources/add-pic.png"));
            SelectImage = initImage;

            // Both lookups below run synchronously on one service instance. A failed result leaves
            // the matching collection empty and shows no message.
            ServiceFeedback service = new ServiceFeedback();

            //加载反馈类别
            var cates = service.GetFeedbackCates();
            if (cates.success)
            {
                FeedbackCates = new BindableCollection<ApplicationDict>(cates.data);
                // Setting SelectedFeedbackCate from code does not run SelectionCateChanged, so it
                // is called explicitly here to make ShowOtherCase match the default category.
                if (FeedbackCates.Count > 0)
                {
                    SelectedFeedbackCate = FeedbackCates[0];
                    SelectionCateChanged();
                }
            }
            //加载反馈场景
            var scene = service.GetFeedbackScenes();
            if (scene.success)
            {
                FeedbackScenes = new BindableCollection<ApplicationDict>(scene.data);
                // An empty scene list leaves SelectedFeedbackScene null, which CreateFeedback
                // later rejects with a warning.
                if (FeedbackScenes.Count > 0)
                {
                    SelectedFeedbackScene = FeedbackScenes[0];
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and each failure shows one warning and returns: empty
        /// content, then the length range, then an empty reason while it is shown, then a missing
        /// category or scene.
        /// </summary>
        public void CreateFeedback()
        {
            if (String.IsNullOrEmpty(Content))
            {
                ShowWarningMessage("反馈内容不能为空，请填写");
                return;
            }
            
            // Both bounds are inclusive and count UTF-16 characters: 9 characters fail, while 10
            // and 200 pass.
            if(Content.Length < 10 || Content.Length > 200)
            {
                ShowWarningMessage("反馈内容字数限制为：10 ~ 200");
                return;
            }

            if (ShowOtherCase)
            {
                if (String.IsNullOrEmpty(OtherCase))
                {
                    ShowWarningMessage("选择其他类别，输入项不能为空，请填写");
                    return;
                }
            }

            if (SelectedFeedbackCate == null || SelectedFeedbackScene == null)
            {
                ShowWarningMessage("请选择反馈类别和场景");
                return;
            }

            ServiceFeedback feedbackService = new ServiceFeedback();

            var info = new FeedbackInfo();

            info.appVersion = ConfigInfo.VersionCode;
            MUser user = BUser.CurrentUser;
            info.username = user.Name;

            info.cateId = SelectedFeedbackCate.dictId;
            info.sceneId = SelectedFeedbackScene.dictId;
            info.content = Content;
            // OtherCase is not cleared when the category changes, so text typed earlier is still
            // sent after switching to another category.
            info.otherCate = OtherCase;


            //上传图片获取URL，第一个判断用于判断该图像是否被选择过，第二个判断用于校验用户选择的图片和初始化的图片是否为同一个图片
            if (SelectImage != null && !initImage.UriSource.LocalPath.Equals(SelectImage.UriSource.LocalPath))
            {
                // Only a chosen file is uploaded. Its returned cdnUrl fills picUrl, and a failed
                // upload stops before anything is submitted, so feedback is never sent without the
                // picture the user chose.
                var imagePath = SelectImage.UriSource.LocalPath;
                var uploadResult = feedbackService.UploadFeedbackPic(imagePath);
                if (uploadResult.success)
                {
                    info.picUrl = (uploadResult.data).cdnUrl;
                }
                else
                {
                    ShowWarningMessage("图片上传失败，请重试");
                    return;
                }
            }

            // On failure the server's errorMsg is shown and the dialog stays open, so the user can
            // retry with the same inputs.
            var result = feedbackService.SubmitFeedback(info);
            if (result.success)
            {
                TryClose(true);
            }
            else
            {
                ShowWarningMessage(result.errorMsg);
            }
        }
        /// <summary>
        /// 当用户更改类别选择的时候触发
        /// </summary>
        public void SelectionCateChanged()
        {
            // Recomputes the flag from the current category every time, so switching away from the
            // matching category hides the extra input again.
            ShowOtherCase = IfSelectOtherCase();
        }
        /// <summary>
        /// 用于判断是否有选择其他反馈类别
        /// </summary>
        /// <returns>是否符合其他反馈类型</returns>
        private bool IfSelectOtherCase()
        {
            // Reads the backing field. No selection counts as not matching, so the extra input
            // stays hidden.
            if (selectedFeedbackCate == null)
            {
                return false;
            }
            // Exact, case-sensitive equality with a fixed category name. A name that differs in
            // any character, including surrounding spaces, gives false.
            return selectedFeedbackCate.dictName == "其他";
        }
        /// <summary>
        /// 获取用户选择的图片
        /// </summary>
        public void SelectImageDialog()
        {
            var dialog = new OpenFileDialog();
            dialog.Title = "请选择一个图片文件";
            dialog.Filter = "支持的图片格式|*.jpg;*.jpeg;*.png|JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg|PNG (*.png)|*.png";
            // ShowDialog returns a nullable bool. Only true replaces the picture; cancelling keeps
            // the previous selection.
            if (dialog.ShowDialog() == true)
            {
                // Built from the absolute file name, so UriSource.LocalPath is the path later
                // handed to UploadFeedbackPic.
                SelectImage = new BitmapImage(new Uri(dialog.FileName));
            }
        }

        public void BtnClose_Click()
        {
            // Closing with false lets the caller tell a cancel apart from the TryClose(true) that
            // follows a successful submission.
            TryClose(false);
        }
    }
}
