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
    /// 删除影子创意（同 MyMobileCrownList.CrownListShadowDelete），以及 IMyMobileCrownCommonKeyword 的表格属性。
    /// </summary>
    public partial class MyMobileCrownCommonKeyword
    {
        MyDataGirdView IMyMobileCrownCommonKeyword.myDGV_CommonKeywords
        {
            get { return myDGV_CommonKeywords; }
        }

        /// <summary>
        /// 删除影子创意
        /// </summary>
        public void MobileCrownCommonKeyShadowDelete()
        {
            MyMessageDialog m_Delete = new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title,
                AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != m_Delete.ShowDialog())
            {
                return;
            }
            this.iShowStateProgress = new ShowStateProgress("影子创意删除中...", () =>
            {
                var crownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, this.selectedUuids);
                var shadows = BMobileCrownCommonKey.GetShadowExtraideaByExtraideaIds(aDbkey, crownCommonKeys.Select(i => i.ExtraideaId.ToString()).ToArray(), null);
                HashSet<string> groupUuids = new HashSet<string>();
                foreach (var shadow in shadows)
                {
                    groupUuids.Add(shadow.Value.Groupuuid);
                    shadow.Value.Tag = OnlineType.Delete;
                    lock (BMobileCrownCommonKey.bindingDataKey)
                    {
                        BMobileCrownCommonKey.bindingDataKey.Remove(shadow.Value.Extraideauuid);
                    }
                    this.IsDeleteLoading = false;
                }
                crownCommonKeys.ForEach(crownCommonKey =>
                {
                    if (shadows.ContainsKey(crownCommonKey.ExtraideaId.ToString()))
                    {
                        crownCommonKey.Tag = OnlineType.Update;
                    }
                });
                crownCommonKeys.AddRange(shadows.Values);
                BMobileCrownCommonKey.Update(aDbkey, crownCommonKeys);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(groupUuids));
                this.UpdateButtonState();
                this.UpdateTabErrorInfo();
            });
            this.iShowStateProgress.ShowDialog();
            if (this.IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                this.myDGV_CommonKeywords.Refresh();
            }
        }

        /// <summary>
        /// 删除影子创意按钮
        /// </summary>
        public void btShadowDelete_Click(object sender, EventArgs e)
        {
            this.MobileCrownCommonKeyShadowDelete();
        }
    }
}
