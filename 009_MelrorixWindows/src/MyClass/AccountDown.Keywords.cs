/*
 * Reads a delimited keyword export file line by line, turns each data row into an MKeyWord model
 * and writes the models to the database in batches of batchCount through BKeyWord.Insert. The
 * first parsed line is the header: its column names are mapped once into a 22-slot index array,
 * and every later row is read through those slots, so column order in the file does not matter.
 * Plan and group ids become UUIDs through GetOrAdd on planDic and groupDic, which this partial
 * class shares across calls, so every row with the same id gets the same UUID. Keyword ids already
 * seen in the file are skipped.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConstants;
using RENNOTIA.Log;
using System.Collections.Concurrent;
using ICSharpCode.SharpZipLib.Zip;
using BKeyWord = RENNOTIA.Bll.BKeyWord;
using System.Diagnostics;

namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {
        #region 新关键词解析

        /// <summary>
        /// Returns the number of rows actually added to the insert list, not the number of lines
        /// read: the header, lines GetReadLine rejects and duplicate keyword ids are not counted.
        /// batchCount must be nonzero because it is the divisor in the batch check. For example,
        /// 1,250 distinct rows with batchCount 500 insert 500, 500 and then a final 250, and return
        /// 1250.
        /// </summary>
        private int GetKeywords(DBKey dbKey, string aPath, Encoding aEncoding, int batchCount,
                                Dictionary<long, int> clickValueDic)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();

            try
            {
                // Running count of accepted rows; it drives the batch flush and is the return
                // value.
                int i = 0;
                using (StreamReader sr = new StreamReader(aPath, aEncoding))
                {
                    List<MKeyWord> list = new List<MKeyWord>();
                    // Keyword ids already accepted from this file; a later row with the same id is
                    // dropped before a new keyword UUID is made for it.
                    var _ids = new HashSet<Int64>();

                    InsertAsyncCallbackEventResult inack = new InsertAsyncCallbackEventResult();
                    bool isFirstLine = true;

                    //（4.2.3版）通过字段名获取字段数组下标
                    int[] orders = new int[22];
                    // A slot left at -1 means the header lacked that column, and every field
                    // assignment below is skipped for it, so the model keeps its default value.
                    for (int oi = 0; oi < orders.Length; oi++) orders[oi] = -1;

                    string line = string.Empty;
                    string[] cells = null;
                    int length = 0;

                    stopwatch.Stop();

                    stopwatch.Reset();
                    stopwatch.Start();


                    while ((line = sr.ReadLine()) != null)
                    {
                        // A line for which GetReadLine returns null is skipped entirely, and it
                        // does not use up the header slot, so the header is the first line that
                        // parses.
                        cells = ReadCSVBase.GetReadLine(line);

                        if (cells == null)
                        {
                            continue;
                        }

                        if (isFirstLine)
                        {
                            #region 获取字段对应下标（3.0版格式）

                            // Each known column name stores its cell position in a fixed slot, and
                            // unknown names are ignored. If a name appears twice, the later
                            // position wins. For example, a header whose keyword-ID column is the
                            // third cell sets orders[2] = 2. The continue statements move on to
                            // the next header cell.
                            for (int ordersi = 0; ordersi < cells.Length; ordersi++)
                            {
                                switch (cells[ordersi])
                                {
                                    case "推广计划ID":
                                        orders[0] = ordersi;
                                        continue;
                                    case "推广组ID":
                                        orders[1] = ordersi;
                                        continue;
                                    case "关键词ID":
                                        orders[2] = ordersi;
                                        continue;
                                    case "关键词":
                                        orders[3] = ordersi;
                                        continue;
                                    case "关键词出价":
                                        orders[4] = ordersi;
                                        continue;
                                    case "访问URL":
                                        orders[5] = ordersi;
                                        continue;
                                    case "关键词移动访问URL":
                                        orders[6] = ordersi;
                                        continue;
                                    case "匹配方式":
                                        orders[7] = ordersi;
                                        continue;
                                    case "暂停/取消暂停关键词":
                                        orders[8] = ordersi;
                                        continue;
                                    case "关键词状态":
                                        orders[9] = ordersi;
                                        continue;
                                    case "关键词质量度":
                                        orders[10] = ordersi;
                                        continue;
                                    case "是否为修改未生效物料":
                                        orders[11] = ordersi;
                                        continue;
                                    case "能否展现":
                                        orders[12] = ordersi;
                                        continue;
                                    case "是否使用组出价":
                                        orders[13] = ordersi;
                                        continue;
                                    case "关键词移动质量度":
                                        orders[14] = ordersi;
                                        continue;
                                    case "关键词不能展示原因":
                                        orders[15] = ordersi;
                                        continue;
                                    case "审核不通过原因":
                                        orders[16] = ordersi;
                                        continue;
                                    case "是否不回插":
                                        orders[17] = ordersi;
                                        continue;
                                    case "不回插原因":
                                        orders[18] = ordersi;
                                        continue;
                                    case "颜色":
                                        orders[19] = ordersi;
                                        continue;
                                    case "APP URL":
                                        orders[20] = ordersi;
                                        continue;
                                    case "APP 包名":
                                        orders[21] = ordersi;
                                        continue;
                                    default:
                                        continue;
                                }
                            }
                            isFirstLine = false;

                            #endregion
                        }
                        else
                        {
                            try
                            {
                                // Every row starts as a fresh model marked Loading and SUCCESS
                                // with IsNew 0. Each editable column below also copies its value
                                // into a Backup field and sets its Tag to UnChange, so later edits
                                // can be compared with the downloaded value.
                                MKeyWord model = new MKeyWord();
                                model.CreateTime = DateTime.Now;
                                model.UpdateTime = DateTime.Now;

                                model.Tag = MelrorixEnum.OnlineType.Loading;
                                model.TagBackup = model.Tag;
                                model.LocalState = MelrorixEnum.ErrorCode.SUCCESS;
                                model.IsNew = 0;

                                #region 对应下标赋值

                                length = cells.Length;
                                // The length > k check compares the row's cell count with the slot
                                // number, not with the position stored in orders[k]. A position
                                // past the end of the row raises an exception, which the catch
                                // below logs and rethrows, ending the whole parse.
                                if (length > 0 && orders[0] >= 0)
                                {
                                    long planId = MyConvert.ToLong(cells[orders[0]]);

                                    model.CpcPlanId = planId;
                                    // Rows that share a plan id share one plan UUID through the
                                    // planDic cache.
                                    model.Planuuid = GetPlanUUid(planId, dbKey);
                                }

                                if (length > 1 && orders[1] >= 0)
                                {
                                    long groupId = MyConvert.ToLong(cells[orders[1]]);

                                    model.GroupID = groupId;
                                    model.Groupuuid = GetGroupUUid(groupId, dbKey);
                                }


                                if (length > 2 && orders[2] >= 0)
                                {
                                    model.CpcId = MyConvert.ToLong(cells[orders[2]]);

                                    // The click value comes from the caller's dictionary keyed by
                                    // keyword id. It is 0 when the dictionary is null or has no
                                    // entry for that id.
                                    if (clickValueDic != null && clickValueDic.ContainsKey(model.CpcId))
                                    {
                                        model.ClickValue = clickValueDic[model.CpcId];
                                    }
                                    else
                                    {
                                        model.ClickValue = 0;
                                    }

                                    // A duplicate id leaves the row before it is added or counted,
                                    // so the first occurrence in the file is the one kept.
                                    if (_ids.Contains(model.CpcId))
                                    {
                                        continue;
                                    }

                                    // A new keyword UUID is made per accepted row and stored as an
                                    // int through MyConvert.ToInt.
                                    model.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(dbKey));
                                }

                                if (length > 3 && orders[3] >= 0)
                                {
                                    model.Cpc = cells[orders[3]];
                                }

                                if (length > 4 && orders[4] >= 0)
                                {
                                    model.Price = MyConvert.ToDouble(cells[orders[4]]);
                                    model.PriceBackup = model.Price;
                                    model.PriceTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 5 && orders[5] >= 0)
                                {
                                    model.VisitUrl = cells[orders[5]];
                                    model.VisitUrlBackup = model.VisitUrl;
                                    model.VisitUrlTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 6 && orders[6] >= 0)
                                {
                                    model.MobileVisitUrl = cells[orders[6]];
                                    model.MobileVisitUrlBackup = model.MobileVisitUrl;
                                    model.MobileVisitUrlTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 7 && orders[7] >= 0)
                                {
                                    // The number is cast straight to the enum, and a C# enum cast
                                    // accepts any int, so an unlisted code is stored as it is.
                                    model.MatchType = (MelrorixEnum.MatchType)
                                                      MyConvert.ToInt(cells[orders[7]]);
                                    model.MatchTypeBackup = model.MatchType;
                                    model.MatchTypeTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 8 && orders[8] >= 0)
                                {
                                    model.Pause = MyConvert.ToBool(cells[orders[8]]);
                                    model.PauseBackup = model.Pause;
                                    model.PauseTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 9 && orders[9] >= 0)
                                {
                                    // Same unchecked int-to-enum cast as the match type.
                                    model.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[orders[9]]);
                                }

                                if (length > 10 && orders[10] >= 0)
                                {
                                    // The raw quality number is read with MyTools.MyToDouble and
                                    // mapped through KeywordValue.GetKeyWordQuality. Mobile
                                    // quality in slot 14 uses the same path.
                                    model.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(cells[orders[10]]));
                                }

                                #region 没有修改该字段的选项，所以不必解析

                                // orders[11] :是否为修改未生效物料

                                #endregion

                                if (length > 12 && orders[12] >= 0)
                                {
                                    model.IsShow = MyConvert.ToLong(cells[orders[12]]);
                                }

                                if (length > 13 && orders[13] >= 0)
                                {
                                    // Unlike the other fields, this uses Convert.ToInt32. Any
                                    // nonzero integer, such as "2", means true, and "0" means
                                    // false. Non-integer text raises FormatException, which ends
                                    // the parse through the catch below.
                                    model.IsGroupPrice = Convert.ToInt32(cells[orders[13]]) == 0 ? false : true;
                                    model.IsGroupPriceBackup = model.IsGroupPrice;
                                    model.IsGroupPriceTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 14 && orders[14] >= 0)
                                {
                                    model.CpcMobileQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(cells[orders[14]]));
                                }

                                if (length > 15 && orders[15] >= 0)
                                {
                                    model.NotShowReason = cells[orders[15]];
                                }

                                if (length > 16 && orders[16] >= 0)
                                {
                                    model.AuditFailedReason = cells[orders[16]];
                                }

                                if (length > 17 && orders[17] >= 0)
                                {
                                    model.IsNotInsert = MyConvert.ToLong(cells[orders[17]]);
                                }

                                if (length > 18 && orders[18] >= 0)
                                {
                                    model.NotInsertReason = cells[orders[18]];
                                }

                                if (length > 19 && orders[19] >= 0)
                                {
                                    model.Color = MyConvert.ToInt(cells[orders[19]]);

                                    model.ColorBackup = model.Color;
                                    model.ColorTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 20 && orders[20] >= 0)
                                {
                                    model.AppInvokeUrl = cells[orders[20]];
                                    model.AppInvokeUrlBackup = model.AppInvokeUrl;
                                    model.AppInvokeUrlTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                if (length > 21 && orders[21] >= 0)
                                {
                                    model.AppPackage = cells[orders[21]];
                                    model.AppPackageBackup = model.AppPackage;
                                    model.AppPackageTag = MelrorixEnum.ColumnState.UnChange;
                                }

                                // The repeat tag is derived from the group UUID and the keyword
                                // text. If either column was absent, the model's default value is
                                // used in its place.
                                model.RepeatTag = KeywordValue.GetKeywordRepeatTag(model.Groupuuid, model.Cpc);

                                #endregion

                                // The id is recorded only after the row is added, so a row that
                                // fails to parse does not block a later row with the same id.
                                list.Add(model);
                                _ids.Add(model.CpcId);


                                // The pre-increment counts this row before the check. With
                                // batchCount 500, flushes happen after the 500th, 1000th and later
                                // accepted rows, and the list is reused after each flush.
                                if ((++i) % batchCount == 0)
                                {
                                    BKeyWord.Insert(dbKey, list, null, true);
                                    list.Clear();
                                }
                            }
                            catch (Exception ex)
                            {
                                MyLog.Bll.Print.Error("Parse Keyword Errors: ", ex);
                                // A row error is logged here and rethrown to the outer catch,
                                // which logs it again. Batches already inserted stay written, but
                                // rows still in the list are not inserted.
                                throw ex;
                            }
                        }
                    }


                    // This flushes whatever remains after the last full batch. It runs even when
                    // the list is empty, for example when the accepted count is an exact multiple
                    // of batchCount.
                    BKeyWord.Insert(dbKey, list, null, true);
                    list.Clear();
                }

                return i;
            }
            catch (Exception ex)
            {
                // This also catches failures to open or read the file, since the StreamReader is
                // created inside the try.
                MyLog.DalSqlite.Print.Error(ex);
                throw ex;
            }
        }

        #endregion

        #region

        /// <summary>
        /// This returns the cached UUID for a plan id, or calls BPlan.NewUUID once to create and
        /// store one. Later calls with the same id return the stored value.
        /// </summary>
        public string GetPlanUUid(long planid, DBKey dbkey)
        {
            return planDic.GetOrAdd(planid, (id) => BPlan.NewUUID(dbkey));
        }

        /// <summary>
        /// Same caching as GetPlanUUid, but for group ids through groupDic and BGroup.NewUUID.
        /// </summary>
        public string GetGroupUUid(long groupid, DBKey dbkey)
        {
            return groupDic.GetOrAdd(groupid, (id) => BGroup.NewUUID(dbkey));
        }

        /// <summary>
        /// Same caching for input-style ids through inputDic and BInputStyle.NewUUID. It is not
        /// called in this file.
        /// </summary>
        public string GetInputUUid(long inputId, DBKey dbkey)
        {
            return inputDic.GetOrAdd(inputId, (id) => BInputStyle.NewUUID(dbkey));
        }

        static AccountDown()
        {
        }

        #endregion

        /// <summary>
        /// Each of these private structs holds two lists side by side: a list named extraideas and
        /// a list named shadows, both of MCrownCommonKey here.
        /// </summary>
        private struct CrownCommonkeyAndShadowsStruct
        {
            public List<RENNOTIA.Model.MCrownCommonKey> extraideas;
            public List<RENNOTIA.Model.MCrownCommonKey> shadows;
        }

        private struct CrownListAndShadowsStruct
        {
            public List<RENNOTIA.Model.MCrownList> extraideas;
            public List<RENNOTIA.Model.MCrownList> shadows;
        }

        /// <summary>
        /// Unlike the other three structs, this one pairs two different model types, MExtraidea for
        /// extraideas and MExtraShadowIdea for shadows.
        /// </summary>
        private struct ExtraIdeaAndShadowsStruct
        {
            public List<RENNOTIA.Model.MExtraidea> extraideas;
            public List<RENNOTIA.Model.MExtraShadowIdea> shadows;
        }

        private struct SuperCrownideaAndShadowsStruct
        {
            public List<RENNOTIA.Model.MSuperCrownidea> extraideas;
            public List<RENNOTIA.Model.MSuperCrownidea> shadows;
        }

        /// <summary>
        /// The delegate signature takes a type string and two int counts.
        /// </summary>
        public delegate void refreshLable(string type, int count, int count1);
    }
}
