using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 影子创意删除: the members of 009's src/MyControl/MySupercrownidea.cs (left out, the set without fields) that the built set lacks.
    /// </summary>
    public partial class MySuperCrownidea
    {
        internal MyButton btDeleteShadow;

        /// <summary>
        /// 选中的创意里是否有影子创意
        /// </summary>
        private bool HaveShadow()
        {
            var extraideaIds = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids).Select(i => i.ExtraideaId.ToString()).ToArray();
            return BSuperCrownidea.isHaveShadow(aDbkey, extraideaIds);
        }

        /// <summary>
        /// 创意影子删除
        /// </summary>
        public void SupercrownideaShadowDelete()
        {

            MyMessageDialog md = new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (md.ShowDialog() != DialogResult.OK)
                return;

            //创意影子
            iShowStateProgress = new ShowStateProgress("影子创意删除中...", () =>
            {
                SuperCrownideaShadowDelete();
            });
            iShowStateProgress.ShowDialog();
            if (this.IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                myDGV_superCrownidea.Refresh();
                UpdateButtonState();
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 超级皇冠创意影子删除
        /// </summary>
        public void SuperCrownideaShadowDelete()
        {
            List<MSuperCrownidea> extraideaList = BSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);

            //创意影子
            List<MSuperCrownidea> extraideaShadows = BSuperCrownidea.GetSuperCrownideaShadowByUuids(aDbkey, this.selectedUuids.ToArray());

            List<String> shadowIds = extraideaShadows.Select((RENNOTIA.Model.MSuperCrownidea r) =>
            {
                return r.ExtraideaId.ToString();
            }).ToList<string>();
            //需要修改组状态的集合
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea extraidea in extraideaShadows)
            {
                grpUuids.Add(extraidea.Groupuuid);
            }
            foreach (var item in extraideaShadows)
            {
                // Each shadow is marked for deletion and its cached row is dropped. The originals
                // they shadow become pending updates.
                item.Tag = OnlineType.NEED_DELETE;
                lock (BSuperCrownidea.bindingDataKey)
                {
                    BSuperCrownidea.bindingDataKey.Remove(item.Extraideauuid);
                }
                IsDeleteLoading = false;
            }
            extraideaList.ForEach((MSuperCrownidea superIdea) =>
            {
                // Shadows are matched to originals by ExtraideaId as a string, so an original with
                // a shadow is marked NEED_UPDATE.
                if (shadowIds.Contains(superIdea.ExtraideaId.ToString()))
                {
                    superIdea.Tag = OnlineType.NEED_UPDATE;
                }
            });
            extraideaList.AddRange(extraideaShadows);

            BSuperCrownidea.Update(this.aDbkey, extraideaList, null);
            // Unlike restore, this passes the user uuid instead of the account uuid, and it is
            // called directly rather than posted through BeginInvoke.
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(grpUuids));
        }

        internal void btDeleteShadow_Click(object sender, EventArgs e)
        {
            SupercrownideaShadowDelete();
        }
    }
}
