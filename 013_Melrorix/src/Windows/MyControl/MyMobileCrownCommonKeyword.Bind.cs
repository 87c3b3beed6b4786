using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Model;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// The group binds of the selected keys (the GroupCount cell and btBind), as CommonKeyWindow had them.
    /// </summary>
    public partial class MyMobileCrownCommonKeyword
    {
        /// <summary>
        /// Opens the group-bind dialog (Melrorix.exe's EffectSelectorViewModel through IoC.Get&lt;IWindowManager&gt;().ShowDialog,
        /// types this assembly can't name) with the groups bound already; it calls the given bind with the chosen binders.
        /// Melrorix.exe sets it once its container is built.
        /// </summary>
        public static Action<IEnumerable<string>, Action<IEnumerable<BinderModel>>> ShowBindDialog;

        private void btBind_Click(object sender, EventArgs e)
        {
            ShowBindDialog(GetGroupUUIDs(null), UpdateBind);
        }

        //设置绑定id
        private void UpdateBind(IEnumerable<BinderModel> binders)
        {
            iShowStateProgress = new ShowStateProgress("数据更新中...", () =>
            {
                IoC.Get<ICrownCommonKeyMobileBusiness>().UpdateBindList(aDbkey, selectedUuids, binders);
                lock (BMobileCrownCommonKey.bindingDataKey)
                {
                    foreach (string uuid in selectedUuids) BMobileCrownCommonKey.bindingDataKey.Remove(uuid);
                }
            });
            iShowStateProgress.ShowDialog();
            // The dialog calls back from its own task, so the grid is repainted on the UI thread.
            Execute.OnUIThread(() => { myDGV_CommonKeywords.Refresh(); });

            //更新ui
            UpdateButtonState();
            UpdateTabErrorInfo();
            SetTableEditAreaAfterSelectChange();
        }

        /// <summary>
        /// The groups the single selected key is bound to, which the dialog shows chosen; uuids as given otherwise.
        /// </summary>
        private IEnumerable<string> GetGroupUUIDs(IEnumerable<string> uuids)
        {
            if (selectedUuids.Count == 1)
            {
                var en = IoC.Get<ICrownCommonKeyMobileBusiness>().GetListByUUIDs(aDbkey, selectedUuids).First() as RENNOTIA.Model.Entity.CrownCommonKey;
                if (en.MaterialStyleGrpList != null)
                    uuids = en.MaterialStyleGrpList.Select(m => m.TargetUUID);
            }
            return uuids;
        }
    }
}
