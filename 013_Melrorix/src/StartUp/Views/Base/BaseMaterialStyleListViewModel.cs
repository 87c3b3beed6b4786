/*
 * Abstract base for material-style list view models that runs bulk edits and effect binding on the
 * rows picked in SelectedUUIDs. The three Btn*Click handlers share one pattern. Each refuses to
 * run on an empty selection and opens a modal Windows Forms dialog owned by the main form, passing
 * the selected UUIDs and one of the Advance* settings objects. After OK it reloads the list and
 * refreshes the tab error info. UpdateBindType seeds an effect selector from the first selected
 * item, and its callback checks and saves the bindings through MaterialStyleBusiness.
 */
using Caliburn.Micro;
using RENNOTIA.BizConstants;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using Melrorix.Controls;
using Melrorix.Language;
using Melrorix.Present;
using static Melrorix.StartUp.Controls.MessageDialog;
using DialogType = Melrorix.StartUp.Controls.MessageDialog.DialogType;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.TabSearch;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using Melrorix.Windows;
using RENNOTIA.API.Melrorix;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Melrorix.StartUp.Views.Base
{
    public abstract class BaseMaterialStyleListViewModel<T> : BaseListViewModel where T : BaseMaterialStyleModel
    {


        /// <summary>
        /// Read by UpdateBindType and its callback but never assigned in this class.
        /// </summary>
        protected IMaterialStyleBusiness MaterialStyleBusiness;

        /// <summary>
        /// 牵引前缀后缀
        /// </summary>
        protected MAddFix AdvanceAddFix;
        /// <summary>
        /// 高级URL
        /// </summary>
        protected MAdvanceUrl AdvanceUrl;
        /// <summary>
        /// 文字替换
        /// </summary>
        protected MTextReplace AdvanceTextReplace;

        /// <summary>
        /// Opens the text-replace dialog with AdvanceTextReplace. Cancel or any result other than
        /// OK leaves the list untouched.
        /// </summary>
        public void BtnReplaceClick()
        {
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                this.ShowMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE);
                return;
            }
            var form = new MyTextReplace(SelectedUUIDs, AdvanceTextReplace);
            if (form.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                // When the dialog reports IsCopy the whole list is reloaded with Loading;
                // otherwise only the selected rows are refreshed with LoadingSelected.
                if (form.IsCopy)
                {
                    this.Loading();
                }
                else
                {
                    this.LoadingSelected();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// Same flow as BtnReplaceClick, using the prefix/suffix dialog and AdvanceAddFix.
        /// </summary>
        public void BtnPreSufClick()
        {
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                this.ShowMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE);
                return;
            }
            var form = new MyPreSuffix(SelectedUUIDs, AdvanceAddFix);
            if (form.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                if (form.IsCopy)
                {
                    this.Loading();
                }
                else
                {
                    this.LoadingSelected();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// Same flow as BtnReplaceClick, using the advanced URL dialog and AdvanceUrl.
        /// </summary>
        public void BtnUrlClick()
        {
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                this.ShowMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE);
                return;
            }
            var form = new MyAdvancedUrl(SelectedUUIDs, AdvanceUrl);
            if (form.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                if (form.IsCopy)
                {
                    this.Loading();
                }
                else
                {
                    this.LoadingSelected();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// Opens the effect selector for the current selection; does nothing when nothing is
        /// selected.
        /// </summary>
        public void UpdateBindType(IEnumerable<MaterialStyleGrpLevel> availableLevels = null)
        {
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                return;
            }
            var set = IoC.Get<EffectSelectorViewModel>();
            if (availableLevels != null)
            {
                set.SetAvailableLevels(availableLevels);
            }
            // The callback is set before the dialog is shown and reads SelectedUUIDs when it runs,
            // not when it is created. If the bind-count check fails, a warning is shown and
            // nothing is written.
            set.SelecteEffectCallback = arg =>
            {
                var bindSeteModle = new BindSetModel(MaterialType, arg.Binders.Select(m => m.UUID), SelectedUUIDs);
                var msg = string.Empty;
                if (!bindSeteModle.CheckBindedSetCount(arg.Binders, out msg))
                {
                    ShowWarningMessage(msg);
                    return;
                }
                MaterialStyleBusiness.UpdateBindList(DbKey, SelectedUUIDs, arg.Binders);
                this.LoadingSelected();
            };
            // Only the first selected item seeds the selector. With three rows selected that have
            // different bindings, the dialog opens showing the first row's bindings, and the
            // chosen binders are then written to all three.
            var uuid = SelectedUUIDs.First();
            var item = MaterialStyleBusiness.GetMaterialStyleByUUID(DbKey, uuid);
            if (item.MaterialStyleGrpList != null && item.MaterialStyleGrpList.Any())
            {
                // The level of the first group entry is passed together with the target UUIDs of
                // every entry.
                var plType = item.MaterialStyleGrpList.First().Level;
                var plValues = item.MaterialStyleGrpList.Select(m => m.TargetUUID);
                set.Init(MaterialType, plType, plValues);
            }
            else
            {
                // An item with no group entries opens the selector at the Keyword level with
                // nothing preselected.
                set.Init(MaterialType, MaterialStyleGrpLevel.Keyword);
            }
            ShowDialog(set);

        }

        /// <summary>
        /// The type is fully qualified because both System.Windows.Controls and
        /// System.Windows.Forms, which are imported here, also define a Button.
        /// </summary>
        public Melrorix.StartUp.Models.Button BtmShadowDelete { get; set; } = new Melrorix.StartUp.Models.Button("BtmShadowDelete");
    }
}
