/*
 * Backs one single-image creative row. It wraps a SingleImageEntity, copies its name, picture,
 * visit URL and themes into notifying display properties, and builds status names from the tag and
 * status values. Edits go through the pause, tag and local-state methods, which write into the
 * entity through its MaterialStyleEntity view and mirror Tag and LocalState back onto the model.
 * BigPicImg turns the picture path into a bitmap and falls back to a packaged upload image.
 * RevertChange copies display values back from BackupModel.
 */
using Newtonsoft.Json;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Core.Models
{
    /// <summary>
    /// 创意实体模型
    /// </summary>
    public class SingleImageModel : BaseMaterialStyleModel
    {
        private string name;
        private string bigPic;
        private string visitUrl;
        private List<string> themes;
        private string themesText;
        private bool isEditingUrl;
        /// <summary>
        /// Cache for the converted picture. It is kept between reads and replaced only when a new
        /// image loads.
        /// </summary>
        private BitmapSource bigPicImg;
        private string theme1;
        private string theme2;
        private string theme3;
        private string theme4;
        private string theme5;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                this.NotifyOfPropertyChange(() => Name);
            }
        }


        /// <summary>
        /// Also raises BigPicImg so a bound image control reloads the picture for the new path.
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
                this.NotifyOfPropertyChange(() => BigPic);
                this.NotifyOfPropertyChange(() => BigPicImg);
            }
        }

        /// <summary>
        /// Every read reloads from bigPic when it is non-empty. If GetImage yields no Bitmap, the
        /// last converted image is kept, and if there is none yet, the placeholder is used, so the
        /// getter never returns null.
        /// </summary>
        public BitmapSource BigPicImg
        {
            get
            {
                if (!string.IsNullOrEmpty(bigPic))
                {
                    var bmp = MyPicUtils.GetImage(bigPic) as System.Drawing.Bitmap;
                    if (bmp != null)
                    {
                        bigPicImg = Melrorix.StartUp.Core.Utility.BitmapSourceHelper.FromBitmap(bmp);
                    }
                }
                if (bigPicImg == null)
                {
                    // Placeholder image taken from the upload.png resource of a referenced
                    // assembly.
                    var img = new BitmapImage(new Uri("pack://application:,,,/RalveDor;component/Resources/upload.png"));
                    bigPicImg = img;
                }
                return bigPicImg;
            }
        }
        public string VisitUrl
        {
            get
            {
                return this.visitUrl;
            }
            set
            {
                this.visitUrl = value;
                this.NotifyOfPropertyChange(() => VisitUrl);
            }
        }
        public List<string> Themes
        {
            get
            {
                return this.themes;
            }
            set
            {
                this.themes = value;
                this.NotifyOfPropertyChange(() => Themes);
            }
        }
        public string ThemesText
        {
            get
            {
                return this.themesText;
            }
            set
            {
                this.themesText = value;
                this.NotifyOfPropertyChange(() => ThemesText);
            }
        }
        /// <summary>
        /// InitModel does not fill Theme1 to Theme5; RevertChange copies them from the backup.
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
                this.NotifyOfPropertyChange(() => Theme1);
            }
        }
        public string Theme2
        {
            get
            {
                return this.theme2;
            }
            set
            {
                this.theme2 = value;
                this.NotifyOfPropertyChange(() => Theme2);
            }
        }
        public string Theme3
        {
            get
            {
                return this.theme3;
            }
            set
            {
                this.theme3 = value;
                this.NotifyOfPropertyChange(() => Theme3);
            }
        }
        public string Theme4
        {
            get
            {
                return this.theme4;
            }
            set
            {
                this.theme4 = value;
                this.NotifyOfPropertyChange(() => Theme4);
            }
        }
        public string Theme5
        {
            get
            {
                return this.theme5;
            }
            set
            {
                this.theme5 = value;
                this.NotifyOfPropertyChange(() => Theme5);
            }
        }

        /// <summary>
        /// 隐藏编辑界面与显示的界面切换标志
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
                this.NotifyOfPropertyChange(() => IsEditingUrl);
            }
        }
        /// <summary>
        /// 保存输入的数据
        /// </summary>
        public SingleImageEntity Entity { set; get; }

        /// <summary>
        /// Leaves Entity null, so the initialising and update methods cannot be used until Entity
        /// is assigned.
        /// </summary>
        public SingleImageModel()
        {
        }
        /// <summary>
        /// The base InitModel(Entity) overload runs before the parameterless one here and in
        /// Reloading.
        /// </summary>
        public SingleImageModel(SingleImageEntity singleImage)
        {
            Entity = singleImage;
            InitModel(Entity);
            InitModel();
        }
        /// <summary>
        /// Reads Tag, Status, ShadowTag and ShadowStatus as they stand to build StatusName and
        /// ShadowStatusName.
        /// </summary>
        public void InitModel()
        {
            Name = ((MaterialStyleEntity)Entity).Name;
            BigPic = Entity.BigPic;
            VisitUrl = Entity.VisitUrl;
            // ToList gives the model its own list, so changing Themes does not change the entity's
            // collection.
            Themes = Entity.Themes.ToList();
            // Joins one theme per line; for example, themes "a" and "b" give "a\r\nb".
            ThemesText = String.Join("\r\n", Entity.Themes);
            this.StatusName = ModelService.SingleImageValue.StatusStr(Tag, Status);
            this.ShadowStatusName = ModelService.SingleImageValue.StatusStr(ShadowTag, ShadowStatus);
        }

        public void Reloading()
        {
            InitModel(Entity);
            InitModel();
        }
        /// <summary>
        /// 还原 修改操作
        /// </summary>
        public override void RevertChange()
        {
            // Does nothing when there is no backup, or when the backup is not a SingleImageModel.
            if (base.BackupModel == null)
            {
                return;
            }
            var backupEntity = BackupModel as SingleImageModel;
            if (backupEntity == null)
            {
                return;
            }
            // Only display properties are copied back; tag and local state are not recomputed
            // here.
            this.BigPic = backupEntity.BigPic;
            this.VisitUrl = backupEntity.VisitUrl;
            this.Theme1 = backupEntity.Theme1;
            this.Theme2 = backupEntity.Theme2;
            this.Theme3 = backupEntity.Theme3;
            this.Theme4 = backupEntity.Theme4;
            this.Theme5 = backupEntity.Theme5;
            this.PauseName = backupEntity.PauseName;
            this.DeviceTypeName = backupEntity.DeviceTypeName;
        }

        /// <summary>
        /// Writes the pause flag and its column tag on every call, even when nothing changed. Tag
        /// and local state are left for the caller to refresh.
        /// </summary>
        public void ModifyPause(string pauseName)
        {
            bool pause = GetPause(pauseName);
            ((MaterialStyleEntity)Entity).Pause = pause;
            ((MaterialStyleEntity)Entity).PauseTag = ((MaterialStyleEntity)Entity).Pause.Equals(((MaterialStyleEntity)Entity).PauseBackup) ? ColumnState.UnModified : ColumnState.Modified;
            PauseName = pauseName;
        }

        /// <summary>
        /// Does the same work as UpdateTag: the tag is validated from the entity and stored on both
        /// the model and the entity.
        /// </summary>
        public void ModifyTag()
        {
            Tag = MaterialStyleValue.ValidateTag((MaterialStyleEntity)Entity);
            ((MaterialStyleEntity)Entity).Tag = Tag;
        }

        public void ModifyLocalState()
        {
            // Like UpdateLocalState, but FailReason is left unchanged.
            var localState = ModelService.SingleImageValue.Validate(Entity, RENNOTIA.Bll.BAccount.CurrentAccount.domains, false);
            ((MaterialStyleEntity)Entity).LocalState = localState;
            this.LocalState = localState;
        }

        public void ModifyThemes()
        {
        }

        /// <summary>
        /// 更新状态,由程序内部逻辑调用
        /// </summary>
        /// <param name="pauseName"></param>
        public void UpdatePause(string pauseName)
        {
            // Always writes the flag and the column tag, with no early return, and does not
            // refresh Tag or LocalState.
            bool pause = GetPause(pauseName);
            ((MaterialStyleEntity)Entity).Pause = pause;
            ((MaterialStyleEntity)Entity).PauseTag = ((MaterialStyleEntity)Entity).Pause.Equals(((MaterialStyleEntity)Entity).PauseBackup) ? ColumnState.UnModified : ColumnState.Modified;
            this.PauseName = pauseName;
        }


        /// <summary>
        /// 更新修改标签
        /// </summary>
        public void UpdateTag()
        {
            // Validates the tag from the entity and stores the result on both the model and the
            // entity.
            Tag = MaterialStyleValue.ValidateTag((MaterialStyleEntity)Entity);
            ((MaterialStyleEntity)Entity).Tag = Tag;
        }

        public void UpdateLocalState()
        {
            // Validation uses the current account's domains with the picture check turned off.
            ErrorCode localState = ModelService.SingleImageValue.Validate(Entity, BAccount.CurrentAccount.domains, false);
            ((MaterialStyleEntity)Entity).LocalState = localState;
            this.LocalState = localState;
            //更改Linner状态错误原因
            FailReason = ModelService.ErrorCodeMessage.GetMessage(((MaterialStyleEntity)Entity).LocalState);
        }
        /// <summary>
        /// Only refreshes FailReason. LocalState is not stored, and validePic decides whether the
        /// picture is checked too.
        /// </summary>
        public void Validate(bool validePic = false)
        {
            //更改Linner状态错误原因
            FailReason = ModelService.ErrorCodeMessage.GetMessage(ModelService.SingleImageValue.Validate(Entity, BAccount.CurrentAccount.domains, validePic));
        }

        /// <summary>
        /// 清除所有编辑标记,clearRowEditing值时,是否有些行编辑状态
        /// </summary>
        public override void ClearEditingTag(bool clearRowEditing = true)
        {
            // When false, the row stays in edit mode; the pause editor closes in either case.
            if (clearRowEditing)
            {
                this.IsEditing = Visibility.Collapsed;
            }
            this.IsEditingPause = false;
        }
    }
}
