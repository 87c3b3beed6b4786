/*
 * Reads the exported idea and keyword CSV files line by line and saves their rows into the local
 * SQLite store in batches. Each method maps the header row's column titles to slots in an index
 * array. For each data row it looks up the plan and group UUIDs in the caller's dictionaries,
 * skips rows whose plan or group is unknown or whose ID was already seen, and builds a model;
 * normal ideas and keywords get backup fields that mirror the loaded values. Ideas flagged as
 * modified-but-not-yet-effective go to a separate shadow list and take the UUID of the normal idea
 * with the same ID, through a dictionary that lives for the whole file. Whenever a batch fills,
 * the list is inserted, a progress event and the download callback are raised, and the list is
 * cleared; whatever remains is written after the last line, and keyword progress adds on to the
 * class's savedCpcCount so counts run on across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix;
using RENNOTIA.DalSqlite;
using RENNOTIA.Log;
using System.IO;
using RENNOTIA.Model.Common;
using RENNOTIA.Bll.ModelService;

namespace RENNOTIA.Bll
{
    public partial class BAccountDown
    {
        /// <summary>
        /// 解析创意CSV文件，批量保存创意到SQLiteDB
        /// </summary>
        /// <param name="aPath">csv文件目录</param>
        /// <param name="aEncoding">菜单文件编码格式</param>
        /// <param name="DicPlans">计划编号，计划UUID</param>
        /// <param name="DicGroups">分组编号，分组UUID</param>
        /// <param name="batchCount">每批数据量</param>
        private int[] GetIdeas(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int batchCount)
        {
            // Running counts of accepted idea rows and shadow rows. They drive batch flushing and
            // are returned as the two elements of the result array.
            int CountIdea = 0;
            int CountShadow = 0;

            // The reader is disposed when this block ends, after the final inserts and events
            // below have run.
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                ReadCSV csv = new ReadCSV();
                // IDs already accepted as normal ideas. A repeated ID later in the file is
                // skipped, which also keeps dicIdeaUuids.Add from meeting a duplicate key.
                HashSet<long> hashIdeas = new HashSet<long>();
                // A separate duplicate set for shadow rows, so one idea ID can be accepted once as
                // a normal idea and once as a shadow.
                HashSet<long> hashShadowIdeas = new HashSet<long>();
                // Maps each accepted idea ID to its newly generated UUID for the whole file. It is
                // never cleared between batches, so a shadow can be linked to an idea that was
                // saved in any earlier batch.
                Dictionary<long, string> dicIdeaUuids = new Dictionary<long, string>();
                List<MIdea> lstIdeas = new List<MIdea>();
                List<MShadowIdea> lstShadowIdeas = new List<MShadowIdea>();
                // One result object is reused for every progress event; its State and
                // CurrentNumber are overwritten before each raise.
                InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();

                // The first non-empty parsed line is taken as the header, and every later line is
                // data.
                bool firstLine = true;
                // One slot for each Column_AdPkgAd member up to 创意偏好, holding the CSV field index
                // of that column. A slot whose header title never appears keeps the default 0.
                int[] col = new int[(int)Column_AdPkgAd.创意偏好 + 1];
                string tempLine = string.Empty;
                string[] arrLine = null;
                int lineSize = 0;

                while (true)
                {
                    tempLine = sr.ReadLine();
                    if (tempLine == null) break;
                    arrLine = csv.GetReadLine(tempLine);
                    // Lines that parse to nothing are skipped without clearing firstLine, so blank
                    // leading lines never become the header.
                    if (arrLine == null || arrLine.Length == 0) continue;
                    if (firstLine)
                    {
                        // Header titles must match exactly. Unrecognised titles are ignored, and
                        // if a title repeats, the index of its last occurrence wins.
                        for (int i = 0; i < arrLine.Length; i++)
                        {
                            switch (arrLine[i])
                            {
                                case "推广计划ID": col[(int)Column_AdPkgAd.计划ID] = i; break;
                                case "推广组ID": col[(int)Column_AdPkgAd.分组ID] = i; break;
                                case "创意ID": col[(int)Column_AdPkgAd.创意ID] = i; break;
                                case "加密创意ID": col[(int)Column_AdPkgAd.创意UUID] = i; break;
                                case "创意标题": col[(int)Column_AdPkgAd.标题] = i; break;
                                case "创意描述第一行": col[(int)Column_AdPkgAd.描述一] = i; break;
                                case "创意描述第二行": col[(int)Column_AdPkgAd.描述二] = i; break;
                                case "访问URL": col[(int)Column_AdPkgAd.访问URL] = i; break;
                                case "显示URL": col[(int)Column_AdPkgAd.显示URL] = i; break;
                                case "创意移动访问URL": col[(int)Column_AdPkgAd.移动访问地址] = i; break;
                                case "创意移动显示URL": col[(int)Column_AdPkgAd.移动显示地址] = i; break;
                                case "暂停/取消暂停创意": col[(int)Column_AdPkgAd.创意状态] = i; break;
                                case "创意状态": col[(int)Column_AdPkgAd.产品状态] = i; break;
                                case "是否为修改未生效物料": col[(int)Column_AdPkgAd.修改未生效] = i; break;
                                case "创意审核不通过原因": col[(int)Column_AdPkgAd.审核不通过] = i; break;
                                case "创意质量": col[(int)Column_AdPkgAd.创意质量] = i; break;
                                case "创意偏好": col[(int)Column_AdPkgAd.创意偏好] = i; break;
                                default: break;
                            }
                        }
                        firstLine = false;
                    }
                    else
                    {
                        MIdea aIdea = new MIdea();
                        try
                        {
                            // Each field read below is guarded by comparing this field count with
                            // the column's enum position before the row is indexed through col.
                            lineSize = arrLine.Length;
                            MShadowIdea aShadowIdea = new MShadowIdea();
                            // Read first because it picks the branch: a value MyConvert.ToBool
                            // treats as true makes the row a shadow idea, and anything else a
                            // normal idea.
                            bool isModifyUnValid = false;
                            if (lineSize > (int)Column_AdPkgAd.修改未生效)
                            {
                                isModifyUnValid = MyConvert.ToBool(arrLine[col[(int)Column_AdPkgAd.修改未生效]]);
                            }
                            if (lineSize > (int)Column_AdPkgAd.审核不通过)
                            {
                                // Set on aIdea before the branch is chosen, so it is filled even
                                // for rows that end up as shadows.
                                aIdea.AuditFailedReason = MyConvert.ToString(arrLine[col[(int)Column_AdPkgAd.审核不通过]]);
                            }

                            // Normal idea path: the row becomes an MIdea with fresh timestamps,
                            // Normal tags and IsNew 0.
                            if (isModifyUnValid == false)//非修改未生效的
                            {
                                aIdea.CreateTime = DateTime.Now;
                                aIdea.UpdateTime = DateTime.Now;
                                aIdea.Tag = OnlineType.Normal;
                                aIdea.TagBackup = aIdea.Tag;
                                aIdea.LocalState = ErrorCode.Normal;
                                aIdea.IsNew = 0;

                                if (lineSize > (int)Column_AdPkgAd.计划ID)
                                {
                                    // The plan ID text is converted with MyConvert.ToLong, and the
                                    // stored UUID is the one the caller mapped to that ID.
                                    long aID = MyConvert.ToLong(arrLine[col[(int)Column_AdPkgAd.计划ID]]);
                                    string aUUId = string.Empty;
                                    // A row whose plan ID is not in DicPlans is dropped; continue
                                    // leaves the try block for the next line, so nothing is added
                                    // or counted.
                                    if (DicPlans.TryGetValue(aID, out aUUId))
                                    {
                                        aIdea.CpcPlanId = aID;
                                        aIdea.Planuuid = aUUId;
                                    }
                                    else
                                        continue;//如果没有对应关系，不保存该数据
                                }
                                if (lineSize > (int)Column_AdPkgAd.分组ID)
                                {
                                    long aID = MyConvert.ToLong(arrLine[col[(int)Column_AdPkgAd.分组ID]]);
                                    string aUUId = string.Empty;
                                    // The same rule applies to the group: an unknown group ID
                                    // drops the row.
                                    if (DicGroups.TryGetValue(aID, out aUUId))
                                    {
                                        aIdea.GroupID = aID;
                                        aIdea.Groupuuid = aUUId;
                                    }
                                    else
                                        continue;//如果没有对应关系，不保存该数据
                                }

                                if (lineSize > (int)Column_AdPkgAd.创意ID)
                                {
                                    aIdea.IdeaID = MyConvert.ToLong(arrLine[col[(int)Column_AdPkgAd.创意ID]]);
                                    // The duplicate check comes before the UUID request, so a
                                    // skipped duplicate consumes no new UUID.
                                    if (hashIdeas.Contains(aIdea.IdeaID)) continue;
                                    // The UUID comes from BIdea.NewUUID for aDBKey. It is the
                                    // value later copied onto shadow rows that share this idea ID.
                                    aIdea.Ideauuid = BIdea.NewUUID(aDBKey);
                                }
                                if (lineSize > (int)Column_AdPkgAd.标题)
                                {
                                    aIdea.Title = arrLine[col[(int)Column_AdPkgAd.标题]];
                                    // The backup copy and Normal tag record the value as
                                    // downloaded; the other editable fields below keep the same
                                    // baseline.
                                    aIdea.TitleBackup = aIdea.Title;
                                    aIdea.TitleTag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.描述一)
                                {
                                    aIdea.Description1 = arrLine[col[(int)Column_AdPkgAd.描述一]];
                                    aIdea.Description1Backup = aIdea.Description1;
                                    aIdea.Description1Tag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.描述二)
                                {
                                    aIdea.Description2 = arrLine[col[(int)Column_AdPkgAd.描述二]];
                                    aIdea.Description2Backup = aIdea.Description2;
                                    aIdea.Description2Tag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.访问URL)
                                {
                                    aIdea.VisitUrl = arrLine[col[(int)Column_AdPkgAd.访问URL]];
                                    aIdea.VisitUrlBackup = aIdea.VisitUrl;
                                    aIdea.VisitUrlTag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.显示URL)
                                {
                                    aIdea.ShowUrl = arrLine[col[(int)Column_AdPkgAd.显示URL]];
                                    if (MyValidata.StrLength(aIdea.ShowUrl) > 36)
                                    {
                                        if (aIdea.ShowUrl.StartsWith("http://"))
                                        {
                                            aIdea.ShowUrl = aIdea.ShowUrl.Substring(7);
                                        }
                                        if (aIdea.ShowUrl.StartsWith("https://"))
                                        {
                                            aIdea.ShowUrl = aIdea.ShowUrl.Substring(8);
                                        }
                                    }

                                    aIdea.ShowUrlBackup = aIdea.ShowUrl;
                                    aIdea.ShowUrlTag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.移动访问地址)
                                {
                                    aIdea.MobileVisitUrl = arrLine[col[(int)Column_AdPkgAd.移动访问地址]];
                                    aIdea.MobileVisitUrlBackup = aIdea.MobileVisitUrl;
                                    aIdea.MobileVisitUrlTag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.移动显示地址)
                                {
                                    aIdea.MobileShowUrl = arrLine[col[(int)Column_AdPkgAd.移动显示地址]];
                                    // The mobile display URL gets the same 36-length scheme
                                    // stripping as the desktop one.
                                    if (MyValidata.StrLength(aIdea.MobileShowUrl) > 36)
                                    {
                                        if (aIdea.MobileShowUrl.StartsWith("http://"))
                                        {
                                            aIdea.MobileShowUrl = aIdea.MobileShowUrl.Substring(7);
                                        }
                                        if (aIdea.MobileShowUrl.StartsWith("https://"))
                                        {
                                            aIdea.MobileShowUrl = aIdea.MobileShowUrl.Substring(8);
                                        }
                                    }

                                    aIdea.MobileShowUrlBackup = aIdea.MobileShowUrl;
                                    aIdea.MobileShowUrlTag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.创意状态)
                                {
                                    aIdea.Pause = MyConvert.ToBool(arrLine[col[(int)Column_AdPkgAd.创意状态]]);
                                    aIdea.PauseBackup = aIdea.Pause;
                                    aIdea.PauseTag = ColumnState.Normal;
                                }
                                if (lineSize > (int)Column_AdPkgAd.产品状态)
                                {
                                    // The status column holds a number that is cast straight to
                                    // StatusAll; C# enum casts accept any int.
                                    aIdea.Status = (StatusAll)MyConvert.ToInt(arrLine[col[(int)Column_AdPkgAd.产品状态]]);
                                }
                                if (lineSize > (int)Column_AdPkgAd.创意质量)
                                {
                                    aIdea.Quality = MyConvert.ToLong(arrLine[col[(int)Column_AdPkgAd.创意质量]]);
                                }
                                if (lineSize > (int)Column_AdPkgAd.创意偏好)
                                {
                                    // An empty preference cell becomes Average and is not
                                    // converted.
                                    if (string.IsNullOrEmpty(arrLine[col[(int)Column_AdPkgAd.创意偏好]]))
                                    {
                                        aIdea.Preference = IdeaPreferenceType.Average;
                                    }
                                    else
                                    {
                                        // A non-empty preference is converted to int and cast to
                                        // IdeaPreferenceType.
                                        aIdea.Preference = (IdeaPreferenceType)MyConvert.ToInt(arrLine[col[(int)Column_AdPkgAd.创意偏好]]);
                                    }
                                    aIdea.PreferenceBackup = aIdea.Preference;
                                }
                                // RepeatTag is derived from the group UUID and the idea's title,
                                // descriptions and URLs, so it has to be computed after all of
                                // them are filled.
                                aIdea.RepeatTag = IdeaValue.GetIdeaRepeatTag(aIdea.Groupuuid, aIdea.Title,
                                    aIdea.Description1, aIdea.Description2, aIdea.ShowUrl, aIdea.VisitUrl);

                                // The ID goes into all three collections only after every field
                                // has been set. An exception earlier in the row leaves the ID
                                // unrecorded, so a later row with the same ID can still be
                                // accepted.
                                hashIdeas.Add(aIdea.IdeaID);
                                lstIdeas.Add(aIdea);
                                dicIdeaUuids.Add(aIdea.IdeaID, aIdea.Ideauuid);
                                // The pre-increment counts the current row, so with batchCount 100
                                // the 100th, 200th and later multiples trigger a flush. A
                                // batchCount of 0 makes the modulo throw inside the try; that is
                                // logged, and the idea, already listed, waits for the final
                                // insert.
                                if (++CountIdea % batchCount == 0)
                                {
                                    // Ideas are inserted before the progress event, so listeners
                                    // receive a count that is already stored.
                                    BIdea.Insert(aDBKey, lstIdeas, null);

                                    #region 事件触发
                                    result.State = MyAsyncCallbackModel.StateType.Doing;
                                    result.CurrentNumber = CountIdea;
                                    this.InsertAsyncCallbackIdea(new MyAsyncResult(result));
                                    #endregion

                                    // Only the list is cleared. hashIdeas and dicIdeaUuids are
                                    // kept, so duplicate checks and shadow links still work across
                                    // batches.
                                    lstIdeas.Clear();
                                    // The download progress callback receives CountIdea, the same
                                    // number the event just reported.
                                    AsyncDownCallbackMethod(null, EnumState.Doing, EnumProgressType.Download_CsvIdeaGetAndSave, CountIdea);
                                }
                            }
                            else//修改未生效的
                            {
                                // Shadow path: no backup values or field tags are set and no UUID
                                // is generated. The row keeps the idea ID and later takes its UUID
                                // from the matching normal idea.
                                aShadowIdea.CreateTime = DateTime.Now;
                                aShadowIdea.UpdateTime = DateTime.Now;
                                aShadowIdea.Tag = OnlineType.Normal;
                                aShadowIdea.LocalState = ErrorCode.Normal;
                                aShadowIdea.IsNew = 0;

                                #region 填充数据
                                if (lineSize > (int)Column_AdPkgAd.计划ID)
                                {
                                    long aID = MyConvert.ToLong(arrLine[col[(int)Column_AdPkgAd.计划ID]]);
                                    string aUUId = string.Empty;
                                    // Plan and group lookups drop unknown IDs exactly as on the
                                    // normal path.
                                    if (DicPlans.TryGetValue(aID, out aUUId))
                                    {
                                        aShadowIdea.CpcPlanId = aID;
                                        aShadowIdea.Planuuid = aUUId;
                                    }
                                    else
                                        continue;//如果没有对应关系，不保存该数据
                                }
                                if (lineSize > (int)Column_AdPkgAd.分组ID)
                                {
                                    long aID = MyConvert.ToLong(arrLine[col[(int)Column_AdPkgAd.分组ID]]);
                                    string aUUId = string.Empty;
                                    if (DicGroups.TryGetValue(aID, out aUUId))
                                    {
                                        aShadowIdea.GroupID = aID;
                                        aShadowIdea.Groupuuid = aUUId;
                                    }
                                    else
                                        continue;//如果没有对应关系，不保存该数据
                                }

                                if (lineSize > (int)Column_AdPkgAd.创意ID)
                                {
                                    aShadowIdea.IdeaID = MyConvert.ToLong(arrLine[col[(int)Column_AdPkgAd.创意ID]]);
                                    // Duplicates are checked only against earlier shadow IDs.
                                    if (hashShadowIdeas.Contains(aShadowIdea.IdeaID)) continue;
                                }
                                if (lineSize > (int)Column_AdPkgAd.标题)
                                {
                                    aShadowIdea.Title = arrLine[col[(int)Column_AdPkgAd.标题]];
                                }
                                if (lineSize > (int)Column_AdPkgAd.描述一)
                                {
                                    aShadowIdea.Description1 = arrLine[col[(int)Column_AdPkgAd.描述一]];
                                }
                                if (lineSize > (int)Column_AdPkgAd.描述二)
                                {
                                    aShadowIdea.Description2 = arrLine[col[(int)Column_AdPkgAd.描述二]];
                                }
                                if (lineSize > (int)Column_AdPkgAd.访问URL)
                                {
                                    aShadowIdea.VisitUrl = arrLine[col[(int)Column_AdPkgAd.访问URL]];
                                }
                                if (lineSize > (int)Column_AdPkgAd.显示URL)
                                {
                                    aShadowIdea.ShowUrl = arrLine[col[(int)Column_AdPkgAd.显示URL]];
                                    if (MyValidata.StrLength(aShadowIdea.ShowUrl) > 36)
                                    {
                                        if (aShadowIdea.ShowUrl.StartsWith("http://"))
                                        {
                                            aShadowIdea.ShowUrl = aShadowIdea.ShowUrl.Substring(7);
                                        }
                                        if (aShadowIdea.ShowUrl.StartsWith("https://"))
                                        {
                                            aShadowIdea.ShowUrl = aShadowIdea.ShowUrl.Substring(8);
                                        }
                                    }
                                }
                                if (lineSize > (int)Column_AdPkgAd.移动访问地址)
                                {
                                    aShadowIdea.MobileVisitUrl = arrLine[col[(int)Column_AdPkgAd.移动访问地址]];
                                }
                                if (lineSize > (int)Column_AdPkgAd.移动显示地址)
                                {
                                    aShadowIdea.MobileShowUrl = arrLine[col[(int)Column_AdPkgAd.移动显示地址]];
                                    if (MyValidata.StrLength(aShadowIdea.MobileShowUrl) > 36)
                                    {
                                        if (aShadowIdea.MobileShowUrl.StartsWith("http://"))
                                        {
                                            aShadowIdea.MobileShowUrl = aShadowIdea.MobileShowUrl.Substring(7);
                                        }
                                        if (aShadowIdea.MobileShowUrl.StartsWith("https://"))
                                        {
                                            aShadowIdea.MobileShowUrl = aShadowIdea.MobileShowUrl.Substring(8);
                                        }
                                    }
                                }
                                if (lineSize > (int)Column_AdPkgAd.创意状态)
                                {
                                    aShadowIdea.Pause = MyConvert.ToBool(arrLine[col[(int)Column_AdPkgAd.创意状态]]);
                                }
                                if (lineSize > (int)Column_AdPkgAd.产品状态)
                                {
                                    aShadowIdea.Status = (StatusAll)MyConvert.ToInt(arrLine[col[(int)Column_AdPkgAd.产品状态]]);
                                }
                                if (lineSize > (int)Column_AdPkgAd.创意偏好)
                                {
                                    if (string.IsNullOrEmpty(arrLine[col[(int)Column_AdPkgAd.创意偏好]]))
                                    {
                                        aShadowIdea.Preference = IdeaPreferenceType.Average;
                                    }
                                    else
                                    {
                                        aShadowIdea.Preference = (IdeaPreferenceType)MyConvert.ToInt(arrLine[col[(int)Column_AdPkgAd.创意偏好]]);
                                    }
                                }
                                #endregion

                                hashShadowIdeas.Add(aShadowIdea.IdeaID);
                                lstShadowIdeas.Add(aShadowIdea);
                                // CountShadow counts every accepted shadow, including ones still
                                // pending. A flush therefore happens every batchCount accepted
                                // shadows, not every batchCount stored ones.
                                if (++CountShadow % batchCount == 0)
                                {
                                    //使用创意表的轮换ID
                                    // A shadow read before its idea waits for a later flush.
                                    List<MShadowIdea> linkedShadows = new List<MShadowIdea>();
                                    List<MShadowIdea> pendingShadows = new List<MShadowIdea>();
                                    // Splits the buffered shadows. Those whose idea ID is in
                                    // dicIdeaUuids get that UUID and are saved now; the rest stay
                                    // buffered. For example, with batchCount 50, if 10 of the 50
                                    // point to ideas not yet read, 40 are saved and 10 carried
                                    // over, so the next flush handles 60.
                                    foreach (MShadowIdea shadowIdea in lstShadowIdeas)
                                    {
                                        if (dicIdeaUuids.ContainsKey(shadowIdea.IdeaID))
                                        {
                                            shadowIdea.Ideauuid = dicIdeaUuids[shadowIdea.IdeaID];                                            
                                            linkedShadows.Add(shadowIdea);
                                        }
                                        else
                                        {
                                            pendingShadows.Add(shadowIdea);
                                        }
                                    }

                                    // Only the linked shadows are written in this flush.
                                    BShadowIdea.InsertAndUpdate(aDBKey, linkedShadows, null);
                                    lstShadowIdeas.Clear();
                                    // Pending shadows go back into the cleared list, so they are
                                    // tried again at the next flush or the final pass.
                                    lstShadowIdeas.AddRange(pendingShadows);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any parse, conversion or insert failure is logged, and reading goes
                            // on with the next line.
                            MyLog.Bll.Print.Error("Parse Idea Errors: ", ex);
                        }
                    }
                }

                // After the last line the remaining ideas are written. The insert is called even
                // when the list is empty, for example when the count was an exact multiple of
                // batchCount.
                AsyncDownCallbackMethod(null, EnumState.Doing, EnumProgressType.Download_CsvIdeaGetAndSave, CountIdea);
                BIdea.Insert(aDBKey, lstIdeas, null);
                #region 事件触发
                // This event still reports Doing; Succ is raised only after the shadows are
                // written.
                result.State = MyAsyncCallbackModel.StateType.Doing;
                result.CurrentNumber = CountIdea;
                this.InsertAsyncCallbackIdea(new MyAsyncResult(result));
                #endregion
                lstIdeas.Clear();

                //使用创意表的轮换ID
                foreach (MShadowIdea shadowIdea in lstShadowIdeas)
                {
                    // dicIdeaUuids now holds every idea accepted from the file, so any shadow
                    // whose idea appeared anywhere gets linked. Shadows with no such idea are
                    // still written, with Ideauuid left unchanged.
                    if (dicIdeaUuids.ContainsKey(shadowIdea.IdeaID))
                    {
                        shadowIdea.Ideauuid = dicIdeaUuids[shadowIdea.IdeaID];
                    }
                }
                BShadowIdea.InsertAndUpdate(aDBKey, lstShadowIdeas, null);
                #region 事件触发
                // The Succ event reports CountIdea, the number of normal ideas; the shadow count
                // is not part of the event.
                result.State = MyAsyncCallbackModel.StateType.Succ;
                result.CurrentNumber = CountIdea;
                this.InsertAsyncCallbackIdea(new MyAsyncResult(result));
                #endregion
                lstShadowIdeas.Clear();
                
                lstShadowIdeas = null;
                lstIdeas.Clear();
                lstIdeas = null;
                hashIdeas.Clear();
                hashIdeas = null;
                dicIdeaUuids.Clear();
                dicIdeaUuids = null;
                col = null;
                arrLine = null;                
            }
            // Index 0 is the idea count and index 1 the shadow count. Both count accepted rows,
            // including any whose insert later failed.
            int[] retVal = new int[2];
            retVal[0] = CountIdea;
            retVal[1] = CountShadow;
            return retVal;
        }

        /// <summary>
        /// 解析关键词CSV文件，批量保存关键词到SQLiteDB
        /// </summary>
        /// <param name="aPath">csv文件目录</param>
        /// <param name="aEncoding">菜单文件编码格式</param>
        /// <param name="DicPlans">计划编号，计划UUID</param>
        /// <param name="DicGroups">分组编号，分组UUID</param>
        /// <param name="batchCount">每批数据量</param>
        private int GetKeywords(DBKey adbKey, string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int batchCount)
        {
            // The number of keywords accepted from this file. It is returned, and added to
            // savedCpcCount at the end.
            int CountCpc = 0;

            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                ReadCSV csv = new ReadCSV();
                List<MKeyWord> lstKeywords = new List<MKeyWord>();
                HashSet<long> hashKeywords = new HashSet<long>();
                InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();

                bool firstLine = true;
                // The index array is sized up to Column_Cpc.审核不通过 and filled from the header in
                // the same way as in the idea reader.
                int[] col = new int[(int)Column_Cpc.审核不通过 + 1];
                string tempLine = string.Empty;
                string[] arrLine = null;
                int lineSize = 0;

                while (true)
                {
                    tempLine = sr.ReadLine();
                    if (tempLine == null) break;
                    arrLine = csv.GetReadLine(tempLine);
                    // Only a null parse result is skipped here; an empty array still goes through
                    // the header or data logic.
                    if (arrLine == null) continue;
                    if (firstLine)
                    {
                        for (int i = 0; i < arrLine.Length; i++)
                        {
                            // Header titles are matched exactly; unknown titles are ignored, and a
                            // repeated title keeps its last index.
                            switch (arrLine[i])
                            {
                                case "推广计划ID": col[(int)Column_Cpc.计划ID] = i; break;
                                case "推广组ID": col[(int)Column_Cpc.分组ID] = i; break;
                                case "关键词ID": col[(int)Column_Cpc.关键词ID] = i; break;
                                case "关键词": col[(int)Column_Cpc.关键词] = i; break;
                                case "关键词出价": col[(int)Column_Cpc.出价] = i; break;
                                case "访问URL": col[(int)Column_Cpc.访问URL] = i; break;
                                case "关键词移动访问URL": col[(int)Column_Cpc.移动访问URL] = i; break;
                                case "匹配方式": col[(int)Column_Cpc.匹配方式] = i; break;
                                case "暂停/取消暂停关键词": col[(int)Column_Cpc.关键词状态] = i; break;
                                case "关键词状态": col[(int)Column_Cpc.产品状态] = i; break;
                                case "关键词质量度": col[(int)Column_Cpc.关键词质量] = i; break;
                                case "是否为修改未生效物料": col[(int)Column_Cpc.修改未生效] = i; break;
                                case "能否展现": col[(int)Column_Cpc.能否展现] = i; break;
                                case "是否使用组出价": col[(int)Column_Cpc.是否使用组出价] = i; break;
                                case "关键词移动质量度": col[(int)Column_Cpc.关键词移动质量] = i; break;
                                case "关键词不能展示原因": col[(int)Column_Cpc.能否展现不通过] = i; break;
                                case "审核不通过原因": col[(int)Column_Cpc.审核不通过] = i; break;
                                default: break;
                            }
                        }
                        firstLine = false;
                    }
                    else
                    {
                        try
                        {
                            MKeyWord aKeyword = new MKeyWord();
                            aKeyword.CreateTime = DateTime.Now;
                            aKeyword.UpdateTime = DateTime.Now;
                            aKeyword.Tag = OnlineType.Normal;
                            aKeyword.TagBackup = aKeyword.Tag;
                            aKeyword.LocalState = ErrorCode.Normal;
                            aKeyword.IsNew = 0;

                            // The field count is captured for each row and used by the column
                            // guards below.
                            lineSize = arrLine.Length;
                            if (lineSize > (int)Column_Cpc.计划ID)
                            {
                                long aID = MyConvert.ToLong(arrLine[col[(int)Column_Cpc.计划ID]]);
                                string aUUId = string.Empty;
                                // Plan and group lookups drop rows with unknown IDs, exactly as in
                                // the idea reader.
                                if (DicPlans.TryGetValue(aID, out aUUId))
                                {
                                    aKeyword.CpcPlanId = aID;
                                    aKeyword.Planuuid = aUUId;
                                }
                                else
                                    continue;//如果没有对应关系，不保存该数据
                            }
                            if (lineSize > (int)Column_Cpc.分组ID)
                            {
                                long aID = MyConvert.ToLong(arrLine[col[(int)Column_Cpc.分组ID]]);
                                string aUUId = string.Empty;
                                if (DicGroups.TryGetValue(aID, out aUUId))
                                {
                                    aKeyword.GroupID = aID;
                                    aKeyword.Groupuuid = aUUId;
                                }
                                else
                                    continue;//如果没有对应关系，不保存该数据
                            }
                            if (lineSize > (int)Column_Cpc.关键词ID)
                            {
                                aKeyword.CpcId = MyConvert.ToLong(arrLine[col[(int)Column_Cpc.关键词ID]]);
                                // Duplicate keyword IDs are skipped before a new UUID is
                                // requested.
                                if (hashKeywords.Contains(aKeyword.CpcId)) continue;
                                // The value from BKeyWord.NewUuid is converted with
                                // MyConvert.ToInt before it is stored.
                                aKeyword.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDBKey));
                            }
                            if (lineSize > (int)Column_Cpc.关键词)
                            {
                                aKeyword.Cpc = arrLine[col[(int)Column_Cpc.关键词]];
                            }
                            if (lineSize > (int)Column_Cpc.出价)
                            {
                                // The bid is parsed as a double; its backup and Normal tag record
                                // the downloaded price.
                                aKeyword.Price = MyConvert.ToDouble(arrLine[col[(int)Column_Cpc.出价]]);
                                aKeyword.PriceBackup = aKeyword.Price;
                                aKeyword.PriceTag = ColumnState.Normal;
                            }
                            if (lineSize > (int)Column_Cpc.访问URL)
                            {
                                aKeyword.VisitUrl = arrLine[col[(int)Column_Cpc.访问URL]];
                                aKeyword.VisitUrlBackup = aKeyword.VisitUrl;
                                aKeyword.VisitUrlTag = ColumnState.Normal;
                            }
                            if (lineSize > (int)Column_Cpc.移动访问URL)
                            {
                                aKeyword.MobileVisitUrl = arrLine[col[(int)Column_Cpc.移动访问URL]];
                                aKeyword.MobileVisitUrlBackup = aKeyword.MobileVisitUrl;
                                aKeyword.MobileVisitUrlTag = ColumnState.Normal;
                            }
                            if (lineSize > (int)Column_Cpc.匹配方式)
                            {
                                // The match type number is cast directly to MatchType.
                                aKeyword.MatchType = (MatchType)MyConvert.ToInt(arrLine[col[(int)Column_Cpc.匹配方式]]);
                                aKeyword.MatchTypeBackup = aKeyword.MatchType;
                                aKeyword.MatchTypeTag = ColumnState.Normal;
                            }
                            if (lineSize > (int)Column_Cpc.关键词状态)
                            {
                                aKeyword.Pause = MyConvert.ToBool(arrLine[col[(int)Column_Cpc.关键词状态]]);
                                aKeyword.PauseBackup = aKeyword.Pause;
                                aKeyword.PauseTag = ColumnState.Normal;
                            }
                            if (lineSize > (int)Column_Cpc.产品状态)
                            {
                                aKeyword.Status = (StatusAll)MyConvert.ToInt(arrLine[col[(int)Column_Cpc.产品状态]]);
                            }
                            if (lineSize > (int)Column_Cpc.关键词质量)
                            {
                                // Quality text is converted with MyTools.MyToDouble and then
                                // mapped by KeywordValue.GetKeyWordQuality; mobile quality below
                                // uses the same mapping.
                                aKeyword.CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(arrLine[col[(int)Column_Cpc.关键词质量]]));
                            }
                            if (lineSize > (int)Column_Cpc.能否展现)
                            {
                                aKeyword.IsShow = MyConvert.ToLong(arrLine[col[(int)Column_Cpc.能否展现]]);
                            }
                            if (lineSize > (int)Column_Cpc.是否使用组出价)
                            {
                                // The cell is parsed as an integer and any nonzero value becomes
                                // true: "1" gives true and "0" gives false.
                                aKeyword.IsGroupPrice = Convert.ToBoolean(MyTools.MyToInt32(arrLine[col[(int)Column_Cpc.是否使用组出价]]));
                                aKeyword.IsGroupPriceBackup = aKeyword.IsGroupPrice;
                                aKeyword.IsGroupPriceTag = ColumnState.Normal;
                            }
                            if (lineSize > (int)Column_Cpc.关键词移动质量)
                            {
                                aKeyword.CpcMobileQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(arrLine[col[(int)Column_Cpc.关键词移动质量]]));
                            }
                            if (lineSize > (int)Column_Cpc.能否展现不通过)
                            {
                                aKeyword.NotShowReason = arrLine[col[(int)Column_Cpc.能否展现不通过]];
                            }
                            if (lineSize > (int)Column_Cpc.审核不通过)
                            {
                                aKeyword.AuditFailedReason = arrLine[col[(int)Column_Cpc.审核不通过]];
                            }
                            // The repeat tag is built from the group UUID and the keyword text,
                            // after both are set.
                            aKeyword.RepeatTag = KeywordValue.GetKeywordRepeatTag(aKeyword.Groupuuid, aKeyword.Cpc);
                            lstKeywords.Add(aKeyword);
                            // Added to the duplicate set only after the keyword is fully built, so
                            // a row that threw earlier does not block a later row with the same
                            // ID.
                            hashKeywords.Add(aKeyword.CpcId);
                            // Same batch rule as for ideas: every batchCount-th accepted keyword
                            // triggers an insert, and a zero batchCount throws inside the try.
                            if (++CountCpc % batchCount == 0)
                            {
                                BKeyWord.Insert(adbKey, lstKeywords, null);

                                #region 事件触发
                                result.State = MyAsyncCallbackModel.StateType.Doing;
                                // The event count runs on from keywords saved by earlier calls. If
                                // savedCpcCount is 5000 and batchCount is 100, this file's flushes
                                // report 5100, 5200 and so on, while AsyncDownCallbackMethod below
                                // receives only this file's count.
                                result.CurrentNumber = savedCpcCount + CountCpc;
                                this.InsertAsyncCallbackKeyword(new MyAsyncResult(result));
                                #endregion

                                lstKeywords.Clear();
                                AsyncDownCallbackMethod(null, EnumState.Doing, EnumProgressType.Download_CsvKeywordGetAndSave, CountCpc);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The failing row is logged and reading continues with the next line.
                            MyLog.Bll.Print.Error("Parse Keyword Errors: ", ex);
                        }
                    }
                }
                // After the last line the remaining keywords are inserted, even if the list is
                // empty.
                AsyncDownCallbackMethod(null, EnumState.Doing, EnumProgressType.Download_CsvKeywordGetAndSave, CountCpc);
                BKeyWord.Insert(adbKey, lstKeywords, null);
                #region 事件触发
                result.State = MyAsyncCallbackModel.StateType.Succ;
                // savedCpcCount grows only here, once per call, so the Succ event reports the
                // running total across keyword files: 5000 before and 230 now gives 5230.
                savedCpcCount += CountCpc;
                result.CurrentNumber = savedCpcCount;
                this.InsertAsyncCallbackKeyword(new MyAsyncResult(result));
                #endregion
                lstKeywords.Clear();
            }
            // Only this file's count is returned, not the running total.
            return CountCpc;
        }
    }
}
