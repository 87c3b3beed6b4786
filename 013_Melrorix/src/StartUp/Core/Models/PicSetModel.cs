/*
 * Holds the view state of one picture-set row: three picture slots, a list of theme lines and the
 * backing PicSetEntity. Building one from an entity runs the base InitModel(Entity) and then the
 * local InitModel(), which copies pictures, themes and status names; Reloading repeats the same
 * pair. UpdateThemes and UpdateVisitUrl write to both the model and Entity, then recompute
 * UpdateTag and UpdateLocalState in that order. UpdatePause only records the pause value and its
 * edit flag. The parameterless constructor leaves Entity null, and most methods dereference it.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Present;
using Melrorix.StartUp.Core.Models.Base;
using System.Linq;
using System.Windows;

namespace Melrorix.StartUp.Core.Models
{
    /// <summary>
    /// 组图，对应界面上的“图组”表格
    /// </summary>
    public class PicSetModel : BaseMaterialStyleModel
    {
        #region properties


        /// <summary>
        /// The three slots are replaced as whole objects by InitModel and RevertChange, and each
        /// setter notifies so the bound cell rebinds.
        /// </summary>
        public PicSetPictureItemModel Pic1
        {
            get
            {
                return _pic1;
            }
            set
            {
                _pic1 = value;
                NotifyOfPropertyChange(() => Pic1);
            }
        }

        public PicSetPictureItemModel Pic2
        {
            get
            {
                return _pic2;
            }
            set
            {
                _pic2 = value;
                NotifyOfPropertyChange(() => Pic2);
            }
        }

        public PicSetPictureItemModel Pic3
        {
            get
            {
                return _pic3;
            }
            set
            {
                _pic3 = value;
                NotifyOfPropertyChange(() => Pic3);
            }
        }

        /// <summary>
        /// Themes and ThemesText are kept in step only by InitModel and UpdateThemes. Setting
        /// either property directly leaves the other stale.
        /// </summary>
        public string[] Themes
        {
            get
            {
                return themes;
            }
            set
            {
                themes = value;
                NotifyOfPropertyChange(() => Themes);
            }
        }

        public string ThemesText
        {
            get
            {
                return themesText;
            }
            set
            {
                themesText = value;
                NotifyOfPropertyChange(() => ThemesText);
            }
        }

        /// <summary>
        /// Not a notifying property. The model writes edits through to this object, so it must be
        /// the same instance that is later saved.
        /// </summary>
        public PicSetEntity Entity { get; set; }

        #endregion



        #region constructure


        /// <summary>
        /// Creates empty picture slots only. Entity stays null and InitModel is not called, so
        /// methods that read Entity cannot be used on this instance.
        /// </summary>
        public PicSetModel()
        {

            Pic1 = new PicSetPictureItemModel();
            Pic2 = new PicSetPictureItemModel();
            Pic3 = new PicSetPictureItemModel();

        }

        /// <summary>
        /// The base overload runs first, then InitModel(), which builds status names from the
        /// inherited Tag, Status, ShadowTag and ShadowStatus.
        /// </summary>
        public PicSetModel(PicSetEntity PicSet)
        {
            Entity = PicSet;
            InitModel(Entity);
            InitModel();
        }

        #endregion

        #region methods

        /// <summary>
        /// 初始化组图数据；
        /// </summary>
        public void InitModel()
        {

            // Each slot is rebuilt from the entity's picture item. A null Entity.Pic1–Pic3 would
            // make the item constructor throw.
            Pic1 = new PicSetPictureItemModel(Entity.Pic1);
            Pic2 = new PicSetPictureItemModel(Entity.Pic2);
            Pic3 = new PicSetPictureItemModel(Entity.Pic3);

            Themes = Entity.Themes;
            // Themes shares the entity's array. For example, ["a","b"] gives ThemesText "a\r\nb",
            // and a null array gives an empty string.
            ThemesText = Entity.Themes == null ? string.Empty : string.Join("\r\n", Entity.Themes);
            StatusName = PicSetValue.StatusStr(Tag, Status);
            ShadowStatusName = PicSetValue.StatusStr(ShadowTag, ShadowStatus);

        }

        /// <summary>
        /// 重新加载
        /// </summary>
        public void Reloading()
        {
            InitModel(Entity);
            InitModel();
        }

        /// <summary>
        /// Returns without change when there is no backup or the backup is not a PicSetModel. The
        /// pictures are rebuilt from Entity, not from the backup, while the pause and device names
        /// come from the backup.
        /// </summary>
        public override void RevertChange()
        {
            if (this.BackupModel == null)
            {
                return;
            }
            PicSetModel temp = this.BackupModel as PicSetModel;
            if (temp == null)
            {
                return;
            }

            //需要修改变更的栏位
            this.Pic1 = new PicSetPictureItemModel(Entity.Pic1);
            this.Pic2 = new PicSetPictureItemModel(Entity.Pic2);
            this.Pic3 = new PicSetPictureItemModel(Entity.Pic3);
            this.PauseName = temp.PauseName;
            this.DeviceTypeName = temp.DeviceTypeName;
        }

        /// <summary>
        /// Indexes are 1-based. Any value outside 1 to 3 returns null.
        /// </summary>
        public PicSetPictureItemModel GetPicItemModel(int index)
        {
            switch (index)
            {
                case 1:
                    return this.Pic1;
                case 2:
                    return this.Pic2;
                case 3:
                    return this.Pic3;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Splits on both CR and LF with empty entries removed, then trims each line. For example,
        /// "a\r\n\r\n b " becomes ["a","b"] and ThemesText becomes "a\r\nb". A line of only spaces
        /// is not empty before trimming, so it stays in the array as "". Null or empty input clears
        /// Themes. The method always returns true.
        /// </summary>
        public bool UpdateThemes(string themesText)
        {
            if (string.IsNullOrEmpty(themesText))
            {
                Themes = null;
            }
            else
            {
                Themes = themesText.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim()).ToArray();
            }
            ThemesText = Themes == null ? string.Empty : string.Join("\r\n", Themes);
            // The entity receives the same array instance, not a copy.
            this.Entity.Themes = Themes;
            // The tag is written to the entity before validation reads the entity.
            UpdateTag();
            UpdateLocalState();
            return true;
        }

        /// <summary>
        /// 设置第几张图片的URL
        /// </summary>
        /// <param name="url"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool UpdateVisitUrl(string url, int index)
        {
            // This range check keeps the GetPicItemModel call below from returning null.
            if (index < 1 || index > 3)
            {
                return false;
            }

            // The view slot shows the URL as formatted by MyTools.GetFormatUrl, while the entity
            // keeps the raw string as given.
            this.GetPicItemModel(index).PicVisitUrl = MyTools.GetFormatUrl(url);
            this.Entity.GetPicItem(index).PicVisitUrl = url;

            UpdateTag();
            UpdateLocalState();

            return true;
        }

        /// <summary>
        /// 更新暂停属性
        /// </summary>
        /// <param name="pauseName"></param>
        public void UpdatePause(string pauseName)
        {
            // PauseTag becomes Edit only when the new value differs from PauseBackup, so switching
            // back to the original value marks the column unchanged. Tag and local state are not
            // recomputed here.
            bool pause = base.GetPause(pauseName);
            this.Entity.Pause = pause;
            this.Entity.PauseTag = this.Entity.Pause == this.Entity.PauseBackup ? ColumnState.None : ColumnState.Edit;
            this.PauseName = pauseName;   
        }

        /// <summary>
        /// Keeps the model's Tag and the entity's Tag equal after every edit that calls this.
        /// </summary>
        public void UpdateTag()
        {
            this.Tag = MaterialStyleValue.ValidateTag(this.Entity);
            this.Entity.Tag = this.Tag;    
        }

        public void UpdateLocalState()
        {
            // Validates against the current account's domains without checking pictures, so
            // BAccount.CurrentAccount must be set. The result is stored on both the entity and the
            // model, and turned into a message.
            ErrorCode localState = PicSetValue.Validate(this.Entity, BAccount.CurrentAccount.domains, false);
            this.Entity.LocalState = localState;
            this.LocalState = localState;
            this.FailReason = ErrorCodeMessage.GetMessage(this.Entity.LocalState);
        }

        /// <summary>
        /// Only FailReason changes; LocalState is left as it was. validePic is passed on to the
        /// validator.
        /// </summary>
        public void Validate(bool validePic = false)
        {
            this.FailReason = ErrorCodeMessage.GetMessage(PicSetValue.Validate(this.Entity, BAccount.CurrentAccount.domains, validePic));
        }

        /// <summary>
        /// Passing false keeps the row-level editing marker and clears only the pause-cell flag.
        /// </summary>
        public override void ClearEditingTag(bool clearRowEditing = true)
        {
            if (clearRowEditing)
            {
                this.IsEditing = Visibility.Collapsed;
            }

            this.IsEditingPause = false;
        }

        #endregion

        #region private fields

        private PicSetPictureItemModel _pic1;
        private PicSetPictureItemModel _pic2;
        private PicSetPictureItemModel _pic3;
        private string[] themes;

        private string themesText;

        #endregion


    }
}
