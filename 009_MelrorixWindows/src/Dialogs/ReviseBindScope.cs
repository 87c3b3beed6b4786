using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;

namespace Melrorix.Windows.InputStyle
{
    /// <summary>
    /// 修改投放范围 of one advanced style: the tree starts with the bound groups checked. Newly
    /// checked groups get a new bind; unchecked ones lose theirs (a bind never uploaded is
    /// removed, an uploaded one is marked deleted for the next upload).
    /// </summary>
    public partial class ReviseBindScope : MyDialogForm
    {
        private readonly string styleuuid;
        private readonly MyInputStyleDeliveryRange deliveryRange;
        private readonly DBKey aDbkey = BAccount.GetDBKey();

        public ReviseBindScope(string styleuuid)
        {
            InitializeComponent();
            this.styleuuid = styleuuid;
            deliveryRange = new MyInputStyleDeliveryRange(styleuuid, true);
            panel.Controls.Add(deliveryRange);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            MInputStyle style = BInputStyle.GetInputStyleByUuid(aDbkey, styleuuid);
            List<string> newGroupuuids = deliveryRange.GetNewGroupuuidsList();
            List<string> cancelGroupuuids = deliveryRange.GetCancelGroupuuidsList();
            List<string> planuuids = deliveryRange.GetTreeViewModel().Planuuids;
            ShowStateProgress progress = new ShowStateProgress("高级样式保存中...", () =>
            {
                List<MInputStyleBind> binds = new List<MInputStyleBind>();
                foreach (MGroup group in BGroup.GetGroupByUuids(aDbkey, newGroupuuids))
                {
                    binds.Add(new MInputStyleBind
                    {
                        Binduuid = BInputStyleBind.NewUUID(aDbkey),
                        Styleuuid = style.Styleuuid,
                        StyleId = style.StyleId,
                        Planuuid = group.Planuuid,
                        PlanId = group.CpcPlanId,
                        Groupuuid = group.Groupuuid,
                        GroupId = group.GroupID,
                        Tag = OnlineType.NEW,
                        Pause = false,
                        PauseTag = ColumnState.Normal,
                        PauseBackup = false
                    });
                }
                if (binds.Count > 0)
                {
                    BInputStyleBind.Insert(aDbkey, binds, null);
                }
                List<MInputStyleBind> cancels = BInputStyleBind.GetBindsByCancelGroups(aDbkey, styleuuid, cancelGroupuuids);
                List<MInputStyleBind> localNew = cancels.Where(b => b.Tag == OnlineType.NEW).ToList();
                List<MInputStyleBind> online = cancels.Where(b => b.Tag != OnlineType.NEW).ToList();
                if (localNew.Count > 0)
                {
                    BInputStyleBind.Delete(aDbkey, localNew);
                }
                if (online.Count > 0)
                {
                    online.ForEach(b => b.Tag = OnlineType.Delete);
                    BInputStyleBind.Update(aDbkey, online);
                }
            }, () =>
            {
                MyApplication.C_Account.NodesPlanUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, planuuids);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, newGroupuuids.Concat(cancelGroupuuids).ToList());
                MyApplication.Loading();
            });
            progress.ShowDialog(this);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
