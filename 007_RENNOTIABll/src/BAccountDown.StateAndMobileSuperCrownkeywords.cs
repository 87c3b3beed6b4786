/*
 * Reads a CSV export of mobile super-crown keywords line by line, maps the header row's column
 * titles to field positions, and turns each later row into an MSuperCrownkeyword tied to a known
 * plan and group. Records are stored in batches through BMobileSuperCrownkeyword.Insert. The
 * running count starts from the caller's previous total, so several files imported one after
 * another share one continuous count and one batch boundary. Completion and progress callbacks
 * report the cumulative count after each batch insert and again after the final remainder. The
 * class also declares download state fields and paired-list structs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;

using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Servers;

using RENNOTIA.Common;

using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;

using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConstants;

using RENNOTIA.Log;


namespace RENNOTIA.Bll
{
    /// <summary>
    /// 下载账户
    /// </summary>
    public partial class BAccountDown
    {
        #region 定义变量

        #region 结构体

        /// <summary>
        /// Each struct pairs two lists of the same record family, one for the records and one under
        /// the name shadows, so both travel as a single value.
        /// </summary>
        private struct IdeasAndShadowsStruct
        {
            public List<MIdea> ideas;
            public List<MShadowIdea> shadows;
        }

        private struct ExtraIdeaAndShadowsStruct
        {
            public List<MExtraidea> extraideas;
            public List<MExtraShadowIdea> shadows;
        }

        private struct CrownListAndShadowsStruct
        {
            public List<MCrownList> extraideas;
            public List<MCrownList> shadows;
        }

        private struct CrownCommonkeyAndShadowsStruct
        {
            public List<MCrownCommonKey> extraideas;
            public List<MCrownCommonKey> shadows;
        }

        private struct SuperCrownideaAndShadowsStruct
        {
            public List<MSuperCrownidea> extraideas;
            public List<MSuperCrownidea> shadows;
        }
        #endregion

        private Stopwatch watcher = new Stopwatch();
        
        private string Username = string.Empty;
        private string Useruuid = string.Empty;
        private string CompanyName = string.Empty;

        private Stopwatch downloadWatcher = new Stopwatch();

        /// <summary>
        /// 文件编码格式
        /// </summary>
        private Encoding aEnCoding = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// 账户uuid
        /// </summary>
        private string aAccountUUID = string.Empty;

        private Dictionary<ServiceAccountSplitDownload.DownType,int> typeCountsDic = new Dictionary<ServiceAccountSplitDownload.DownType,int>();
        private Dictionary<ServiceAccountSplitDownload.DownType, int> allTypeDics = new Dictionary<ServiceAccountSplitDownload.DownType, int>();
        private Dictionary<ServiceAccountSplitDownload.DownType,int> parsedTypeDic = new Dictionary<ServiceAccountSplitDownload.DownType,int>();
        private List<string> fileFolders = new List<string>();

        #endregion

        #region 方法函数

        /// <summary>
        /// 批量解析移动关键词文件
        /// </summary>
        /// <param name="aPath">文件路径</param>
        /// <param name="aEncoding">编码格式</param>
        /// <param name="batchCount">每一批解析的数量</param>
        /// <param name="lastSuperCrownkeywordCount">上次解析的数量</param>
        /// <returns>导入总数量</returns>
        int GetMobileSuperCrownkeywords(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastSuperCrownkeywordCount)
        {
            // Starting from the previous total makes the batch boundary cumulative. With
            // lastSuperCrownkeywordCount 300 and batchCount 500, the first flush comes after 200
            // new rows and then after every 500 more.
            int totalImportCount = lastSuperCrownkeywordCount;
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                ReadCSV aReadCSV = new ReadCSV();
                string strLine = string.Empty;

                List<MSuperCrownkeyword> aList = new List<MSuperCrownkeyword>();
                // Holds the keyword IDs already accepted from this file, so a later row with the
                // same ID is skipped and only the first occurrence is kept.
                HashSet<long> ids = new HashSet<long>();

                InsertAsyncCallbackEventResult aRes = new InsertAsyncCallbackEventResult();
                #region 关键词Archive常量

                Boolean bFristRow = true;
                // Maps each of the twelve known fields to its column position. A slot whose header
                // is never found stays 0, so that field is read from the first column.
                int[] headIndex = new int[12];
                string[] columns;
                int colLevel = 0;

                #endregion

                while ((strLine = sr.ReadLine()) != null)
                {
                    columns = aReadCSV.GetReadLine(strLine);
                    // Lines the CSV reader returns as null or empty are skipped without being
                    // counted, and they do not use up the header flag.
                    if (columns == null || columns.Length == 0)
                        continue;

                    #region 检测Csv文件首行关键字

                    if (bFristRow)
                    {
                        // Headers are mapped only for mobile. For any other deviceType the first
                        // row is still consumed as a header, but every slot stays 0.
                        if (deviceType == (int)DeviceType.Mobile)
                        {
                            for (int j = 0; j < columns.Length; j++)
                            {
                                switch (columns[j])
                                {
                                    //推广计划ID
                                    case "推广计划ID":
                                        headIndex[0] = j;
                                        break;
                                    //推广组ID
                                    case "推广组ID":
                                        headIndex[1] = j;
                                        break;
                                    //移动超级皇冠关键词ID
                                    case "移动超级皇冠关键词ID":
                                        headIndex[2] = j;
                                        break;
                                    //移动超级皇冠关键词加密ID
                                    case "移动超级皇冠关键词加密ID":
                                        headIndex[3] = j;
                                        break;
                                    //移动超级皇冠关键词
                                    case "移动超级皇冠关键词":
                                        headIndex[4] = j;
                                        break;
                                    //出价
                                    case "出价":
                                        headIndex[5] = j;
                                        break;
                                    //暂停/取消暂停
                                    case "暂停/取消暂停":
                                        headIndex[6] = j;
                                        break;
                                    //移动超级皇冠关键词状态
                                    case "移动超级皇冠关键词状态":
                                        headIndex[7] = j;
                                        break;
                                    //质量度
                                    case "质量度":
                                        headIndex[8] = j;
                                        break;
                                    //能否展现
                                    case "能否展现":
                                        headIndex[9] = j;
                                        break;
                                    //不能展示原因
                                    case "不能展示原因":
                                        headIndex[10] = j;
                                        break;
                                    //审核不通过原因
                                    case "审核不通过原因":
                                        headIndex[11] = j;
                                        break;
                                    default:
                                        break;

                                }
                            }
                        }

                        // Cleared after the first non-empty line, so exactly one line is treated
                        // as the header.
                        bFristRow = false;
                    }

                    #endregion
                    else
                    {
                        // Set just before the database insert so the catch block can tell the two
                        // failures apart. A failed insert or callback is rethrown and ends the
                        // import, while a bad row is only logged and skipped.
                        bool inserting = false;
                        try
                        {
                            //csv寄存
                            MSuperCrownkeyword aMobileSuperCrownkeyword = null;
                            aMobileSuperCrownkeyword = new MSuperCrownkeyword()
                            {
                                CreateTime = DateTime.Now,
                                UpdateTime = DateTime.Now,
                                Tag = OnlineType.ONLINE,
                                LocalState = ErrorCode.NONE,
                                IsNew = 0
                            };
                            colLevel = columns.Length;
                            // Plan and group are resolved only when the row has more than two
                            // columns. A row whose plan or group ID is missing from DicPlans or
                            // DicGroups is skipped before it is counted. Rows with two or fewer
                            // columns keep KeywordId at its default and bypass the duplicate
                            // check.
                            if (colLevel > 2)
                            {
                                long planId = MyConvert.ToLong(columns[headIndex[0]]);
                                string planuuid = string.Empty;
                                if (!DicPlans.TryGetValue(planId, out planuuid))
                                    continue;
                                aMobileSuperCrownkeyword.CpcPlanId = planId;
                                aMobileSuperCrownkeyword.Planuuid = planuuid;

                                long groupId = MyConvert.ToLong(columns[headIndex[1]]);
                                string groupuuid = string.Empty;
                                if (!DicGroups.TryGetValue(groupId, out groupuuid))
                                    continue;
                                aMobileSuperCrownkeyword.GroupId = groupId;
                                aMobileSuperCrownkeyword.Groupuuid = groupuuid;
                                aMobileSuperCrownkeyword.KeywordId = MyConvert.ToLong(columns[headIndex[2]]);
                                
                                if (ids.Contains(aMobileSuperCrownkeyword.KeywordId))
                                    continue;
                            }
                            // Each later field is read only when the row has more columns than the
                            // field's slot number. The check uses the slot, not the mapped
                            // position in headIndex, so a position beyond the row's end throws and
                            // the row is logged and dropped.
                            if (colLevel > 4)
                            {
                                string keyword = columns[headIndex[4]];
                                // An empty keyword cell leaves Cpc unset instead of storing an
                                // empty string.
                                if (keyword != string.Empty)
                                {
                                    aMobileSuperCrownkeyword.Cpc = keyword;
                                }
                            }
                            if (colLevel > 5)
                            {
                                Double price = 0;
                                // An unparsable price leaves Price, PriceBackup and PriceTag at
                                // their defaults instead of failing the row.
                                if (Double.TryParse(columns[headIndex[5]], out price))
                                {
                                    aMobileSuperCrownkeyword.Price = price;//价格
                                    aMobileSuperCrownkeyword.PriceBackup = aMobileSuperCrownkeyword.Price;
                                    aMobileSuperCrownkeyword.PriceTag = ColumnState.NONE;
                                }
                            }
                            if (colLevel > 6)
                            {
                                aMobileSuperCrownkeyword.Pause = MyConvert.ToBool(columns[headIndex[6]]);//是否暂停
                                aMobileSuperCrownkeyword.PauseBackup = aMobileSuperCrownkeyword.Pause;
                                aMobileSuperCrownkeyword.PauseTag = ColumnState.NONE;
                            }
                            if (colLevel > 7)
                            {
                                aMobileSuperCrownkeyword.Status = (StatusAll)MyConvert.ToInt(columns[headIndex[7]]);//关键词状态
                            }
                            if (colLevel > 8)
                            {
                                // The raw quality cell is parsed as a double and converted through
                                // KeywordValue.GetKeyWordQuality rather than stored as it stands.
                                aMobileSuperCrownkeyword.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(columns[headIndex[8]]));
                            }
                            if (colLevel > 9)
                            {
                                aMobileSuperCrownkeyword.IsShow = MyConvert.ToLong(columns[headIndex[9]]);//能否展现
                            }
                            if (colLevel > 10)
                            {
                                aMobileSuperCrownkeyword.NotShowReason = columns[headIndex[10]];//不能展示原因
                            }
                            if (colLevel > 11)
                            {
                                aMobileSuperCrownkeyword.AuditFailedReason = columns[headIndex[11]];
                            }
                            aMobileSuperCrownkeyword.DeviceType = deviceType;
                            aMobileSuperCrownkeyword.RepeatTag = SuperCrownKeywordValue.GetKeywordRepeatTag(aMobileSuperCrownkeyword.KeywordId.ToString(),aMobileSuperCrownkeyword.DeviceType);
                            // The ID is recorded and the record queued only after every field has
                            // parsed. A row that threw earlier is therefore neither counted nor
                            // able to block a later row with the same ID.
                            ids.Add(aMobileSuperCrownkeyword.KeywordId);
                            aList.Add(aMobileSuperCrownkeyword);

                            // Counts every accepted row. When the cumulative count reaches a
                            // multiple of batchCount, the queued rows are inserted, the completion
                            // and progress callbacks are raised, and the list is emptied for the
                            // next batch. For example, batchCount 1000 with no previous rows
                            // flushes after rows 1000, 2000 and so on.
                            if ((++totalImportCount) % batchCount == 0)
                            {
                                inserting = true;
                                BMobileSuperCrownkeyword.Insert(aDBKey, aList);

                                aRes.State = MyAsyncCallbackModel.StateType.COMPLETED;
                                aRes.CurrentNumber = totalImportCount;
                                InsertAsyncCallbackSuperCrownkeyword(new RENNOTIA.Model.Common.MyAsyncResult(aRes));
                                aList.Clear();

                                AsyncDownCallbackMethod(null, EnumState.PROGRESS, EnumProgressType.MOBILE_SUPER_CROWN_KEYWORD, totalImportCount);
                            }
                        }
                        catch (Exception e)
                        {
                            if (inserting) throw;
                            MyLog.Bll.Print.Error("Parse keyword Errors: ", e);
                        }
                    }
                }

                // Progress is reported with the final count before the leftover rows, fewer than
                // batchCount, are written.
                AsyncDownCallbackMethod(null, EnumState.PROGRESS, EnumProgressType.MOBILE_SUPER_CROWN_KEYWORD, totalImportCount);
                //最后插入剩余的批量数据
                BMobileSuperCrownkeyword.Insert(aDBKey, aList);

                aRes.State = MyAsyncCallbackModel.StateType.COMPLETED;
                aRes.CurrentNumber = totalImportCount;
                InsertAsyncCallbackMobileSuperCrownkeyword(new RENNOTIA.Model.Common.MyAsyncResult(aRes));
                aList.Clear();
            }
            // Returns the cumulative count, including lastSuperCrownkeywordCount, which can be
            // passed as that argument when the next file is imported.
            return totalImportCount;
        }
        #endregion
    }
}
