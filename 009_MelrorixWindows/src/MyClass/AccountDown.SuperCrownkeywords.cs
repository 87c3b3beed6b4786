/*
 * Loads exported super-crown keyword CSV files into local storage in batches, and wraps such loads
 * with timing logs and user-facing errors. Two readers, one for mobile (device type 2) and one for
 * computer (device type 1), follow the same path. The first non-empty row is a header whose labels
 * fill a twelve-slot column-index table. Each later row becomes an MSuperCrownkeyword, its plan
 * and group IDs are resolved to local identifiers, and it is queued. Keyword IDs already seen in
 * the same file are dropped, and the queue is written to a device-specific store every batchCount
 * stored rows and once more at end of file.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.IO;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll;

namespace Melrorix.Windows.MyClass {
    public partial class AccountDown {
        /// <summary>
        /// Reads the mobile super-crown keyword CSV at model.csvPath with the given encoding and
        /// returns how many rows were stored; rows that fail to parse or repeat a keyword ID are
        /// not counted. batchCount must be non-zero, since it is used as a divisor.
        /// </summary>
        private int GetMobileSuperCrownkeywords(SGmodel model, DBKey dbkey, Encoding aEncoding, int deviceType, int batchCount) {
            int count = 0;
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding)) {
                // Rows waiting to be written; it is cleared after every insert so each row is sent
                // once.
                List<MSuperCrownkeyword> batch = new List<MSuperCrownkeyword>();
                // Keyword IDs stored so far from this file; a later row with the same ID is
                // dropped, so the first occurrence wins.
                var kwSet = new HashSet<long>();
                var asyncCallbackResult = new InsertAsyncCallbackEventResult();

                Boolean isFirstLine = true;
                // Column positions by field: slot 0 plan ID, 1 group ID, 2 keyword ID, 3 encrypted
                // ID, 4 keyword text, 5 bid, 6 pause, 7 status, 8 quality, 9 show flag, 10
                // not-shown reason, 11 audit failure reason. A label absent from the header leaves
                // its slot at 0, so that field reads the first column.
                int[] Order = new int[12];
                String readLine = String.Empty;
                string[] cells = null;
                while ((readLine = sr.ReadLine()) != null) {
                    // Lines that give null or no cells are skipped before the header check, so a
                    // blank line ahead of the header is not taken as the header.
                    cells = ReadCSVBase.GetReadLine(readLine);
                    if (cells == null || cells.Length == 0) {
                        continue;
                    }

                    if (isFirstLine) {
                        // The header is mapped only for device type 2; for any other value every
                        // slot stays 0.
                        if (deviceType == 2) {
                            for (int inc = 0; inc < cells.Length; inc++) {
                                // Matching is exact per cell, so a label with extra spaces or
                                // other wording leaves its slot unset; if a label repeats, the
                                // later column wins.
                                switch (cells[inc]) {
                                    case "推广计划ID": Order[0] = inc; break;
                                    case "推广组ID": Order[1] = inc; break;
                                    case "移动超级皇冠关键词ID": Order[2] = inc; break;
                                    case "移动超级皇冠关键词加密ID": Order[3] = inc; break;
                                    case "移动超级皇冠关键词": Order[4] = inc; break;
                                    case "出价": Order[5] = inc; break;
                                    case "暂停/取消暂停": Order[6] = inc; break;
                                    case "移动超级皇冠关键词状态": Order[7] = inc; break;
                                    case "质量度": Order[8] = inc; break;
                                    case "能否展现": Order[9] = inc; break;
                                    case "不能展示原因": Order[10] = inc; break;
                                    case "审核不通过原因": Order[11] = inc; break;
                                    default: break;
                                }
                            }
                        }
                        // Cleared after the first non-empty row whatever its content, so exactly
                        // one row is treated as the header.
                        isFirstLine = false;
                    } else {
                        try {
                            int curcount = cells.Length;
                            // Each record starts marked as saved, successful and not new, with
                            // both timestamps taken from the clock at creation.
                            MSuperCrownkeyword superCrownkeyword = new MSuperCrownkeyword {
                                CreateTime = DateTime.Now,
                                UpdateTime = DateTime.Now,
                                Tag = MelrorixEnum.OnlineType.Saved,
                                LocalState = MelrorixEnum.ErrorCode.Successful,
                                IsNew = 0
                            };

                            // Each group of fields is read only when the row has more cells than
                            // the tested number, e.g. a row of 6 cells gets IDs, keyword text and
                            // bid but not pause; the test is on the row length, not on the mapped
                            // column index.
                            if (curcount > 2) {
                                long cpcPlanId = MyConvert.ToLong(cells[Order[0]]);
                                superCrownkeyword.CpcPlanId = cpcPlanId;
                                // Plan and group IDs are turned into local identifiers through
                                // GetPlanUUid and GetGroupUUid with the same dbkey, one lookup
                                // each per row.
                                superCrownkeyword.Planuuid = GetPlanUUid(cpcPlanId, dbkey);

                                long groupId = MyConvert.ToLong(cells[Order[1]]);
                                superCrownkeyword.GroupId = groupId;
                                superCrownkeyword.Groupuuid = GetGroupUUid(groupId, dbkey);

                                superCrownkeyword.KeywordId = MyConvert.ToLong(cells[Order[2]]);
                                // A repeated keyword ID leaves the loop body here, skipping the
                                // add, the count and the flush check for this row.
                                if (kwSet.Contains(superCrownkeyword.KeywordId)) {
                                    continue;
                                }
                            }
                            if (curcount > 4) {
                                var keyword = cells[Order[4]];
                                // An empty keyword cell leaves Cpc at its default rather than
                                // storing an empty string.
                                if (keyword != string.Empty) {
                                    superCrownkeyword.Cpc = keyword;
                                }
                            }
                            if (curcount > 5) {
                                double price = 0;
                                // A bid that does not parse leaves Price, its backup and its tag
                                // untouched; a parsed bid is copied into the backup and tagged
                                // Normal, so value and backup start equal.
                                if (Double.TryParse(cells[Order[5]], out price)) {
                                    superCrownkeyword.Price = price;
                                    superCrownkeyword.PriceBackup = price;
                                    superCrownkeyword.PriceTag = MelrorixEnum.ColumnState.Normal;
                                }
                            }
                            if (curcount > 6) {
                                // Pause is likewise copied into its backup with a Normal tag.
                                superCrownkeyword.Pause = MyConvert.ToBool(cells[Order[6]]);
                                superCrownkeyword.PauseBackup = superCrownkeyword.Pause;
                                superCrownkeyword.PauseTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (curcount > 7) {
                                // The status cell is read as an integer and cast straight to
                                // StatusAll, so its numbers must match that enum.
                                superCrownkeyword.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[Order[7]]);
                            }
                            if (curcount > 8) {
                                // The quality cell is parsed to a double and then mapped by
                                // KeywordValue.GetKeyWordQuality.
                                superCrownkeyword.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(cells[Order[8]]));
                            }
                            if (curcount > 9) {
                                superCrownkeyword.IsShow = MyConvert.ToLong(cells[Order[9]]);
                            }
                            if (curcount > 10) {
                                superCrownkeyword.NotShowReason = cells[Order[10]];
                            }
                            if (curcount > 11) {
                                superCrownkeyword.AuditFailedReason = cells[Order[11]];
                            }

                            superCrownkeyword.DeviceType = deviceType;
                            // The repeat tag is computed from the keyword ID as text together with
                            // the device type set just above, so DeviceType must be assigned
                            // first.
                            superCrownkeyword.RepeatTag = SuperCrownKeywordValue.GetKeywordRepeatTag(superCrownkeyword.KeywordId.ToString(), superCrownkeyword.DeviceType);
                            // The ID is recorded only after the row is fully built, so a row that
                            // throws does not block a later row with the same ID.
                            kwSet.Add(superCrownkeyword.KeywordId);
                            batch.Add(superCrownkeyword);
                            ++count;
                        } catch (Exception e) {
                            MyLog.Bll.Print.Error("Parse keyword Errors: ", e);
                        }
                        // Flushes when count reaches a multiple of batchCount, e.g. after the
                        // 5000th stored row with batchCount 5000. count does not move on a failed
                        // row, so the batch.Count check keeps such rows, and rows before the first
                        // stored one while count is 0, from sending an empty list.
                        if (count % batchCount == 0 && batch.Count > 0) {
                            BMobileSuperCrownkeyword.Insert(dbkey, batch, null);
                            batch.Clear();
                        }
                    }
                }
                // Writes the remainder after end of file; this runs even when the list is empty,
                // as for a file holding only a header.
                BMobileSuperCrownkeyword.Insert(dbkey, batch, null);
                batch.Clear();
            }
            // The using block closes the reader before returning, and also when an insert throws,
            // in which case the exception reaches the caller.
            return count;
        }

        /// <summary>
        /// Loads computer super-crown keywords (device type 1) in batches of 5000, logs the count
        /// and elapsed milliseconds, and returns the count.
        /// </summary>
        public int SavePC_SUPER_CROWN_KEY(SGmodel model, DBKey dbkey) {
            try {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Reset();
                stopWatch.Start();

                int curCount = GetSuperCrownkeywords(model, dbkey, this.aEnCoding, 1, 5000);

                stopWatch.Stop();
                MyLog.TimeLog.Print.Info(String.Format("获取并插入计算机超级皇冠关键词：{0}个,{1}毫秒", curCount, stopWatch.ElapsedMilliseconds));
                return curCount;
            } catch (Exception ex) {
                MyLog.APIMelrorix.Print.Error("获取并插入计算机超级皇冠关键词异常:", ex);
                // The message is chosen by whether the original text contains "disk is full", so a
                // differently worded or localized disk error gets the generic download-failure
                // message.
                if (ex.Message.ToString().Contains("disk is full")) {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                } else {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }

        /// <summary>
        /// Same procedure as the mobile reader, with the computer header labels, header mapping
        /// only for device type 1 and writes through BSuperCrownkeyword; a change to one reader's
        /// row handling needs the same change in the other.
        /// </summary>
        private int GetSuperCrownkeywords(SGmodel model, DBKey dbkey, Encoding aEncoding, int deviceType, int batchCount) {
            int count = 0;
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding)) {
                List<MSuperCrownkeyword> batch = new List<MSuperCrownkeyword>();
                var kwSet = new HashSet<long>();
                var asyncCallbackResult = new InsertAsyncCallbackEventResult();

                Boolean isFirstLine = true;
                int[] Order = new int[12];
                String readLine = String.Empty;
                string[] cells = null;
                while ((readLine = sr.ReadLine()) != null) {
                    cells = ReadCSVBase.GetReadLine(readLine);
                    if (cells == null || cells.Length == 0) {
                        continue;
                    }

                    if (isFirstLine) {
                        // For any device type other than 1 the header is not mapped and every slot
                        // stays 0.
                        if (deviceType == 1) {
                            for (int inc = 0; inc < cells.Length; inc++) {
                                switch (cells[inc]) {
                                    case "推广计划ID": Order[0] = inc; break;
                                    case "推广组ID": Order[1] = inc; break;
                                    case "计算机超级皇冠关键词ID": Order[2] = inc; break;
                                    case "计算机超级皇冠关键词加密ID": Order[3] = inc; break;
                                    case "计算机超级皇冠关键词": Order[4] = inc; break;
                                    case "出价": Order[5] = inc; break;
                                    case "暂停/取消暂停": Order[6] = inc; break;
                                    case "计算机超级皇冠关键词状态": Order[7] = inc; break;
                                    case "质量度": Order[8] = inc; break;
                                    case "能否展现": Order[9] = inc; break;
                                    case "不能展示原因": Order[10] = inc; break;
                                    case "审核不通过原因": Order[11] = inc; break;
                                    default: break;
                                }
                            }
                        }
                        isFirstLine = false;
                    } else {
                        try {
                            int curcount = cells.Length;
                            MSuperCrownkeyword superCrownkeyword = new MSuperCrownkeyword {
                                CreateTime = DateTime.Now,
                                UpdateTime = DateTime.Now,
                                Tag = MelrorixEnum.OnlineType.Saved,
                                LocalState = MelrorixEnum.ErrorCode.Successful,
                                IsNew = 0
                            };

                            if (curcount > 2) {
                                long cpcPlanId = MyConvert.ToLong(cells[Order[0]]);
                                superCrownkeyword.CpcPlanId = cpcPlanId;
                                superCrownkeyword.Planuuid = GetPlanUUid(cpcPlanId, dbkey);

                                long groupId = MyConvert.ToLong(cells[Order[1]]);
                                superCrownkeyword.GroupId = groupId;
                                superCrownkeyword.Groupuuid = GetGroupUUid(groupId, dbkey);

                                superCrownkeyword.KeywordId = MyConvert.ToLong(cells[Order[2]]);
                                // As in the mobile reader, a repeated ID skips this row entirely,
                                // including the flush check below.
                                if (kwSet.Contains(superCrownkeyword.KeywordId)) {
                                    continue;
                                }
                            }
                            if (curcount > 4) {
                                var keyword = cells[Order[4]];
                                if (keyword != string.Empty) {
                                    superCrownkeyword.Cpc = keyword;
                                }
                            }
                            if (curcount > 5) {
                                double price = 0;
                                if (Double.TryParse(cells[Order[5]], out price)) {
                                    superCrownkeyword.Price = price;
                                    superCrownkeyword.PriceBackup = price;
                                    superCrownkeyword.PriceTag = MelrorixEnum.ColumnState.Normal;
                                }
                            }
                            if (curcount > 6) {
                                superCrownkeyword.Pause = MyConvert.ToBool(cells[Order[6]]);
                                superCrownkeyword.PauseBackup = superCrownkeyword.Pause;
                                superCrownkeyword.PauseTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (curcount > 7) {
                                superCrownkeyword.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[Order[7]]);
                            }
                            if (curcount > 8) {
                                superCrownkeyword.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(cells[Order[8]]));
                            }
                            if (curcount > 9) {
                                superCrownkeyword.IsShow = MyConvert.ToLong(cells[Order[9]]);
                            }
                            if (curcount > 10) {
                                superCrownkeyword.NotShowReason = cells[Order[10]];
                            }
                            if (curcount > 11) {
                                superCrownkeyword.AuditFailedReason = cells[Order[11]];
                            }

                            superCrownkeyword.DeviceType = deviceType;
                            superCrownkeyword.RepeatTag = SuperCrownKeywordValue.GetKeywordRepeatTag(superCrownkeyword.KeywordId.ToString(), superCrownkeyword.DeviceType);
                            kwSet.Add(superCrownkeyword.KeywordId);
                            batch.Add(superCrownkeyword);
                            ++count;
                        } catch (Exception e) {
                            MyLog.Bll.Print.Error("Parse keyword Errors: ", e);
                        }
                        // Same flush rule as the mobile reader, writing to the computer store.
                        if (count % batchCount == 0 && batch.Count > 0) {
                            BSuperCrownkeyword.Insert(dbkey, batch, null);
                            batch.Clear();
                        }
                    }
                }
                // Final write of the remainder after end of file, which may be an empty list.
                BSuperCrownkeyword.Insert(dbkey, batch, null);
                batch.Clear();
            }
            return count;
        }

        /// <summary>
        /// Loads computer crown common words through GetCrownCommonkeys, which returns two counts;
        /// the first is returned, and both are logged with the elapsed time.
        /// </summary>
        public int SavePC_CROWN_COMMON_KEY(SGmodel model, DBKey dbkey) {
            try {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Reset();
                stopWatch.Start();

                int[] curCounts = GetCrownCommonkeys(model, dbkey, this.aEnCoding, 1, 5000);

                stopWatch.Stop();
                MyLog.TimeLog.Print.Info(String.Format("16.获取并插入计算机皇冠通用词：原{0}个,影{1}个,{2}毫秒", curCounts[0], curCounts[1], stopWatch.ElapsedMilliseconds));
                return curCounts[0];
            } catch (Exception ex) {
                MyLog.APIMelrorix.Print.Error("获取并插入计算机皇冠通用词异常:", ex);
                if (ex.Message.ToString().Contains("disk is full")) {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                } else {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }

        /// <summary>
        /// Mobile counterpart of the loader above with device type 2; only the first count is
        /// logged and returned, and failures are turned into the same user messages.
        /// </summary>
        public int SaveMOBILE_CROWN_COMMON_KEY(SGmodel model, DBKey dbkey) {
            try {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Reset();
                stopWatch.Start();

                int[] curCounts = GetMobileCrownCommonkeys(model, dbkey, this.aEnCoding, 2, 5000);

                stopWatch.Stop();
                MyLog.TimeLog.Print.Info(string.Format("获取并插入移动超级皇冠关键词：{0}个,{1}毫秒", curCounts[0], stopWatch.ElapsedMilliseconds));
                return curCounts[0];
            } catch (Exception ex) {
                MyLog.APIMelrorix.Print.Error("获取并插入移动超级皇冠关键词异常:", ex);
                if (ex.Message.ToString().Contains("disk is full")) {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                } else {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }
    }
}
