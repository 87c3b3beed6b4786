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
		/// Parses one downloaded CSV of mobile list-style extensions and stores each row as either
		/// a live copy or a pending-edit (shadow) copy. Returns [live running total, shadow count].
		/// The live total starts at lastCrownListCount and the shadow count starts at 0.
		/// </summary>
		private int[] GetMobileCrownLists(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastCrownListCount)
		{
			// The live counter continues from earlier calls, so progress numbers keep running
			// across files. The batch boundary also uses this running total: with
			// lastCrownListCount 95 and batchCount 100, the first flush happens after 5 rows.
			int num = lastCrownListCount;
			int num2 = 0;
			int[] array = new int[2];
			using (StreamReader streamReader = new StreamReader(aPath, aEncoding))
			{
				ReadCSV aReadClass = new ReadCSV();
				BAccountDown.CrownListAndShadowsStruct crownListAndShadowsStruct3;
				crownListAndShadowsStruct3 = default(BAccountDown.CrownListAndShadowsStruct);
				crownListAndShadowsStruct3.extraideas = new List<MCrownList>();
				crownListAndShadowsStruct3.shadows = new List<MCrownList>();
				List<MCrownList> list = new List<MCrownList>();
				List<MCrownList> list2 = new List<MCrownList>();
				// Live and shadow rows are de-duplicated separately, so the same ExtraideaId can
				// be stored once as live and once as shadow.
				HashSet<long> hashSet = new HashSet<long>();
				HashSet<long> hashSet2 = new HashSet<long>();
				InsertAsyncCallbackEventResult insertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();
				bool flag = true;
				// Maps field slot to CSV column index. It is filled only from the header row when
				// deviceType is 2; otherwise every slot stays 0 and every field reads column 0.
				int[] array2 = new int[16];
				string text = string.Empty;
				string[] array3 = null;
				int num3 = 0;
				while ((text = streamReader.ReadLine()) != null)
				{
					array3 = aReadClass.GetReadLine(text);
					// Blank or unparsable lines are skipped before the header check, so leading
					// blank lines do not consume the header slot.
					if (array3 == null || array3.Length == 0)
					{
						continue;
					}
					// The first non-empty line is always treated as the header and never stored as
					// data.
					if (flag)
					{
						if (deviceType == 2)
						{
							for (int i = 0; i < array3.Length; i++)
							{
								switch (array3[i])
								{
								case "推广计划ID":
									array2[0] = i;
									break;
								case "推广组ID":
									array2[1] = i;
									break;
								case "移动皇冠列表ID":
									array2[2] = i;
									break;
								case "移动皇冠列表加密ID":
									array2[3] = i;
									break;
								case "列表样式列1":
									array2[4] = i;
									break;
								case "列表样式列1URL":
									array2[5] = i;
									break;
								case "列表样式列2":
									array2[6] = i;
									break;
								case "列表样式列2URL":
									array2[7] = i;
									break;
								case "列表样式列3":
									array2[8] = i;
									break;
								case "列表样式列3URL":
									array2[9] = i;
									break;
								case "列表样式列4":
									array2[10] = i;
									break;
								case "列表样式列4URL":
									array2[11] = i;
									break;
								case "皇冠列表状态":
									array2[12] = i;
									break;
								case "取消暂停/暂停":
									array2[13] = i;
									break;
								case "是否为修改未生效物料":
									array2[14] = i;
									break;
								case "审核不通过原因":
									array2[15] = i;
									break;
								}
							}
						}
						flag = false;
						continue;
					}
					try
					{
						num3 = array3.Length;
						bool isShadow = false;
						// These guards compare the raw field count of the row, not the mapped
						// column index. A short row skips the later groups and keeps their
						// defaults.
						if (num3 > 14)
						{
							isShadow = MyConvert.ToBool(array3[array2[14]]);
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
							if (num3 > 3)
							{
								long num4 = MyConvert.ToLong(array3[array2[0]]);
								string text2 = string.Empty;
								// Rows whose plan or group is not in the local dictionaries are
								// dropped silently and are not counted.
								if (!DicPlans.TryGetValue(num4, out text2))
								{
									continue;
								}
								aMCrownList.CpcPlanId = num4;
								aMCrownList.Planuuid = text2;
								long num5 = MyConvert.ToLong(array3[array2[1]]);
								string text3 = string.Empty;
								if (!DicGroups.TryGetValue(num5, out text3))
								{
									continue;
								}
								aMCrownList.GroupId = num5;
								aMCrownList.Groupuuid = text3;
								aMCrownList.ExtraideaId = MyConvert.ToLong(array3[array2[2]]);
								// A repeated ExtraideaId keeps only the first row seen in this
								// file.
								if (hashSet.Contains(aMCrownList.ExtraideaId))
								{
									continue;
								}
								// The uuid is assigned before the subchains are built because
								// every subchain copies it to link to its parent.
								aMCrownList.Extraideauuid = BCrownList.NewUUID(aDBKey);
							}
							List<MCrownListSubchain> list3 = new List<MCrownListSubchain>();
							// Each list-style column owns six rank slots, starting at 1, 7, 13 and
							// 19. More than six entries in one column would run into the next
							// column's ranks.
							int num6 = 1;
							if (num3 > 5)
							{
								num6 = 1;
								string[] array4 = array3[array2[4]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] array5 = array3[array2[5]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < array4.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain = new MCrownListSubchain();
									mCrownListSubchain.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain.Rank = (CrownListSubchainRank)num6++;
									mCrownListSubchain.Name = array4[j];
									mCrownListSubchain.NameBackup = mCrownListSubchain.Name;
									mCrownListSubchain.NameTag = MelrorixEnum.ColumnState.Original;
									// When a column has fewer URLs than names, the extra names
									// keep the default Url and UrlBackup.
									if (j < array5.Length)
									{
										mCrownListSubchain.Url = array5[j];
										mCrownListSubchain.UrlBackup = mCrownListSubchain.Url;
									}
									mCrownListSubchain.UrlTag = MelrorixEnum.ColumnState.Original;
									list3.Add(mCrownListSubchain);
								}
							}
							if (num3 > 7)
							{
								num6 = 7;
								string[] array6 = array3[array2[6]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] array7 = array3[array2[7]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < array6.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain2 = new MCrownListSubchain();
									mCrownListSubchain2.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain2.Rank = (CrownListSubchainRank)num6++;
									mCrownListSubchain2.Name = array6[j];
									mCrownListSubchain2.NameBackup = mCrownListSubchain2.Name;
									mCrownListSubchain2.NameTag = MelrorixEnum.ColumnState.Original;
									if (j < array7.Length)
									{
										mCrownListSubchain2.Url = array7[j];
										mCrownListSubchain2.UrlBackup = mCrownListSubchain2.Url;
									}
									mCrownListSubchain2.UrlTag = MelrorixEnum.ColumnState.Original;
									list3.Add(mCrownListSubchain2);
								}
							}
							if (num3 > 9)
							{
								num6 = 13;
								string[] array8 = array3[array2[8]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] array9 = array3[array2[9]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < array8.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain3 = new MCrownListSubchain();
									mCrownListSubchain3.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain3.Rank = (CrownListSubchainRank)num6++;
									mCrownListSubchain3.Name = array8[j];
									mCrownListSubchain3.NameBackup = mCrownListSubchain3.Name;
									mCrownListSubchain3.NameTag = MelrorixEnum.ColumnState.Original;
									if (j < array9.Length)
									{
										mCrownListSubchain3.Url = array9[j];
										mCrownListSubchain3.UrlBackup = mCrownListSubchain3.Url;
									}
									mCrownListSubchain3.UrlTag = MelrorixEnum.ColumnState.Original;
									list3.Add(mCrownListSubchain3);
								}
							}
							if (num3 > 11)
							{
								num6 = 19;
								string[] array10 = array3[array2[10]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								string[] array11 = array3[array2[11]].Split(new string[1]
								{
									"<分隔>"
								}, StringSplitOptions.None);
								for (int j = 0; j < array10.Length; j++)
								{
									MCrownListSubchain mCrownListSubchain4 = new MCrownListSubchain();
									mCrownListSubchain4.Extraideauuid = aMCrownList.Extraideauuid;
									mCrownListSubchain4.Rank = (CrownListSubchainRank)num6++;
									mCrownListSubchain4.Name = array10[j];
									mCrownListSubchain4.NameBackup = mCrownListSubchain4.Name;
									mCrownListSubchain4.NameTag = MelrorixEnum.ColumnState.Original;
									if (j < array11.Length)
									{
										mCrownListSubchain4.Url = array11[j];
										mCrownListSubchain4.UrlBackup = mCrownListSubchain4.Url;
									}
									mCrownListSubchain4.UrlTag = MelrorixEnum.ColumnState.Original;
									list3.Add(mCrownListSubchain4);
								}
							}
							// Status and pause are read only when the row reaches past the pause
							// column. Otherwise they keep the model defaults.
							if (num3 > 13)
							{
								aMCrownList.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(array3[array2[12]]);
								aMCrownList.Pause = MyConvert.ToBool(array3[array2[13]]);
								aMCrownList.PauseBackup = aMCrownList.Pause;
								aMCrownList.PauseTag = MelrorixEnum.ColumnState.Original;
							}
							if (num3 > 15)
							{
								aMCrownList.AuditFailedReason = array3[array2[15]];
							}
							aMCrownList.SubchainList = list3;
							aMCrownList.DeviceType = deviceType;
							// The result of CompleteChain replaces the object, so the returned
							// instance is the one stored and counted.
							aMCrownList = CrownListValue.CompleteChain(aMCrownList);
							list.Add(aMCrownList);
							// The id is recorded only after the row is fully built, so a row that
							// throws earlier does not block a later duplicate.
							hashSet.Add(aMCrownList.ExtraideaId);
							// Only live rows drive progress callbacks. Shadow batches below are
							// flushed without any report.
							if (++num % batchCount == 0)
							{
								BCrownList.Insert(aDBKey, list, null);
								insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Processing;
								insertAsyncCallbackEventResult.CurrentNumber = num;
								InsertAsyncCallbackMobileCrownList(new MyAsyncResult(insertAsyncCallbackEventResult));
								// The list is cleared after Insert, so Insert has to finish with
								// the contents before returning.
								list.Clear();
								AsyncDownCallbackMethod(null, EnumState.Processing, EnumProgressType.上传操作型创意_流程, num);
							}
							continue;
						}
						// Builds the shadow (pending-edit) copy with the same steps as the live
						// copy, except IsShadow is true and no audit-failure reason is read.
						MCrownList mCrownList = new MCrownList();
						mCrownList.CreateTime = DateTime.Now;
						mCrownList.UpdateTime = DateTime.Now;
						mCrownList.Tag = MelrorixEnum.OnlineType.OnlineOrNothing;
						mCrownList.LocalState = MelrorixEnum.ErrorCode.Common_OK;
						mCrownList.IsNew = 0;
						mCrownList.IsShadow = true;
						if (num3 > 3)
						{
							long num7 = MyConvert.ToLong(array3[array2[0]]);
							string text4 = string.Empty;
							if (!DicPlans.TryGetValue(num7, out text4))
							{
								continue;
							}
							mCrownList.CpcPlanId = num7;
							mCrownList.Planuuid = text4;
							long num8 = MyConvert.ToLong(array3[array2[1]]);
							string text5 = string.Empty;
							if (!DicGroups.TryGetValue(num8, out text5))
							{
								continue;
							}
							mCrownList.GroupId = num8;
							mCrownList.Groupuuid = text5;
							mCrownList.ExtraideaId = MyConvert.ToLong(array3[array2[2]]);
							if (hashSet2.Contains(mCrownList.ExtraideaId))
							{
								continue;
							}
							mCrownList.Extraideauuid = BCrownList.NewUUID(aDBKey);
						}
						List<MCrownListSubchain> list4 = new List<MCrownListSubchain>();
						int num9 = 1;
						if (num3 > 5)
						{
							num9 = 1;
							string[] array12 = array3[array2[4]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] array13 = array3[array2[5]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < array12.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain5 = new MCrownListSubchain();
								mCrownListSubchain5.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain5.Rank = (CrownListSubchainRank)num9++;
								mCrownListSubchain5.Name = array12[j];
								mCrownListSubchain5.NameBackup = mCrownListSubchain5.Name;
								mCrownListSubchain5.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < array13.Length)
								{
									mCrownListSubchain5.Url = array13[j];
									mCrownListSubchain5.UrlBackup = mCrownListSubchain5.Url;
								}
								mCrownListSubchain5.UrlTag = MelrorixEnum.ColumnState.Original;
								list4.Add(mCrownListSubchain5);
							}
						}
						if (num3 > 7)
						{
							num9 = 7;
							string[] array14 = array3[array2[6]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] array15 = array3[array2[7]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < array14.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain6 = new MCrownListSubchain();
								mCrownListSubchain6.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain6.Rank = (CrownListSubchainRank)num9++;
								mCrownListSubchain6.Name = array14[j];
								mCrownListSubchain6.NameBackup = mCrownListSubchain6.Name;
								mCrownListSubchain6.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < array15.Length)
								{
									mCrownListSubchain6.Url = array15[j];
									mCrownListSubchain6.UrlBackup = mCrownListSubchain6.Url;
								}
								mCrownListSubchain6.UrlTag = MelrorixEnum.ColumnState.Original;
								list4.Add(mCrownListSubchain6);
							}
						}
						if (num3 > 9)
						{
							num9 = 13;
							string[] array16 = array3[array2[8]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] array17 = array3[array2[9]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < array16.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain7 = new MCrownListSubchain();
								mCrownListSubchain7.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain7.Rank = (CrownListSubchainRank)num9++;
								mCrownListSubchain7.Name = array16[j];
								mCrownListSubchain7.NameBackup = mCrownListSubchain7.Name;
								mCrownListSubchain7.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < array17.Length)
								{
									mCrownListSubchain7.Url = array17[j];
									mCrownListSubchain7.UrlBackup = mCrownListSubchain7.Url;
								}
								mCrownListSubchain7.UrlTag = MelrorixEnum.ColumnState.Original;
								list4.Add(mCrownListSubchain7);
							}
						}
						if (num3 > 11)
						{
							num9 = 19;
							string[] array18 = array3[array2[10]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							string[] array19 = array3[array2[11]].Split(new string[1]
							{
								"<分隔>"
							}, StringSplitOptions.None);
							for (int j = 0; j < array18.Length; j++)
							{
								MCrownListSubchain mCrownListSubchain8 = new MCrownListSubchain();
								mCrownListSubchain8.Extraideauuid = mCrownList.Extraideauuid;
								mCrownListSubchain8.Rank = (CrownListSubchainRank)num9++;
								mCrownListSubchain8.Name = array18[j];
								mCrownListSubchain8.NameBackup = mCrownListSubchain8.Name;
								mCrownListSubchain8.NameTag = MelrorixEnum.ColumnState.Original;
								if (j < array19.Length)
								{
									mCrownListSubchain8.Url = array19[j];
									mCrownListSubchain8.UrlBackup = mCrownListSubchain8.Url;
								}
								mCrownListSubchain8.UrlTag = MelrorixEnum.ColumnState.Original;
								list4.Add(mCrownListSubchain8);
							}
						}
						if (num3 > 13)
						{
							mCrownList.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(array3[array2[12]]);
							mCrownList.Pause = MyConvert.ToBool(array3[array2[13]]);
							mCrownList.PauseBackup = mCrownList.Pause;
							mCrownList.PauseTag = MelrorixEnum.ColumnState.Original;
						}
						mCrownList.SubchainList = list4;
						mCrownList.DeviceType = deviceType;
						mCrownList = CrownListValue.CompleteChain(mCrownList);
						list2.Add(mCrownList);
						hashSet2.Add(mCrownList.ExtraideaId);
						// The shadow counter starts at 0 for each file, so shadow batches are
						// aligned to this file alone.
						if (++num2 % batchCount == 0)
						{
							BCrownList.Insert(aDBKey, list2, null);
							list2.Clear();
						}
					}
					catch (Exception ex)
					{
						// A failing row is logged and skipped. Neither counter advances for it,
						// and reading continues with the next line.
						MyLog.Bll.Print.Error("Parse CrownList Errors: ", ex);
					}
				}
				// After the loop, the remaining partial batches are flushed: live rows first with
				// a Processing report, then shadow rows.
				AsyncDownCallbackMethod(null, EnumState.Processing, EnumProgressType.上传操作型创意_流程, num);
				BCrownList.Insert(aDBKey, list, null);
				insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Processing;
				insertAsyncCallbackEventResult.CurrentNumber = num;
				InsertAsyncCallbackMobileCrownList(new MyAsyncResult(insertAsyncCallbackEventResult));
				list.Clear();
				BCrownList.Insert(aDBKey, list2, null);
				// Open is signalled only after both lists are stored. CurrentNumber still carries
				// the live total, not the shadow count.
				insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Open;
				insertAsyncCallbackEventResult.CurrentNumber = num;
				InsertAsyncCallbackMobileCrownList(new MyAsyncResult(insertAsyncCallbackEventResult));
				list2.Clear();
				list2 = null;
				list.Clear();
				list = null;
				hashSet.Clear();
				hashSet = null;
				array2 = null;
				array3 = null;
			}
			// Callers can feed array[0] back in as lastCrownListCount to keep the live total
			// running.
			array[0] = num;
			array[1] = num2;
			return array;
		}
	}
}
