/*
 * Holds a copied or cut list of plans, groups, keywords, ideas or extra ideas in memory and pastes
 * it into the current account. SetDataValue stores the payload and records the source account key
 * in FromDBKey. Paste or PasteTo later read the payload back with GetDataValue, take the target
 * key from the current user, and pass both keys to the BCommon cut or copy routines. EditType
 * picks which entity branch PasteInvoke runs, and OperateType picks cut or copy inside each *Edit
 * helper; afterwards the account tree nodes are refreshed and the edit tab is reselected. The file
 * also defines event-argument types and a static helper that restores tree-node expansion.
 */
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Common;
using Melrorix.Windows.Trace;
using TraceFramework;
using RENNOTIA.BizConstants;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.Windows.MyClass
{
	/// <summary>
	/// 拷贝 剪切 粘贴 数据由此转存
	/// </summary>
	public class MyEdit
	{
		/// <summary>
		/// 当前进度条窗体
		/// </summary>
		public ShowStateProgress myStateProgress { get; set; }
		/// <summary>
		/// 复制或剪切时的消息提示信息
		/// </summary>
		public string myStateMessage { get; set; }

		/// <summary>
		/// 缓存数据
		/// </summary>
		private object iDataValue = null;
		/// <summary>
		/// 默认构造方法
		/// </summary>
		public MyEdit()
		{
			// IsEmpty starts true so PasteTo and PasteInvoke do nothing until SetDataValue has
			// stored a payload.
			this.IsEmpty = true;
		}

		#region 私有方法：GetCurrDBKey() 获取当前账户键值
		/// <summary>
		/// 获取当前账户键值
		/// </summary>
		/// <returns></returns>
		private DBKey GetCurrDBKey()
		{
			// The key points at the account database of whoever is logged in now. Called at paste
			// time it gives the target, while the value saved in FromDBKey at copy time stays the
			// source, so the two can differ when the user switches accounts between copy and
			// paste.
			DBKey key = new DBKey()
			{
				Type = DBType.ACCOUNT,
				Key = BUser.CurrentUser.AccountID.ToString(),
				AdType = BAccount.CurrentAdType
			};

			return key;
		}
		#endregion

		#region 属性：FromDBKey 复制源的数据连接  OperateType 操作类型（剪切|复制）  EditType 编辑区中的切换项
		/// <summary>
		/// 复制源的数据连接
		/// </summary>
		public DBKey FromDBKey { get; set; }
		/// <summary>
		/// 操作类型（剪切|复制）
		/// </summary>
		public OperateType OperateType { get; set; }
		/// <summary>
		/// 编辑区中的切换项
		/// </summary>
		public Melrorix.MyControl.MyControl.TabItem EditType { get; set; }
		/// <summary>
		/// 判断剪贴板中是否有数据
		/// </summary>
		public bool IsEmpty { get; set; }
		#endregion

		#region 方法：
		#region SetDataValue <T>(T aValue) 设置在剪贴板中的数据
		/// <summary>
		/// 设置在剪贴板中的数据
		/// </summary>
		/// <typeparam name="T">数据实体</typeparam>
		/// <param name="aValue">数据实体具体内容</param>
		public void SetDataValue<T>(T aValue)
		{
			// With no logged-in user nothing is stored, and any earlier payload, source key and
			// IsEmpty state stay as they were.
			if (BUser.CurrentUser == null)
				return;

			// The source key is captured here, at copy time, and later handed to BCommon as the
			// "from" side of every cut or copy.
			FromDBKey = GetCurrDBKey();

			IsEmpty = false;
			iDataValue = aValue;
		}
		#endregion

		#region GetDataValue<T>() 获取在剪贴板中的数据
		/// <summary>
		/// 获取在剪贴板中的数据
		/// </summary>
		/// <typeparam name="T">数据实体</typeparam>
		/// <returns>指定实体的数据</returns>
		public T GetDataValue<T>()
		{
			// A plain cast, so the caller must ask for the same type that was stored, e.g.
			// List<MIdea> for the IDEA tab; any other reference type throws InvalidCastException.
			return (T)iDataValue;
		}
		#endregion
		#region Paste 粘贴（公共的粘贴）
		/// <summary>
		/// 粘贴（公共的粘贴）
		/// </summary>
		/// <param name="owner">所属窗体</param>
		public void Paste(Form owner)
		{
			// The progress form is created only if none exists yet; PasteInvoke replaces it with a
			// new one in each branch that reaches its edit step.
			if (myStateProgress == null)
			{
				myStateProgress = new ShowStateProgress();
			}
			// PasteInvoke is handed to MyControlDelegate.MyDelegateEvent together with the owner
			// form rather than called directly here.
			MyControlDelegate.MyDelegateEvent(owner, new MyControlDelegate.DisplayHandler(() =>
				{
					PasteInvoke(owner);
				}));
		}
		#endregion

		#region PasteTo 直接粘贴（右键菜单中的直接粘贴）
        /// <summary>
        /// 直接粘贴
        /// </summary>
        /// <returns>成功或失败</returns>
		public bool PasteTo()
		{
			// Returns false without showing anything when no payload has been stored.
			if (IsEmpty)
				return false;

			FormPasteTo pasteForm = new FormPasteTo();
			// PasteTo shows its own group picker; cancelling it or choosing no groups returns
			// false before any data is written.
			if (DialogResult.OK != pasteForm.ShowDialog())
			{
				return false;
			}

			List<MGroup> groups = pasteForm.GroupModels;

			
			if (groups.Count == 0)
				return false;

			// Unlike PasteInvoke, this path pastes ideas only, into every chosen group rather than
			// just BGroup.CurrentGroup, so the payload must be a List<MIdea>.
			myStateProgress = new ShowStateProgress(myStateMessage, new ShowStateProgress.CallBackEvent(() =>
			{
                OperateResult trace = new OperateResult() { OperateType = "Idea" };
				DBKey targetKey = GetCurrDBKey();

				List<MIdea> models = GetDataValue<List<MIdea>>();

                TraceUtil.TracePerformanceStart("PasteTo");
				// account is used only for its Accountuuid when the tree nodes are refreshed
				// below.
				MAccount account = BAccount.GetAccountByAccountId(targetKey, MyTools.MyToInt64(targetKey.Key));
		
				// Plan and group ids are kept in lists. A plan is added only once, so two groups
				// under one plan give PlanTotal 1.
				List<string> planIdsToUpdate = new List<string>();
				List<string> groupIdsToUpdate = new List<string>();
				// A set, so idea ids returned by several IdeaCopy calls are merged without repeats
				// before validation.
				HashSet < string> ideaIdsToUpdate= new HashSet<string>();

				foreach (MGroup group in groups)
				{
					//计划Id
					if (!planIdsToUpdate.Contains(group.Planuuid))
						planIdsToUpdate.Add(group.Planuuid);
					//推广组Id
					groupIdsToUpdate.Add(group.Groupuuid);
				
					//创意Id
					HashSet<string> ideas = BCommon.IdeaCopy(FromDBKey, targetKey, models, group.CpcPlanId, group.Planuuid, group.GroupID, group.Groupuuid, false);
					// Each group gets its own copy of all the ideas through BCommon.IdeaCopy,
					// which receives false as its last argument here where IdeaEdit passes true;
					// the ids it returns are merged into the set.
					ideaIdsToUpdate.UnionWith(ideas);
				}
                // Validation runs once after all groups are filled, over every touched group and
                // every new idea id, rather than once per group.
                BIdea.DataValidation(targetKey, groupIdsToUpdate.ToArray(), null, ideaIdsToUpdate.ToArray(), EValidationcolumn.Text);
				MyApplication.C_Account.NodesGroupUpdate(targetKey,account.Accountuuid, groupIdsToUpdate);
				MyApplication.C_Account.NodesPlanUpdate(targetKey,account.Accountuuid, planIdsToUpdate);

                // Counts come from the inputs, not from per-call results: pasting 3 ideas into
                // groups g1 and g2 of one plan gives IdeaTotal 3, GroupTotal 2 and PlanTotal 1,
                // with each Success equal to its Total.
                trace.IdeaSuccess = models.Count;
                trace.IdeaTotal = models.Count;
                trace.GroupSuccess = groupIdsToUpdate.Count;
                trace.GroupTotal = groupIdsToUpdate.Count;
                trace.PlanSuccess = planIdsToUpdate.Count;
                trace.PlanTotal = planIdsToUpdate.Count;
                TraceUtil.TracePerformanceOver("PasteTo", TimeTypes.SECOND, trace);

			}));

			// The copy work sits in the callback handed to ShowStateProgress; the tree is
			// reselected and the tab refreshed only after this dialog returns.
			myStateProgress.ShowDialog();

			MyApplication.C_Account.SelectNode();

			MyApplication.SetTabContent_Click(this.EditType);

			return true;
		}
		#endregion

		#region 内部方法：PasteInvoke(IWin32Window owner) 粘贴（内部实现过程）
		/// <summary>
		/// 粘贴（内部实现过程）
		/// </summary>
		/// <param name="owner">当前系统中的所有与win32窗口兼容的窗口所实现的接口</param>
		private void PasteInvoke(IWin32Window owner)
		{
			// Nothing to paste; the tab refresh at the end is skipped as well.
			if (IsEmpty)
			{
				return;
			}

			//新创建项的ID值
			List<long> aIds = new List<long>();
			// curDBkey is the target for the whole paste. aIds, declared just above, starts empty
			// and is filled only by GroupEdit's copy path through its ref parameter.
			DBKey curDBkey = GetCurrDBKey();
			Dictionary<MelrorixEnum.CommonPaste, MusterID> Dic = new Dictionary<MelrorixEnum.CommonPaste, MusterID>();
			MAccount account = BAccount.GetAccountByAccountId(curDBkey, BUser.CurrentUser.AccountID);

			// plans decides, in the GROUP, KEYWORD, IDEA and EXTRAIDEA branches, whether the user
			// is asked to pick an existing plan or offered to create one.
			List<MPlan> plans = BPlan.GetPlanByAccountuuid(curDBkey, account.Accountuuid);
			// Every branch that gets past its prompts runs its edit inside a progress dialog and
			// then reselects the tree node; a return on a cancelled prompt also skips the tab
			// refresh after the switch. An EditType with no case here pastes nothing but still
			// refreshes the tab.
			switch (EditType)
			{
				case Melrorix.MyControl.MyControl.TabItem.PLAN:
					myStateProgress = new ShowStateProgress(myStateMessage, new ShowStateProgress.CallBackEvent(() =>
					{
						// This check reads the application's shared EditModel, not this instance:
						// when its OperateType is the enum value 0 and its source key equals the
						// current account id, PlanEdit is skipped, but the node is still
						// reselected and the tab refreshed.
						if (MyApplication.EditModel.OperateType==0)
						{
							if (MyApplication.EditModel.FromDBKey.Key.Equals(BUser.CurrentUser.AccountID.ToString()))
							{
								return;
							}
						}
						Dic = PlanEdit();
					}));

					myStateProgress.ShowDialog();

					MyApplication.C_Account.SelectNode();
					break;
				case Melrorix.MyControl.MyControl.TabItem.GROUP:
					// Groups need a target plan. With no current plan the user either picks one in
					// the SelectPlan dialog, which must return Yes, or, when the account has no
					// plans, confirms creating one; PlanAdd gets false here and true in the other
					// branches.
					if (BPlan.CurrentPlan == null)
					{
						if (plans != null && plans.Count > 0)
						{
							MyPaste form = new MyPaste(PasteType.SelectPlan);
							form.EditType = EditType;

							if (DialogResult.Yes != form.ShowDialog(owner))
							{
								return;
							}
						}
						else if ((new MyMessageDialog("询问", "粘贴目标没有所需要的推广计划，需要添加一个新的推广计划吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel).ShowDialog() != DialogResult.OK) || !MyApplication.C_Plan.PlanAdd(false))
						{
							return;
						}
					}
					else
					{
						List<MGroup> list = this.GetDataValue<List<MGroup>>();
						int i = list.FindAll(g => { return g.Planuuid == BPlan.CurrentPlan.Planuuid; }).Count;
					}

					// GroupEdit reads BPlan.CurrentPlan directly, so a current plan must be set by
					// the time this callback runs.
					myStateProgress = new ShowStateProgress(myStateMessage, new ShowStateProgress.CallBackEvent(() =>
					{
						GroupEdit(ref aIds);
					}));

					myStateProgress.ShowDialog();

					MyApplication.C_Account.SelectNode();
					break;
				case Melrorix.MyControl.MyControl.TabItem.KEYWORD:
					// Keywords, ideas and extra ideas need both a plan and a group; when no plan
					// is current the SelectGroup dialog is shown, not SelectPlan.
					if (BPlan.CurrentPlan == null)
					{
						if (plans != null && plans.Count > 0)
						{
							MyPaste form = new MyPaste(PasteType.SelectGroup);
							form.EditType = EditType;

							if (DialogResult.Yes != form.ShowDialog(owner))
							{
								return;
							}
						}
						else if ((new MyMessageDialog("询问", "粘贴目标没有所需要的推广计划，需要添加一个新的推广计划吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel).ShowDialog() != DialogResult.OK) || !MyApplication.C_Plan.PlanAdd(true))
						{
							return;
						}
					}

					// BPlan.CurrentPlan is dereferenced below, so the plan step above must have
					// left one selected; the group lookup is then limited to that plan.
					if (BGroup.CurrentGroup == null)
					{
						List<MGroup> groups = BGroup.GetGroupByPlanuuid(curDBkey, BPlan.CurrentPlan.Planuuid);

						if (groups != null && groups.Count > 0)
						{
							MyPaste form = new MyPaste(PasteType.SelectGroup);
							form.EditType = EditType;

							if (DialogResult.Yes != form.ShowDialog(owner))
							{
								return;
							}
						}
						else if ((new MyMessageDialog("询问", "目标计划下没有所需要的推广组，需要添加一个新的推广组吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel).ShowDialog() != DialogResult.OK) || !MyApplication.C_Group.GroupAdd(true))
						{
							return;
						}
					}
					// Trace counts are taken from the payload size before KeywordEdit runs.
					myStateProgress = new ShowStateProgress(myStateMessage, new ShowStateProgress.CallBackEvent(() =>
					{
                        OperateResult result = new OperateResult() { OperateType="Keyword" };
						List<MKeyWord> aModels = this.GetDataValue<List<MKeyWord>>();
                        result.KeywordSuccess = aModels.Count;
                        result.KeywordTotal = aModels.Count;
                        TraceUtil.TracePerformanceStart("Paste");
						KeywordEdit(aIds, BPlan.CurrentPlan.CpcPlanId, BPlan.CurrentPlan.Planuuid, BGroup.CurrentGroup.GroupID, BGroup.CurrentGroup.Groupuuid);
                        TraceUtil.TracePerformanceOver("Paste", TimeTypes.SECOND, result);
					}));

					myStateProgress.ShowDialog();

					MyApplication.C_Account.SelectNode();
					break;
				case Melrorix.MyControl.MyControl.TabItem.IDEA:
					if (BPlan.CurrentPlan == null)
					{
						if (plans != null && plans.Count > 0)
						{
							MyPaste form = new MyPaste(PasteType.SelectGroup);
							form.EditType = EditType;

							if (DialogResult.Yes != form.ShowDialog(owner))
							{
								return;
							}
						}
						else if ((new MyMessageDialog("询问", "粘贴目标没有所需要的推广计划，需要添加一个新的推广计划吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel).ShowDialog() != DialogResult.OK) || !MyApplication.C_Plan.PlanAdd(true))
						{
							return;
						}
					}

					if (BGroup.CurrentGroup == null)
					{
						List<MGroup> groups = BGroup.GetGroupByPlanuuid(curDBkey, BPlan.CurrentPlan.Planuuid);

						if (groups != null && groups.Count > 0)
						{
							MyPaste form = new MyPaste(PasteType.SelectGroup);
							form.EditType = EditType;

							if (DialogResult.Yes != form.ShowDialog(owner))
							{
								return;
							}
						}
						else if ((new MyMessageDialog("询问", "目标计划下没有所需要的推广组，需要添加一个新的推广组吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel).ShowDialog() != DialogResult.OK) || !MyApplication.C_Group.GroupAdd(true))
						{
							return;
						}
					}

					// Unlike the keyword and extra-idea paths, IdeaEdit refreshes no tree nodes
					// itself, so the group and plan nodes are updated here after it returns.
					myStateProgress = new ShowStateProgress(myStateMessage, new ShowStateProgress.CallBackEvent(() =>
					{
                        OperateResult result = new OperateResult() { OperateType = "Idea" };
						List<MIdea> aModels = this.GetDataValue<List<MIdea>>();
                        result.IdeaSuccess = aModels.Count;
                        result.IdeaTotal = aModels.Count;
                        TraceUtil.TracePerformanceStart("Paste");
						IdeaEdit(BPlan.CurrentPlan.CpcPlanId, BPlan.CurrentPlan.Planuuid, BGroup.CurrentGroup.GroupID, BGroup.CurrentGroup.Groupuuid);
						MyApplication.C_Account.NodesGroupUpdate(curDBkey, account.Accountuuid, new List<string>() { BGroup.CurrentGroup.Groupuuid });
						MyApplication.C_Account.NodesPlanUpdate(curDBkey, account.Accountuuid, new List<string>() { BPlan.CurrentPlan.Planuuid });
                        TraceUtil.TracePerformanceOver("Paste", TimeTypes.SECOND, result);
					}));

					myStateProgress.ShowDialog();

					MyApplication.C_Account.SelectNode();
					break;

				case Melrorix.MyControl.MyControl.TabItem.EXTRAIDEA:
					if (BPlan.CurrentPlan == null)
					{
						if (plans != null && plans.Count > 0)
						{
							MyPaste form = new MyPaste(PasteType.SelectGroup);
							form.EditType = EditType;

							if (DialogResult.Yes != form.ShowDialog(owner))
							{
								return;
							}
						}
						else if ((new MyMessageDialog("询问", "粘贴目标没有所需要的推广计划，需要添加一个新的推广计划吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel).ShowDialog() != DialogResult.OK) || !MyApplication.C_Plan.PlanAdd(true))
						{
							return;
						}
					}

					if (BGroup.CurrentGroup == null)
					{
						List<MGroup> groups = BGroup.GetGroupByPlanuuid(curDBkey, BPlan.CurrentPlan.Planuuid);

						if (groups != null && groups.Count > 0)
						{
							MyPaste form = new MyPaste(PasteType.SelectGroup);
							form.EditType = EditType;

							if (DialogResult.Yes != form.ShowDialog(owner))
							{
								return;
							}
						}
						else if ((new MyMessageDialog("询问", "目标计划下没有所需要的推广组，需要添加一个新的推广组吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel).ShowDialog() != DialogResult.OK) || !MyApplication.C_Group.GroupAdd(true))
						{
							return;
						}
					}

					// ExtraideaEdit refreshes the current group and plan nodes itself, and only
					// when the cut or copy reports success.
					myStateProgress = new ShowStateProgress(myStateMessage, new ShowStateProgress.CallBackEvent(() =>
					{
						ExtraideaEdit(BPlan.CurrentPlan.CpcPlanId, BPlan.CurrentPlan.Planuuid, BGroup.CurrentGroup.GroupID, BGroup.CurrentGroup.Groupuuid);
					}));

					myStateProgress.ShowDialog();

					MyApplication.C_Account.SelectNode();
					break;
			}


			// Runs after every branch that completed, including when the PLAN callback skipped its
			// work.
			MyApplication.SetTabContent_Click(this.EditType);
		}
		#endregion
		#region 计划的复制或剪切 PlanEdit()
		/// <summary>
		/// 计划的复制或剪切 返回该操作的唯一标识ID
		/// </summary>
		/// <returns></returns>
		private Dictionary<MelrorixEnum.CommonPaste, MusterID> PlanEdit()
		{
			// The target is the account logged in now; its Accountuuid names the account node
			// whose plan children get refreshed.
			DBKey targetKey = GetCurrDBKey();
			Dictionary<MelrorixEnum.CommonPaste, MusterID> Dic = new Dictionary<MelrorixEnum.CommonPaste, MusterID>();
			String aAccountId = BAccount.GetAccountByAccountId(targetKey, MyTools.MyToInt64(targetKey.Key)).Accountuuid;
			switch (OperateType)
			{
				// remaymodels is passed to PlanCut as an empty list. When the result holds a
				// DELETE entry, those plan ids are removed from the account node before all plan
				// nodes are rebuilt, under both the account uuid and the user's Useruuid.
				case OperateType.Cut:
					#region
					List<MPlan> beforemodels = this.GetDataValue<List<MPlan>>();
					List<MPlan> remaymodels = new List<MPlan>();
					Dic = BCommon.PlanCut(FromDBKey, targetKey, beforemodels, remaymodels);
					if (Dic.ContainsKey(MelrorixEnum.CommonPaste.DELETE))
					{
						MyApplication.C_Account.NodesPlanRemove(aAccountId, Dic[MelrorixEnum.CommonPaste.DELETE].GetStringList);
					}
					MyApplication.C_Account.NodesPlanUpdateAll(targetKey, aAccountId);
					MyApplication.C_Account.NodesPlanUpdateAll(targetKey, BUser.CurrentUser.Useruuid);
					#endregion
					break;
				// Copy rebuilds plan nodes only under the user's Useruuid and passes the logged-in
				// AccountID to PlanCopy.
				case OperateType.Copy:
					#region
					List<MPlan> models = this.GetDataValue<List<MPlan>>();
					Dic = BCommon.PlanCopy(FromDBKey, targetKey, models, BUser.CurrentUser.AccountID);
					MyApplication.C_Account.NodesPlanUpdateAll(targetKey, BUser.CurrentUser.Useruuid);
					#endregion
					break;
			}

			// For an OperateType other than Cut or Copy the returned dictionary is empty.
			return Dic;
		}
		#endregion
		#region 推广组的复制或剪切 GroupEdit(ref List<long> aIds)
		/// <summary>
		/// 推广组的复制或剪切
		/// </summary>
		/// <param name="aIds">aIds</param>
		/// <returns></returns>
		private long GroupEdit(ref List<long> aIds)
		{
			DBKey targetKey = GetCurrDBKey();
			string aAccountId = BAccount.GetAccountByAccountId(targetKey, MyTools.MyToInt64(targetKey.Key)).Accountuuid;
			// BPlan.CurrentPlan must be non-null; it is both the paste target and the parent node
			// the new groups are appended under.
			string aParentId = MyTools.MyToString(BPlan.CurrentPlan.Planuuid);

			Dictionary<MelrorixEnum.CommonPaste, MusterID> Dic = new Dictionary<MelrorixEnum.CommonPaste, MusterID>();
			switch (OperateType)
			{
				case OperateType.Cut:
					#region
					List<MGroup> beforemodels = this.GetDataValue<List<MGroup>>();
					List<MGroup> remaymodels = new List<MGroup>();

					// A set of the source plan ids, so three groups drawn from two plans yield two
					// ids; it tells NodesGroupRemove which plan nodes to take the cut groups out
					// of.
					HashSet<string> PlanIds = new HashSet<string>();
					foreach (MGroup item in beforemodels)
					{
						PlanIds.Add(item.Planuuid);
					}

					Dic = BCommon.GroupCut(FromDBKey, targetKey, beforemodels, remaymodels, BPlan.CurrentPlan.CpcPlanId, BPlan.CurrentPlan.Planuuid);

					if (Dic.ContainsKey(MelrorixEnum.CommonPaste.DELETE))
					{
						MyApplication.C_Account.NodesGroupRemove(targetKey, aAccountId, new List<string>(PlanIds), Dic[MelrorixEnum.CommonPaste.DELETE].GetStringList);
					}
					// A MAXNUM entry in the result lists group ids whose nodes are refreshed
					// rather than removed.
					if (Dic.ContainsKey(MelrorixEnum.CommonPaste.MAXNUM))
					{
						MyApplication.C_Account.NodesGroupUpdate(targetKey, aAccountId, Dic[MelrorixEnum.CommonPaste.MAXNUM].GetStringList);
					}
					MyApplication.C_Account.NodesGroupAppend(targetKey, aAccountId, new List<string>() { aParentId });
					#endregion
					break;
				case OperateType.Copy:
					#region
					List<MGroup> models = this.GetDataValue<List<MGroup>>();
					// Through ref, the ids returned by GroupCopy replace the caller's list, which
					// is how PasteInvoke receives them.
					aIds = BCommon.GroupCopy(FromDBKey, targetKey, models, BPlan.CurrentPlan.CpcPlanId, BPlan.CurrentPlan.Planuuid);
					MyApplication.C_Account.NodesGroupAppend(targetKey, aAccountId, new List<string>() { aParentId });
					#endregion
					break;
			}
			// Returns the current plan's CpcPlanId whichever operation ran.
			return BPlan.CurrentPlan.CpcPlanId;
		}
		#endregion
		#region 附加创意的复制或剪切 ExtraideaEdit
		/// <summary>
		/// 附加创意的复制或剪切
		/// </summary>
		private void ExtraideaEdit(long aPlanID, string aPlanuuid,  long aGroupID, string aGroupuuid)
		{
			// bret stays false for an OperateType other than Cut or Copy, and then no nodes are
			// refreshed.
			bool bret = false;
			DBKey targetKey = GetCurrDBKey();
			MAccount account = BAccount.GetAccountByAccountId(targetKey, MyTools.MyToInt64(targetKey.Key));
			List<MExtraidea> models = this.GetDataValue<List<MExtraidea>>();
			switch (OperateType)
			{
				case OperateType.Cut:
					#region
					bret = BCommon.ExtraideaCut(FromDBKey, targetKey, models, aPlanID,aPlanuuid,aGroupID, aGroupuuid);
					#endregion
					break;
				case OperateType.Copy:
					#region
					bret = BCommon.ExtraideaCopy(FromDBKey, targetKey, models, aPlanID, aPlanuuid, aGroupID, aGroupuuid);
					#endregion
					break;
			}
			if (bret)
			{
				Int64 aUserId = BUser.CurrentUser.AccountID;
				#region
				// The refresh uses BGroup.CurrentGroup and BPlan.CurrentPlan, not the uuid
				// parameters; PasteInvoke fills those parameters from the same objects.
				MyApplication.C_Account.NodesGroupUpdate(targetKey, account.Accountuuid, new List<string>() { BGroup.CurrentGroup.Groupuuid });
				MyApplication.C_Account.NodesPlanUpdate(targetKey, account.Accountuuid, new List<string>() { BPlan.CurrentPlan.Planuuid });
				#endregion
			}
		}
		#endregion

		#region 创意的复制或剪切 IdeaEdit
		/// <summary>
		/// 创意的复制或剪切
		/// </summary>
		private void IdeaEdit(long aPlanID, string aPlanuuid, long aGroupID,string aGroupuuid)
		{
			DBKey targetKey = GetCurrDBKey();

			List<MIdea> models = this.GetDataValue<List<MIdea>>();
			// No tree refresh and no result here; PasteInvoke's IDEA branch updates the group and
			// plan nodes after this returns.
			switch (OperateType)
			{
				case OperateType.Cut:
					#region
					BCommon.IdeaCut(FromDBKey, targetKey, models, aPlanID, aPlanuuid, aGroupID, aGroupuuid);
					#endregion
					break;
				case OperateType.Copy:
					#region
                    BCommon.IdeaCopy(FromDBKey, targetKey, models, aPlanID, aPlanuuid, aGroupID, aGroupuuid, true);
					#endregion
					break;
			}
		}
		#endregion
		#region 关键词的复制或剪切 KeywordEdit
		/// <summary>
		/// 关键词的复制或剪切
		/// </summary>
		private bool KeywordEdit(List<long> aIds, long aPlanID, string aPlanuuid, long aGroupID, string aGroupuuid)
		{
			bool bret = false;
			DBKey targetKey = GetCurrDBKey();
			MAccount account = BAccount.GetAccountByAccountId(targetKey, MyTools.MyToInt64(targetKey.Key));
			List<MKeyWord> models = this.GetDataValue<List<MKeyWord>>();
			switch (OperateType)
			{
				case OperateType.Cut:
					#region
					bret = BCommon.KeyWordCut(FromDBKey, targetKey, models, aPlanID, aPlanuuid, aGroupID, aGroupuuid);
					#endregion
					break;
				case OperateType.Copy:
					#region
					bret = BCommon.KeyWordCopy(FromDBKey, targetKey, models, aPlanID, aPlanuuid, aGroupID, aGroupuuid);
					#endregion
					break;
			}
			// Same pattern as ExtraideaEdit: nodes are refreshed only on a true result, which is
			// also returned.
			if (bret)
			{
				Int64 aUserId = BUser.CurrentUser.AccountID;
				#region
				MyApplication.C_Account.NodesGroupUpdate(targetKey, account.Accountuuid, new List<string>() { BGroup.CurrentGroup.Groupuuid });
				MyApplication.C_Account.NodesPlanUpdate(targetKey, account.Accountuuid, new List<string>() { BPlan.CurrentPlan.Planuuid });
				#endregion
			}

			return bret;
		}
		#endregion
		#endregion
	}

    /// <summary>
    /// 修改下一步按钮状态后发送的参数
    /// </summary>
    public class NextEventArgs : EventArgs
    {
        private bool _nextEnable;
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool NextEnable
        {
            get { return _nextEnable; }
            set { _nextEnable = value; }
        }

        private string _text = string.Empty;
        /// <summary>
        /// 修改文本（return） error warn
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Sets only the enable flag; Text stays an empty string until assigned.
        /// </summary>
        public NextEventArgs(bool b)
        {
            _nextEnable = b;
        }
    }

    /// <summary>
    /// 表示 MTreeView 节点的状态（展开、收拢）
    /// </summary>
    public class MyTreeNodeExpand
    {
        /// <summary>
        /// Maps node id to its last known expanded state, shared by every TreeView passed to
        /// Expand.
        /// </summary>
        public static Dictionary<string, bool> IsExpand { get; set; }

        public static void Expand(TreeView tv)
        {
            // Does nothing while the map is null or empty, so it must be seeded with at least one
            // entry before Expand records or restores anything.
            if (null == IsExpand || IsExpand.Count < 1)
                return;

            MyTreeNode mNode;
            // Only top-level nodes are visited, not their children, and each must be a MyTreeNode,
            // or the cast yields null and the next line throws.
            foreach (TreeNode node in tv.Nodes)
            {
                mNode = node as MyTreeNode;
                // An unseen node is recorded with its present state; a known node is expanded when
                // its stored value is true, while a stored false leaves it as it is.
                if (!IsExpand.ContainsKey(mNode.NodeID))
                {
                    IsExpand.Add(mNode.NodeID, mNode.IsExpanded);
                }
                else
                {
                    if (IsExpand[mNode.NodeID])
                        node.Expand();
                }
            }
        }
    }

    public class DownLoadInfoEventArgs : EventArgs
    {
        public DownLoadInfoEventArgs()
        { }
        /// <summary>
        /// The parameterless constructor leaves every field at its default, null or false, except
        /// DtRange; this one fills every read-only property.
        /// </summary>
        public DownLoadInfoEventArgs(MUser user, List<long> ids, MelrorixEnum.DataDown type, bool deleteAll, DataDownLoadType dataDownloadType)
        {
            this.user = user;
            this.ids = ids;
            this.downloadType = type;
            this.isDeleteAccount = deleteAll;
            this.dataDownloadType = dataDownloadType;
        }
        private MUser user;
        public MUser User
        {
            get { return user; }
        }
        private List<long> ids;

        public List<long> Ids
        {
            get { return ids; }
        }

        private MelrorixEnum.DataDown downloadType;

        public MelrorixEnum.DataDown Type
        {
            get { return downloadType; }
        }

        private bool isDeleteAccount;

        public bool IsDeleteAccount
        {
            get { return isDeleteAccount; }
        }

        private DataDownLoadType dataDownloadType;

        public DataDownLoadType DataType
        {
            get { return dataDownloadType; }
        }

        /// <summary>
        /// Defaults to a new DateTimePair; it is the only property with a setter, so it can be
        /// replaced after construction.
        /// </summary>
        private DateTimePair dtRange = new DateTimePair();

        public DateTimePair DtRange
        {
            get { return dtRange; }
            set { dtRange = value; }
        }
    }
}
