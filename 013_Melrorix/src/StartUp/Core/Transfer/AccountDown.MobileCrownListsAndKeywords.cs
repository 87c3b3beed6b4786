using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.StartUp;
using Melrorix.Windows.MyClass;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Melrorix.StartUp.Core.Transfer
{
	public partial class AccountDown
	{
		/// <summary>
		/// Reads a crown-list CSV export and inserts each row as either a live entry or a
		/// pending-change shadow entry, in batches of batchCount. Returns only the number of live
		/// entries read; shadow rows are inserted but not counted.
		/// </summary>
		private int GetMobileCrownLists(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
		{
			int num = 0;
			int num2 = 0;
			using (StreamReader streamReader = new StreamReader(model.csvPath, aEncoding))
			{
				CrownListAndShadowsStruct temp = default(CrownListAndShadowsStruct);
				temp.extraideas = new List<CrownList>();
				temp.shadows = new List<CrownList>();
				// Ids of live entries already taken; a later live row with the same id is skipped.
				// hashSet2 gathers shadow ids but is never checked, so duplicate shadow rows are
				// all inserted.
				HashSet<long> hashSet = new HashSet<long>();
				HashSet<long> hashSet2 = new HashSet<long>();
				bool flag = true;
				// Maps each known header name to its column index. The slots are filled only when
				// filetype is 8; for any other file type every slot stays 0, so every field is
				// read from the first column.
				int[] array2 = new int[16];
				string text = string.Empty;
				string[] array3 = null;
				int num3 = 0;
				while ((text = streamReader.ReadLine()) != null)
				{
					array3 = ReadCSVBase.GetReadLine(text);
					if (array3 == null || array3.Length == 0)
					{
						continue;
					}
					// The first non-empty line is treated as the header row and never becomes an
					// entry.
					if (flag)
					{
						if (model.filetype == 8)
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
					}
					else
					{
						try
						{
							num3 = array3.Length;
							bool flag2 = false;
							// The length checks compare the row's column count with the slot
							// number, not with the mapped column index. A short row whose mapped
							// index is past its end throws, and the catch below logs the row and
							// skips it.
							if (num3 > 14)
							{
								// The pending-change flag decides whether the row becomes a live
								// entry or a shadow; rows with 14 or fewer columns are always
								// live.
								flag2 = MyConvert.ToBool(array3[array2[14]]);
							}
							CrownList crownList = new CrownList();
							CrownList crownList2 = new CrownList();
							if (!flag2)
							{
								crownList.CreateTime = DateTime.Now;
								crownList.UpdateTime = DateTime.Now;
								crownList.Tag = OnlineType.Create;
								crownList.LocalState = ErrorCode.InitialValue;
								crownList.IsNew = 0;
								crownList2.IsShadow = false;
								long num4 = MyConvert.ToLong(array3[array2[0]]);
								crownList.CpcPlanId = num4;
								crownList.Planuuid = GetPlanUUid(num4, dbkey);
								long num5 = MyConvert.ToLong(array3[array2[1]]);
								crownList.GroupId = num5;
								crownList.Groupuuid = GetGroupUUid(num5, dbkey);
								if (num3 > 3)
								{
									crownList.Id = MyConvert.ToLong(array3[array2[2]]);
									// This continue sits inside the try, so a duplicate id skips
									// the row without counting it or adding it to the batch.
									if (hashSet.Contains(crownList.Id))
									{
										continue;
									}
									crownList.UUID = RENNOTIA.Bll.BCrownList.NewUUID(dbkey);
								}
								// Each of the four list-style columns holds values separated by
								// "<分隔>", with a matching URL column. Ranks start at 1, 7, 13 and
								// 19 for columns 1 to 4, which leaves six rank slots per column. A
								// column with more than six values runs its ranks into the next
								// column's range.
								List<CrownListSubchain> list = new List<CrownListSubchain>();
								int num6 = 1;
								if (num3 > 5)
								{
									num6 = 1;
									string[] array4 = array3[array2[4]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array5 = array3[array2[5]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int j = 0; j < array4.Length; j++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = crownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(num6++);
										crownListSubchain.Name = array4[j];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										// A URL list shorter than its name list leaves the extra
										// subchains with no Url and no UrlBackup.
										if (j < array5.Length)
										{
											crownListSubchain.Url = array5[j];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain);
									}
								}
								if (num3 > 7)
								{
									num6 = 7;
									string[] array6 = array3[array2[6]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array7 = array3[array2[7]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int k = 0; k < array6.Length; k++)
									{
										CrownListSubchain crownListSubchain2 = new CrownListSubchain();
										crownListSubchain2.Extraideauuid = crownList.UUID;
										crownListSubchain2.Rank = (CrownListSubchainRank)(num6++);
										crownListSubchain2.Name = array6[k];
										crownListSubchain2.NameBackup = crownListSubchain2.Name;
										crownListSubchain2.NameTag = ColumnState.NoUpdate;
										if (k < array7.Length)
										{
											crownListSubchain2.Url = array7[k];
											crownListSubchain2.UrlBackup = crownListSubchain2.Url;
										}
										crownListSubchain2.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain2);
									}
								}
								if (num3 > 9)
								{
									num6 = 13;
									string[] array8 = array3[array2[8]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array9 = array3[array2[9]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int l = 0; l < array8.Length; l++)
									{
										CrownListSubchain crownListSubchain3 = new CrownListSubchain();
										crownListSubchain3.Extraideauuid = crownList.UUID;
										crownListSubchain3.Rank = (CrownListSubchainRank)(num6++);
										crownListSubchain3.Name = array8[l];
										crownListSubchain3.NameBackup = crownListSubchain3.Name;
										crownListSubchain3.NameTag = ColumnState.NoUpdate;
										if (l < array9.Length)
										{
											crownListSubchain3.Url = array9[l];
											crownListSubchain3.UrlBackup = crownListSubchain3.Url;
										}
										crownListSubchain3.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain3);
									}
								}
								if (num3 > 11)
								{
									num6 = 19;
									string[] array10 = array3[array2[10]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array11 = array3[array2[11]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int m = 0; m < array10.Length; m++)
									{
										CrownListSubchain crownListSubchain4 = new CrownListSubchain();
										crownListSubchain4.Extraideauuid = crownList.UUID;
										crownListSubchain4.Rank = (CrownListSubchainRank)(num6++);
										crownListSubchain4.Name = array10[m];
										crownListSubchain4.NameBackup = crownListSubchain4.Name;
										crownListSubchain4.NameTag = ColumnState.NoUpdate;
										if (m < array11.Length)
										{
											crownListSubchain4.Url = array11[m];
											crownListSubchain4.UrlBackup = crownListSubchain4.Url;
										}
										crownListSubchain4.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain4);
									}
								}
								if (num3 > 13)
								{
									crownList.Status = (StatusAll)MyConvert.ToInt(array3[array2[12]]);
									crownList.Pause = MyConvert.ToBool(array3[array2[13]]);
									crownList.PauseBackup = crownList.Pause;
									crownList.PauseTag = ColumnState.NoUpdate;
								}
								if (num3 > 15)
								{
									crownList.AuditFailedReason = array3[array2[15]];
								}
								crownList.SubchainList = list;
								// Only filetype 8 gives Mobile here, although this method maps
								// headers only for filetype 8. Shadow entries below are always set
								// to Mobile.
								crownList.DeviceType = ((model.filetype == 8) ? DeviceType.Mobile : DeviceType.PC);
								crownList = CrownListValue.CompleteChain(crownList);
								temp.extraideas.Add(crownList);
								hashSet.Add(crownList.Id);
								// Counting happens before the batch check, so with batchCount 500
								// the 500th live row triggers the insert and the progress update,
								// then the batch is cleared.
								if (++num % batchCount == 0)
								{
									Refreshlabel("mobilecrownlist", batchCount, 0);
									IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.extraideas);
									temp.extraideas.Clear();
								}
							}
							else
							{
								crownList2.CreateTime = DateTime.Now;
								crownList2.UpdateTime = DateTime.Now;
								crownList2.Tag = OnlineType.Create;
								crownList2.LocalState = ErrorCode.InitialValue;
								crownList2.IsNew = 0;
								crownList2.IsShadow = true;
								// A shadow row needs more than 3 columns to get plan, group, id
								// and UUID. Otherwise its subchains get the default UUID, and the
								// insert that follows still runs.
								if (num3 > 3)
								{
									long num7 = MyConvert.ToLong(array3[array2[0]]);
									crownList2.CpcPlanId = num7;
									crownList2.Planuuid = GetPlanUUid(num7, dbkey);
									long num8 = MyConvert.ToLong(array3[array2[1]]);
									crownList2.GroupId = num8;
									crownList2.Groupuuid = GetGroupUUid(num8, dbkey);
									crownList2.Id = MyConvert.ToLong(array3[array2[2]]);
									crownList2.UUID = RENNOTIA.Bll.BCrownList.NewUUID(dbkey);
								}
								List<CrownListSubchain> list2 = new List<CrownListSubchain>();
								int num9 = 1;
								if (num3 > 5)
								{
									num9 = 1;
									string[] array12 = array3[array2[4]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array13 = array3[array2[5]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int n = 0; n < array12.Length; n++)
									{
										CrownListSubchain crownListSubchain5 = new CrownListSubchain();
										crownListSubchain5.Extraideauuid = crownList2.UUID;
										crownListSubchain5.Rank = (CrownListSubchainRank)(num9++);
										crownListSubchain5.Name = array12[n];
										crownListSubchain5.NameBackup = crownListSubchain5.Name;
										crownListSubchain5.NameTag = ColumnState.NoUpdate;
										if (n < array13.Length)
										{
											crownListSubchain5.Url = array13[n];
											crownListSubchain5.UrlBackup = crownListSubchain5.Url;
										}
										crownListSubchain5.UrlTag = ColumnState.NoUpdate;
										list2.Add(crownListSubchain5);
									}
								}
								if (num3 > 7)
								{
									num9 = 7;
									string[] array14 = array3[array2[6]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array15 = array3[array2[7]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int num10 = 0; num10 < array14.Length; num10++)
									{
										CrownListSubchain crownListSubchain6 = new CrownListSubchain();
										crownListSubchain6.Extraideauuid = crownList2.UUID;
										crownListSubchain6.Rank = (CrownListSubchainRank)(num9++);
										crownListSubchain6.Name = array14[num10];
										crownListSubchain6.NameBackup = crownListSubchain6.Name;
										crownListSubchain6.NameTag = ColumnState.NoUpdate;
										if (num10 < array15.Length)
										{
											crownListSubchain6.Url = array15[num10];
											crownListSubchain6.UrlBackup = crownListSubchain6.Url;
										}
										crownListSubchain6.UrlTag = ColumnState.NoUpdate;
										list2.Add(crownListSubchain6);
									}
								}
								if (num3 > 9)
								{
									num9 = 13;
									string[] array16 = array3[array2[8]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array17 = array3[array2[9]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int num11 = 0; num11 < array16.Length; num11++)
									{
										CrownListSubchain crownListSubchain7 = new CrownListSubchain();
										crownListSubchain7.Extraideauuid = crownList2.UUID;
										crownListSubchain7.Rank = (CrownListSubchainRank)(num9++);
										crownListSubchain7.Name = array16[num11];
										crownListSubchain7.NameBackup = crownListSubchain7.Name;
										crownListSubchain7.NameTag = ColumnState.NoUpdate;
										if (num11 < array17.Length)
										{
											crownListSubchain7.Url = array17[num11];
											crownListSubchain7.UrlBackup = crownListSubchain7.Url;
										}
										crownListSubchain7.UrlTag = ColumnState.NoUpdate;
										list2.Add(crownListSubchain7);
									}
								}
								if (num3 > 11)
								{
									num9 = 19;
									string[] array18 = array3[array2[10]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] array19 = array3[array2[11]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int num12 = 0; num12 < array18.Length; num12++)
									{
										CrownListSubchain crownListSubchain8 = new CrownListSubchain();
										crownListSubchain8.Extraideauuid = crownList2.UUID;
										crownListSubchain8.Rank = (CrownListSubchainRank)(num9++);
										crownListSubchain8.Name = array18[num12];
										crownListSubchain8.NameBackup = crownListSubchain8.Name;
										crownListSubchain8.NameTag = ColumnState.NoUpdate;
										if (num12 < array19.Length)
										{
											crownListSubchain8.Url = array19[num12];
											crownListSubchain8.UrlBackup = crownListSubchain8.Url;
										}
										crownListSubchain8.UrlTag = ColumnState.NoUpdate;
										list2.Add(crownListSubchain8);
									}
								}
								if (num3 > 13)
								{
									crownList2.Status = (StatusAll)MyConvert.ToInt(array3[array2[12]]);
									crownList2.Pause = MyConvert.ToBool(array3[array2[13]]);
									crownList2.PauseBackup = crownList2.Pause;
									crownList2.PauseTag = ColumnState.NoUpdate;
								}
								crownList2.SubchainList = list2;
								crownList2.DeviceType = DeviceType.Mobile;
								crownList2 = CrownListValue.CompleteChain(crownList2);
								temp.shadows.Add(crownList2);
								hashSet2.Add(crownList2.Id);
								// Shadows reuse batchCount on their own counter; no progress is
								// reported for them.
								if (++num2 % batchCount == 0)
								{
									IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.shadows);
									temp.shadows.Clear();
								}
							}
						}
						catch (Exception ex)
						{
							_log.Error("Parse CrownList Errors: ", ex);
						}
					}
				}
				// Flushes the partial final batches. This is called even when the lists are empty.
				// Progress reports the remainder, for example 1234 rows with batchCount 500 give
				// 234.
				IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.extraideas);
				Refreshlabel("mobilecrownlist", num % batchCount, 0);
				temp.extraideas.Clear();
				IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.shadows);
				temp.shadows.Clear();
				temp.shadows = null;
				temp.extraideas.Clear();
				temp.extraideas = null;
				hashSet.Clear();
				hashSet = null;
				array2 = null;
				array3 = null;
			}
			return num;
		}

		/// <summary>
		/// Times the keyword import from the account CSV with a fixed batch of 5000. Any failure is
		/// rethrown as a user-facing message: a disk-full text if the message contains "disk is
		/// full", otherwise a general retry message. The original exception is only logged.
		/// </summary>
		public int SaveCPC(SGmodel model, DBKey dbkey, Dictionary<long, int> clickValueDic)
		{
			try
			{
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Reset();
				stopwatch.Start();
				int num = GetKeywords(dbkey, model.csvPath, aEnCoding, 5000, clickValueDic);
				stopwatch.Stop();
				_log.Info($"14.获取并插入关键词：{num}个,{stopwatch.ElapsedMilliseconds}毫秒");
				return num;
			}
			catch (Exception ex)
			{
				_log.Error("获取并插入关键词异常:" + ex.Message);
				if (ex.Message.ToString().Contains("disk is full"))
				{
					throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
				}
				throw new Exception("下载物料失败，请稍后重试!");
			}
		}

		/// <summary>
		/// Reads the keyword CSV and inserts keywords in batches. Unlike the crown-list parse, any
		/// row error is logged and rethrown, so one bad row stops the whole import. Rows inserted
		/// in earlier batches remain inserted. Returns the number of distinct keywords inserted.
		/// </summary>
		private int GetKeywords(DBKey dbKey, string aPath, Encoding aEncoding, int batchCount, Dictionary<long, int> clickValueDic)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Reset();
			stopwatch.Start();
			try
			{
				int num = 0;
				using (StreamReader streamReader = new StreamReader(aPath, aEncoding))
				{
					List<KeyWord> list = new List<KeyWord>();
					HashSet<long> hashSet = new HashSet<long>();
					bool flag = true;
					// Header slots that are not found keep index 0, so a missing column reads the
					// first column's value instead.
					int[] array = new int[22];
					string text = string.Empty;
					string[] array2 = null;
					int num2 = 0;
					stopwatch.Stop();
					stopwatch.Reset();
					stopwatch.Start();
					while ((text = streamReader.ReadLine()) != null)
					{
						array2 = ReadCSVBase.GetReadLine(text);
						// Unlike the crown-list parse, an empty field array is not skipped here.
						// The first line is still taken as the header.
						if (array2 != null)
						{
							if (flag)
							{
								for (int i = 0; i < array2.Length; i++)
								{
									switch (array2[i])
									{
										case "推广计划ID":
											array[0] = i;
											continue;
										case "推广组ID":
											array[1] = i;
											continue;
										case "关键词ID":
											array[2] = i;
											continue;
										case "关键词":
											array[3] = i;
											continue;
										case "关键词出价":
											array[4] = i;
											continue;
										case "访问URL":
											array[5] = i;
											continue;
										case "关键词移动访问URL":
											array[6] = i;
											continue;
										case "匹配方式":
											array[7] = i;
											continue;
										case "暂停/取消暂停关键词":
											array[8] = i;
											continue;
										case "关键词状态":
											array[9] = i;
											continue;
										case "关键词质量度":
											array[10] = i;
											continue;
										case "是否为修改未生效物料":
											array[11] = i;
											continue;
										case "能否展现":
											array[12] = i;
											continue;
										case "是否使用组出价":
											array[13] = i;
											continue;
										case "关键词移动质量度":
											array[14] = i;
											continue;
										case "关键词不能展示原因":
											array[15] = i;
											continue;
										case "审核不通过原因":
											array[16] = i;
											continue;
										case "是否不回插":
											array[17] = i;
											continue;
										case "不回插原因":
											array[18] = i;
											continue;
										case "颜色":
											array[19] = i;
											continue;
										case "APP URL":
											array[20] = i;
											continue;
										case "APP 包名":
											array[21] = i;
											continue;
									}
								}
								flag = false;
								continue;
							}
							try
							{
								KeyWord keyWord = new KeyWord();
								keyWord.CreateTime = DateTime.Now;
								keyWord.UpdateTime = DateTime.Now;
								keyWord.Tag = OnlineType.Create;
								keyWord.TagBackup = keyWord.Tag;
								keyWord.LocalState = ErrorCode.InitialValue;
								keyWord.IsNew = 0;
								num2 = array2.Length;
								if (num2 > 0)
								{
									long num3 = MyConvert.ToLong(array2[array[0]]);
									keyWord.CpcPlanId = num3;
									keyWord.Planuuid = GetPlanUUid(num3, dbKey);
								}
								if (num2 > 1)
								{
									long num4 = MyConvert.ToLong(array2[array[1]]);
									keyWord.GroupId = num4;
									keyWord.Groupuuid = GetGroupUUid(num4, dbKey);
								}
								if (num2 > 2)
								{
									keyWord.Id = MyConvert.ToLong(array2[array[2]]);
									// ClickValue defaults to 0 when the dictionary is null or has
									// no entry for this id.
									if (clickValueDic != null && clickValueDic.ContainsKey(keyWord.Id))
									{
										keyWord.ClickValue = clickValueDic[keyWord.Id];
									}
									else
									{
										keyWord.ClickValue = 0;
									}
									// Duplicate keyword ids are skipped without counting; the
									// first occurrence wins.
									if (hashSet.Contains(keyWord.Id))
									{
										continue;
									}
									keyWord.UUID = RENNOTIA.Bll.BKeyWord.NewUuid(dbKey);
								}
								if (num2 > 3)
								{
									keyWord.Name = array2[array[3]];
								}
								if (num2 > 4)
								{
									keyWord.Price = MyConvert.ToDouble(array2[array[4]]);
									keyWord.PriceBackup = keyWord.Price;
									keyWord.PriceTag = ColumnState.NoUpdate;
								}
								if (num2 > 5)
								{
									keyWord.VisitUrl = array2[array[5]];
									keyWord.VisitUrlBackup = keyWord.VisitUrl;
									keyWord.VisitUrlTag = ColumnState.NoUpdate;
								}
								if (num2 > 6)
								{
									keyWord.MobileVisitUrl = array2[array[6]];
									keyWord.MobileVisitUrlBackup = keyWord.MobileVisitUrl;
									keyWord.MobileVisitUrlTag = ColumnState.NoUpdate;
								}
								if (num2 > 7)
								{
									keyWord.MatchType = (MatchType)MyConvert.ToInt(array2[array[7]]);
									keyWord.MatchTypeBackup = keyWord.MatchType;
									keyWord.MatchTypeTag = ColumnState.NoUpdate;
								}
								if (num2 > 8)
								{
									keyWord.Pause = MyConvert.ToBool(array2[array[8]]);
									keyWord.PauseBackup = keyWord.Pause;
									keyWord.PauseTag = ColumnState.NoUpdate;
								}
								if (num2 > 9)
								{
									keyWord.Status = (StatusAll)MyConvert.ToInt(array2[array[9]]);
								}
								if (num2 > 10)
								{
									keyWord.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(array2[array[10]]));
								}
								// Slot 11, the pending-change flag, is mapped from the header but
								// never read, so pending-change keyword rows are imported like
								// live ones.
								if (num2 > 12)
								{
									keyWord.IsShow = MyConvert.ToLong(array2[array[12]]);
								}
								if (num2 > 13)
								{
									// Convert.ToInt32 throws on an empty or non-numeric field, and
									// that aborts the import through the rethrow below. The other
									// fields go through MyConvert instead.
									keyWord.IsGroupPrice = Convert.ToInt32(array2[array[13]]) != 0;
									keyWord.IsGroupPriceBackup = keyWord.IsGroupPrice;
									keyWord.IsGroupPriceTag = ColumnState.NoUpdate;
								}
								if (num2 > 14)
								{
									keyWord.CpcMobileQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(array2[array[14]]));
								}
								if (num2 > 15)
								{
									keyWord.NotShowReason = array2[array[15]];
								}
								if (num2 > 16)
								{
									keyWord.AuditFailedReason = array2[array[16]];
								}
								if (num2 > 17)
								{
									keyWord.IsNotInsert = MyConvert.ToLong(array2[array[17]]);
								}
								if (num2 > 18)
								{
									keyWord.NotInsertReason = array2[array[18]];
								}
								if (num2 > 19)
								{
									keyWord.Color = MyConvert.ToInt(array2[array[19]]);
									keyWord.ColorBackup = keyWord.Color;
									keyWord.ColorTag = ColumnState.NoUpdate;
								}
								if (num2 > 20)
								{
									keyWord.AppInvokeUrl = array2[array[20]];
									keyWord.AppInvokeUrlBackup = keyWord.AppInvokeUrl;
									keyWord.AppInvokeUrlTag = ColumnState.NoUpdate;
								}
								if (num2 > 21)
								{
									keyWord.AppPackage = array2[array[21]];
									keyWord.AppPackageBackup = keyWord.AppPackage;
									keyWord.AppPackageTag = ColumnState.NoUpdate;
								}
								// The repeat tag is computed from the group and name after all
								// fields are set, so Groupuuid and Name must already be assigned
								// here.
								keyWord.RepeatTag = RENNOTIA.Bll.ModelService.KeywordValue.GetKeywordRepeatTag(keyWord.Groupuuid, keyWord.Name);
								list.Add(keyWord);
								hashSet.Add(keyWord.Id);
								if (++num % batchCount == 0)
								{
									IoC.Get<IKeyWordBusiness>().InsertList(dbKey, list, false);
									list.Clear();
								}
							}
							catch (Exception ex)
							{
								_log.Error("Parse Keyword Errors: ", ex);
								throw ex;
							}
						}
					}
					IoC.Get<IKeyWordBusiness>().InsertList(dbKey, list, false);
					list.Clear();
				}
				return num;
			}
			catch (Exception ex2)
			{
				_log.Error(ex2);
				throw ex2;
			}
		}

		/// <summary>
		/// A plan id gets one local UUID for the lifetime of this instance, so crown lists and
		/// keywords of the same plan share it. GetOrAdd may run the factory more than once under
		/// concurrency, but only one result is stored.
		/// </summary>
		public string GetPlanUUid(long planid, DBKey dbkey)
		{
			return planDic.GetOrAdd(planid, (long id) => RENNOTIA.Bll.BPlan.NewUUID(dbkey));
		}

		public string GetGroupUUid(long groupid, DBKey dbkey)
		{
			return groupDic.GetOrAdd(groupid, (long id) => RENNOTIA.Bll.BGroup.NewUUID(dbkey));
		}

		public string GetInputUUid(long inputId, DBKey dbkey)
		{
			return inputDic.GetOrAdd(inputId, (long id) => BInputStyle.NewUUID(dbkey));
		}

		/// <summary>
		/// Copies an image from the local cache folder, derived from the CDN URL, to the account's
		/// image path. Returns null for an empty URL. Otherwise it returns the target path, even
		/// when nothing was copied.
		/// </summary>
		private string DownloadImgFromCdn(DBKey dbkey, string fold, string cdnurl)
		{
			if (string.IsNullOrEmpty(cdnurl))
			{
				return null;
			}
			string text = MyPicUtils.ChangeCdn2Local(fold, cdnurl);
			string nameFromCdnurl = MyPicUtils.GetNameFromCdnurl(cdnurl);
			string text2 = accountBusiness.GetLocalPath(dbkey, nameFromCdnurl);
			try
			{
				MyPicUtils.CopyPic(text, text2);
			}
			catch (Exception ex)
			{
				// One retry after 500 ms. If the retry also throws, that exception propagates, and
				// the error log line is written only when the retry succeeds.
				System.Threading.Thread.Sleep(500);
				MyPicUtils.CopyPic(text, text2);
				_log.Error("DownloadImgFromCdn， MyPicUtils.CopyPic出错，已重试", ex);
			}
			return text2;
		}

		private struct CrownCommonkeyAndShadowsStruct
		{
			public List<CrownCommonKey> extraideas;

			public List<CrownCommonKey> shadows;
		}

		/// <summary>
		/// Holds the pending batches for live entries (extraideas) and pending-change shadows,
		/// which are flushed separately.
		/// </summary>
		private struct CrownListAndShadowsStruct
		{
			public List<CrownList> extraideas;

			public List<CrownList> shadows;
		}

		private struct ExtraIdeaAndShadowsStruct
		{
			public List<Extraidea> extraideas;

			public List<ExtraShadowIdea> shadows;
		}

		private struct StoreDTO
		{
			public long Id;

			public string Name;

			public string BranchName;

			public string Province;
		}

		private struct SuperCrownideaAndShadowsStruct
		{
			public List<SuperCrownidea> extraideas;

			public List<SuperCrownidea> shadows;
		}
	}
}
