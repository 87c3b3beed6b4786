/*
 * Reads a crown-list CSV export one line at a time and builds an MCrownList with its subchain
 * entries for each data row. Rows flagged in the shadow column go to a separate list from live
 * rows. A row is kept only when its plan and group ids resolve through DicPlans and DicGroups,
 * which supply the local uuids, and only the first row for each ExtraideaId within each list. Both
 * lists are written through BCrownList.Insert in batches of batchCount, progress is reported
 * through InsertAsyncCallbackMobileCrownList and AsyncDownCallbackMethod, and whatever remains is
 * flushed after the last line.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
namespace RENNOTIA.Bll
{
	public partial class BAccountDown
	{
		/// <summary>
		/// Returns a two-element array: the running live count, which starts from
		/// lastCrownListCount, and the number of shadow rows counted in this call. batchCount must
		/// be greater than zero because it is used as a modulo divisor. If a row throws, the
		/// exception is caught and logged.
		/// </summary>
		private int[] GetMobileCrownLists(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastCrownListCount)
		{
			int crownListCount = lastCrownListCount;
			int shadowCount = 0;
			int[] counts = new int[2];
			using (StreamReader streamReader = new StreamReader(aPath, aEncoding))
			{
				ReadCSV aReadClass = new ReadCSV();
				BAccountDown.CrownListAndShadowsStruct crownListAndShadows;
				crownListAndShadows = default(BAccountDown.CrownListAndShadowsStruct);
				crownListAndShadows.extraideas = new List<MCrownList>();
				crownListAndShadows.shadows = new List<MCrownList>();
				List<MCrownList> crownLists = new List<MCrownList>();
				List<MCrownList> shadowList = new List<MCrownList>();
				// The two id sets are separate, so the same ExtraideaId can be stored once as a
				// live row and once as a shadow row, but never twice in the same list.
				HashSet<long> ideaIds = new HashSet<long>();
				HashSet<long> shadowIdeaIds = new HashSet<long>();
				// One result object is reused for every progress report; State and CurrentNumber
				// are overwritten before each callback.
				InsertAsyncCallbackEventResult insertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();
				bool isHeader = true;
				// Slots hold column positions: 0 plan id, 1 group id, 2 list id, 4 to 11 four
				// name/URL column pairs, 12 status, 13 pause, 14 shadow flag, 15 audit failure
				// reason. Unmapped slots stay 0.
				int[] columnIndex = new int[16];
				string line = string.Empty;
				string[] fields = null;
				int fieldCount = 0;
				while ((line = streamReader.ReadLine()) != null)
				{
					fields = aReadClass.GetReadLine(line);
					// Lines that parse to no fields are skipped before the header check, so a
					// leading blank line is not taken as the header.
					if (fields == null || fields.Length == 0)
					{
						continue;
					}
					// The first non-empty row is treated as the header and is never turned into a
					// record.
					if (isHeader)
					{
						// Headers are mapped only for the mobile device type. For any other
						// deviceType the header row is still consumed, and every slot keeps its
						// default of 0.
						if (deviceType == (int)MelrorixEnum.DeviceType.Mobile)
						{
							for (int i = 0; i < fields.Length; i++)
							{
								// Headers are matched by exact text. Unknown headers are ignored,
								// and if a header repeats, the later position wins.
								switch (fields[i])
								{
								case "推广计划ID":
									columnIndex[0] = i;
									break;
								case "推广组ID":
									columnIndex[1] = i;
									break;
								case "移动皇冠列表ID":
									columnIndex[2] = i;
									break;
								case "移动皇冠列表加密ID":
									columnIndex[3] = i;
									break;
								case "列表样式列1":
									columnIndex[4] = i;
									break;
								case "列表样式列1URL":
									columnIndex[5] = i;
									break;
								case "列表样式列2":
									columnIndex[6] = i;
									break;
								case "列表样式列2URL":
									columnIndex[7] = i;
									break;
								case "列表样式列3":
									columnIndex[8] = i;
									break;
								case "列表样式列3URL":
									columnIndex[9] = i;
									break;
								case "列表样式列4":
									columnIndex[10] = i;
									break;
								case "列表样式列4URL":
									columnIndex[11] = i;
									break;
								case "皇冠列表状态":
									columnIndex[12] = i;
									break;
								case "取消暂停/暂停":
									columnIndex[13] = i;
									break;
								case "是否为修改未生效物料":
									columnIndex[14] = i;
									break;
								case "审核不通过原因":
									columnIndex[15] = i;
									break;
								}
							}
						}
						isHeader = false;
						continue;
					}
					// Any exception while building a row is logged in the catch below, and the
					// loop goes on to the next line. Rows already queued in the lists are kept.
					try
					{
						fieldCount = fields.Length;
						bool isShadow = false;
						// Each guard compares the row's field count with the highest slot number
						// it reads, not with the mapped positions. For example, the shadow flag is
						// read only when the row has at least 15 fields. Otherwise the row counts
						// as live.
						if (fieldCount > 14)
						{
							isShadow = MyConvert.ToBool(fields[columnIndex[14]]);
						}
						if (!isShadow)
						{
							MCrownList aMCrownList = new MCrownList();
							aMCrownList.CreateTime = DateTime.Now;
							aMCrownList.UpdateTime = DateTime.Now;
							aMCrownList.Tag = MelrorixEnum.OnlineType.OnlineOrNothing;
							aMCrownList.LocalState = MelrorixEnum.ErrorCode.Common_OK;
							aMCrownList.IsNew = 0;
							aMCrownList.IsShadow = false;
							// Plan, group and list ids are read only when the row has more than
							// three fields.
							if (fieldCount > 3)
							{
								long planId = MyConvert.ToLong(fields[columnIndex[0]]);
								string planuuid = string.Empty;
								// A plan id missing from DicPlans drops the whole row before
								// anything is counted or queued. The same applies to the group
								// lookup below.
								if (!DicPlans.TryGetValue(planId, out planuuid))
								{
									continue;
								}
								aMCrownList.CpcPlanId = planId;
								aMCrownList.Planuuid = planuuid;
								long groupId = MyConvert.ToLong(fields[columnIndex[1]]);
								string groupuuid = string.Empty;
								if (!DicGroups.TryGetValue(groupId, out groupuuid))
								{
									continue;
								}
								aMCrownList.GroupId = groupId;
								aMCrownList.Groupuuid = groupuuid;
								aMCrownList.ExtraideaId = MyConvert.ToLong(fields[columnIndex[2]]);
								// A repeated live ExtraideaId is skipped. ideaIds is never cleared
								// between batches, so this also catches duplicates that span a
								// flush.
								if (ideaIds.Contains(aMCrownList.ExtraideaId))
								{
									continue;
								}
								// Each subchain built below copies this uuid, which links it to
								// its parent list.
								aMCrownList.Extraideauuid = BCrownList.NewUUID(aDBKey);
							}
							List<MCrownListSubchain> subchains = new List<MCrownListSubchain>();
							// Each name column starts at its own rank base: 1, 7, 13 and 19. This
							// gives six rank values per column before the next column's base.
							int rank = 1;
							if (fieldCount > 5)
							{
								rank = 1;
								// The split keeps empty entries, so names and URLs stay aligned by
								// position. For example, "a<分隔><分隔>c" gives three names, the
								// middle one empty.
								string[] names = fields[columnIndex[4]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] urls = fields[columnIndex[5]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < names.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
									mCrownListSubchain.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain.Rank = (CrownListSubchainRank)rank++;
									mCrownListSubchain.Name = names[j];
									mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
									mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
									// When there are fewer URLs than names, the extra names get no
									// Url, but UrlTag is still set to Original.
									if (j < urls.Length)
									{
										mCrownListSubchain.Url = urls[j];
										mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
									}
									mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
									subchains.Add(mCrownListSubchain);
								}
							}
							if (fieldCount > 7)
							{
								// Ranks restart at 7 here whatever the first column produced. For
								// example, two names in the second column get ranks 7 and 8.
								rank = 7;
								string[] names = fields[columnIndex[6]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] urls = fields[columnIndex[7]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < names.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
									mCrownListSubchain.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain.Rank = (CrownListSubchainRank)rank++;
									mCrownListSubchain.Name = names[j];
									mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
									mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
									if (j < urls.Length)
									{
										mCrownListSubchain.Url = urls[j];
										mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
									}
									mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
									subchains.Add(mCrownListSubchain);
								}
							}
							if (fieldCount > 9)
							{
								// The third column starts at rank 13. For example, three names
								// here get ranks 13, 14 and 15.
								rank = 13;
								string[] names = fields[columnIndex[8]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] urls = fields[columnIndex[9]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < names.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
									mCrownListSubchain.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain.Rank = (CrownListSubchainRank)rank++;
									mCrownListSubchain.Name = names[j];
									mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
									mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
									if (j < urls.Length)
									{
										mCrownListSubchain.Url = urls[j];
										mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
									}
									mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
									subchains.Add(mCrownListSubchain);
								}
							}
							if (fieldCount > 11)
							{
								// The fourth column starts at rank 19.
								rank = 19;
								string[] names = fields[columnIndex[10]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] urls = fields[columnIndex[11]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < names.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
									mCrownListSubchain.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain.Rank = (CrownListSubchainRank)rank++;
									mCrownListSubchain.Name = names[j];
									mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
									mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
									if (j < urls.Length)
									{
										mCrownListSubchain.Url = urls[j];
										mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
									}
									mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
									subchains.Add(mCrownListSubchain);
								}
							}
							if (fieldCount > 13)
							{
								// The status column is converted to an int and cast straight to
								// StatusAll. PauseBackup copies the parsed pause value so a later
								// edit can be compared with it.
								aMCrownList.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(fields[columnIndex[12]]);
								aMCrownList.Pause = MyConvert.ToBool(fields[columnIndex[13]]);
								aMCrownList.PauseBackup = aMCrownList.Pause;
								aMCrownList.PauseTag = MelrorixEnum.ColumnState.Original;
							}
							// The audit failure reason is read only when the row has more than
							// fifteen fields.
							if (fieldCount > 15)
							{
								aMCrownList.AuditFailedReason = fields[columnIndex[15]];
							}
							aMCrownList.SubchainList = subchains;
							aMCrownList.DeviceType = deviceType;
							// The object returned by CompleteChain replaces the local one, so that
							// returned object is what gets queued and deduplicated.
							aMCrownList = CrownListValue.CompleteChain(aMCrownList);
							crownLists.Add(aMCrownList);
							ideaIds.Add(aMCrownList.ExtraideaId);
							// The counter is pre-incremented from the carried-over total, so batch
							// boundaries fall on the running total rather than on rows in this
							// file. For example, with lastCrownListCount 950 and batchCount 100,
							// the first flush happens after 50 new rows, when the count reaches
							// 1000.
							if (++crownListCount % batchCount == 0)
							{
								BCrownList.Insert(aDBKey, crownLists, null);
								insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Processing;
								insertAsyncCallbackEventResult.CurrentNumber = crownListCount;
								InsertAsyncCallbackMobileCrownList(new MyAsyncResult(insertAsyncCallbackEventResult));
								// The list is cleared after each insert so the next batch holds
								// only rows that have not been written yet.
								crownLists.Clear();
								// The overall progress callback receives the cumulative live
								// count, not the size of this batch.
								AsyncDownCallbackMethod(null, EnumState.Processing, EnumProgressType.上传操作型创意_流程, crownListCount);
							}
							// Skips the shadow branch below, which runs only when isShadow is
							// true.
							continue;
						}
						// The shadow branch builds records the same way, but with IsShadow set,
						// its own dedupe set and its own counter.
						MCrownList mCrownList = new MCrownList();
						mCrownList.CreateTime = DateTime.Now;
						mCrownList.UpdateTime = DateTime.Now;
						mCrownList.Tag = MelrorixEnum.OnlineType.OnlineOrNothing;
						mCrownList.LocalState = MelrorixEnum.ErrorCode.Common_OK;
						mCrownList.IsNew = 0;
						mCrownList.IsShadow = true;
						if (fieldCount > 3)
						{
							long planId = MyConvert.ToLong(fields[columnIndex[0]]);
							string planuuid = string.Empty;
							if (!DicPlans.TryGetValue(planId, out planuuid))
							{
								continue;
							}
							mCrownList.CpcPlanId = planId;
							mCrownList.Planuuid = planuuid;
							long groupId = MyConvert.ToLong(fields[columnIndex[1]]);
							string groupuuid = string.Empty;
							if (!DicGroups.TryGetValue(groupId, out groupuuid))
							{
								continue;
							}
							mCrownList.GroupId = groupId;
							mCrownList.Groupuuid = groupuuid;
							mCrownList.ExtraideaId = MyConvert.ToLong(fields[columnIndex[2]]);
							// Shadow duplicates are checked only against shadowIdeaIds, so a
							// shadow row sharing an id with a live row is still kept.
							if (shadowIdeaIds.Contains(mCrownList.ExtraideaId))
							{
								continue;
							}
							mCrownList.Extraideauuid = BCrownList.NewUUID(aDBKey);
						}
						// Shadow subchains use the same rank bases and separator as the live
						// branch.
						List<MCrownListSubchain> shadowSubchains = new List<MCrownListSubchain>();
						int shadowRank = 1;
						if (fieldCount > 5)
						{
							shadowRank = 1;
							string[] names = fields[columnIndex[4]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] urls = fields[columnIndex[5]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < names.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
								mCrownListSubchain.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain.Rank = (CrownListSubchainRank)shadowRank++;
								mCrownListSubchain.Name = names[j];
								mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
								mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < urls.Length)
								{
									mCrownListSubchain.Url = urls[j];
									mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
								}
								mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
								shadowSubchains.Add(mCrownListSubchain);
							}
						}
						if (fieldCount > 7)
						{
							shadowRank = 7;
							string[] names = fields[columnIndex[6]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] urls = fields[columnIndex[7]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < names.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
								mCrownListSubchain.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain.Rank = (CrownListSubchainRank)shadowRank++;
								mCrownListSubchain.Name = names[j];
								mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
								mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < urls.Length)
								{
									mCrownListSubchain.Url = urls[j];
									mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
								}
								mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
								shadowSubchains.Add(mCrownListSubchain);
							}
						}
						if (fieldCount > 9)
						{
							shadowRank = 13;
							string[] names = fields[columnIndex[8]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] urls = fields[columnIndex[9]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < names.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
								mCrownListSubchain.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain.Rank = (CrownListSubchainRank)shadowRank++;
								mCrownListSubchain.Name = names[j];
								mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
								mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < urls.Length)
								{
									mCrownListSubchain.Url = urls[j];
									mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
								}
								mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
								shadowSubchains.Add(mCrownListSubchain);
							}
						}
						if (fieldCount > 11)
						{
							shadowRank = 19;
							string[] names = fields[columnIndex[10]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] urls = fields[columnIndex[11]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < names.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
								mCrownListSubchain.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain.Rank = (CrownListSubchainRank)shadowRank++;
								mCrownListSubchain.Name = names[j];
								mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
								mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < urls.Length)
								{
									mCrownListSubchain.Url = urls[j];
									mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
								}
								mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
								shadowSubchains.Add(mCrownListSubchain);
							}
						}
						if (fieldCount > 13)
						{
							mCrownList.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(fields[columnIndex[12]]);
							mCrownList.Pause = MyConvert.ToBool(fields[columnIndex[13]]);
							mCrownList.PauseBackup = mCrownList.Pause;
							mCrownList.PauseTag = MelrorixEnum.ColumnState.Original;
						}
						mCrownList.SubchainList = shadowSubchains;
						mCrownList.DeviceType = deviceType;
						// As in the live branch, the object returned by CompleteChain is the one
						// that gets queued.
						mCrownList = CrownListValue.CompleteChain(mCrownList);
						shadowList.Add(mCrownList);
						shadowIdeaIds.Add(mCrownList.ExtraideaId);
						// shadowCount starts at 0 in every call, so shadow batch boundaries count
						// only this call's shadow rows. No progress callback is raised for shadow
						// batches.
						if (++shadowCount % batchCount == 0)
						{
							BCrownList.Insert(aDBKey, shadowList, null);
							shadowList.Clear();
						}
					}
					catch (Exception ex)
					{
						MyLog.Bll.Print.Error("Parse CrownList Errors: ", ex);
					}
				}
				// After the last line, the remaining live rows are flushed and reported as
				// Processing. The remaining shadow rows are then written.
				AsyncDownCallbackMethod(null, EnumState.Processing, EnumProgressType.上传操作型创意_流程, crownListCount);
				BCrownList.Insert(aDBKey, crownLists, null);
				insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Processing;
				insertAsyncCallbackEventResult.CurrentNumber = crownListCount;
				InsertAsyncCallbackMobileCrownList(new MyAsyncResult(insertAsyncCallbackEventResult));
				crownLists.Clear();
				BCrownList.Insert(aDBKey, shadowList, null);
				// The Open state is reported only after both final inserts, which tells the
				// listener that this file's rows are all written.
				insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Open;
				insertAsyncCallbackEventResult.CurrentNumber = crownListCount;
				InsertAsyncCallbackMobileCrownList(new MyAsyncResult(insertAsyncCallbackEventResult));
				shadowList.Clear();
				shadowList = null;
				crownLists.Clear();
				crownLists = null;
				ideaIds.Clear();
				ideaIds = null;
				columnIndex = null;
				fields = null;
			}
			// Callers can feed counts[0] back in as lastCrownListCount to keep the live total
			// running.
			counts[0] = crownListCount;
			// This holds only the shadow rows counted in this call, while counts[0] includes the
			// total passed in.
			counts[1] = shadowCount;
			return counts;
		}
	}
}
