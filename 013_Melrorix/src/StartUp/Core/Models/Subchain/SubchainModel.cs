/*
 * Bindable view model for one subchain material, backed by a SubchainEntity. IsGroup and
 * MaterialType are kept in step. Setting IsGroup switches the type between its Normal and Group
 * variants and sets the compose label. SetMaterialType(MaterialType) sets the type and then
 * IsGroup. The Modify and Update methods push edits and validation results into both the entity
 * and the model's own properties.
 */
using System.Linq;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models.Base;

namespace Melrorix.StartUp.Core.Models.Subchain
{
    public class SubchainModel : BaseMaterialStyleModel
    {
        private string name;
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
        /// Display label for the grouping, written only by the IsGroup setter.
        /// </summary>
        private string composeTypeName;
        public string ComposeTypeName
        {
            get
            {
                return this.composeTypeName;
            }
            set
            {
                this.composeTypeName = value;
                this.NotifyOfPropertyChange(() => this.ComposeTypeName);
            }
        }

        private bool isGroup;
        public bool IsGroup
        {
            get
            {
                return this.isGroup;
            }
            // The order of the statements matters. The compose label is set first, then
            // MaterialType is switched to match, and only then is the IsGroup change announced.
            set
            {
                this.isGroup = value;
                this.ComposeTypeName = this.isGroup ? "组合" : "单条";
                // SetMaterialType(bool) never assigns IsGroup, so this call cannot come back into
                // this setter.
                this.SetMaterialType(this.IsGroup);
                this.NotifyOfPropertyChange(() => this.IsGroup);
            }
        }
		
        public SubchainEntity Entity{get;set;}
        public SubchainModel()
        {
        }

        /// <summary>
        /// Entity is assigned before the init calls because InitModel() reads
        /// Entity.SubchainItemList. InitModel(subchain) fills the inherited fields first, so the
        /// status labels are computed from loaded values.
        /// </summary>
        public SubchainModel(SubchainEntity subchain)
        {
            this.Entity = subchain;
            this.InitModel(subchain);
            this.InitModel();
        }

        /// <summary>
        /// Sets the type first, then IsGroup. The IsGroup setter calls SetMaterialType(bool), which
        /// finds the type already matching and leaves it unchanged. A non-subchain type is stored
        /// without touching IsGroup.
        /// </summary>
        public void SetMaterialType(MaterialType materialType)
        {
            this.MaterialType = materialType;
            switch (this.MaterialType)
            {
                case MaterialType.LinkChainDirectionGroup:
                case MaterialType.LinkChainModeGroup:
                    this.IsGroup = true;
                    return;
                case MaterialType.LinkChainDirectionNormal:
                case MaterialType.LinkChainModeNormal:
                    this.IsGroup = false;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Switches to the other variant within the same Direction or Mode family. For example,
        /// LinkChainModeNormal with isGroup true becomes LinkChainModeGroup. A type that already
        /// matches, or is not a subchain type, is left as it is.
        /// </summary>
        public void SetMaterialType(bool isGroup)
        {
            if (isGroup)
            {
                if (this.MaterialType == MaterialType.LinkChainDirectionNormal)
                {
                    this.MaterialType = MaterialType.LinkChainDirectionGroup;
                    return;
                }
                if (this.MaterialType == MaterialType.LinkChainModeNormal)
                {
                    this.MaterialType = MaterialType.LinkChainModeGroup;
                    return;
                }
            }
            else
            {
                if (this.MaterialType == MaterialType.LinkChainDirectionGroup)
                {
                    this.MaterialType = MaterialType.LinkChainDirectionNormal;
                    return;
                }
                if (this.MaterialType == MaterialType.LinkChainModeGroup)
                {
                    this.MaterialType = MaterialType.LinkChainModeNormal;
                    return;
                }
            }
        }

        /// <summary>
        /// Needs Entity to be set. It rebuilds the name from the items and the live and shadow
        /// labels from the model's tag and status. It then sets IsGroup from MaterialType and
        /// leaves IsGroup alone for other types.
        /// </summary>
        public void InitModel()
        {
            this.Name = string.Join(" ", this.Entity.SubchainItemList.Select(m => m.Name));
            this.StatusName = SubchainValue.StatusStr(this.Tag, this.Status);
            this.ShadowStatusName = SubchainValue.StatusStr(this.ShadowTag, this.ShadowStatus);
            switch (this.MaterialType)
            {
                case MaterialType.LinkChainDirectionGroup:
                case MaterialType.LinkChainModeGroup:
                    this.IsGroup = true;
                    return;
                case MaterialType.LinkChainDirectionNormal:
                case MaterialType.LinkChainModeNormal:
                    this.IsGroup = false;
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Refreshes the whole model from the current Entity in the same two steps, and the same
        /// order, as the entity constructor.
        /// </summary>
        public void Reloading()
        {
            this.InitModel(this.Entity);
            this.InitModel();
        }

        /// <summary>
        /// Validates the entity against the current account's domains and stores only the message
        /// in FailReason. LocalState is not changed here.
        /// </summary>
        public void Validate()
        {
            ErrorCode e = SubchainValue.Validate(this.Entity, RENNOTIA.Bll.BAccount.CurrentAccount.domains);
            this.FailReason = ErrorCodeMessage.GetMessage(e);
        }

        /// <summary>
        /// The pause name is turned into a flag by GetPause. PauseTag shows whether the flag now
        /// differs from PauseBackup. For example, backup false and new value true give Editing;
        /// setting it back to false returns Default.
        /// </summary>
        public void ModifyPause(string pauseName)
        {
            bool isPause = this.GetPause(pauseName);
            this.Entity.Pause = isPause;
            this.Entity.PauseTag = ((this.Entity.Pause == this.Entity.PauseBackup) ? ColumnState.Default : ColumnState.Editing);
            this.PauseName = pauseName;
        }
        /// <summary>
        /// The validated tag is written to the model first and then copied into the entity, so the
        /// two agree.
        /// </summary>
        public void ModifyTag()
        {
            this.Tag = MaterialStyleValue.ValidateTag(this.Entity);
            this.Entity.Tag = this.Tag;
        }
        /// <summary>
        /// Stores the validation code in both the entity and the model, but leaves FailReason
        /// unchanged, unlike UpdateLocalState.
        /// </summary>
        public void ModifyLocalState()
        {
            ErrorCode e = SubchainValue.Validate(this.Entity, RENNOTIA.Bll.BAccount.CurrentAccount.domains);
            this.Entity.LocalState = e;
            this.LocalState = e;
        }

        /// <summary>
        /// Does the same as ModifyPause: the flag, the PauseTag comparison against PauseBackup, and
        /// the displayed name.
        /// </summary>
        public void UpdatePause(string pauseName)
        {
            bool isPause = this.GetPause(pauseName);
            this.Entity.Pause = isPause;
            this.Entity.PauseTag = ((this.Entity.Pause == this.Entity.PauseBackup) ? ColumnState.Default : ColumnState.Editing);
            this.PauseName = pauseName;
        }
        public void UpdateTag()
        {
            this.Tag = MaterialStyleValue.ValidateTag(this.Entity);
            this.Entity.Tag = this.Tag;
        }
        /// <summary>
        /// Like ModifyLocalState, but it also sets FailReason from the stored code, so the code and
        /// the message come from a single validation.
        /// </summary>
        public void UpdateLocalState()
        {
            ErrorCode e = SubchainValue.Validate(this.Entity, RENNOTIA.Bll.BAccount.CurrentAccount.domains);
            this.Entity.LocalState = e;
            this.LocalState = e;
            this.FailReason = ErrorCodeMessage.GetMessage(this.Entity.LocalState);
        }

        /// <summary>
        /// Passing false keeps the row-editing marker visible. The pause-editing flag is cleared in
        /// both cases.
        /// </summary>
        public override void ClearEditingTag(bool clearRowEditing = true)
        {
            if (clearRowEditing)
                this.IsEditing = System.Windows.Visibility.Collapsed;
            this.IsEditingPause = false;
        }
    }
}
