/*
 * Adds bulk-edit tool commands and effect binding to a list view model of material style models.
 * The three tool handlers follow one pattern. Each requires a selection, then opens a modal
 * Windows Forms dialog owned by the main form, passing the selected UUIDs and a settings object.
 * On OK it reloads either the whole list or just the selection, then updates tab error info.
 * UpdateBindType takes an EffectSelectorViewModel from the IoC container and seeds it from the
 * first selected style. It then registers a callback that validates the chosen binders, writes
 * them through MaterialStyleBusiness and reloads the selection.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.SaveSetting;
using Melrorix.Language;

namespace Melrorix.StartUp.Views
{
    /// <summary>
    /// T must derive from BaseMaterialStyleModel, so the list rows carry the style data these
    /// commands edit.
    /// </summary>
    public abstract class BaseMaterialStyleListViewModel<T> : BaseListViewModel<T> where T : Core.Models.Base.BaseMaterialStyleModel
    {
        #region 属性
        /// <summary>
        /// 快捷按钮:删除阴影
        /// </summary>
        public Button BtmShadowDelete { get; set; } = new Button();

        /// <summary>
        /// Dereferenced without a null check in UpdateBindType and its callback, so it must be
        /// assigned before binding is used.
        /// </summary>
        protected IMaterialStyleBusiness MaterialStyleBusiness;
        /// <summary>
        /// These settings objects are handed, as they stand, to the prefix/suffix, URL and
        /// text-replace dialogs.
        /// </summary>
        protected MAddFix AdvanceAddFix;
        protected MAdvanceUrl AdvanceUrl;
        protected MTextReplace AdvanceTextReplace;
        #endregion

        #region 工具菜单命令
        /// <summary>
        /// 查找替换按钮
        /// </summary>
        public void BtnReplaceClick()
        {
            // With no selection, a message is shown and no dialog opens.
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                ShowMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", Controls.MessageDialog.DialogType.MESSAGE);
                return;
            }
            Melrorix.Windows.MyTextReplace frmReplace = new Melrorix.Windows.MyTextReplace(
                this.SelectedUUIDs,AdvanceTextReplace);
            if (frmReplace.ShowDialog(Melrorix.Windows.MyApplication.C_MainFormOwner) == System.Windows.Forms.DialogResult.OK)
            {

                // When the dialog reports IsCopy, the whole list is reloaded. Otherwise only the
                // selected rows are reloaded, and the editor and button state are refreshed.
                if (frmReplace.IsCopy == true)
                {
                    Loading();
                }
                else
                {
                    LoadingSelected();
                    EditViewModel.RefreshUI();
                    UpdateButtonState();
                }
                // Runs in both branches, but only when the dialog closed with OK.
                UpdateTabErrorInfo();
            }


        }

        /// <summary>
        /// 前后缀按钮
        /// </summary>
        public void BtnPreSufClick()
        {
            // Same guard and reload pattern as the replace command, using the prefix/suffix
            // dialog.
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                ShowMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", Controls.MessageDialog.DialogType.MESSAGE);
                return;
            }
            Melrorix.Windows.MyPreSuffix frmpre = new Melrorix.Windows.MyPreSuffix(
                this.SelectedUUIDs,AdvanceAddFix);
            if (frmpre.ShowDialog(Melrorix.Windows.MyApplication.C_MainFormOwner) == System.Windows.Forms.DialogResult.OK)
            {


                if (frmpre.IsCopy == true)
                {
                    Loading();
                }
                else
                {
                    LoadingSelected();
                    EditViewModel.RefreshUI();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 快捷调整URL
        /// </summary>
        public void BtnUrlClick()
        {
            // Same guard and reload pattern, using the URL dialog.
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                ShowMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", Controls.MessageDialog.DialogType.MESSAGE);
                return;
            }
            Melrorix.Windows.MyAdvancedUrl frmurl = new Melrorix.Windows.MyAdvancedUrl(
               this.SelectedUUIDs, AdvanceUrl);
            if (frmurl.ShowDialog(Melrorix.Windows.MyApplication.C_MainFormOwner) == System.Windows.Forms.DialogResult.OK)
            {

                if (frmurl.IsCopy == true)
                {
                    Loading();
                }
                else
                {
                    LoadingSelected();
                    EditViewModel.RefreshUI();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }
        #endregion

#region ------ 素材样式 -------
        /// <summary>
        /// A null availableLevels leaves the selector's level choices untouched. An empty selection
        /// returns before any dialog opens.
        /// </summary>
        public void UpdateBindType(IEnumerable<MaterialStyleGrpLevel> availableLevels = null)
        {
            if (SelectedModels == null || SelectedModels.Count == 0)
            {
                return;
            }
            EffectSelectorViewModel selector = IoC.Get<EffectSelectorViewModel>();
            if (availableLevels != null)
            {
                selector.SetAvailableLevels(availableLevels);
            }
            // Runs only when the user confirms a choice. It reads SelectedUUIDs at that moment,
            // not when the dialog was opened.
            selector.SelecteEffectCallback = (arg) =>
            {
                var setModel = new BindSetModel(MaterialType, arg.Binders.Select(m => m.UUID), SelectedUUIDs);
                string info;
                // If the bind-count check fails, its message is shown and nothing is written.
                if (!setModel.CheckBindedSetCount(arg.Binders, out info))
                {
                    ShowWarningMessage(info);
                    return;
                }
                MaterialStyleBusiness.UpdateBindList(DbKey, SelectedUUIDs, arg.Binders);
                LoadingSelected();
            };
            // Only the first selected style seeds the defaults: the level of its first group entry
            // and every group TargetUUID. With no groups, the Material level is used with no
            // defaults.
            var firstMs = MaterialStyleBusiness.GetMaterialStyleByUUID(DbKey, SelectedUUIDs.First());
            if (firstMs.MaterialStyleGrpList != null && firstMs.MaterialStyleGrpList.Any())
            {
                var level = firstMs.MaterialStyleGrpList.First().Level;
                var defaultUUIDList = firstMs.MaterialStyleGrpList.Select(m => m.TargetUUID);
                selector.Init(MaterialType, level, defaultUUIDList);
            }
            else
            {
                selector.Init(MaterialType, MaterialStyleGrpLevel.Material, null);
            }
            // Init must run before this, so the dialog opens already preset.
            ShowDialog(selector);
        }
#endregion

        /// <summary>
        /// Left empty, so channel refresh does nothing for these lists.
        /// </summary>
        public override void RefreshChannelUI()
        {
        }
    }
}
