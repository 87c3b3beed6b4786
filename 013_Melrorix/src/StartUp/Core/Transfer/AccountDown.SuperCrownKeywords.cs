/*
 * Reads super crown keyword rows for mobile or computer devices from the CSV file at model.csvPath
 * and stores them in the local database named by dbkey. The first non-empty parsed line is the
 * header, which maps known column titles to fixed slots. Each later row becomes a
 * SuperCrownkeyword entity. Entities are buffered in a list and written in batches through a
 * business service taken from IoC. The public Save methods time one import, log the count and turn
 * any failure into a user-facing exception.
 */
using Autofac;
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using static Melrorix.StartUp.Core.Common;
using Melrorix.Windows.MyClass;
using TraceFramework.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using RENNOTIA.BizConstants;

namespace Melrorix.StartUp.Core.Transfer
{
    /// <summary>
    /// 业务-账户下载类
    /// </summary>
    public partial class AccountDown
    {
        #region 移动超级皇冠关键词
        /// <summary>
        /// Returns how many entities were added to the batch list. Duplicate keyword ids and rows
        /// that threw are not counted. The reader is disposed by the using block even when an
        /// insert throws. batchCount must be nonzero, because the modulo check below runs outside
        /// the try and would end the import.
        /// </summary>
        private int GetMobileSuperCrownkeywords(SGmodel model, DBKey dbkey, Encoding aEncoding, int deviceType, int batchCount)
        {
            // Counts accepted rows. It drives both the batch flush test and the return value.
            int CreationIndex = 0;
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                List<SuperCrownkeyword> KeywordList = new List<SuperCrownkeyword>();
                // Keyword ids already accepted from this file. The first row with a given id wins
                // and later ones are skipped.
                HashSet<long> keywordIdDictionary = new HashSet<long>();
                InsertAsyncCallbackEventResult insertResult = new InsertAsyncCallbackEventResult();
                #region variate
                bool isHeader = true;
                // Slot n holds the column position of header title n. A title absent from the
                // header leaves its slot at 0, so that field is read from the first column.
                int[] subindex = new int[12];
                string myStr = string.Empty;
                string[] datatable = null;
                int subcount = 0;
                #endregion
                // Blank or unparsable lines are skipped before the header test. The header is
                // therefore the first line that yields at least one field.
                while ((myStr = sr.ReadLine()) != null)
                {
                    datatable = ReadCSVBase.GetReadLine(myStr);

                    if (datatable == null || datatable.Length == 0) continue;
                    if (isHeader)
                    {
                        // Titles are mapped only when deviceType is Mobile. Any other value leaves
                        // every slot at 0.
                        switch (deviceType)
                        {
                            case (int)DeviceType.Mobile:
                                for (int i = 0; i < (int)datatable.Length; i++)
                                {
                                    switch (datatable[i])
                                    {
                                        case "推广计划ID":
                                            subindex[0] = i;
                                            break;
                                        case "推广组ID":
                                            subindex[1] = i;
                                            break;
                                        case "移动超级皇冠关键词ID":
                                            subindex[2] = i;
                                            break;
                                        case "移动超级皇冠关键词加密ID":
                                            subindex[3] = i;
                                            break;
                                        case "移动超级皇冠关键词":
                                            subindex[4] = i;
                                            break;
                                        case "出价":
                                            subindex[5] = i;
                                            break;
                                        case "暂停/取消暂停":
                                            subindex[6] = i;
                                            break;
                                        case "移动超级皇冠关键词状态":
                                            subindex[7] = i;
                                            break;
                                        case "质量度":
                                            subindex[8] = i;
                                            break;
                                        case "能否展现":
                                            subindex[9] = i;
                                            break;
                                        case "不能展示原因":
                                            subindex[10] = i;
                                            break;
                                        case "审核不通过原因":
                                            subindex[11] = i;
                                            break;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // Runs after the title mapping, so every later line is treated as data.
                        isHeader = false;
                        continue;
                    }
                    try
                    {
                        // Each guard below compares the row's field count with the slot number,
                        // not with the mapped column position. If a mapped position lies past the
                        // end of a short row, the indexing throws and the catch logs the row.
                        subcount = datatable.Length;

                        // Defaults for every downloaded row: online, marked successful, and not
                        // new. Fields whose guard fails keep these defaults.
                        SuperCrownkeyword keyWordEntity = new SuperCrownkeyword
                        {
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            Tag = OnlineType.Online,
                            LocalState = ErrorCode.成功,
                            IsNew = 0,
                        };

                        if (subcount > 2)
                        {
                            // Slot 0 holds the plan id. GetPlanUUid resolves it against dbkey into
                            // the plan's local uuid.
                            long keywordId = MyConvert.ToLong(datatable[subindex[0]]);
                            keyWordEntity.CpcPlanId = keywordId;
                            keyWordEntity.Planuuid =  GetPlanUUid(keywordId,dbkey);

                            long groupId = MyConvert.ToLong(datatable[subindex[1]]);
                            keyWordEntity.GroupId = groupId;
                            keyWordEntity.Groupuuid = GetGroupUUid(groupId,dbkey);

                            // The duplicate test runs only for rows with more than two fields. Its
                            // continue also bypasses the batch flush check at the end of the loop
                            // body.
                            keyWordEntity.KeywordId = MyConvert.ToLong(datatable[subindex[2]]);
                            //有相同的kid，只处理第一个，因为后续客户端每次修改都是根据kid修改一个值
                            if (keywordIdDictionary.Contains(keyWordEntity.KeywordId))
                                continue;
                        }
                        if (subcount > 4)
                        {
                            // Slot 4 is the keyword text column. It is stored in Cpc only when
                            // non-empty, otherwise Cpc keeps its default.
                            string cpc = datatable[subindex[4]];

                            if (cpc != string.Empty)
                            {
                                keyWordEntity.Cpc = cpc;
                            }
                        }
                        if (subcount > 5)
                        {
                            double tmpprice = 0.0;
                            // Parsing follows the current culture. On failure, Price, PriceBackup
                            // and PriceTag all keep their defaults.
                            if (double.TryParse(datatable[subindex[5]], out tmpprice))
                            {
                                keyWordEntity.Price = tmpprice;
                                // The backup copies keep the downloaded value next to the live
                                // one. The tag marks the column as unchanged (不变).
                                keyWordEntity.PriceBackup = tmpprice;
                                keyWordEntity.PriceTag = ColumnState.不变;
                            }
                        }
                        if (subcount > 6)
                        {
                            // PauseBackup and PauseTag are set the same way as the price fields.
                            keyWordEntity.Pause = MyConvert.ToBool(datatable[subindex[6]]);
                            keyWordEntity.PauseBackup = keyWordEntity.Pause;
                            keyWordEntity.PauseTag = ColumnState.不变;
                        }
                        if (subcount > 7)
                        {
                            // The status number is cast to StatusAll without a range check.
                            keyWordEntity.Status = (StatusAll)MyConvert.ToInt(datatable[subindex[7]]);
                        }

                        if (subcount > 8)
                        {
                            // The quality text is converted to a double and then mapped by
                            // KeywordValue to a quality value.
                            keyWordEntity.CpcQuality = (KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(datatable[subindex[8]])));
                        }
                        if (subcount > 9)
                        {
                            keyWordEntity.IsShow = MyConvert.ToBool(datatable[subindex[9]]);
                        }
                        if (subcount > 10)
                        {
                            keyWordEntity.NotShowReason = (datatable[subindex[10]]);
                        }
                        if (subcount > 11)
                        {
                            keyWordEntity.AuditFailedReason = (datatable[subindex[11]]);
                        }
                        keyWordEntity.DeviceType = (DeviceType)deviceType;

                        // The repeat tag is derived from the keyword id as text and the device
                        // type.
                        keyWordEntity.RepeatTag = SuperCrownKeywordValue.GetKeywordRepeatTag(keyWordEntity.KeywordId.ToString(), (int)keyWordEntity.DeviceType);
                        // The id is registered only after every field has parsed. A row that threw
                        // earlier is not registered, so a later row with the same id is still
                        // accepted.
                        keywordIdDictionary.Add(keyWordEntity.KeywordId);
                        KeywordList.Add(keyWordEntity);

                        ++CreationIndex;
                    }
                    catch (Exception ex)
                    {
                        // A failing row is logged and dropped. The loop goes on with the next
                        // line.
                        _log.Error("Parse keyword Errors: ", ex);
                    }
                    // With batchCount 5000, the 5000th accepted row makes CreationIndex 5000, and
                    // all 5000 rows are inserted and the list cleared. A failed row leaves
                    // CreationIndex unchanged, and if it is still 5000, the empty list prevents a
                    // second insert.
                    if (CreationIndex % batchCount == 0 && KeywordList.Count > 0)
                    {
                        IoC.Get<ISuperCrownkeywordMobileBusiness>().InsertList(dbkey, KeywordList);
                        KeywordList.Clear();
                    }
                }
                // Writes the rows left over after the last full batch. The list may be empty when
                // the count is an exact multiple of batchCount.
                IoC.Get<ISuperCrownkeywordMobileBusiness>().InsertList(dbkey, KeywordList);
                KeywordList.Clear();
            }
            // The row count is returned only after the reader is closed.
            return CreationIndex;
        }

       

        #endregion

          #region 计算机皇冠关键词
        /// <summary>
        /// Imports computer super crown keywords in batches of 5000 using the class-level
        /// aEnCoding. It logs the count and elapsed milliseconds and returns the count.
        /// </summary>
        public int SavePC_SUPER_CROWN_KEY(SGmodel model, DBKey dbkey)
        {
            try
            {
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Reset();

                //b.获取 超级皇冠关键词
                sw.Start();
                int count = GetPcSuperCrownkeywords(model, dbkey, aEnCoding, (int)DeviceType.PC, 5000);
                sw.Stop();
                _log.Info(string.Format("获取并插入计算机超级皇冠关键词：{0}个,{1}毫秒", count, sw.ElapsedMilliseconds));

                return count;
            }
            catch (System.Exception ex)
            {
                _log.Error("获取并插入计算机超级皇冠关键词异常:", ex);
                // The original exception is only logged. The new exception carries just a message:
                // disk full when the text contains "disk is full", otherwise a generic download
                // failure.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }
       
        /// <summary>
        /// Works the same way as GetMobileSuperCrownkeywords. The differences are the header
        /// titles, which use the 计算机 prefix, the PC device type, and the inserts through
        /// ISuperCrownkeywordPcBusiness.
        /// </summary>
        private int GetPcSuperCrownkeywords(SGmodel model, DBKey dbkey, Encoding aEncoding, int deviceType, int batchCount)
        {
            int CreationIndex = 0;
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                List<SuperCrownkeyword> KeywordList = new List<SuperCrownkeyword>();
                HashSet<long> keywordIdDictionary = new HashSet<long>();
                InsertAsyncCallbackEventResult insertResult = new InsertAsyncCallbackEventResult();
                #region variate
                bool isHeader = true;
                int[] subindex = new int[12];
                string myStr = string.Empty;
                string[] datatable = null;
                int subcount = 0;
                #endregion
                while ((myStr = sr.ReadLine()) != null)
                {
                    datatable = ReadCSVBase.GetReadLine(myStr);

                    if (datatable == null || datatable.Length == 0) continue;
                    if (isHeader)
                    {
                        switch (deviceType)
                        {
                            // Titles are mapped only for the PC device type. Any other value
                            // leaves every slot at 0.
                            case (int)DeviceType.PC:
                                for (int i = 0; i < (int)datatable.Length; i++)
                                {
                                    switch (datatable[i])
                                    {
                                        case "推广计划ID":
                                            subindex[0] = i;
                                            break;
                                        case "推广组ID":
                                            subindex[1] = i;
                                            break;
                                        case "计算机超级皇冠关键词ID":
                                            subindex[2] = i;
                                            break;
                                        case "计算机超级皇冠关键词加密ID":
                                            subindex[3] = i;
                                            break;
                                        case "计算机超级皇冠关键词":
                                            subindex[4] = i;
                                            break;
                                        case "出价":
                                            subindex[5] = i;
                                            break;
                                        case "暂停/取消暂停":
                                            subindex[6] = i;
                                            break;
                                        case "计算机超级皇冠关键词状态":
                                            subindex[7] = i;
                                            break;
                                        case "质量度":
                                            subindex[8] = i;
                                            break;
                                        case "能否展现":
                                            subindex[9] = i;
                                            break;
                                        case "不能展示原因":
                                            subindex[10] = i;
                                            break;
                                        case "审核不通过原因":
                                            subindex[11] = i;
                                            break;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        isHeader = false;
                        continue;
                    }
                    try
                    {
                        subcount = datatable.Length;

                        SuperCrownkeyword keyWordEntity = new SuperCrownkeyword
                        {
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            Tag = OnlineType.Online,
                            LocalState = ErrorCode.成功,
                            IsNew = 0,
                        };

                        if (subcount > 2)
                        {
                            long keywordId = MyConvert.ToLong(datatable[subindex[0]]);
                            keyWordEntity.CpcPlanId = keywordId;
                            keyWordEntity.Planuuid = GetPlanUUid(keywordId,dbkey);

                            long groupId = MyConvert.ToLong(datatable[subindex[1]]);
                            keyWordEntity.GroupId = groupId;
                            keyWordEntity.Groupuuid = GetGroupUUid(groupId,dbkey);

                            // Rows with two or fewer fields skip this duplicate test. Their
                            // KeywordId stays at its default.
                            keyWordEntity.KeywordId = MyConvert.ToLong(datatable[subindex[2]]);
                            //有相同的kid，只处理第一个，因为后续客户端每次修改都是根据kid修改一个值
                            if (keywordIdDictionary.Contains(keyWordEntity.KeywordId))
                                continue;
                        }
                        if (subcount > 4)
                        {
                            string cpc = datatable[subindex[4]];

                            if (cpc != string.Empty)
                            {
                                keyWordEntity.Cpc = cpc;
                            }
                        }
                        if (subcount > 5)
                        {
                            double tmpprice = 0.0;
                            if (double.TryParse(datatable[subindex[5]], out tmpprice))
                            {
                                keyWordEntity.Price = tmpprice;
                                keyWordEntity.PriceBackup = tmpprice;
                                keyWordEntity.PriceTag = ColumnState.不变;
                            }
                        }
                        if (subcount > 6)
                        {
                            keyWordEntity.Pause = MyConvert.ToBool(datatable[subindex[6]]);
                            keyWordEntity.PauseBackup = keyWordEntity.Pause;
                            keyWordEntity.PauseTag = ColumnState.不变;
                        }
                        if (subcount > 7)
                        {
                            keyWordEntity.Status = (StatusAll)MyConvert.ToInt(datatable[subindex[7]]);
                        }

                        if (subcount > 8)
                        {
                            keyWordEntity.CpcQuality = (KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(datatable[subindex[8]])));
                        }
                        if (subcount > 9)
                        {
                            keyWordEntity.IsShow = MyConvert.ToBool(datatable[subindex[9]]);
                        }
                        if (subcount > 10)
                        {
                            keyWordEntity.NotShowReason = (datatable[subindex[10]]);
                        }
                        if (subcount > 11)
                        {
                            keyWordEntity.AuditFailedReason = (datatable[subindex[11]]);
                        }
                        keyWordEntity.DeviceType = (DeviceType)deviceType;

                        // The repeat tag comes from the keyword id text and the PC device type.
                        keyWordEntity.RepeatTag = SuperCrownKeywordValue.GetKeywordRepeatTag(keyWordEntity.KeywordId.ToString(), (int)keyWordEntity.DeviceType);
                        keywordIdDictionary.Add(keyWordEntity.KeywordId);
                        KeywordList.Add(keyWordEntity);

                        ++CreationIndex;
                    }
                    catch (Exception ex)
                    {
                        _log.Error("Parse keyword Errors: ", ex);
                    }
                    // Same flush rule as the mobile reader. Batches go to the PC business service.
                    if (CreationIndex % batchCount == 0 && KeywordList.Count > 0)
                    {
                        IoC.Get<ISuperCrownkeywordPcBusiness>().InsertList(dbkey, KeywordList);
                        KeywordList.Clear();
                    }
                }
                // Inserts the final partial batch, which may be empty.
                IoC.Get<ISuperCrownkeywordPcBusiness>().InsertList(dbkey, KeywordList);
                KeywordList.Clear();
            }
            return CreationIndex;
        }
        #endregion
        #region 计算机皇冠通用词
        /// <summary>
        /// Imports computer crown common keywords in batches of 5000 and applies the same timing,
        /// logging and exception mapping as SavePC_SUPER_CROWN_KEY.
        /// </summary>
        public int SavePC_CROWN_COMMON_KEY(SGmodel model, DBKey dbkey)
        {
            try
            {
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Reset();


                sw.Start();
                // The result array must have at least two elements for the log line. A shorter
                // array throws here, and the catch reports it as a generic download failure.
                int[] count = GetPcCrownCommonkeys(model, dbkey, aEnCoding, (int)DeviceType.PC, 5000);
                sw.Stop();
                _log.Info(string.Format("16.获取并插入计算机皇冠通用词：原{0}个,影{1}个,{2}毫秒", count[0], count[1], sw.ElapsedMilliseconds));

                // Only the first element is returned to the caller. The second is only logged.
                return count[0];
            }
            catch (System.Exception ex)
            {
                _log.Error("获取并插入计算机皇冠通用词异常:", ex);
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }

        #endregion
    }
}
