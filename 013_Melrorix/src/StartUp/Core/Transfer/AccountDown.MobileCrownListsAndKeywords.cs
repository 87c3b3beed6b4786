/*
 * Imports two kinds of downloaded CSV exports into the local account database: mobile crown lists
 * with their sub-links, and keywords. Each reader treats the first parsed line as a header and
 * maps known header names to fixed slots in an int array. It then turns every later row into an
 * entity, gets plan and group uuids from per-id caches, and drops rows whose id was already seen.
 * Entities are inserted in batches through business services resolved from IoC, with a final flush
 * at the end of the file. SaveCPC wraps the keyword import with timing and turns failures into
 * user-facing messages.
 */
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
		/// Streams the crown-list CSV at model.csvPath and returns how many live (non-shadow)
		/// entries were parsed; shadow rows are inserted too but not counted. Rows go into two
		/// separate buffers in temp. Each buffer is flushed to ICrownListMobileBusiness.InsertList
		/// when its own counter reaches a multiple of batchCount, and once more after the last
		/// line.
		/// </summary>
		private int GetMobileCrownLists(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
		{
			// Counts live rows that passed the duplicate check; it also drives batch flushes and
			// the progress label.
			int liveCount = 0;
			int shadowCount = 0;
			using (StreamReader streamReader = new StreamReader(model.csvPath, aEncoding))
			{
				// The struct holds references to the two lists; Clear empties them between batches
				// so the same list objects are refilled.
				CrownListAndShadowsStruct temp = default(CrownListAndShadowsStruct);
				temp.extraideas = new List<CrownList>();
				temp.shadows = new List<CrownList>();
				// Ids of live entries already taken; a later live row with the same id is skipped.
				// shadowIds gathers shadow ids but is never checked, so duplicate shadow rows are
				// all inserted.
				HashSet<long> liveIds = new HashSet<long>();
				HashSet<long> shadowIds = new HashSet<long>();
				// The first non-empty parsed line is taken as the header; every later line is
				// data.
				bool isHeader = true;
				// Slot k holds the column position of the k-th known header name. A header that is
				// absent leaves its slot at 0, so reads through that slot take the first column.
				int[] columnIndex = new int[16];
				string line = string.Empty;
				string[] fields = null;
				int fieldCount = 0;
				while ((line = streamReader.ReadLine()) != null)
				{
					fields = ReadCSVBase.GetReadLine(line);
					// Blank or unparsable lines are skipped without ending the header phase.
					if (fields == null || fields.Length == 0)
					{
						continue;
					}
					if (isHeader)
					{
						// Header names are mapped only for file type 8. For other types all slots
						// stay 0, but isHeader still flips, so the first line is consumed either
						// way.
						if (model.filetype == 8)
						{
							for (int i = 0; i < fields.Length; i++)
							{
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
					}
					else
					{
						try
						{
							// The guards below compare the row width against a slot number, not
							// against the mapped column positions. A field is read whenever the
							// row has more fields than the slot number being guarded.
							fieldCount = fields.Length;
							bool isShadow = false;
							// The pending-edit flag in slot 14 decides which branch builds the
							// row; rows of 14 fields or fewer are always live.
							if (fieldCount > 14)
							{
								isShadow = MyConvert.ToBool(fields[columnIndex[14]]);
							}
							CrownList crownList = new CrownList();
							CrownList shadowCrownList = new CrownList();
							if (!isShadow)
							{
								crownList.CreateTime = DateTime.Now;
								crownList.UpdateTime = DateTime.Now;
								crownList.Tag = OnlineType.Create;
								crownList.LocalState = ErrorCode.InitialValue;
								crownList.IsNew = 0;
								shadowCrownList.IsShadow = false;
								long planId = MyConvert.ToLong(fields[columnIndex[0]]);
								crownList.CpcPlanId = planId;
								// Plan and group uuids come from per-id caches, so rows sharing a
								// plan or group id get the same uuid.
								crownList.Planuuid = GetPlanUUid(planId, dbkey);
								long groupId = MyConvert.ToLong(fields[columnIndex[1]]);
								crownList.GroupId = groupId;
								crownList.Groupuuid = GetGroupUUid(groupId, dbkey);
								if (fieldCount > 3)
								{
									crownList.Id = MyConvert.ToLong(fields[columnIndex[2]]);
									// The id check comes before NewUUID, so a duplicate row never
									// takes a uuid; continue here moves on to the next line of the
									// file. liveIds is not cleared between batches, so duplicates
									// are caught across the whole file.
									if (liveIds.Contains(crownList.Id))
									{
										continue;
									}
									// The uuid must be set before the subchains are built, because
									// each subchain copies it into Extraideauuid.
									crownList.UUID = RENNOTIA.Bll.BCrownList.NewUUID(dbkey);
								}
								List<CrownListSubchain> list = new List<CrownListSubchain>();
								int rank = 1;
								// Each style column holds several names, and its paired URL column
								// several URLs, joined by the "<分隔>" token. Pair 1 ranks start at
								// 1, pair 2 at 7, pair 3 at 13 and pair 4 at 19. For example,
								// "a<分隔>b" in the first pair and "c" in the second give ranks 1, 2
								// and 7.
								if (fieldCount > 5)
								{
									rank = 1;
									string[] names = fields[columnIndex[4]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[5]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									// One subchain is made per name. When there are fewer URLs
									// than names, the extra subchains get no Url; surplus URLs are
									// ignored.
									for (int j = 0; j < names.Length; j++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = crownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[j];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										// The backup copies and NoUpdate tags mark the downloaded
										// values as the unedited baseline.
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (j < urls.Length)
										{
											crownListSubchain.Url = urls[j];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain);
									}
								}
								// Second style column pair; its ranks start at 7.
								if (fieldCount > 7)
								{
									rank = 7;
									string[] names = fields[columnIndex[6]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[7]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int k = 0; k < names.Length; k++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = crownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[k];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (k < urls.Length)
										{
											crownListSubchain.Url = urls[k];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain);
									}
								}
								// Third style column pair; its ranks start at 13.
								if (fieldCount > 9)
								{
									rank = 13;
									string[] names = fields[columnIndex[8]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[9]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int l = 0; l < names.Length; l++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = crownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[l];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (l < urls.Length)
										{
											crownListSubchain.Url = urls[l];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain);
									}
								}
								// Fourth style column pair; its ranks start at 19.
								if (fieldCount > 11)
								{
									rank = 19;
									string[] names = fields[columnIndex[10]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[11]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int m = 0; m < names.Length; m++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = crownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[m];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (m < urls.Length)
										{
											crownListSubchain.Url = urls[m];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										list.Add(crownListSubchain);
									}
								}
								if (fieldCount > 13)
								{
									// The status integer is cast straight to StatusAll with no
									// range check.
									crownList.Status = (StatusAll)MyConvert.ToInt(fields[columnIndex[12]]);
									crownList.Pause = MyConvert.ToBool(fields[columnIndex[13]]);
									crownList.PauseBackup = crownList.Pause;
									crownList.PauseTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 15)
								{
									crownList.AuditFailedReason = fields[columnIndex[15]];
								}
								crownList.SubchainList = list;
								// DeviceType follows the file type here, while the shadow branch
								// always uses Mobile.
								crownList.DeviceType = ((model.filetype == 8) ? DeviceType.Mobile : DeviceType.PC);
								// CompleteChain returns the entity that gets buffered, so its
								// result replaces crownList.
								crownList = CrownListValue.CompleteChain(crownList);
								temp.extraideas.Add(crownList);
								liveIds.Add(crownList.Id);
								// Example: with batchCount 5000, the 5000th and 10000th live rows
								// each trigger an insert of 5000 entries and a label update of
								// 5000.
								if (++liveCount % batchCount == 0)
								{
									Refreshlabel("mobilecrownlist", batchCount, 0);
									IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.extraideas);
									temp.extraideas.Clear();
								}
							}
							else
							{
								// Shadow rows are parsed like live rows, with three differences.
								// Plan, group and id are read only when the row has more than
								// three fields. No duplicate check is made, and no audit reason is
								// read.
								shadowCrownList.CreateTime = DateTime.Now;
								shadowCrownList.UpdateTime = DateTime.Now;
								shadowCrownList.Tag = OnlineType.Create;
								shadowCrownList.LocalState = ErrorCode.InitialValue;
								shadowCrownList.IsNew = 0;
								shadowCrownList.IsShadow = true;
								if (fieldCount > 3)
								{
									long planId = MyConvert.ToLong(fields[columnIndex[0]]);
									shadowCrownList.CpcPlanId = planId;
									shadowCrownList.Planuuid = GetPlanUUid(planId, dbkey);
									long groupId = MyConvert.ToLong(fields[columnIndex[1]]);
									shadowCrownList.GroupId = groupId;
									shadowCrownList.Groupuuid = GetGroupUUid(groupId, dbkey);
									shadowCrownList.Id = MyConvert.ToLong(fields[columnIndex[2]]);
									shadowCrownList.UUID = RENNOTIA.Bll.BCrownList.NewUUID(dbkey);
								}
								List<CrownListSubchain> shadowSubchains = new List<CrownListSubchain>();
								int rank = 1;
								if (fieldCount > 5)
								{
									rank = 1;
									string[] names = fields[columnIndex[4]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[5]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int n = 0; n < names.Length; n++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = shadowCrownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[n];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (n < urls.Length)
										{
											crownListSubchain.Url = urls[n];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										shadowSubchains.Add(crownListSubchain);
									}
								}
								if (fieldCount > 7)
								{
									rank = 7;
									string[] names = fields[columnIndex[6]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[7]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int j = 0; j < names.Length; j++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = shadowCrownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[j];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (j < urls.Length)
										{
											crownListSubchain.Url = urls[j];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										shadowSubchains.Add(crownListSubchain);
									}
								}
								if (fieldCount > 9)
								{
									rank = 13;
									string[] names = fields[columnIndex[8]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[9]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int j = 0; j < names.Length; j++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = shadowCrownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[j];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (j < urls.Length)
										{
											crownListSubchain.Url = urls[j];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										shadowSubchains.Add(crownListSubchain);
									}
								}
								if (fieldCount > 11)
								{
									rank = 19;
									string[] names = fields[columnIndex[10]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									string[] urls = fields[columnIndex[11]].Split(new string[]
									{
										"<分隔>"
									}, StringSplitOptions.None);
									for (int j = 0; j < names.Length; j++)
									{
										CrownListSubchain crownListSubchain = new CrownListSubchain();
										crownListSubchain.Extraideauuid = shadowCrownList.UUID;
										crownListSubchain.Rank = (CrownListSubchainRank)(rank++);
										crownListSubchain.Name = names[j];
										crownListSubchain.NameBackup = crownListSubchain.Name;
										crownListSubchain.NameTag = ColumnState.NoUpdate;
										if (j < urls.Length)
										{
											crownListSubchain.Url = urls[j];
											crownListSubchain.UrlBackup = crownListSubchain.Url;
										}
										crownListSubchain.UrlTag = ColumnState.NoUpdate;
										shadowSubchains.Add(crownListSubchain);
									}
								}
								if (fieldCount > 13)
								{
									shadowCrownList.Status = (StatusAll)MyConvert.ToInt(fields[columnIndex[12]]);
									shadowCrownList.Pause = MyConvert.ToBool(fields[columnIndex[13]]);
									shadowCrownList.PauseBackup = shadowCrownList.Pause;
									shadowCrownList.PauseTag = ColumnState.NoUpdate;
								}
								shadowCrownList.SubchainList = shadowSubchains;
								// Shadows are always stored as Mobile, whatever the file type.
								shadowCrownList.DeviceType = DeviceType.Mobile;
								shadowCrownList = CrownListValue.CompleteChain(shadowCrownList);
								temp.shadows.Add(shadowCrownList);
								shadowIds.Add(shadowCrownList.Id);
								// Shadow batches are inserted without updating the progress label.
								if (++shadowCount % batchCount == 0)
								{
									IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.shadows);
									temp.shadows.Clear();
								}
							}
						}
						catch (Exception ex)
						{
							// Any failure in a row, including one from a batch insert inside the
							// try, is logged and the loop moves on to the next line, so one bad
							// row does not stop the import.
							_log.Error("Parse CrownList Errors: ", ex);
						}
					}
				}
				// Flushes what is left after the last full batch. For example, 12345 live rows
				// with batchCount 5000 leave 2345 here, which is also the count sent to the label.
				IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.extraideas);
				Refreshlabel("mobilecrownlist", liveCount % batchCount, 0);
				temp.extraideas.Clear();
				IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, temp.shadows);
				temp.shadows.Clear();
				// The lists, set and arrays are released once the final inserts are done.
				temp.shadows = null;
				temp.extraideas.Clear();
				temp.extraideas = null;
				liveIds.Clear();
				liveIds = null;
				columnIndex = null;
				fields = null;
			}
			// Only live rows are counted in the result.
			return liveCount;
		}

		/// <summary>
		/// Imports the keyword CSV at model.csvPath using the class encoding aEnCoding, in batches
		/// of 5000. It logs the count and elapsed milliseconds and returns the number of keywords
		/// inserted. clickValueDic may be null; it supplies click values by keyword id.
		/// </summary>
		public int SaveCPC(SGmodel model, DBKey dbkey, Dictionary<long, int> clickValueDic)
		{
			try
			{
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Reset();
				stopwatch.Start();
				int keywordCount = GetKeywords(dbkey, model.csvPath, aEnCoding, 5000, clickValueDic);
				stopwatch.Stop();
				_log.Info($"14.获取并插入关键词：{keywordCount}个,{stopwatch.ElapsedMilliseconds}毫秒");
				return keywordCount;
			}
			catch (Exception ex)
			{
				// Every failure is logged and replaced by a new exception carrying one of two
				// fixed user messages. The disk-space message is used when the original text
				// contains "disk is full"; otherwise a generic download-failed message is used.
				_log.Error("获取并插入关键词异常:" + ex.Message);
				if (ex.Message.ToString().Contains("disk is full"))
				{
					throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
				}
				throw new Exception("下载物料失败，请稍后重试!");
			}
		}

		/// <summary>
		/// Uses the same header-then-rows scheme as the crown-list reader, with 22 slots and no
		/// file-type condition. Here a row that fails to parse is logged and rethrown, so one bad
		/// row aborts the whole import. Rows still buffered at that point are not inserted.
		/// </summary>
		private int GetKeywords(DBKey dbKey, string aPath, Encoding aEncoding, int batchCount, Dictionary<long, int> clickValueDic)
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Reset();
			stopwatch.Start();
			try
			{
				int keywordCount = 0;
				using (StreamReader streamReader = new StreamReader(aPath, aEncoding))
				{
					List<KeyWord> list = new List<KeyWord>();
					HashSet<long> keywordIds = new HashSet<long>();
					bool isHeader = true;
					int[] columnIndex = new int[22];
					string line = string.Empty;
					string[] fields = null;
					int fieldCount = 0;
					stopwatch.Stop();
					stopwatch.Reset();
					stopwatch.Start();
					while ((line = streamReader.ReadLine()) != null)
					{
						fields = ReadCSVBase.GetReadLine(line);
						// Only null results are skipped; an empty array is still taken as the
						// header or as a row.
						if (fields != null)
						{
							if (isHeader)
							{
								// The continue statements inside the switch continue this for
								// loop, moving on to the next header cell.
								for (int i = 0; i < fields.Length; i++)
								{
									switch (fields[i])
									{
										case "推广计划ID":
											columnIndex[0] = i;
											continue;
										case "推广组ID":
											columnIndex[1] = i;
											continue;
										case "关键词ID":
											columnIndex[2] = i;
											continue;
										case "关键词":
											columnIndex[3] = i;
											continue;
										case "关键词出价":
											columnIndex[4] = i;
											continue;
										case "访问URL":
											columnIndex[5] = i;
											continue;
										case "关键词移动访问URL":
											columnIndex[6] = i;
											continue;
										case "匹配方式":
											columnIndex[7] = i;
											continue;
										case "暂停/取消暂停关键词":
											columnIndex[8] = i;
											continue;
										case "关键词状态":
											columnIndex[9] = i;
											continue;
										case "关键词质量度":
											columnIndex[10] = i;
											continue;
										case "是否为修改未生效物料":
											columnIndex[11] = i;
											continue;
										case "能否展现":
											columnIndex[12] = i;
											continue;
										case "是否使用组出价":
											columnIndex[13] = i;
											continue;
										case "关键词移动质量度":
											columnIndex[14] = i;
											continue;
										case "关键词不能展示原因":
											columnIndex[15] = i;
											continue;
										case "审核不通过原因":
											columnIndex[16] = i;
											continue;
										case "是否不回插":
											columnIndex[17] = i;
											continue;
										case "不回插原因":
											columnIndex[18] = i;
											continue;
										case "颜色":
											columnIndex[19] = i;
											continue;
										case "APP URL":
											columnIndex[20] = i;
											continue;
										case "APP 包名":
											columnIndex[21] = i;
											continue;
									}
								}
								isHeader = false;
								// The header line is consumed here and never parsed as a keyword.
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
								fieldCount = fields.Length;
								// Each field is read only when the row has more fields than the
								// slot number, so short rows leave later properties at their
								// defaults.
								if (fieldCount > 0)
								{
									long planId = MyConvert.ToLong(fields[columnIndex[0]]);
									keyWord.CpcPlanId = planId;
									keyWord.Planuuid = GetPlanUUid(planId, dbKey);
								}
								if (fieldCount > 1)
								{
									long groupId = MyConvert.ToLong(fields[columnIndex[1]]);
									keyWord.GroupId = groupId;
									keyWord.Groupuuid = GetGroupUUid(groupId, dbKey);
								}
								if (fieldCount > 2)
								{
									keyWord.Id = MyConvert.ToLong(fields[columnIndex[2]]);
									// Keywords not found in clickValueDic get ClickValue 0, and so
									// does every keyword when the dictionary is null.
									if (clickValueDic != null && clickValueDic.ContainsKey(keyWord.Id))
									{
										keyWord.ClickValue = clickValueDic[keyWord.Id];
									}
									else
									{
										keyWord.ClickValue = 0;
									}
									// A duplicate id skips the row before a uuid is made. The set
									// spans batches, so a repeated id anywhere later in the file
									// is ignored.
									if (keywordIds.Contains(keyWord.Id))
									{
										continue;
									}
									keyWord.UUID = RENNOTIA.Bll.BKeyWord.NewUuid(dbKey);
								}
								if (fieldCount > 3)
								{
									keyWord.Name = fields[columnIndex[3]];
								}
								if (fieldCount > 4)
								{
									keyWord.Price = MyConvert.ToDouble(fields[columnIndex[4]]);
									keyWord.PriceBackup = keyWord.Price;
									keyWord.PriceTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 5)
								{
									keyWord.VisitUrl = fields[columnIndex[5]];
									keyWord.VisitUrlBackup = keyWord.VisitUrl;
									keyWord.VisitUrlTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 6)
								{
									keyWord.MobileVisitUrl = fields[columnIndex[6]];
									keyWord.MobileVisitUrlBackup = keyWord.MobileVisitUrl;
									keyWord.MobileVisitUrlTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 7)
								{
									keyWord.MatchType = (MatchType)MyConvert.ToInt(fields[columnIndex[7]]);
									keyWord.MatchTypeBackup = keyWord.MatchType;
									keyWord.MatchTypeTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 8)
								{
									keyWord.Pause = MyConvert.ToBool(fields[columnIndex[8]]);
									keyWord.PauseBackup = keyWord.Pause;
									keyWord.PauseTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 9)
								{
									keyWord.Status = (StatusAll)MyConvert.ToInt(fields[columnIndex[9]]);
								}
								if (fieldCount > 10)
								{
									// The quality level is derived from the raw number through
									// KeywordValue.GetKeyWordQuality.
									keyWord.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(fields[columnIndex[10]]));
								}
								if (fieldCount > 12)
								{
									keyWord.IsShow = MyConvert.ToLong(fields[columnIndex[12]]);
								}
								if (fieldCount > 13)
								{
									// Convert.ToInt32 throws on text that is not an integer, an
									// empty field included, which aborts the import through the
									// rethrow below. "0" gives false and any other integer gives
									// true.
									keyWord.IsGroupPrice = Convert.ToInt32(fields[columnIndex[13]]) != 0;
									keyWord.IsGroupPriceBackup = keyWord.IsGroupPrice;
									keyWord.IsGroupPriceTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 14)
								{
									keyWord.CpcMobileQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(fields[columnIndex[14]]));
								}
								if (fieldCount > 15)
								{
									keyWord.NotShowReason = fields[columnIndex[15]];
								}
								if (fieldCount > 16)
								{
									keyWord.AuditFailedReason = fields[columnIndex[16]];
								}
								if (fieldCount > 17)
								{
									keyWord.IsNotInsert = MyConvert.ToLong(fields[columnIndex[17]]);
								}
								if (fieldCount > 18)
								{
									keyWord.NotInsertReason = fields[columnIndex[18]];
								}
								if (fieldCount > 19)
								{
									keyWord.Color = MyConvert.ToInt(fields[columnIndex[19]]);
									keyWord.ColorBackup = keyWord.Color;
									keyWord.ColorTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 20)
								{
									keyWord.AppInvokeUrl = fields[columnIndex[20]];
									keyWord.AppInvokeUrlBackup = keyWord.AppInvokeUrl;
									keyWord.AppInvokeUrlTag = ColumnState.NoUpdate;
								}
								if (fieldCount > 21)
								{
									keyWord.AppPackage = fields[columnIndex[21]];
									keyWord.AppPackageBackup = keyWord.AppPackage;
									keyWord.AppPackageTag = ColumnState.NoUpdate;
								}
								// RepeatTag is computed from the group uuid and the keyword name,
								// so both must be set above this line.
								keyWord.RepeatTag = RENNOTIA.Bll.ModelService.KeywordValue.GetKeywordRepeatTag(keyWord.Groupuuid, keyWord.Name);
								list.Add(keyWord);
								keywordIds.Add(keyWord.Id);
								// The counter rises only for rows that passed the duplicate check;
								// it is both the batch trigger and the returned total.
								if (++keywordCount % batchCount == 0)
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
					// The final flush runs even when the buffer is empty.
					IoC.Get<IKeyWordBusiness>().InsertList(dbKey, list, false);
					list.Clear();
				}
				return keywordCount;
			}
			catch (Exception ex)
			{
				// The error is logged and rethrown; SaveCPC then turns it into a user message.
				_log.Error(ex);
				throw ex;
			}
		}

		/// <summary>
		/// Returns the cached uuid for a plan id, creating one through BPlan.NewUUID on first
		/// request. Later calls with the same id return the same string, whatever dbkey they pass.
		/// </summary>
		public string GetPlanUUid(long planid, DBKey dbkey)
		{
			return planDic.GetOrAdd(planid, (long id) => RENNOTIA.Bll.BPlan.NewUUID(dbkey));
		}

		/// <summary>
		/// Same caching as GetPlanUUid, keyed by group id, with uuids from BGroup.NewUUID.
		/// </summary>
		public string GetGroupUUid(long groupid, DBKey dbkey)
		{
			return groupDic.GetOrAdd(groupid, (long id) => RENNOTIA.Bll.BGroup.NewUUID(dbkey));
		}

		/// <summary>
		/// Same caching, keyed by input style id, with uuids from BInputStyle.NewUUID.
		/// </summary>
		public string GetInputUUid(long inputId, DBKey dbkey)
		{
			return inputDic.GetOrAdd(inputId, (long id) => BInputStyle.NewUUID(dbkey));
		}

		/// <summary>
		/// Copies an image already fetched into fold to the account's local image path and returns
		/// that path. A null or empty url returns null without copying. A failed copy is retried
		/// once after 500 ms; if the retry also fails, its exception propagates. The error is
		/// logged only when the retry succeeds.
		/// </summary>
		private string DownloadImgFromCdn(DBKey dbkey, string fold, string cdnurl)
		{
			if (string.IsNullOrEmpty(cdnurl))
			{
				return null;
			}
			string downloadedPicPath = MyPicUtils.ChangeCdn2Local(fold, cdnurl);
			string nameFromCdnurl = MyPicUtils.GetNameFromCdnurl(cdnurl);
			string localPath = accountBusiness.GetLocalPath(dbkey, nameFromCdnurl);
			try
			{
				MyPicUtils.CopyPic(downloadedPicPath, localPath);
			}
			catch (Exception ex)
			{
				System.Threading.Thread.Sleep(500);
				MyPicUtils.CopyPic(downloadedPicPath, localPath);
				_log.Error("DownloadImgFromCdn， MyPicUtils.CopyPic出错，已重试", ex);
			}
			return localPath;
		}

		/// <summary>
		/// Pairs a buffer of live entries with a buffer of shadow entries so each can be batched
		/// separately.
		/// </summary>
		private struct CrownCommonkeyAndShadowsStruct
		{
			public List<CrownCommonKey> extraideas;

			public List<CrownCommonKey> shadows;
		}

		/// <summary>
		/// The holder used by GetMobileCrownLists; being a struct, any copy of it shares the same
		/// two list objects.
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
