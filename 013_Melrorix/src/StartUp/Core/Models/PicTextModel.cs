/*
 * Holds the view state of one picture-and-text row: picture slots of PicTextPictureItemModel and
 * the backing PicTextEntity. Building one from an entity runs the base InitModel(Entity) and then
 * the local InitModel(), which builds Pic1–Pic3 and the status names; Reloading repeats that pair.
 * Pause, tag and local-state changes are written to both the model and Entity. The Modify methods
 * do the same work as the Update ones, except that ModifyLocalState leaves FailReason untouched.
 * Entity stays null after the parameterless constructor, and most methods read it.
 */
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Present;
using Melrorix.StartUp.Core.Models.Base;
using System.Windows;

namespace Melrorix.StartUp.Core.Models
{
    /// <summary>
    /// 图文素材
    /// </summary>
    public class PicTextModel : BaseMaterialStyleModel
    {
        #region properties


        public PicTextPictureItemModel Pic1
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

        public PicTextPictureItemModel Pic2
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

        public PicTextPictureItemModel Pic3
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

        public PicTextPictureItemModel Pic4
        {
            get
            {
                return _pic4;
            }
            set
            {
                _pic4 = value;
                NotifyOfPropertyChange(() => Pic4);
            }
        }

        /// <summary>
        /// Not notifying. Edits are written through to this instance, so it must be the object
        /// later saved.
        /// </summary>
        public PicTextEntity Entity { get; set; }

        #endregion



        #region constructure


        /// <summary>
        /// Builds empty slots only and leaves Entity null, so Entity-reading methods cannot be used
        /// on this instance.
        /// </summary>
        public PicTextModel()
        {



            Pic1 = new PicTextPictureItemModel();
            Pic2 = new PicTextPictureItemModel();
            Pic3 = new PicTextPictureItemModel();
        }

        /// <summary>
        /// The base overload runs before InitModel(), which reads the inherited Tag, Status,
        /// ShadowTag and ShadowStatus to build status names.
        /// </summary>
        public PicTextModel(PicTextEntity picText)
        {
            Entity = picText;
            InitModel(Entity);
            InitModel();
        }
        #endregion

        #region methods
        /// <summary>
        /// 更新暂停属性
        /// </summary>
        /// <param name="pauseName"></param>
        public void UpdatePause(string pauseName)
        {
            bool pause = base.GetPause(pauseName);
            this.Entity.Pause = pause;
            // For example, with PauseBackup false, setting pause true marks the column Edit, and
            // setting it back to false returns it to None.
            this.Entity.PauseTag = this.Entity.Pause == this.Entity.PauseBackup ? ColumnState.None : ColumnState.Edit;
            this.PauseName = pauseName;
        }

        /// <summary>
        /// Keeps the model's and the entity's Tag identical after an edit.
        /// </summary>
        public void UpdateTag()
        {
            this.Tag = MaterialStyleValue.ValidateTag(this.Entity);
            this.Entity.Tag = this.Tag;
        }

        public void UpdateLocalState()
        {
            // Validates without checking pictures against the current account's domains. It stores
            // the result on both sides and sets the message, so BAccount.CurrentAccount must be
            // non-null.
            ErrorCode localState = PicTextValue.Validate(this.Entity, BAccount.CurrentAccount.domains, false);
            this.Entity.LocalState = localState;
            this.LocalState = localState;
            this.FailReason = ErrorCodeMessage.GetMessage(this.Entity.LocalState);
        }

        /// <summary>
        /// 初始化组图数据；
        /// </summary>
        public void InitModel()
        {
            // Slots are rebuilt from the entity's items. A null item would throw in the
            // PicTextPictureItemModel constructor.
            Pic1 = new PicTextPictureItemModel(Entity.Pic1);
            Pic2 = new PicTextPictureItemModel(Entity.Pic2);
            Pic3 = new PicTextPictureItemModel(Entity.Pic3);

            StatusName = PicTextValue.StatusStr(Tag, Status);
            ShadowStatusName = PicTextValue.StatusStr(ShadowTag, ShadowStatus);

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
        /// Returns without change when the backup is missing or is another type. The pictures come
        /// back from Entity, while the pause and device names come from the backup model.
        /// </summary>
        public override void RevertChange()
        {
            if (this.BackupModel == null)
            {
                return;
            }
            PicTextModel temp = this.BackupModel as PicTextModel;
            if (temp == null)
            {
                return;
            }

            //需要修改变更的栏位
            this.Pic1 = new PicTextPictureItemModel(Entity.Pic1);
            this.Pic2 = new PicTextPictureItemModel(Entity.Pic2);
            this.Pic3 = new PicTextPictureItemModel(Entity.Pic3);
            this.PauseName = temp.PauseName;
            this.DeviceTypeName = temp.DeviceTypeName;

        }

        /// <summary>
        /// 1-based lookup over Pic1 to Pic3. Any other index, including 4, returns null.
        /// </summary>
        public PicTextPictureItemModel GetPicItemModel(int index)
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
        /// Same steps as UpdatePause: stores the pause value and marks PauseTag Edit only when it
        /// differs from PauseBackup.
        /// </summary>
        public void ModifyPause(string pauseName)
        {

            bool pause = base.GetPause(pauseName);
            this.Entity.Pause = pause;
            this.Entity.PauseTag = this.Entity.Pause == this.Entity.PauseBackup ? ColumnState.None : ColumnState.Edit;
            this.PauseName = pauseName;

        }

        public void ModifyTag()
        {
            this.Tag = MaterialStyleValue.ValidateTag(this.Entity);
            this.Entity.Tag = this.Tag;
        }

        /// <summary>
        /// Same as UpdateLocalState except that FailReason is not refreshed, so a shown message can
        /// lag behind the new state.
        /// </summary>
        public void ModifyLocalState()
        {
            ErrorCode localState = PicTextValue.Validate(this.Entity, BAccount.CurrentAccount.domains, false);
            this.Entity.LocalState = localState;
            this.LocalState = localState;
        }

        /// <summary>
        /// Only FailReason is set from the result; the stored LocalState is not changed.
        /// </summary>
        public void Validate(bool validePic = false)
        {
            this.FailReason = ErrorCodeMessage.GetMessage(PicTextValue.Validate(this.Entity, BAccount.CurrentAccount.domains, validePic));
        }

        /// <summary>
        /// With false, the row stays marked as editing and only the pause-cell flag is cleared.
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
        #region private members
        private PicTextPictureItemModel _pic1;
        private PicTextPictureItemModel _pic2;
        private PicTextPictureItemModel _pic3;
        private PicTextPictureItemModel _pic4;

        #endregion


    }
}
