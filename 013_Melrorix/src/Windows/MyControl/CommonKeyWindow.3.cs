/*
 * Reverts the selected common keywords: it loads the selected records, deletes those tagged new or
 * deleted, marks updated or online ones as modified and removes them from the shared binding map,
 * then validates the affected groups and sends a group update for the current user. The interface
 * members pass the control's own handle state and enabled flag through.
 */
using RENNOTIA.Model.SaveSetting;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType;
using AdvancedEditMaterialType = RENNOTIA.Model.MelrorixEnum.AdvancedEditMaterialType;

namespace Melrorix.Windows.MyControl
{
	public partial class CommonKeyWindow : UserControl, IMobileCrownCommonKeyListView, IMyMobileCrownCommonKeyword
	{
		bool IMyMobileCrownCommonKeyword.IsHandleCreated
		{
			get
			{
				return IsHandleCreated;
			}
		}

		static object tableLoadingLock = "MyCrownCommonKeyword.tableLoadingLock";

		private static MTextReplace crownCommonKeyTextReplace = new MTextReplace(AdvancedEditMaterialType.CrownCommonKey);
		private static MAddFix crownCommonKeyAddFix = new MAddFix(AdvancedEditMaterialType.CrownCommonKey);
		private static MAdvanceUrl crownCommonKeyAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.CrownCommonKey);

		bool IMyMobileCrownCommonKeyword.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}

		#region 恢复方法

		private void SaveFunc()
		{
			List<MCrownCommonKey> its = new List<MCrownCommonKey>();
			List<string> restoreExtraideauuids = new List<string>();
			List<string> updateGroupuuids = new List<string>();

			IList<MCrownCommonKey> rets = BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, selectedUuids);

			// Group ids of every loaded record, each kept once, whatever its tag; they feed the
			// final group update.
			var groupIDs = new HashSet<string>();
			foreach (var item in rets)
			{
				groupIDs.Add(item.Groupuuid);
			}

			var restoreDeviceTypes = new List<DeviceType>();

			foreach (MCrownCommonKey ret in rets)
			{
				switch (ret.Tag)
				{
					case OnlineType.Newfile:
					case OnlineType.Deleted:
						restoreExtraideauuids.Add(ret.Extraideauuid);
						updateGroupuuids.Add(ret.Groupuuid);
						if (!restoreDeviceTypes.Contains((DeviceType)ret.DeviceType))
						{
							restoreDeviceTypes.Add((DeviceType)ret.DeviceType);
						}
						// Set on every matching record, so the last new, deleted, updated or
						// online record in the loop decides the value; for example, Deleted then
						// Online leaves it false.
						IsDeleteLoading = true;
						break;
					case OnlineType.Updated:
					case OnlineType.Online:
						its.Add(ret);
						ret.Tag = OnlineType.Modified;

						// The binding map is a static member of the business class, so the removal
						// is made under a lock on the map itself.
						lock (BMobileCrownCommonKey.bindingDataKey)
						{
							BMobileCrownCommonKey.bindingDataKey.Remove(ret.Extraideauuid);
						}

						IsDeleteLoading = false;
						break;
					default:
						break;
				}
			}

			if (restoreExtraideauuids.Count > 0)
			{
				IsRecovLoading = true;
			}
			BMobileCrownCommonKey.DeleteById(aDbkey, restoreExtraideauuids.ToArray());
			BMobileCrownCommonKey.UpdateStateByIDs(aDbkey, its, OnlineType.Modified);
			// Only groups of the deleted records are passed here, with an empty device type array.
			BMobileCrownCommonKey.DataValidation(aDbkey, updateGroupuuids.ToArray(), new DeviceType[0]);

			// Unlike the validation step, this covers groups of the modified records as well.
			MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(groupIDs));
		}

		#endregion
	}
}
