using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl
{
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        static string SelectExtraideaId(MSuperCrownidea i) { return i.ExtraideaId.ToString(); }
        static string SelectRowExtraideaId(MSuperCrownidea r) { return r.ExtraideaId.ToString(); }

        /// <summary>
        /// Commits local edits for the selected creatives.
        /// </summary>
        void CommitSelectedExtraideas()
        {
            var xs = new List<MSuperCrownidea>();
            var xt = new List<string>();
            var chokyu = new List<string>();
            var lis = BSuperCrownidea.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            // A set, so each group is refreshed once even when several creatives belong to it.
            var hash = new HashSet<string>();
            foreach (var re in lis) hash.Add(re.Groupuuid);
            var grousds = new List<string>();
            var dt = new List<DeviceType>();
            foreach (var ii in lis)
            {
                var tag = ii.Tag;
                switch (tag)
                {
                    // Creatives never uploaded are deleted locally; unchanged and edited ones are tagged
                    // 删除 for the upload (and 还原), as the other tabs' deletes do.
                    case OnlineType.新增:
                        chokyu.Add(ii.Extraideauuid);
                        grousds.Add(ii.Groupuuid);
                        // Each device type is recorded once, however many creatives share it.
                        if (!dt.Contains((DeviceType)ii.DeviceType)) dt.Add((DeviceType)ii.DeviceType);
                        // IsDeleteLoading ends up reflecting only the last creative processed, not
                        // the batch as a whole.
                        this.IsDeleteLoading = true;
                        break;
                    case OnlineType.无变化:
                    case OnlineType.修改:
                        xt.Add(ii.Extraideauuid);
                        xs.Add(ii);
                        // The tag is set on the in-memory object as well as through
                        // UpdateStateByIDs.
                        ii.Tag = OnlineType.删除;
                        // The shared bindingDataKey collection is modified under its own lock.
                        lock (BSuperCrownidea.bindingDataKey)
                        {
                            BSuperCrownidea.bindingDataKey.Remove(ii.Extraideauuid);
                        }
                        this.IsDeleteLoading = false;
                        break;
                }
            }
            // New creatives are deleted before the others are tagged 删除 and the deleted ones' groups
            // re-validated, so validation only sees rows that still exist.
            BSuperCrownidea.DeleteById(this.aDbkey, chokyu.ToArray());
            BSuperCrownidea.UpdateStateByIDs(this.aDbkey, xs, OnlineType.删除);
            BSuperCrownidea.DataValidation(aDbkey, grousds.ToArray());
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(hash));
        }
    }
    public partial class MySuperCrownidea
    {
        static object tableLoadingLock = "MyExtraidea.tableLoadingLock";
        static object reloadLock = "MySuperCrownidea.reloadLock";
        static MTextReplace supercrownideaTextReplace = new MTextReplace(AdvancedEditMaterialType.超链接);
        static MAddFix supercrownideaAddFix = new MAddFix(AdvancedEditMaterialType.超链接);
        static MAdvanceUrl supercrownideaAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.超链接);
    }
}
