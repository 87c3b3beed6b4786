/*
 * Reads downloaded CSV exports line by line and turns each data row into crown list or super crown
 * keyword records, which are saved to the database in batches. In each method the first non-empty
 * row is the header: it fixes which column feeds each slot of ColumnIndex, and later rows are read
 * through those slots. A row whose plan or group ID is missing from the supplied dictionaries, or
 * whose ID was already seen in this pass, is dropped. Whenever the running count reaches a
 * multiple of batchCount, the pending list is inserted, progress is reported and the list is
 * cleared. A final flush after the loop saves whatever is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
	/// <summary>
	/// 账户下载
	/// </summary>
	public partial class BAccountDown
	{
		/// <summary>
		/// 解析计算机皇冠列表
		/// </summary>
		private int[] GetPcCrownLists(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastCrownListCount)
		{
			// The running total starts from lastCrownListCount, so batch boundaries follow the
			// overall count across calls. For example, with a start of 95 and batchCount 100, the
			// first flush happens after 5 new rows.
			int lAllcount = lastCrownListCount;
			// Shadow rows have their own counter, which starts at zero on every call and is not
			// seeded from earlier calls.
			int lShadowCount = 0;
			// The returned pair holds the normal total in slot 0 and the shadow count in slot 1.
			int[] lExcount = new int[2];

			using (StreamReader lReader = new StreamReader(aPath, aEncoding))
			{
				ReadCSV lRCSVReader = new ReadCSV();
				CrownListAndShadowsStruct lCrownListSplit = new CrownListAndShadowsStruct();
				lCrownListSplit.extraideas = new List<MCrownList>();
				lCrownListSplit.shadows = new List<MCrownList>();
				List<MCrownList> lCrownLists = new List<MCrownList>();
				List<MCrownList> lShadowCrownLists = new List<MCrownList>();
				// Normal and shadow rows are deduplicated in separate sets, so one ID can be kept
				// once as a normal row and once as a shadow row.
				HashSet<long> lIdeaIds = new HashSet<long>();
				HashSet<long> lShadowIdeaIds = new HashSet<long>();
				InsertAsyncCallbackEventResult insertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();
				bool isFirest = true;
				// There are twenty slots, one per known header. A header that is not present
				// leaves its slot at 0, so that field is read from the first column.
				int[] ColumnIndex = new int[20];
				string lLineData = string.Empty;
				string[] lValues = null;
				int ColumnCount = 0;
				while ((lLineData = lReader.ReadLine()) != null)
				{
					lValues = lRCSVReader.GetReadLine(lLineData);
					// Blank lines, or lines the CSV reader returns as null or empty, are skipped
					// before the header check, so the header is the first non-empty row.
					if (lValues == null || lValues.Length == 0) continue;
					if (isFirest)
					{
						// Headers are mapped only for the PC device type. For any other type every
						// slot keeps its default of 0.
						if (deviceType == (int)DeviceType.PC)
						{
							for (int i = 0; i < lValues.Length; i++)
							{
								switch (lValues[i])
								{
									case "推广计划ID":
										ColumnIndex[0] = i;
										break;
									case "推广组ID":
										ColumnIndex[1] = i;
										break;
									case "计算机皇冠列表ID":
										ColumnIndex[2] = i;
										break;
									case "计算机皇冠列表加密ID":
										ColumnIndex[3] = i;
										break;
									case "列表样式列1":
										ColumnIndex[4] = i;
										break;
									case "列表样式列1URL":
										ColumnIndex[5] = i;
										break;
									case "列表样式列2":
										ColumnIndex[6] = i;
										break;
									case "列表样式列2URL":
										ColumnIndex[7] = i;
										break;
									case "列表样式列3":
										ColumnIndex[8] = i;
										break;
									case "列表样式列3URL":
										ColumnIndex[9] = i;
										break;
									case "列表样式列4":
										ColumnIndex[10] = i;
										break;
									case "列表样式列4URL":
										ColumnIndex[11] = i;
										break;
									case "列表样式列5":
										ColumnIndex[12] = i;
										break;
									case "列表样式列5URL":
										ColumnIndex[13] = i;
										break;
									case "列表样式列6":
										ColumnIndex[14] = i;
										break;
									case "列表样式列6URL":
										ColumnIndex[15] = i;
										break;
									case "皇冠列表状态":
										ColumnIndex[16] = i;
										break;
									case "取消暂停/暂停":
										ColumnIndex[17] = i;
										break;
									case "是否为修改未生效物料":
										ColumnIndex[18] = i;
										break;
									case "审核不通过原因":
										ColumnIndex[19] = i;
										break;
								}
							}
						}

						// The header row itself is never turned into a record.
						isFirest = false;
						continue;
					}
					// Any exception while building a row, such as a slot position past the end of
					// a short row, is logged and only that row is lost.
					try
					{
						// Each "ColumnCount > n" guard checks the row's field count, not the
						// header position. The field is still read through ColumnIndex, so a
						// mapped position beyond this row's length throws and the catch drops the
						// row.
						ColumnCount = lValues.Length;

						bool IsShadow = false;
						// Rows of 18 or fewer fields are always treated as normal. Otherwise the
						// slot 18 column chooses between the normal branch and the shadow branch.
						if (ColumnCount > 18) IsShadow = MyConvert.ToBool(lValues[ColumnIndex[18]]);

						MCrownList lObj = new MCrownList();
						MCrownList lShadowObj = new MCrownList();
						if (IsShadow == false)
						{
							//默认值
							lObj.CreateTime = DateTime.Now;
							lObj.UpdateTime = DateTime.Now;
							lObj.Tag = OnlineType.None;
							lObj.LocalState = ErrorCode.None;
							lObj.IsNew = 0;
							lShadowObj.IsShadow = false;

							if (ColumnCount > 3)
							{
								long Plan_Sid = MyConvert.ToLong(lValues[ColumnIndex[0]]);
								string planUUID = string.Empty;
								// Dropping rows with unknown plans keeps every stored record tied
								// to a plan UUID that the caller already knows. The same holds for
								// groups just below.
								if (!DicPlans.TryGetValue(Plan_Sid, out planUUID))
									continue;
								lObj.CpcPlanId = Plan_Sid;
								lObj.Planuuid = planUUID;

								long Group_Sid = MyConvert.ToLong(lValues[ColumnIndex[1]]);
								string groupUUID = string.Empty;
								if (!DicGroups.TryGetValue(Group_Sid, out groupUUID))
									continue;
								lObj.GroupId = Group_Sid;
								lObj.Groupuuid = groupUUID;

								// The first row with a given ID wins, and later duplicates are
								// skipped before a UUID is generated. Rows of three or fewer
								// fields skip these checks and get no UUID.
								lObj.ExtraideaId = MyConvert.ToLong(lValues[ColumnIndex[2]]);
								//已经存在的皇冠列表丢弃
								if (lIdeaIds.Contains(lObj.ExtraideaId))
									continue;

								//产生UUID
								lObj.Extraideauuid = BCrownList.NewUUID(aDBKey);
							}

							// Six name/URL column pairs are each split on the "<分隔>" marker. Every
							// piece becomes one subchain whose rank comes from a counter.
							List<MCrownListSubchain> lSubchainList = new List<MCrownListSubchain>();
							int subchainRank = 1;
							// Pair 1 starts numbering at rank 1, and each later pair starts six
							// higher (7, 13, 19, 25, 31). For example, three names in pair 2 get
							// ranks 7, 8 and 9.
							if (ColumnCount > 5)
							{
								subchainRank = 1;
                                // An empty cell still splits into one empty string, so it yields
                                // one subchain with an empty name.
                                string[] left1 = lValues[ColumnIndex[4]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right1 = lValues[ColumnIndex[5]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left1.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left1[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									// Names and URLs are matched by position. With names "a<分隔>b"
									// and URL "u", two subchains are made and only the first gets
									// a URL.
									if (i < right1.Length)
									{
										item.Url = right1[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 7)
							{
								// Pair 2 numbering restarts at 7 whatever count pair 1 reached.
								subchainRank = 7;
                                string[] left2 = lValues[ColumnIndex[6]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right2 = lValues[ColumnIndex[7]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left2.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left2[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right2.Length)
									{
										item.Url = right2[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 9)
							{
								// Pair 3 starts at rank 13.
								subchainRank = 13;
                                string[] left3 = lValues[ColumnIndex[8]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right3 = lValues[ColumnIndex[9]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left3.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left3[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right3.Length)
									{
										item.Url = right3[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 11)
							{
								// Pair 4 starts at rank 19.
								subchainRank = 19;
                                string[] left4 = lValues[ColumnIndex[10]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right4 = lValues[ColumnIndex[11]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left4.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left4[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right4.Length)
									{
										item.Url = right4[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 13)
							{
								// Pair 5 starts at rank 25.
								subchainRank = 25;
                                string[] left5 = lValues[ColumnIndex[12]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right5 = lValues[ColumnIndex[13]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left5.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left5[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right5.Length)
									{
										item.Url = right5[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 15)
							{
								// Pair 6 starts at rank 31.
								subchainRank = 31;
                                string[] left6 = lValues[ColumnIndex[14]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right6 = lValues[ColumnIndex[15]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left6.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left6[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right6.Length)
									{
										item.Url = right6[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							// The status is cast straight from the integer in the file to
							// StatusAll. The pause flag is copied into its backup field, and its
							// tag is set to None.
							if (ColumnCount > 17)
							{
								lObj.Status = (StatusAll)MyConvert.ToInt(lValues[ColumnIndex[16]]);
								lObj.Pause = MyConvert.ToBool(lValues[ColumnIndex[17]]);
								lObj.PauseBackup = lObj.Pause;
								lObj.PauseTag = ColumnState.None;
							}

							// The audit failure reason is only read for normal rows with more than
							// 19 fields. Shadow rows never set it.
							if (ColumnCount > 19)
							{
								lObj.AuditFailedReason = lValues[ColumnIndex[19]];
							}

							lObj.SubchainList = lSubchainList;
							lObj.DeviceType = deviceType;
							// CompleteChain's return value replaces lObj, so the stored record is
							// whatever that call hands back.
							lObj = PcCrownListValue.CompleteChain(lObj);
							lCrownLists.Add(lObj);
							//放入缓存表
							lIdeaIds.Add(lObj.ExtraideaId);
							// The ID is recorded before the batch check, so a row counts as seen
							// even if the batch insert below throws.
							if (++lAllcount % batchCount == 0)
							{
								// Order within a flush: insert the batch, notify the insert
								// callback with the current total, clear the list, then report
								// download progress.
								BCrownList.Insert(aDBKey, lCrownLists, null);
								insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.AdvertiseingBusiness;
								insertAsyncCallbackEventResult.CurrentNumber = lAllcount;
								InsertAsyncCallbackPcCrownList(new RENNOTIA.Model.Common.MyAsyncResult(insertAsyncCallbackEventResult));
								lCrownLists.Clear();
								AsyncDownCallbackMethod(null, EnumState.RunningState, EnumProgressType.CrownList, lAllcount);
							}
						}
						else
						{
							//默认值
							lShadowObj.CreateTime = DateTime.Now;
							lShadowObj.UpdateTime = DateTime.Now;
							lShadowObj.Tag = OnlineType.None;
							lShadowObj.LocalState = ErrorCode.None;
							lShadowObj.IsNew = 0;
							// Shadow rows follow the same defaults, lookups and subchain parsing
							// as normal rows, but they are marked IsShadow and counted separately.
							lShadowObj.IsShadow = true;

							if (ColumnCount > 3)
							{
								long Plan_Sid = MyConvert.ToLong(lValues[ColumnIndex[0]]);
								string planUUID = string.Empty;
								// An unknown plan or group drops a shadow row exactly as it does a
								// normal row.
								if (!DicPlans.TryGetValue(Plan_Sid, out planUUID))
									continue;
								lShadowObj.CpcPlanId = Plan_Sid;
								lShadowObj.Planuuid = planUUID;

								long Group_Sid = MyConvert.ToLong(lValues[ColumnIndex[1]]);
								string groupUUID = string.Empty;
								if (!DicGroups.TryGetValue(Group_Sid, out groupUUID))
									continue;
								lShadowObj.GroupId = Group_Sid;
								lShadowObj.Groupuuid = groupUUID;

								lShadowObj.ExtraideaId = MyConvert.ToLong(lValues[ColumnIndex[2]]);
								//已经存在的皇冠列表丢弃
								if (lShadowIdeaIds.Contains(lShadowObj.ExtraideaId))
									continue;

								//产生UUID
								lShadowObj.Extraideauuid = BCrownList.NewUUID(aDBKey);
							}

							// Shadow subchain ranks use the same six-block numbering as normal
							// rows.
							List<MCrownListSubchain> lSubchainList = new List<MCrownListSubchain>();
							int subchainRank = 1;
							if (ColumnCount > 5)
							{
								subchainRank = 1;
                                string[] left1 = lValues[ColumnIndex[4]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right1 = lValues[ColumnIndex[5]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left1.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lShadowObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left1[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right1.Length)
									{
										item.Url = right1[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 7)
							{
								subchainRank = 7;
                                string[] left2 = lValues[ColumnIndex[6]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right2 = lValues[ColumnIndex[7]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left2.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lShadowObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left2[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right2.Length)
									{
										item.Url = right2[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 9)
							{
								subchainRank = 13;
                                string[] left3 = lValues[ColumnIndex[8]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right3 = lValues[ColumnIndex[9]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left3.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lShadowObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left3[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right3.Length)
									{
										item.Url = right3[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 11)
							{
								subchainRank = 19;
                                string[] left4 = lValues[ColumnIndex[10]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right4 = lValues[ColumnIndex[11]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left4.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lShadowObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left4[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right4.Length)
									{
										item.Url = right4[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 13)
							{
								subchainRank = 25;
                                string[] left5 = lValues[ColumnIndex[12]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right5 = lValues[ColumnIndex[13]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left5.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lShadowObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left5[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right5.Length)
									{
										item.Url = right5[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 15)
							{
								subchainRank = 31;
                                string[] left6 = lValues[ColumnIndex[14]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] right6 = lValues[ColumnIndex[15]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
								for (int i = 0; i < left6.Length; i++)
								{
									var item = new MCrownListSubchain();
									item.Extraideauuid = lShadowObj.Extraideauuid;
									item.Rank = (CrownListSubchainRank)(subchainRank++);
									item.Name = left6[i];
									item.NameBackup = item.Name;
									item.NameTag = ColumnState.None;
									if (i < right6.Length)
									{
										item.Url = right6[i];
										item.UrlBackup = item.Url;
									}
									item.UrlTag = ColumnState.None;
									lSubchainList.Add(item);
								}
							}

							if (ColumnCount > 17)
							{
								lShadowObj.Status = (StatusAll)MyConvert.ToInt(lValues[ColumnIndex[16]]);
								lShadowObj.Pause = MyConvert.ToBool(lValues[ColumnIndex[17]]);
								lShadowObj.PauseBackup = lShadowObj.Pause;
								lShadowObj.PauseTag = ColumnState.None;
							}
							lShadowObj.SubchainList = lSubchainList;
							lShadowObj.DeviceType = deviceType;
							// Like normal rows, the shadow record is replaced by the object
							// CompleteChain returns.
							lShadowObj = PcCrownListValue.CompleteChain(lShadowObj);
							lShadowCrownLists.Add(lShadowObj);
							//放入缓存表
							lShadowIdeaIds.Add(lShadowObj.ExtraideaId);
							// Shadow batches are inserted and cleared without any insert or
							// progress callback, so progress reflects only normal rows.
							if (++lShadowCount % batchCount == 0)
							{
								BCrownList.Insert(aDBKey, lShadowCrownLists, null);
								lShadowCrownLists.Clear();
							}
						}


					}
					catch (Exception e)
					{
						// A logged row does not stop the loop. Reading resumes with the next line.
						MyLog.Bll.Print.Error(@"Parse CrownList Errors: ", e);
					}
				}

				// Progress is reported with the final normal total before the leftover normal rows
				// are inserted.
				AsyncDownCallbackMethod(null, EnumState.RunningState, EnumProgressType.CrownList, lAllcount);
				BCrownList.Insert(aDBKey, lCrownLists, null);
				insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.AdvertiseingBusiness;
				insertAsyncCallbackEventResult.CurrentNumber = lAllcount;
				// This callback still carries the AdvertiseingBusiness state, because the shadow
				// flush comes after it.
				InsertAsyncCallbackPcCrownList(new RENNOTIA.Model.Common.MyAsyncResult(insertAsyncCallbackEventResult));
				lCrownLists.Clear();

				// The leftover shadow rows are saved last. Their callback is the only one sent
				// with the Normal state, and it carries the normal total, not the shadow count.
				BCrownList.Insert(aDBKey, lShadowCrownLists, null);
				insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Normal;
				insertAsyncCallbackEventResult.CurrentNumber = lAllcount;
				InsertAsyncCallbackPcCrownList(new RENNOTIA.Model.Common.MyAsyncResult(insertAsyncCallbackEventResult));
				lShadowCrownLists.Clear();
				// The lists and lookup tables are cleared and the locals set to null before the
				// reader is disposed.
				lShadowCrownLists = null;
				lCrownLists.Clear();
				lCrownLists = null;
				lIdeaIds.Clear();
				lIdeaIds = null;
				ColumnIndex = null;
				lValues = null;
			}

			// The normal total includes the starting count passed in, so callers can feed it back
			// as lastCrownListCount on the next file.
			lExcount[0] = lAllcount;
			lExcount[1] = lShadowCount;
			return lExcount;
		}

				


		
		//SuperCrownidea
        public int SupercrownideaSubchainRankrank { get; set; }
		/// <summary>
		/// 解析超级皇冠关键词
		/// </summary>
		private int GetSuperCrownkeywords(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastSuperCrownkeywordCount)
		{
			// Same flow for keyword rows, without a shadow split. The running total starts at
			// lastSuperCrownkeywordCount and is returned as the new total.
			int lAllcount = lastSuperCrownkeywordCount;

			using (StreamReader lReader = new StreamReader(aPath, aEncoding))
			{
				ReadCSV lRCSVReader = new ReadCSV();
				List<MSuperCrownkeyword> lSuperCrownkeywords = new List<MSuperCrownkeyword>();
				// Keyword IDs already kept in this pass are tracked here, and later rows with the
				// same ID are dropped.
				HashSet<long> lKeywordIds = new HashSet<long>();
				InsertAsyncCallbackEventResult insertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();
				bool isFirest = true;
				// There are twelve slots, one per known header. Slots for headers that are not
				// present stay 0 and read the first column.
				int[] ColumnIndex = new int[12];
				string lLineData = string.Empty;
				string[] lValues = null;
				int ColumnCount = 0;
				
				while ((lLineData = lReader.ReadLine()) != null)
				{
					lValues = lRCSVReader.GetReadLine(lLineData);
					if (lValues == null || lValues.Length == 0) continue;
					if (isFirest)
					{
						// As with crown lists, header positions are only mapped for the PC device
						// type.
						if (deviceType == (int)DeviceType.PC)
						{
							for (int i = 0; i < lValues.Length; i++)
							{
								switch (lValues[i])
								{
									case "推广计划ID":
										ColumnIndex[0] = i;
										break;
									case "推广组ID":
										ColumnIndex[1] = i;
										break;
									case "计算机超级皇冠关键词ID":
										ColumnIndex[2] = i;
										break;
									case "计算机超级皇冠关键词加密ID":
										ColumnIndex[3] = i;
										break;
									case "计算机超级皇冠关键词":
										ColumnIndex[4] = i;
										break;
									case "出价":
										ColumnIndex[5] = i;
										break;
									case "暂停/取消暂停":
										ColumnIndex[6] = i;
										break;
									case "计算机超级皇冠关键词状态":
										ColumnIndex[7] = i;
										break;
									case "质量度":
										ColumnIndex[8] = i;
										break;
									case "能否展现":
										ColumnIndex[9] = i;
										break;
									case "不能展示原因":
										ColumnIndex[10] = i;
										break;
									case "审核不通过原因":
										ColumnIndex[11] = i;
										break;
								}
							}
						}
						                       

						isFirest = false;
						continue;
					}
					// The flag is reset on every row. It lets the catch below tell a parse
					// failure, which only drops the row, from a failure during a batch insert,
					// which is rethrown.
					bool inserting = false;
					try
					{
						ColumnCount = lValues.Length;

						MSuperCrownkeyword lObj = new MSuperCrownkeyword();
						//默认值
						lObj.CreateTime = DateTime.Now;
						lObj.UpdateTime = DateTime.Now;
						lObj.Tag = OnlineType.None;
						lObj.LocalState = ErrorCode.None;
						lObj.IsNew = 0;

						// Rows of two or fewer fields skip the plan, group and duplicate checks,
						// so their IDs stay at their defaults.
						if (ColumnCount > 2)
						{
							long Plan_Sid = MyConvert.ToLong(lValues[ColumnIndex[0]]);
							string planUUID = string.Empty;
							if (!DicPlans.TryGetValue(Plan_Sid, out planUUID))
								continue;
							lObj.CpcPlanId = Plan_Sid;
							lObj.Planuuid = planUUID;

							long Group_Sid = MyConvert.ToLong(lValues[ColumnIndex[1]]);
							string groupUUID = string.Empty;
							if (!DicGroups.TryGetValue(Group_Sid, out groupUUID))
								continue;
							lObj.GroupId = Group_Sid;
							lObj.Groupuuid = groupUUID;

							// The first row with a given keyword ID wins. The ID is added to the
							// set only after the row is fully built.
							lObj.KeywordId = MyConvert.ToLong(lValues[ColumnIndex[2]]);
							//已经存在的超级皇冠关键词丢弃
							if (lKeywordIds.Contains(lObj.KeywordId))
								continue;
						}

						// The keyword text is stored in Cpc only when non-empty. An empty cell
						// leaves the field at its default.
						if (ColumnCount > 4)
						{
							string Cpc = lValues[ColumnIndex[4]];
							if (Cpc != string.Empty)
							{
								lObj.Cpc = Cpc;
							}
						}

						if (ColumnCount > 5)
						{
							double Price = 0.0d;
							// The price is parsed with the current culture's number format. Text
							// that fails to parse leaves Price, its backup and its tag untouched
							// instead of setting them to 0.
							if (double.TryParse(lValues[ColumnIndex[5]], out Price))
							{
								lObj.Price = Price;
								lObj.PriceBackup = Price;
								lObj.PriceTag = ColumnState.None;
							}
						}

						if (ColumnCount > 6)
						{
							lObj.Pause = MyConvert.ToBool(lValues[ColumnIndex[6]]);
							lObj.PauseBackup = lObj.Pause;
							lObj.PauseTag = ColumnState.None;
						}

						if (ColumnCount > 7)
						{
							lObj.Status = (StatusAll)MyConvert.ToInt(lValues[ColumnIndex[7]]);
						}

						if (ColumnCount > 8)
						{
							// The raw quality number is converted to a double and then mapped to a
							// quality value by KeywordValue.GetKeyWordQuality.
							lObj.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(lValues[ColumnIndex[8]]));
						}

						if (ColumnCount > 9)
						{
							// The display flag is stored as a long, taken directly from the file.
							lObj.IsShow = MyConvert.ToLong(lValues[ColumnIndex[9]]);
						}

						if (ColumnCount > 10)
						{
							lObj.NotShowReason = lValues[ColumnIndex[10]];
						}

						if (ColumnCount > 11)
						{
							lObj.AuditFailedReason = lValues[ColumnIndex[11]];
						}

						// The device type is set before the repeat tag is computed, because that
						// lookup takes the keyword ID as text together with the device type.
						lObj.DeviceType = deviceType;

						//审查重复状态
						lObj.RepeatTag = SuperCrownKeywordValue.GetKeywordRepeatTag(lObj.KeywordId.ToString(), lObj.DeviceType);


						//放入缓存表
						lKeywordIds.Add(lObj.KeywordId);

						// Only rows that get this far are counted toward lAllcount and the batch
						// boundary.
						lSuperCrownkeywords.Add(lObj);
						// Batches work as in the crown list parser, but progress is reported under
						// the Keyword progress type.
						if (++lAllcount % batchCount == 0)
						{
							inserting = true;
							BSuperCrownkeyword.Insert(aDBKey, lSuperCrownkeywords, null);
							insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.AdvertiseingBusiness;
							insertAsyncCallbackEventResult.CurrentNumber = lAllcount;
							InsertAsyncCallbackSuperCrownkeyword(new RENNOTIA.Model.Common.MyAsyncResult(insertAsyncCallbackEventResult));
							lSuperCrownkeywords.Clear();
							AsyncDownCallbackMethod(null, EnumState.RunningState, EnumProgressType.Keyword, lAllcount);
						}
					}
					catch (Exception e)
					{
						// Failures while inserting or running callbacks propagate out of the
						// method, disposing the reader. Any other row error is logged and skipped.
						if (inserting) throw;
						MyLog.Bll.Print.Error(@"Parse keyword Errors: ", e);
					}
				}

				// The last partial batch is flushed after the final progress report. The insert
				// runs even when no rows are pending.
				AsyncDownCallbackMethod(null, EnumState.RunningState, EnumProgressType.Keyword, lAllcount);
				BSuperCrownkeyword.Insert(aDBKey, lSuperCrownkeywords, null);
				insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.AdvertiseingBusiness;
				insertAsyncCallbackEventResult.CurrentNumber = lAllcount;
				InsertAsyncCallbackSuperCrownkeyword(new RENNOTIA.Model.Common.MyAsyncResult(insertAsyncCallbackEventResult));
				lSuperCrownkeywords.Clear();
			}
			// The returned total includes the starting count, so it can be passed back as
			// lastSuperCrownkeywordCount for the next file.
			return lAllcount;
		}

				
    }
}
