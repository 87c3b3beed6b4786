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
    /// 影子创意删除（同 MySuperCrownidea.SupercrownideaShadowDelete，移动设备的超级皇冠创意）
    /// </summary>
    public partial class MyMobileSuperCrownidea
    {
        /// <summary>
        /// 选中的创意里是否有影子创意
        /// </summary>
        private bool HaveShadow()
        {
            var extraideaIds = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids).Select(i => i.ExtraideaId.ToString()).ToArray();
            return BMobileSuperCrownidea.isHaveShadow(aDbkey, extraideaIds);
        }

        /// <summary>
        /// 移动超级皇冠创意影子删除：影子标记为待删除，有影子的创意标记为待更新
        /// </summary>
        public void MobileSupercrownideaShadowDelete()
        {
            MyMessageDialog md = new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (md.ShowDialog() != DialogResult.OK)
                return;

            iShowStateProgress = new ShowStateProgress("影子创意删除中...", () =>
            {
                List<MSuperCrownidea> extraideaList = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);
                List<MSuperCrownidea> extraideaShadows = BMobileSuperCrownidea.GetSuperCrownideaShadowByUuids(aDbkey, this.selectedUuids.ToArray());
                List<string> shadowIds = extraideaShadows.Select(r => r.ExtraideaId.ToString()).ToList();
                HashSet<string> grpUuids = new HashSet<string>();
                foreach (MSuperCrownidea shadow in extraideaShadows)
                {
                    grpUuids.Add(shadow.Groupuuid);
                    shadow.Tag = OnlineType.NEED_DELETE;
                    lock (BMobileSuperCrownidea.bindingDataKey)
                    {
                        BMobileSuperCrownidea.bindingDataKey.Remove(shadow.Extraideauuid);
                    }
                    IsDeleteLoading = false;
                }
                extraideaList.ForEach(superIdea =>
                {
                    if (shadowIds.Contains(superIdea.ExtraideaId.ToString()))
                    {
                        superIdea.Tag = OnlineType.NEED_UPDATE;
                    }
                });
                extraideaList.AddRange(extraideaShadows);
                BMobileSuperCrownidea.Update(aDbkey, extraideaList);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(grpUuids));
            });
            iShowStateProgress.ShowDialog();
            if (IsDeleteLoading)
            {
                Loading();
                return;
            }
            myDGV_mobileSuperCrownidea.Refresh();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        internal void btDeleleShadow_Click(object sender, EventArgs e)
        {
            MobileSupercrownideaShadowDelete();
        }
    }
}
