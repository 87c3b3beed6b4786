/*
 * Checks rows of extra ideas in a modal progress dialog, on a background worker, and then hands
 * the results to the MyExtraideaAdds2 dialog. DoWork puts lines read from the optional CSV file
 * first and the passed-in lines after them, and builds one MExtraidea per row with
 * populateExtraidea. Each entity goes to successList and extraideaAddList or to errorList. In
 * promotion mode every row is applied to every selected group. Otherwise columns 0 and 1 are
 * looked up as plan and group names, and unknown pairs are collected in newGroupList. The
 * constructor sets the progress maximum, Load starts the worker, ProgressChanged updates the bar,
 * and RunWorkerCompleted reads the lists filled by DoWork and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Melrorix.MyControl;

using log4net;
using RENNOTIA.Log;

using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.BizConst.Validator.Businessvalidator;
using RENNOTIA.Model.MelrorixEnum;
using Newtonsoft.Json;

namespace Melrorix.Windows
{
	public partial class MyExtraideasChecking : MyDialogForm
	{
		/// <summary>
		/// Format pattern for the progress label; it is given the current count as {0} and the
		/// maximum as {1}.
		/// </summary>
		private string iCheckingMessage = string.Empty;
		private List<string> inputLines;
		/// <summary>
		/// Entities that passed validation; these are converted at the end of DoWork and passed to
		/// the next dialog.
		/// </summary>
		private List<MExtraidea> extraideaAddList = new List<MExtraidea>();
		private List<Melrorix.Windows.MyClass.MyExtraideaModel> successList = new List<Melrorix.Windows.MyClass.MyExtraideaModel>();
		private List<Melrorix.Windows.MyClass.MyExtraideaModel> errorList = new List<Melrorix.Windows.MyClass.MyExtraideaModel>();
		/// <summary>
		/// Plan/group name pairs for which no existing group was found; this list is filled only
		/// outside promotion mode, with no duplicate pairs.
		/// </summary>
		private List<Melrorix.Windows.MyClass.MyExtraideaModel> newGroupList = new List<Melrorix.Windows.MyClass.MyExtraideaModel>();
		/// <summary>
		/// Uuids of existing groups that received at least one entity.
		/// </summary>
		private HashSet<string> affectedGroupUuidSet = new HashSet<string>();
		private List<string> planuuids;
		private List<string> groupuuids;
		private bool replaceAll = false;

		/// <summary>
		/// Hash codes of the serialized entities seen so far in this run, used by isRepeat;
		/// entities in different groups serialize differently, so the same line applied to two
		/// groups is not a duplicate.
		/// </summary>
		private HashSet<int> repeatTagSet = new HashSet<int>();
		private string csvFileName = string.Empty;
		/// <summary>
		/// When true, CSV lines get a two-character marker prefix and every row is applied to each
		/// selected group instead of being resolved by name.
		/// </summary>
		private bool promotion = true;

		private DBKey aDbkey;
		private Dictionary<string, MPlan> planNameDict;
		private Dictionary<string, List<MGroup>> grpNameDict;
		private static Func<MPlan, string> ams;

		/// <summary>
		/// The progress maximum counts only inputLines, multiplied by the group count when groups
		/// are given, so 10 lines and 3 groups give 30. CSV lines are not counted; ProgressChanged
		/// raises the maximum if it is exceeded. The DBKey scopes all lookups to the current
		/// account.
		/// </summary>
		public MyExtraideasChecking(bool promotion, List<string> planuuids, List<string> groupuuids, List<string> inputLines, bool replaceAll, string _csvFileName)
		{
			this.InitializeComponent();
			this.inputLines = inputLines;
			this.replaceAll = replaceAll;
			this.planuuids = planuuids;
			this.groupuuids = groupuuids;

			if (groupuuids == null || groupuuids.Count == 0)
			{
				this.progressBar.Maximum = inputLines.Count;
			}
			else
			{
				this.progressBar.Maximum = inputLines.Count * groupuuids.Count;
			}
			this.progressBar.Value = 0;
			this.label_checking_message.Text = string.Format(this.iCheckingMessage, 0, this.progressBar.Maximum);

			aDbkey = new DBKey();
			aDbkey.Type = DBType.Customer;
			aDbkey.Key = BAccount.CurrentAccount.AccountID.ToString();

			this.csvFileName = _csvFileName;
			this.promotion = promotion;
		}

		private void MyGroupAddsChecking_Load(object sender, EventArgs e)
		{
			// Guards against a second start, because RunWorkerAsync throws while the worker is
			// busy.
			if (!this.backgroundWorker.IsBusy)
			{
				this.backgroundWorker.RunWorkerAsync();
			}
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			List<string> csvLines2 = new List<string>();
			if (!string.IsNullOrEmpty(this.csvFileName))
			{
				// CSV rows are read first, so they come before inputLines in the merged list.
				MyClass.ReadCSVBase.ImportCsv(this.csvFileName, ref csvLines2);
			}
			if (this.promotion)
			{
				for (int f = 0; f < csvLines2.Count; f++)
				{
					csvLines2[f] = string.Format("♥♥{0}", csvLines2[f]);
				}
			}
			csvLines2.AddRange(this.inputLines);
			List<MPlan> myPlanList = new List<MPlan>();
			List<MGroup> myGroupList = new List<MGroup>();

			if (this.promotion)
			{
				// In promotion mode with no selected groups, no rows are checked and the lists
				// stay empty.
				if (groupuuids != null && 0 < groupuuids.Count)
				{
					myPlanList = BPlan.GetPlanByUuids(aDbkey, this.planuuids);
					myGroupList = BGroup.GetGroupByUuids(aDbkey, this.groupuuids);

					//遍历验证组
					int myProgressbarValue = 0;
					foreach (MGroup myGroup in BGroup.GetGroupByUuids(aDbkey, this.groupuuids))
					{
						// Lazily created once per group and reused for every row; they are
						// recreated for each group because they capture myGroup.
						Predicate<MPlan> pp = null;
						Predicate<MGroup> mgrp = null;

						//遍历验证行
						foreach (string csvLine in csvLines2)
						{
							// This exits only the row loop; each remaining group then breaks on
							// its first row.
							if (this.backgroundWorker.CancellationPending)
							{
								break;
							}
							string[] item = MyClass.ReadCSVBase.GetLineItem(csvLine);

							// Rows with fewer than three columns are skipped without an error
							// entry or a progress report.
							if (item.Length >= 3)
							{
								//填充实体
								MExtraidea myExtraidea = this.populateExtraidea(item, myGroup);

								// A null result means populateExtraidea has already put the row in
								// errorList.
								if (myExtraidea != null)
								{
									this.affectedGroupUuidSet.Add(myGroup.Groupuuid);

									var m = myExtraideaToModel(myExtraidea);
									m.PlanName = myExtraidea.PlanName = myPlanList.Find(pp ?? (pp = x => x.Planuuid == myGroup.Planuuid)).CpcPlanName;
									m.GroupName = myExtraidea.GroupName = myGroupList.Find(mgrp ?? (mgrp = x => x.Groupuuid == myGroup.Groupuuid)).GroupName;

									if (myExtraidea.LocalState == ErrorCode.SUCCESS)
									{
										this.successList.Add(m);
										this.extraideaAddList.Add(myExtraidea);
									}
									else
									{
										//验证显示用
										this.errorList.Add(m);
									}

									// The counter advances only for returned entities, so rejected
									// rows do not move the bar.
									this.backgroundWorker.ReportProgress(++myProgressbarValue, string.Empty);
								}
							}
						}
					}
				}
				
			}
			else
			{
				//遍历所有新增行，提取出计划名和组名集合用于后台校验是否存在
				HashSet<string> planNameHs = new HashSet<string>();
				// Distinct names are collected first, so plans and groups can be fetched in two
				// batch queries instead of one query per row. A row counts only when raw columns 0
				// and 1 are both non-blank. Its group name is kept only if the cleaned plan name
				// is non-empty.
				HashSet<string> groupNameHs = new HashSet<string>();
				foreach (var dd in csvLines2)
				{
					string[] oitem = MyClass.ReadCSVBase.GetLineItem(dd);

					if (oitem.Length > 1 && oitem[0].Trim() != string.Empty && oitem[1].Trim() != string.Empty)
					{
						string planName = CpcPlanValidator.changeCpcPlanName(oitem[0]).Trim();
						if (!string.IsNullOrEmpty(planName))
						{
							if (!planNameHs.Contains(planName))
							{
								planNameHs.Add(planName);
							}

							string grpName = CpcGrpValidator.changeCpcGrpName(oitem[1]).Trim();
							if (!string.IsNullOrEmpty(grpName) && !groupNameHs.Contains(grpName))
							{
								groupNameHs.Add(grpName);
							}
						}
					}
				}

				//获取所有计划
				planNameDict = BPlan.GetPlansByNames(aDbkey, new List<string>(planNameHs).ToArray());
				//根据计划获取所有推广组
				grpNameDict = BGroup.GetGroupsByNames(aDbkey, new List<string>(groupNameHs).ToArray(),
                    planNameDict.Values.Select(x => x.Planuuid).ToArray());

				///遍历验证行
				try
				{
					// Rows are matched against the fetched dictionaries. Groups are found by name
					// within the row's plan, because one group name can exist under several plans.
					for (int k = 0; k < csvLines2.Count; k++)
					{
						if (this.backgroundWorker.CancellationPending)
						{
							break;
						}
						// Blank lines are skipped and report no progress.
						if (csvLines2[k].Trim().Length != 0)
						{
							string[] item = MyClass.ReadCSVBase.GetLineItem(csvLines2[k]);

							var planName = item.Length > 0 ? CpcPlanValidator.changeCpcPlanName(item[0]).Trim() : string.Empty;
							var groupName = item.Length > 1 ? CpcGrpValidator.changeCpcGrpName(item[1]).Trim() : string.Empty;

							MGroup mgrp = null;

							MPlan myPlan = null;
							// If the plan exists but the group does not, the entity is still
							// filled from a temporary MGroup that carries the plan's ids. That
							// MGroup has no group uuid.
							if (this.planNameDict.TryGetValue(planName, out myPlan))
							{
								string myPlanUuid = myPlan.Planuuid;
								long myPlanId = myPlan.CpcPlanId;

								List<MGroup> grps;
								if (this.grpNameDict.TryGetValue(groupName, out grps))
								{
									mgrp = grps.Find(x => x.Planuuid == myPlanUuid);
								}

								if (mgrp != null)
								{
									this.affectedGroupUuidSet.Add(mgrp.Groupuuid);
								}
								else
								{
									//新增组名
									if (!this.newGroupList.Exists(x => x.GroupName == groupName && x.PlanID == myPlanId && x.PlanUuid == myPlanUuid && x.PlanName == planName))
									{
										this.newGroupList.Add(new Melrorix.Windows.MyClass.MyExtraideaModel
										{
											GroupName = groupName,
											PlanID = myPlanId,
											PlanUuid = myPlanUuid,
											PlanName = planName
										});
									}

									mgrp = new MGroup();
									mgrp.Planuuid = myPlanUuid;
									mgrp.CpcPlanId = myPlanId;
									mgrp.GroupName = groupName;
								}
							}
							else
							{
								// If the plan is unknown, mgrp stays null and the entity gets no
								// plan or group ids. The pair is still recorded by name only.
								if (!this.newGroupList.Exists(x => x.GroupName == groupName && x.PlanName == planName))
								{
									this.newGroupList.Add(new Melrorix.Windows.MyClass.MyExtraideaModel
									{
										GroupName = groupName,
										PlanName = planName
									});
								}
							}

							//填充实体
							MExtraidea myExtraidea = this.populateExtraidea(item, mgrp);

							if (myExtraidea != null)
							{
								//填充显示内容
								var m = myExtraideaToModel(myExtraidea);
								m.PlanName = myExtraidea.PlanName = planName;
								m.GroupName = myExtraidea.GroupName = groupName;

								if (myExtraidea.LocalState == ErrorCode.SUCCESS)
								{
									this.successList.Add(m);
									this.extraideaAddList.Add(myExtraidea);
								}
								else
								{
									//验证显示用
									this.errorList.Add(m);
								}

								// Progress is the row index plus one, so skipped rows leave gaps,
								// and the label's every-200 refresh can miss some multiples.
								this.backgroundWorker.ReportProgress(k + 1, string.Empty);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// An exception stops the loop but is only logged. Rows already checked stay in
					// the lists, and the completion handler still opens the results dialog.
					MyLog.Windows.Print.Error("检查附加创意异常", ex);
				}
			}

			// Runs in both modes, on only the entities that passed.
			MyModelConvert.ConvertExtraidea(this.extraideaAddList);
		}

		/// <summary>
		/// 根据字符串数组填充实体
		/// </summary>
		/// <param name="array"></param>
		/// <returns></returns>
		private MExtraidea populateExtraidea(string[] array, MGroup grp)
		{
			//单行静态回填实体
			var extraIdea = new MExtraidea();
			// A fresh uuid for every call. It is also stamped on each subchain and picture, which
			// is why isRepeat strips it out.
			extraIdea.Extraideauuid = BExtraidea.NewUUID(this.aDbkey);
			extraIdea.PlanName = CpcPlanValidator.changeCpcPlanName(array[0]).Trim();
			extraIdea.GroupName = array.Length > 1 ? CpcGrpValidator.changeCpcGrpName(array[1]).Trim() : string.Empty;

			if (grp != null)
			{
				extraIdea.Groupuuid = grp.Groupuuid;
				extraIdea.GroupId = grp.GroupID;
				extraIdea.CpcPlanId = grp.CpcPlanId;
				extraIdea.Planuuid = grp.Planuuid;
			}

			//回填5条附加创意　
			extraIdea.SubchainList = new List<MExtraideaSubchain>();
			// Column layout: subchain i reads its name from column i*2 and its URL from i*2+1, so
			// i=3 reads columns 6 and 7. Columns past the end become empty strings.
			foreach (var i in Enumerable.Range(1, 5))
			{
				extraIdea.SubchainList.Add(new MExtraideaSubchain
				{
					Name = (array.Length > i * 2) ? CpcExtraIdeaValidator.changeExtraIdeaChainName(array[i * 2]).Trim() : string.Empty,
					NameBackup = (array.Length > i * 2) ? CpcExtraIdeaValidator.changeExtraIdeaChainName(array[i * 2]).Trim() : string.Empty,
					NameTag = ColumnState.NORMAL,
					Url = (array.Length > (i * 2 + 1)) ? MyTools.AddHttpHeader(CpcExtraIdeaValidator.changeExtraIdeaChainUrl(array[i * 2 + 1]).Trim()) : string.Empty,
					UrlBackup = (array.Length > (i * 2 + 1)) ? MyTools.AddHttpHeader(CpcExtraIdeaValidator.changeExtraIdeaChainUrl(array[i * 2 + 1]).Trim()) : string.Empty,
					UrlTag = ColumnState.NORMAL,
					Extraideauuid = extraIdea.Extraideauuid,
					Rank = i
				});
			}

			//图片回填
			extraIdea.PicList = new List<MExtraideaPic>();
			extraIdea.PicList.Add(new MExtraideaPic
			{
				PicTag = ColumnState.NORMAL,
				PicUrl = (array.Length > 13) ? MyTools.AddHttpHeader(CpcExtraIdeaValidator.changeExtraIdeaChainUrl(array[13]).Trim()) : string.Empty,
				PicUrlBackup = (array.Length > 13) ? MyTools.AddHttpHeader(CpcExtraIdeaValidator.changeExtraIdeaChainUrl(array[13]).Trim()) : string.Empty,
				PicUrlTag = ColumnState.NORMAL,
				Extraideauuid = extraIdea.Extraideauuid
			});
			// Column 12 holds the picture and column 13 its URL.
			if (array.Length > 12 && !string.IsNullOrEmpty(array[12].Trim()))
			{
				extraIdea.PicList[0].Pic = extraIdea.PicList[0].PicBackup = array[12].Trim();
			}

			//填充附加创意显示实体
			var extraIdeaModel = this.myExtraideaToModel(extraIdea);

			//处理设备内容
			if (array.Length <= 15 || (array[15] != "移动" && array[15] != "计算机"))
			{
				// Column 15 must hold one of the two device words. A row with 15 or fewer columns
				// is rejected here, added to errorList, and null is returned.
				extraIdeaModel.Reason = "缺少投放设备";
				errorList.Add(extraIdeaModel);
				return null;
			}
			// "移动" maps to 2 and the other accepted word maps to 1; myExtraideaToModel maps them
			// back.
			extraIdea.DeviceType = (array[15] == "移动") ? 2 : 1;

			//处理是否启用
			if (array[14] != "暂停" && array[14] != "启用")
			{
				// Column 14 is known to exist here, because the device check required more than 15
				// columns.
				extraIdeaModel.Reason = "缺少启用或暂停";
				extraIdeaModel.Pause = "";
				errorList.Add(extraIdeaModel);
				return null;
			}
			extraIdea.Pause = extraIdea.PauseBackup = (array[14] == "暂停");
			extraIdea.PauseTag = ColumnState.NORMAL;

			//去重操作
			if (isRepeat(extraIdea))
			{
				// The duplicate check runs before Tag and the timestamps are set. Setting
				// DateTime.Now earlier would make every serialized row different.
				extraIdeaModel.Reason = "与输入的其它行重复";
				errorList.Add(extraIdeaModel);
				return null;
			}

			extraIdea.Tag = OnlineType.ADD;
			extraIdea.CreateTime = extraIdea.UpdateTime = DateTime.Now;
			// The caller compares this state with ErrorCode.SUCCESS to choose the success or error
			// list.
			extraIdea.LocalState = ExtraideaValue.ValidateExcelOrBatch(extraIdea, BAccount.CurrentAccount.domains, true);
			return extraIdea;



		}

		/// <summary>
		/// Assumes exactly five subchains and one picture, as populateExtraidea builds them. Reason
		/// is the message for the current LocalState.
		/// </summary>
		private MyClass.MyExtraideaModel myExtraideaToModel(MExtraidea extraidea)
		{
			var e = new MyClass.MyExtraideaModel();
			e.Uuid = extraidea.Extraideauuid;
			e.GroupUuid = extraidea.Groupuuid;
			e.PlanUuid = extraidea.Planuuid;

			e.Subchain1Name = extraidea.SubchainList[0].Name;
			e.Subchain1Url = extraidea.SubchainList[0].Url;
			e.Subchain2Name = extraidea.SubchainList[1].Name;
			e.Subchain2Url = extraidea.SubchainList[1].Url;
			e.Subchain3Name = extraidea.SubchainList[2].Name;
			e.Subchain3Url = extraidea.SubchainList[2].Url;
			e.Subchain4Name = extraidea.SubchainList[3].Name;
			e.Subchain4Url = extraidea.SubchainList[3].Url;
			e.Subchain5Name = extraidea.SubchainList[4].Name;
			e.Subchain5Url = extraidea.SubchainList[4].Url;

			e.Pic = extraidea.PicList[0].Pic;
			e.PicUrl = extraidea.PicList[0].PicUrl;
			e.New = true;
			e.Pause = extraidea.Pause ? "暂停" : "启用";
			switch (extraidea.DeviceType)
			{
				case 1:
					e.DeviceType = "计算机";
					break;
				case 2:
					e.DeviceType = "移动";
					break;
				default:
					e.DeviceType = "";
					break;
			}
			e.Reason = ErrorCodeMessage.GetMessage(extraidea.LocalState);

			return e;
		}

		/// <summary>
		/// The label is redrawn only on multiples of 200. The bar's maximum is raised when CSV rows
		/// push progress past the constructor's count; for example, 100 input lines plus 50 CSV
		/// rows reach 150 against a maximum of 100. UI exceptions here are ignored.
		/// </summary>
		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				//根据200则信息进行刷新
				if (e.ProgressPercentage % 200 == 0)
				{
					this.label_checking_message.Text = string.Format(this.iCheckingMessage, e.ProgressPercentage, this.progressBar.Maximum);
					this.label_checking_message.Refresh();
				}
				if (e.ProgressPercentage > this.progressBar.Maximum)
				{
					this.progressBar.Maximum = e.ProgressPercentage;
				}
				this.progressBar.Value = e.ProgressPercentage;

				// Forces a full repaint on the first report so the dialog shows at once.
				if (e.ProgressPercentage == 1)
				{
					this.Refresh();
				}
			}
			catch
			{

			}
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MyLog.Windows.Print.Error("检查附加创意异常", e.Error);
				MyTools.FormClose(this);
				return;
			}
			// DoWork never sets e.Cancel, so Cancelled stays false. The pending flag is what
			// detects a cancel from FormClosed, and in that case no results dialog is shown.
			if (e.Cancelled || this.backgroundWorker.CancellationPending)
			{
				return;
			}
			// A single existing instance is reused with new parameters, or a new one is created.
			// ShowDialog blocks until it closes, and only then is this form closed.
			if (Melrorix.Windows.MyControl.MyExtraideaAdds2.instance == null)
			{
				new Melrorix.Windows.MyControl.MyExtraideaAdds2(this.extraideaAddList, this.successList, this.errorList, this.newGroupList, this.affectedGroupUuidSet, this.replaceAll).ShowDialog(this.Parent);
			}
			else
			{
				Melrorix.Windows.MyControl.MyExtraideaAdds2.instance.resetParams(this.extraideaAddList, this.successList, this.errorList, this.newGroupList, this.affectedGroupUuidSet, this.replaceAll);
				Melrorix.Windows.MyControl.MyExtraideaAdds2.instance.ShowDialog(this.Parent);
			}
			MyTools.FormClose(this);
		}

		/// <summary>
		/// 当窗口关闭的时候一并终止后台线程的执行
		/// </summary>
		private void MyExtraideasChecking_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (this.backgroundWorker.IsBusy)
			{
				// 当后台线程仍然在工作时，取消后台线程
				this.backgroundWorker.CancelAsync();
			}
		}

		/// <summary>
		/// 链接、附加链接、图片是否相同
		/// </summary>
		/// <returns></returns>
		private bool isRepeat(MExtraidea ei)
		{
			// The entity is compared as its JSON text with every occurrence of its uuid removed.
			// Two rows with the same content and group then give equal text and an equal hash
			// code.
			string htmlValue = JsonConvert.SerializeObject(ei, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
			string eiUuid = Convert.ToString(ei.Extraideauuid);
			if (!string.IsNullOrEmpty(eiUuid))
			{
				htmlValue = htmlValue.Replace(eiUuid, string.Empty);
			}

			if (this.repeatTagSet.Contains(htmlValue.GetHashCode()))
				return true;
			else
			{
				this.repeatTagSet.Add(htmlValue.GetHashCode());
				return false;
			}
		}
	}
}
