namespace Melrorix.StartUp.Core.Models.Base
{
    using System;
    using System.Windows;

    using Caliburn.Micro;

    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;

    using Visibility = System.Windows.Visibility;

    /// <summary>
    /// The base material model.
    /// </summary>
    public abstract class BaseMaterialModel : PropertyChangedBase
    {
        #region Fields

        /// <summary>
        /// The material entity.
        /// </summary>
        private IMaterialEntity _materialEntity;

        /// <summary>
        /// The tag.
        /// </summary>
        private OnlineType tag;

        /// <summary>
        /// The number.
        /// </summary>
        private int number;

        /// <summary>
        /// The status name.
        /// </summary>
        private string statusName;

        /// <summary>
        /// The is editing.
        /// </summary>
        private Visibility isEditing = Visibility.Collapsed;

        /// <summary>
        /// The is editing pause.
        /// </summary>
        private bool isEditingPause;

        /// <summary>
        /// The local state.
        /// </summary>
        private ErrorCode localState;

        /// <summary>
        /// The pause name.
        /// </summary>
        private string pauseName;

        /// <summary>
        /// The merged status.
        /// </summary>
        private int mergedStatus;

        /// <summary>
        /// The status.
        /// </summary>
        private StatusAll status;

        /// <summary>
        /// The is checked.
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// The can edit plan type.
        /// </summary>
        private bool canEditPlanType;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether is add.
        /// </summary>
        public Visibility IsAdd { get; set; } = Visibility.Collapsed;
        
        /// <summary>
        /// Gets or sets a value indicating whether is delete.
        /// </summary>
        public Visibility IsDelete { get; set; } = Visibility.Collapsed;

        /// <summary>
        /// Gets or sets a value indicating whether is update.
        /// </summary>
        public Visibility IsUpdate { get; set; } = Visibility.Collapsed;

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        public int Number
        {
            get
            {
                return this.number;
            }

            set
            {
                this.number = value;
                this.NotifyOfPropertyChange(() => this.Number);
            }
        }

        /// <summary>
        /// Gets or sets uuid.
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public StatusAll Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
                this.NotifyOfPropertyChange(() => this.Status);
            }
        }

        /// <summary>
        /// Gets or sets the backup model.
        /// </summary>
        public object BackupModel { get; set; }

        /// <summary>
        /// Gets or sets the merged status.
        /// </summary>
        public int MergeStatus { get; set; }

        /// <summary>
        /// Gets or sets is editing.
        /// </summary>
        public virtual Visibility IsEditing
        {
            get
            {
                return this.isEditing;
            }

            set
            {
                this.isEditing = value;
                this.NotifyOfPropertyChange(() => this.IsEditing);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is editing pause.
        /// </summary>
        public bool IsEditingPause
        {
            get
            {
                return this.isEditingPause;
            }

            set
            {
                this.isEditingPause = value;
                this.NotifyOfPropertyChange(() => this.IsEditingPause);
            }
        }

        /// <summary>
        /// Gets or sets the local state.
        /// </summary>
        public ErrorCode LocalState
        {
            get
            {
                return this.localState;
            }

            set
            {
                this.localState = value;
                this.IsError = (int)this.localState > 0 ? Visibility.Visible : Visibility.Collapsed;
                this.NotifyOfPropertyChange(() => this.LocalState);
                this.NotifyOfPropertyChange(() => this.IsError);
            }
        }

        /// <summary>
        /// Gets or sets the fail reason.
        /// </summary>
        public string FailReason { get; set; }

        /// <summary>
        /// Gets or sets the status name.
        /// </summary>
        public string StatusName
        {
            get
            {
                return this.statusName;
            }

            set
            {
                this.statusName = value;
                this.NotifyOfPropertyChange(() => this.StatusName);
            }
        }

        /// <summary>
        /// Gets or sets the pause name.
        /// </summary>
        public string PauseName
        {
            get
            {
                return this.pauseName;
            }

            set
            {
                this.pauseName = value;
                this.NotifyOfPropertyChange(() => this.PauseName);
            }
        }

        /// <summary>
        /// Gets or sets tag.
        /// </summary>
        public virtual OnlineType Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
                this.IsAdd = this.tag == OnlineType.Add || this.tag == OnlineType.AddUpdate ? Visibility.Visible : Visibility.Collapsed;
                this.IsDelete = this.tag == OnlineType.Delete ? Visibility.Visible : Visibility.Collapsed;
                this.IsUpdate = this.tag == OnlineType.Update ? Visibility.Visible : Visibility.Collapsed;

                this.NotifyOfPropertyChange(() => this.IsAdd);
                this.NotifyOfPropertyChange(() => this.IsDelete);
                this.NotifyOfPropertyChange(() => this.IsUpdate);
                this.NotifyOfPropertyChange(() => this.Tag);
            }
        }

        /// <summary>
        /// Gets or sets the is error.
        /// </summary>
        public Visibility IsError { get; set; } = Visibility.Collapsed;

        public int MergeState
        {
            get
            {
                return this.mergedStatus;
            }

            set
            {
                this.mergedStatus = value;
                bool mergedState = value > 0;

                bool isEditing = tag == OnlineType.Update ||
                        tag == OnlineType.Delete || tag == OnlineType.Add;

                if (!isEditing && mergedState)
                {
                    this.mergedStatus = 1;
                }
                else if (isEditing && !mergedState)
                {
                    this.mergedStatus = 2;
                }
                else if (isEditing && mergedState)
                {
                    this.mergedStatus = 3;
                }

                this.NotifyOfPropertyChange(() => this.MergeState);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                this.isChecked = value;
                this.NotifyOfPropertyChange(() => this.IsChecked);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether can edit plan type.
        /// </summary>
        public bool CanEditPlanType
        {
            get
            {
                return this.canEditPlanType;
            }

            set
            {
                this.canEditPlanType = value;
                this.NotifyOfPropertyChange(() => this.CanEditPlanType);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The init model.
        /// </summary>
        /// <param name="materialEntity">
        /// The material entity.
        /// </param>
        protected virtual void InitModel(IMaterialEntity materialEntity)
        {
            this._materialEntity = materialEntity;
            
            UUID = _materialEntity.UUID;
            Tag = _materialEntity.Tag;
            Status = _materialEntity.Status;

            LocalState = _materialEntity.LocalState;
            PauseName = this.GetPauseName(_materialEntity.Pause);
        }

        /// <summary>
        /// The get pause name.
        /// </summary>
        /// <param name="pause">
        /// The pause.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        protected string GetPauseName(bool pause)
        {
            return pause ? "暂停" : "启用";
        }

        /// <summary>
        /// The get pause.
        /// </summary>
        /// <param name="pauseName">
        /// The pause name.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        protected bool GetPause(string pauseName)
        {
            return pauseName == "暂停";
        }


        /// <summary>
        /// The clear.
        /// </summary>
        public virtual void Clear()
        {
            throw new NotImplementedException("方法需要在子类重写");
        }

        /// <summary>
        /// The clear editing tag.
        /// </summary>
        /// <param name="clearRowEditing">
        /// The clear row editing.
        /// </param>
        public virtual void ClearEditingTag(bool clearRowEditing = true)
        {
            throw new NotImplementedException("方法需要在子类重写");
        }

        public virtual bool Normalization()
        {
            throw new NotImplementedException("方法需要在子类重写");
        }

        public virtual void RevertChange()
        {
            throw new NotImplementedException("方法需要在子类重写");
        }
        #endregion 

    }
}
