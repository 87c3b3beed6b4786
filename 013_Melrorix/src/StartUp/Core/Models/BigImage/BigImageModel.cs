namespace Melrorix.StartUp.Core.Models.BigImage
{
    using System;
    using System.Linq;
    using System.Windows;

    using System.Windows.Media.Imaging;
    using RENNOTIA.Bll;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.Common;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;

    using Melrorix.StartUp.Core.Models.Base;

    /// <summary>
    /// The big image model.
    /// </summary>
    public class BigImageModel : BaseMaterialStyleModel
    {
        #region Fields

        /// <summary>
        /// The name.
        /// </summary>
        private string name;

        /// <summary>
        /// The big picture.
        /// </summary>
        private string bigPic;
 
        /// <summary>
        /// The picture url.
        /// </summary>
        private string picVisitUrl;

        /// <summary>
        /// The themes.
        /// </summary>
        private string[] themes;

        /// <summary>
        /// The themes text.
        /// </summary>
        private string themesText;

        /// <summary>
        /// The is editing url.
        /// </summary>
        private bool isEditingUrl;

        private BitmapSource bigPicImg;

        /// <summary>
        /// The theme 1.
        /// </summary>
        private string theme1;

        /// <summary>
        /// The theme 2.
        /// </summary>
        private string theme2;

        /// <summary>
        /// The theme 3.
        /// </summary>
        private string theme3;

        /// <summary>
        /// The theme 4.
        /// </summary>
        private string theme4;

        /// <summary>
        /// The theme 5.
        /// </summary>
        private string theme5;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
                this.NotifyOfPropertyChange(() => this.Name);
            }
        }

        /// <summary>
        /// Gets or sets the big picture.
        /// </summary>
        public string BigPic
        {
            get
            {
                return this.bigPic;
            }

            set
            {
                this.bigPic = value;
                this.bigPicImg = null;
                this.NotifyOfPropertyChange(() => this.BigPic);
                this.NotifyOfPropertyChange(() => this.BigPicImg);
            }
        }

        

        /// <summary>
        /// Gets the image.
        /// </summary>
        public BitmapSource BigPicImg
        {
            get
            {
                if (!string.IsNullOrEmpty(this.BigPic))
                {
                    var img = (System.Drawing.Bitmap)MyPicUtils.GetImage(this.BigPic);

                    if (img != null)
                    {
                        this.bigPicImg = Melrorix.StartUp.Core.Utility.BitmapSourceHelper.FromBitmap(img);
                    }
                }

                if (this.bigPicImg == null)
                {
                    var bitmap = new BitmapImage(new Uri("pack://application:,,,/RalveDor;component/Resources/upload-321x107.png"));
                    this.bigPicImg = bitmap;
                }

                return this.bigPicImg;
            }
        }


        /// <summary>
        /// Gets or sets the visit url.
        /// </summary>
        public string PicVisitUrl
        {
            get
            {
                return this.picVisitUrl;
            }

            set
            {
                this.picVisitUrl = value;
                this.NotifyOfPropertyChange(() => this.PicVisitUrl);
            }
        }
        
        /// <summary>
        /// Gets or sets the themes.
        /// </summary>
        public string[] Themes
        {
            get
            {
                return this.themes;
            }

            set
            {
                this.themes = value;
                this.NotifyOfPropertyChange(() => this.Themes);
            }
        }

        /// <summary>
        /// Gets or sets the themes text.
        /// </summary>
        public string ThemesText
        {
            get
            {
                return this.themesText;
            }

            set
            {
                this.themesText = value;
                this.NotifyOfPropertyChange(() => this.ThemesText);
            }
        }

        /// <summary>
        /// Gets or sets the theme 1.
        /// </summary>
        public string Theme1
        {
            get
            {
                return this.theme1;
            }

            set
            {
                this.theme1 = value;
                this.NotifyOfPropertyChange(() => this.Theme1);
            }
        }

        /// <summary>
        /// Gets or sets the theme 2.
        /// </summary>
        public string Theme2
        {
            get
            {
                return this.theme2;
            }

            set
            {
                this.theme2 = value;
                this.NotifyOfPropertyChange(() => this.Theme2);
            }
        }

        /// <summary>
        /// Gets or sets the theme 3.
        /// </summary>
        public string Theme3
        {
            get
            {
                return this.theme3;
            }

            set
            {
                this.theme3 = value;
                this.NotifyOfPropertyChange(() => this.Theme3);
            }
        }

        /// <summary>
        /// Gets or sets the theme 4.
        /// </summary>
        public string Theme4
        {
            get
            {
                return this.theme4;
            }

            set
            {
                this.theme4 = value;
                this.NotifyOfPropertyChange(() => this.Theme4);
            }
        }

        /// <summary>
        /// Gets or sets the theme 5.
        /// </summary>
        public string Theme5
        {
            get
            {
                return this.theme5;
            }

            set
            {
                this.theme5 = value;
                this.NotifyOfPropertyChange(() => this.Theme5);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is editing url.
        /// </summary>
        public bool IsEditingUrl
        {
            get
            {
                return this.isEditingUrl;
            }

            set
            {
                this.isEditingUrl = value;
                this.NotifyOfPropertyChange(() => this.IsEditingUrl);
            }
        }

        /// <summary>
        /// Gets or sets the entity.
        /// </summary>
        public BigImageEntity Entity { get; set; }

        #endregion

        #region Constructors and Destructors

        public BigImageModel()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BigImageModel"/> class.
        /// </summary>
        /// <param name="BigImage">
        /// The big image.
        /// </param>
        public BigImageModel(BigImageEntity BigImage)
        {
            this.Entity = BigImage;

            this.InitModel(this.Entity);
            this.InitModel();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The init model.
        /// </summary>
        public void InitModel()
        {
            this.Name = Entity.Name;
            this.BigPic = Entity.BigPic;
            this.PicVisitUrl = Entity.PicVisitUrl;
            this.Themes = Entity.Themes;
            this.ThemesText = Entity.Themes == null ? string.Empty : string.Join(Environment.NewLine, Entity.Themes);
            this.StatusName = SingleImageValue.StatusStr(this.Tag, this.Status);
            this.ShadowStatusName = SingleImageValue.StatusStr(ShadowTag, ShadowStatus);
        }

        /// <summary>
        /// The reloading.
        /// </summary>
        public void Reloading()
        {
            this.InitModel(this.Entity);
            this.InitModel();
        }

        /// <summary>
        /// The revert change.
        /// </summary>
        public override void RevertChange()
        {
            if (BackupModel == null)
            {
                return;
            }

            var backupModel = BackupModel as SingleImageModel;
            if (backupModel == null)
            {
                return;
            }

            this.BigPic = backupModel.BigPic;
            this.PicVisitUrl = backupModel.VisitUrl;
            this.Theme1 = backupModel.Theme1;
            this.Theme2 = backupModel.Theme2;
            this.Theme3 = backupModel.Theme3;
            this.Theme4 = backupModel.Theme4;
            this.Theme5 = backupModel.Theme5;
            this.PauseName = backupModel.PauseName;
            
            this.DeviceTypeName = backupModel.DeviceTypeName;
        }
        /// <summary>
        /// The modify pause.
        /// </summary>
        /// <param name="pauseName">
        /// The pause name.
        /// </param>
        public void ModifyPause(string pauseName)
        {
            var pause = this.GetPause(pauseName);
            this.Entity.Pause = pause;
            this.Entity.PauseTag = this.Entity.Pause == this.Entity.PauseBackup ? ColumnState.Editing_No : ColumnState.Editing_Yes;
            this.PauseName = pauseName;
        }

        /// <summary>
        /// The modify tag.
        /// </summary>
        public void ModifyTag()
        {
            this.Tag = MaterialStyleValue.ValidateTag(this.Entity);
            this.Entity.Tag = this.Tag;
        }

        /// <summary>
        /// The modify local state.
        /// </summary>
        public void ModifyLocalState()
        {
            var state = BigImageValue.Validate(this.Entity, BAccount.CurrentAccount.domains, false);
            this.Entity.LocalState = state;
            this.LocalState = state;
        }


        public void ModifyThemes()
        {
        }

        /// <summary>
        /// The validate.
        /// </summary>
        /// <param name="validePic">
        /// The vale pic.
        /// </param>
        public void Validate(bool validePic = false)
        {
            this.FailReason = ErrorCodeMessage.GetMessage(BigImageValue.Validate(this.Entity, BAccount.CurrentAccount.domains, validePic));
        }

        /// <summary>
        /// The update themes.
        /// </summary>
        /// <param name="themesText">
        /// The themes text.
        /// </param>
        /// <returns>
        /// Always true.
        /// </returns>
        public bool UpdateThemes(string themesText)
        {
            if (string.IsNullOrEmpty(themesText))
            {
                this.Themes = null;
            }
            else
            {
                this.Themes = themesText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(m => m.Trim()).ToArray();
            }

            this.ThemesText = this.Themes == null ? string.Empty : string.Join(Environment.NewLine, this.Themes);
            this.Entity.Themes = this.Themes;
            
            this.UpdateTag();
            this.UpdateLocalState();
            return true;
        }

        /// <summary>
        /// The update pause.
        /// </summary>
        /// <param name="pauseName">
        /// The pause name.
        /// </param>
        public void UpdatePause(string pauseName)
        {
            var pause = this.GetPause(pauseName);
            this.Entity.Pause = pause;
            this.Entity.PauseTag = this.Entity.Pause == this.Entity.PauseBackup ? ColumnState.Editing_No : ColumnState.Editing_Yes;
            this.PauseName = pauseName;
        }

        /// <summary>
        /// The update tag.
        /// </summary>
        public void UpdateTag()
        {
            this.Tag = MaterialStyleValue.ValidateTag(this.Entity);
            this.Entity.Tag = this.Tag;
        }

        /// <summary>
        /// The update local state.
        /// </summary>
        public void UpdateLocalState()
        {
            var state = BigImageValue.Validate(this.Entity, BAccount.CurrentAccount.domains, false);
            this.Entity.LocalState = state;
            this.LocalState = state;

            this.FailReason = ErrorCodeMessage.GetMessage(this.Entity.LocalState);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The clear editing tag.
        /// </summary>
        /// <param name="clearRowEditing">
        /// The clear row editing.
        /// </param>
        public override void ClearEditingTag(bool clearRowEditing = true)
        {
            if (clearRowEditing)
            {
                this.IsEditing = Visibility.Collapsed;
            }

            this.IsEditingPause = false;            
        }

        #endregion
    }
}
