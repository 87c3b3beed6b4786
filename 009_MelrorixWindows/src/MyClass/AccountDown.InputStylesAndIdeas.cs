/*
 * Reads CSV files row by row and writes input-stream styles, their bindings to plans and groups,
 * and ideas with their shadow copies into the account's local database in batches. Each reader
 * takes the first row with cells as the header and records where each known header sits in a slot
 * array. It then builds one model per data row, resolving plan, group or style uuids from numeric
 * IDs, and flushes every batchCount rows through the matching Insert call while Refreshlabel
 * reports progress. SaveInputStyle and GetInputStyleBind share the isInputDown flag: the binding
 * reader blocks until the style save has run, whether it succeeded or failed. Row errors are
 * logged and rethrown, and the public Save methods turn any failure into one of two user-facing
 * messages.
 */
using Melrorix.MyControl;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {
        #region getArray and Save
        /// <summary>
        /// Parses the style-binding CSV at model.csvPath and returns the number of data rows read,
        /// inserting them in batches of batchCount. Each row becomes a binding whose BindId copies
        /// the style ID and whose Binduuid is freshly generated. Plan, group and style uuids are
        /// looked up from their IDs. If isInputDown is never set, this call never returns, because
        /// it waits on that flag before opening the file.
        /// </summary>
        private int GetInputStyleBind(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            Stopwatch wath = new Stopwatch();
            wath.Start();
            int cnt = 0;
            while (!isInputDown)
            {
                // The sleep loop is the only synchronization with SaveInputStyle. It checks the
                // flag every half second, so the binding parse can start up to 500 ms after the
                // style save ends.
                System.Threading.Thread.Sleep(500);
            }
            using (StreamReader streamReader = new StreamReader(model.csvPath, aEncoding))
            {
                List<MInputStyleBind> list = new List<MInputStyleBind>();
                bool flag = true;
                // Slot order: 0 plan ID, 1 group ID, 2 style ID, 3 encrypted style ID, 4 pause. A
                // slot whose header is not found keeps its default 0, so that field is read from
                // the first column.
                int[] indexArray = new int[5];//索引数组
                string line = "";//行数据测试  
                string[] cells = null;
                while (streamReader.EndOfStream == false)
                {
                    line = streamReader.ReadLine(); //读取当前文件的行  
                    // Each physical line is split by ReadCSVBase.GetReadLine. A row for which it
                    // returns null or no cells is skipped before the header check, so such a row
                    // is never taken as the header.
                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0)
                        continue;
                    // The first row with cells is the header: its positions fill indexArray and
                    // the row itself produces no model. The continue inside the switch moves on to
                    // the next header cell, not to the next line.
                    if (flag)
                    {
                        for (int i = 0; i < cells.Length; i++)
                        {
                            switch (cells[i])
                            {
                                case "推广计划ID":
                                    indexArray[0] = i;
                                    continue;
                                case "推广组ID":
                                    indexArray[1] = i;
                                    continue;
                                case "输入流样式ID":
                                    indexArray[2] = i;
                                    continue;
                                case "输入流样式加密ID":
                                    indexArray[3] = i;
                                    continue;
                                case "取消暂停/暂停":
                                    indexArray[4] = i;
                                    continue;
                                default:
                                    continue;
                            }
                        }
                        flag = false;
                        continue;
                    }
                    MInputStyleBind newMo = new MInputStyleBind();
                    try
                    {
                        // The len guards compare the row's cell count with the slot number, while
                        // the cell read is at indexArray[slot]. For example, a row with 3 cells
                        // sets plan, group and style but leaves pause unset, which needs len > 4.
                        int len = cells.Length;
                        newMo.Tag = OnlineType.NoChange;
                        if (len > 0)
                        {
                            // MyConvert.ToLong parses the plan ID cell, and GetPlanUUid then
                            // resolves that ID to a plan uuid using dbkey. The same pattern
                            // follows for the group.
                            newMo.PlanId = MyConvert.ToLong(cells[indexArray[0]]);
                            newMo.Planuuid = GetPlanUUid(newMo.PlanId, dbkey);
                        }

                        if (len > 1)
                        {
                            newMo.GroupId = MyConvert.ToLong(cells[indexArray[1]]);
                            newMo.Groupuuid = GetGroupUUid(newMo.GroupId, dbkey);
                        }

                        if (len > 2)
                        {
                            newMo.StyleId = MyConvert.ToLong(cells[indexArray[2]]);

                            newMo.BindId = newMo.StyleId;
                            // Binduuid is always new, while Styleuuid comes from GetInputUUid.
                            // GetInputStyle uses that same lookup for normal styles.
                            newMo.Binduuid = BInputStyleBind.NewUUID(dbkey);
                            newMo.Styleuuid = GetInputUUid(newMo.StyleId, dbkey);
                        }

                        if (len > 4)
                        {
                            // PauseBackup holds the value as read and PauseTag marks the column
                            // unchanged. This is the same value, backup and tag triple used for
                            // the titles, URLs and other tagged fields further down.
                            newMo.Pause = MyConvert.ToBool(cells[indexArray[4]]);
                            newMo.PauseBackup = newMo.Pause;
                            newMo.PauseTag = ColumnState.NoChange;
                        }
                        list.Add(newMo);
                        // Flush rule: with batchCount 5000, rows 5000 and 10000 each trigger an
                        // insert of 5000 models and a progress step of 5000. After 12,345 rows,
                        // the remaining 2,345 are written after the loop.
                        if (++cnt % batchCount == 0)
                        {
                            BInputStyleBind.Insert(dbkey, list);
                            Refreshlabel("inputStyleBind", batchCount, 0);
                            list.Clear();

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in a row stops the whole file: the exception is logged and
                        // rethrown. Batches already passed to Insert are not undone here.
                        MyLog.Bll.Print.Error("Parse InputStyle Errors: ", ex);
                        throw ex;
                    }


                }

                // Writes the final partial batch. When the row count is an exact multiple of
                // batchCount, this list is empty and the progress step below is 0.
                BInputStyleBind.Insert(dbkey, list);

                wath.Stop();
                Refreshlabel("inputStyleBind", cnt % batchCount, 0);
                list.Clear();
                list = null;
                indexArray = null;
                cells = null;
            }
            // cnt counts data rows only, never the header or skipped lines.
            return cnt;
        }

        /// <summary>
        /// Parses and stores input-stream styles when the CSV exists, then logs the normal and
        /// shadow counts with the elapsed time. In every outcome it sets isInputDown, so
        /// GetInputStyleBind, which spins on that flag, can proceed. A missing file is not an
        /// error: nothing is parsed, but the flag is still set.
        /// </summary>
        public void SaveInputStyle(SGmodel model, DBKey dbkey)
        {
            try
            {
                int[] WeeklycntArray = new int[2];
                Stopwatch wath = new Stopwatch();
                if (File.Exists(model.csvPath))
                {
                    wath.Reset();
                    wath.Start();
                    // Fixed batch size of 5000. Index 0 of the result is the normal style count
                    // and index 1 the shadow style count.
                    WeeklycntArray = GetInputStyle(model, dbkey, aEnCoding, 5000);
                    wath.Stop();
                    MyLog.TimeLog.Print.Info(String.Format("获取并插入高级样式信息：原{0}个, 影{1}个， {2} 毫秒", WeeklycntArray[0], WeeklycntArray[1], wath.ElapsedMilliseconds));
                }


                isInputDown = true;
            }
            catch (Exception ex)
            {
                // Setting the flag before rethrowing releases the waiting binding reader even when
                // the style parse failed.
                isInputDown = true;
                MyLog.DalSqlite.Print.Error("获取并插入高级样式信息异常:" + ex.Message);
                // The exception is replaced by one of two user messages. A message containing
                // "disk is full" maps to the disk-space text and anything else to the general
                // download failure. Only the original message text reaches the log.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                throw new Exception("下载物料失败，请稍后重试!");
            }

        }

        /// <summary>
        /// Parses the style CSV and splits rows into normal and shadow styles by the flag in slot
        /// 6, returning {normal count, shadow count}. Batching is driven by cntAll, so one batch
        /// may mix both kinds. As a side effect of parsing, pictures named in the file are copied
        /// from the CSV's directory into the account's local picture path.
        /// </summary>
        private int[] GetInputStyle(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            Stopwatch wath = new Stopwatch();
            wath.Start();
            int cnt = 0;
            int cntshadow = 0;
            int cntAll = 0;
            int[] cntArray = new int[2];
            // url is the CSV's directory, everything before the last backslash; for example
            // a\b\style.csv gives a\b. csvPath must contain a backslash, otherwise LastIndexOf
            // returns -1 and Substring throws.
            string url = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            using (StreamReader streamReader = new StreamReader(model.csvPath, aEncoding))
            {
                List<MInputStyle> list = new List<MInputStyle>();
                bool flag = true;
                // Slots: 0 style ID, 1 encrypted ID, 2 main title, 3 subtitle, 4 picture, 5
                // status, 6 shadow flag, 7 audit-failure reason.
                int[] indexArray = new int[8];//索引数组
                string line = "";//行数据测试  
                string[] cells = null;
                while (streamReader.EndOfStream == false)
                {
                    line = streamReader.ReadLine(); //读取当前文件的行  
                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0)
                        continue;
                    if (flag)
                    {
                        for (int i = 0; i < cells.Length; i++)
                        {
                            switch (cells[i])
                            {
                                case "输入流样式ID":
                                    indexArray[0] = i;
                                    continue;
                                case "输入流加密ID":
                                    indexArray[1] = i;
                                    continue;
                                case "主标题":
                                    indexArray[2] = i;
                                    continue;
                                case "副标题":
                                    indexArray[3] = i;
                                    continue;
                                case "图片":
                                    indexArray[4] = i;
                                    continue;
                                case "输入流样式状态":
                                    indexArray[5] = i;
                                    continue;
                                case "是否为修改未生效物料":
                                    indexArray[6] = i;
                                    continue;
                                case "审核不通过原因":
                                    indexArray[7] = i;
                                    continue;
                                default:
                                    continue;
                            }
                        }
                        flag = false;
                        continue;
                    }
                    MInputStyle newMo = new MInputStyle();
                    try
                    {
                        int len = cells.Length;
                        // The shadow flag is read first because it decides both which counter
                        // grows and how Styleuuid is obtained.
                        bool isshadow = false;
                        if (len > 6)
                        {
                            isshadow = MyConvert.ToBool(cells[indexArray[6]]);
                        }
                        if (len > 7)
                        {
                            newMo.AuditFailedReason = MyConvert.ToString(cells[indexArray[7]]);
                        }
                        newMo.CreateTime = DateTime.Now;
                        newMo.UpdateTime = DateTime.Now;
                        newMo.Tag = OnlineType.NoChange;
                        newMo.LocalState = ErrorCode.OK;
                        // IsShadow is stored as 1 or 0. Exactly one of cnt and cntshadow grows per
                        // row, so on a normal return they add up to cntAll.
                        newMo.IsShadow = isshadow ? 1 : 0;
                        if (isshadow)
                        {
                            cntshadow++;
                        }
                        else
                        {
                            cnt++;
                        }
                    if (len > 0)
                    {
                        newMo.StyleId = MyConvert.ToLong(cells[indexArray[0]]);
                        // A shadow style gets a fresh uuid from BInputStyle.NewUUID. A normal one
                        // takes the uuid that GetInputUUid returns for its style ID, the same
                        // lookup GetInputStyleBind performs.
                        newMo.Styleuuid = isshadow ? BInputStyle.NewUUID(dbkey) : GetInputUUid(newMo.StyleId, dbkey);
                    }
                        if (len > 2)
                        {
                            newMo.MainTitle = cells[indexArray[2]];
                            newMo.MainTitleBackup = newMo.MainTitle;
                            newMo.MainTitleTag = ColumnState.NoChange;
                        }

                        if (len > 3)
                        {
                            newMo.SubTitle = cells[indexArray[3]];
                            newMo.SubTitleBackup = newMo.SubTitle;
                            newMo.SubTitleTag = ColumnState.NoChange;
                        }

                        if (len > 5)
                        {
                            // Status is cast directly from the integer in the cell to StatusAll.
                            newMo.Status = (StatusAll)MyConvert.ToInt(cells[indexArray[5]]);
                        }

                        // This block runs after Styleuuid is set, so the picture model carries the
                        // style's uuid. An empty picture cell adds nothing to PicList.
                        if (len > 4)
                        {
                            MInputStylePic picMo = new MInputStylePic();
                            picMo.Styleuuid = newMo.Styleuuid;
                            string PicName = cells[indexArray[4]];
                            if (PicName != string.Empty)
                            {
                                picMo.PicCdnUrl = PicName;
                                // The CDN URL is mapped to a file under the CSV's directory, and
                                // the name taken from the URL becomes the file name under the
                                // account's local path. Pic stores that name and PicCdnUrl the
                                // URL.
                                string oldPath = MyPicUtils.ChangeCdn2Local(url, PicName);
                                string NewPicName = MyPicUtils.GetNameFromCdnurl(PicName);
                                string localpath = BAccount.GetLocalPath(dbkey, NewPicName);
                                // The copy happens while parsing, before this style is inserted,
                                // so picture files can already be copied locally when a later row
                                // fails.
                                MyPicUtils.CopyPic(oldPath, localpath);
                                picMo.Pic = NewPicName;
                                picMo.PicBackup = picMo.Pic;
                                picMo.PicTag = ColumnState.NoChange;
                                newMo.PicList.Add(picMo);
                            }
                        }

                        list.Add(newMo);
                        // cntAll counts normal and shadow rows together. With batchCount 5000,
                        // 3000 normal rows and 2000 shadow rows, the first insert happens at the
                        // 5000th row overall.
                        if (++cntAll % batchCount == 0)
                        {
                            BInputStyle.Insert(dbkey, list);
                            Refreshlabel("inputStyle", batchCount, 0);
                            list.Clear();

                        }
                    }
                    catch (Exception ex)
                    {
                        MyLog.Bll.Print.Error("Parse InputStyle Errors: ", ex);
                        throw ex;
                    }
                }

                // Final partial batch; it is empty when cntAll is a multiple of batchCount.
                BInputStyle.Insert(dbkey, list);
                wath.Stop();
                // The progress remainder here is taken from cntAll, which counts normal and shadow
                // styles together, matching the in-loop flushes.
                Refreshlabel("inputStyle", cntAll % batchCount, 0);
                list.Clear();
                list = null;
                indexArray = null;
                cells = null;
            }
            // The counts are returned separately so that callers can log normal and shadow styles
            // apart.
            cntArray[0] = cnt;
            cntArray[1] = cntshadow;
            return cntArray;
        }

        /// <summary>
        /// Parses the idea CSV into normal and shadow ideas and returns {normal count, shadow
        /// count}. Normal ideas get new uuids that are recorded by idea ID in mappingKeyDictioanry.
        /// Shadow ideas take their Ideauuid from that map, so a shadow is linked only to a normal
        /// idea read before a link step runs. clickValueDic may be null; it supplies the click
        /// value by idea ID.
        /// </summary>
        private int[] GetIdeas(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount, Dictionary<long, int> clickValueDic)
        {
            Stopwatch wath = new Stopwatch();
            wath.Start();
            int cnt = 0;
            int cntshadow = 0;
            int[] cntArray = new int[2];
            using (StreamReader streamReader = new StreamReader(model.csvPath, aEncoding))
            {
                HashSet<long> shadowIdeaSet = new HashSet<long>();
                // Maps each normal idea ID to the uuid generated for it. Dictionary.Add throws on
                // a repeated key, so two normal rows with the same idea ID abort the parse through
                // the catch below.
                Dictionary<long, string> mappingKeyDictioanry = new Dictionary<long, string>();
                List<MIdea> list = new List<MIdea>();
                List<MShadowIdea> listshadow = new List<MShadowIdea>();
                bool flag = true;
                // Slots: 0 plan ID, 1 group ID, 2 idea ID, 3 encrypted ID, 4 title, 5 and 6
                // description lines, 7 and 8 visit and display URL, 9 and 10 mobile visit and
                // display URL, 11 pause, 12 status, 13 shadow flag, 14 audit-failure reason, 15
                // quality, 16 preference, 17 color.
                int[] indexArray = new int[18];//索引数组
                string line = "";//行数据测试  
                string[] cells = null;
                while (streamReader.EndOfStream == false)
                {
                    line = streamReader.ReadLine(); //读取当前文件的行  
                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0)
                        continue;
                    if (flag)
                    {
                        for (int i = 0; i < cells.Length; i++)
                        {
                            switch (cells[i])
                            {
                                case "推广计划ID":
                                    indexArray[0] = i;
                                    continue;
                                case "推广组ID":
                                    indexArray[1] = i;
                                    continue;
                                case "创意ID":
                                    indexArray[2] = i;
                                    continue;
                                case "加密创意ID":
                                    indexArray[3] = i;
                                    continue;
                                case "创意标题":
                                    indexArray[4] = i;
                                    continue;
                                case "创意描述第一行":
                                    indexArray[5] = i;
                                    continue;
                                case "创意描述第二行":
                                    indexArray[6] = i;
                                    continue;
                                case "访问URL":
                                    indexArray[7] = i;
                                    continue;
                                case "显示URL":
                                    indexArray[8] = i;
                                    continue;
                                case "创意移动访问URL":
                                    indexArray[9] = i;
                                    continue;
                                case "创意移动显示URL":
                                    indexArray[10] = i;
                                    continue;
                                case "暂停/取消暂停创意":
                                    indexArray[11] = i;
                                    continue;
                                case "创意状态":
                                    indexArray[12] = i;
                                    continue;
                                case "是否为修改未生效物料":
                                    indexArray[13] = i;
                                    continue;
                                case "创意审核不通过原因":
                                    indexArray[14] = i;
                                    continue;
                                case "创意质量":
                                    indexArray[15] = i;
                                    continue;
                                case "创意偏好":
                                    indexArray[16] = i;
                                    continue;
                                case "颜色":
                                    indexArray[17] = i;
                                    continue;
                                default:
                                    continue;
                            }
                        }
                        flag = false;
                        continue;
                    }
                    MIdea newMo = new MIdea();
                    try
                    {
                        int len = cells.Length;
                        // shadowMo is created for every row but is filled and kept only when the
                        // shadow flag is set.
                        MShadowIdea shadowMo = new MShadowIdea();
                        bool isShadow = false;
                        if (len > 13)
                        {
                            isShadow = MyConvert.ToBool(cells[indexArray[13]]);
                        }
                        if (len > 14)
                        {
                            newMo.AuditFailedReason = MyConvert.ToString(cells[indexArray[14]]);
                        }
                        // Normal ideas get the value, backup and tag baseline on each tagged
                        // column, while shadow ideas below store plain values only.
                        if (isShadow == false)
                        {
                            newMo.CreateTime = DateTime.Now;
                            newMo.UpdateTime = DateTime.Now;
                            newMo.Tag = OnlineType.NoChange;
                            newMo.TagBackup = newMo.Tag;
                            newMo.LocalState = ErrorCode.OK;
                            newMo.IsNew = 0;
                            if (len > 0)
                            {
                                long planID = MyConvert.ToLong(cells[indexArray[0]]);
                                newMo.CpcPlanId = planID;
                                newMo.Planuuid = GetPlanUUid(planID, dbkey);
                            }

                            if (len > 1)
                            {
                                long groupID = MyConvert.ToLong(cells[indexArray[1]]);
                                newMo.GroupID = groupID;
                                newMo.Groupuuid = GetGroupUUid(groupID, dbkey);
                            }

                            if (len > 2)
                            {
                                newMo.IdeaID = MyConvert.ToLong(cells[indexArray[2]]);
                                // An idea ID missing from clickValueDic, or a null dictionary,
                                // gives ClickValue 0.
                                if (clickValueDic != null && clickValueDic.ContainsKey(newMo.IdeaID))
                                {
                                    newMo.ClickValue = clickValueDic[newMo.IdeaID];
                                }
                                else
                                {
                                    newMo.ClickValue = 0;
                                }
                                // Ideauuid is always new here, unlike the plan and group uuids,
                                // which are looked up.
                                newMo.Ideauuid = BIdea.NewUUID(dbkey);
                            }

                            if (len > 4)
                            {
                                newMo.Title = cells[indexArray[4]];
                                newMo.TitleBackup = newMo.Title;
                                newMo.TitleTag = ColumnState.NoChange;
                            }

                            if (len > 5)
                            {
                                newMo.Description1 = cells[indexArray[5]];
                                newMo.Description1Backup = newMo.Description1;
                                newMo.Description1Tag = ColumnState.NoChange;
                            }

                            if (len > 6)
                            {
                                newMo.Description2 = cells[indexArray[6]];
                                newMo.Description2Backup = newMo.Description2;
                                newMo.Description2Tag = ColumnState.NoChange;
                            }

                            if (len > 7)
                            {
                                newMo.VisitUrl = cells[indexArray[7]];
                                newMo.VisitUrlBackup = newMo.VisitUrl;
                                newMo.VisitUrlTag = ColumnState.NoChange;
                            }

                            if (len > 8)
                            {
                                newMo.ShowUrl = cells[indexArray[8]];
                                newMo.ShowUrlBackup = newMo.ShowUrl;
                                newMo.ShowUrlTag = ColumnState.NoChange;
                            }

                            if (len > 9)
                            {
                                newMo.MobileVisitUrl = cells[indexArray[9]];
                                newMo.MobileVisitUrlBackup = newMo.MobileVisitUrl;
                                newMo.MobileVisitUrlTag = ColumnState.NoChange;
                            }

                            if (len > 10)
                            {
                                newMo.MobileShowUrl = cells[indexArray[10]];
                                newMo.MobileShowUrlBackup = newMo.MobileShowUrl;
                                newMo.MobileShowUrlTag = ColumnState.NoChange;
                            }

                            if (len > 11)
                            {
                                newMo.Pause = MyConvert.ToBool(cells[indexArray[11]]);
                                newMo.PauseBackup = newMo.Pause;
                                newMo.PauseTag = ColumnState.NoChange;
                            }

                            if (len > 12)
                            {
                                newMo.Status = (StatusAll)MyConvert.ToInt(cells[indexArray[12]]);
                            }

                            if (len > 15)
                            {
                                newMo.Quality = MyConvert.ToLong(cells[indexArray[15]]);
                            }

                            // An empty preference cell maps to IdeaPreferenceType.None; otherwise
                            // the integer is cast directly, and the backup copies whichever value
                            // was chosen.
                            if (len > 16)
                            {
                                if (string.IsNullOrEmpty(cells[indexArray[16]]))
                                {
                                    newMo.Preference = IdeaPreferenceType.None;
                                }
                                else
                                {
                                    newMo.Preference = (IdeaPreferenceType)MyConvert.ToInt(cells[indexArray[16]]);
                                }
                                newMo.PreferenceBackup = newMo.Preference;
                            }

                            if (len > 17)
                            {
                                newMo.Color = MyConvert.ToInt(cells[indexArray[17]]);
                                newMo.ColorBackup = newMo.Color;
                                newMo.ColorTag = ColumnState.NoChange;
                            }

                            // RepeatTag is derived from the group uuid, title, both descriptions,
                            // display URL and visit URL, so it must run after those fields are
                            // set. Mobile URLs, pause and color do not enter it.
                            newMo.RepeatTag = ModelService.IdeaValue.GetIdeaRepeatTag(newMo.Groupuuid, newMo.Title, newMo.Description1, newMo.Description2,
                            newMo.ShowUrl, newMo.VisitUrl);
                            list.Add(newMo);
                            mappingKeyDictioanry.Add(newMo.IdeaID, newMo.Ideauuid);
                            // Normal ideas flush on cnt alone, so the idea progress label only
                            // counts normal ideas.
                            if (++cnt % batchCount == 0)
                            {
                                BIdea.Insert(dbkey, list, null, true);
                                Refreshlabel("idea", batchCount, 0);
                                list.Clear();
                            }
                        }
                        else
                        {
                            // A shadow idea gets no Ideauuid here; that value is filled from
                            // mappingKeyDictioanry only when the shadow is written.
                            shadowMo.CreateTime = DateTime.Now;
                            shadowMo.UpdateTime = DateTime.Now;
                            shadowMo.Tag = OnlineType.NoChange;
                            shadowMo.LocalState = ErrorCode.OK;
                            shadowMo.IsNew = 0;
                            if (len > 0)
                            {
                                long planID = MyConvert.ToLong(cells[indexArray[0]]);
                                shadowMo.CpcPlanId = planID;
                                shadowMo.Planuuid = GetPlanUUid(planID, dbkey);
                            }
                            if (len > 1)
                            {
                                long groupID = MyConvert.ToLong(cells[indexArray[1]]);
                                shadowMo.GroupID = groupID;
                                shadowMo.Groupuuid = GetGroupUUid(groupID, dbkey);
                            }
                            if (len > 2)
                            {
                                shadowMo.IdeaID = MyConvert.ToLong(cells[indexArray[2]]);
                            }
                            if (len > 4)
                            {
                                shadowMo.Title = cells[indexArray[4]];
                            }
                            if (len > 5)
                            {
                                shadowMo.Description1 = cells[indexArray[5]];
                            }
                            if (len > 6)
                            {
                                shadowMo.Description2 = cells[indexArray[6]];
                            }

                            if (len > 7)
                            {
                                shadowMo.VisitUrl = cells[indexArray[7]];
                            }
                            if (len > 8)
                            {
                                shadowMo.ShowUrl = cells[indexArray[8]];
                            }

                            if (len > 9)
                            {
                                shadowMo.MobileVisitUrl = cells[indexArray[9]];
                            }
                            if (len > 10)
                            {
                                shadowMo.MobileShowUrl = cells[indexArray[10]];
                            }
                            if (len > 11)
                            {
                                shadowMo.Pause = MyConvert.ToBool(cells[indexArray[11]]);
                            }
                            if (len > 12)
                            {
                                shadowMo.Status = (StatusAll)MyConvert.ToInt(cells[indexArray[12]]);
                            }

                            if (len > 14)
                            {
                                shadowMo.AuditFailedReason = cells[indexArray[14]].ToString();
                            }

                            if (len > 16)
                            {
                                if (string.IsNullOrEmpty(cells[indexArray[16]]))
                                {
                                    shadowMo.Preference = IdeaPreferenceType.None;
                                }
                                else
                                {
                                    shadowMo.Preference = (IdeaPreferenceType)MyConvert.ToInt(cells[indexArray[16]]);
                                }
                            }

                            shadowIdeaSet.Add(shadowMo.IdeaID);
                            listshadow.Add(shadowMo);
                            // Shadow ideas are flushed on their own counter. Before each flush,
                            // each shadow is linked to the uuid of its normal idea, but only if
                            // that normal idea was read earlier in the file. A shadow whose normal
                            // row has not been read yet is held back for a later batch.
                            if (++cntshadow % batchCount == 0)
                            {
                                List<MShadowIdea> linkedShadow = new List<MShadowIdea>();
                                List<MShadowIdea> pendingShadow = new List<MShadowIdea>();
                                // Example with batchCount 5000: at the 5000th shadow row, shadows
                                // whose IDs are already in the map are written, and the rest stay
                                // in listshadow. The counter keeps running, so the carried rows
                                // are tried again at shadow row 10000 or in the final pass.
                                foreach (MShadowIdea item in listshadow)
                                {
                                    if (mappingKeyDictioanry.ContainsKey(item.IdeaID))
                                    {
                                        item.Ideauuid = mappingKeyDictioanry[item.IdeaID];
                                        linkedShadow.Add(item);
                                    }
                                    else
                                    {
                                        pendingShadow.Add(item);
                                    }
                                }
                                // Only linked shadows are passed to InsertAndUpdate. The pending
                                // ones are put back into listshadow after it is cleared, so none
                                // are dropped.
                                BShadowIdea.InsertAndUpdate(dbkey, linkedShadow);
                                listshadow.Clear();
                                listshadow.AddRange(pendingShadow);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MyLog.Bll.Print.Error("Parse Idea Errors: ", ex);
                        throw ex;
                    }


                }

                // Remaining normal ideas are written before the last shadow pass. By this point
                // the map holds every normal idea in the file.
                BIdea.Insert(dbkey, list, null, true);
                wath.Stop();
                Refreshlabel("idea", cnt % batchCount, 0);
                list.Clear();
                // The final pass links any shadow still pending. A shadow whose idea ID matches no
                // normal row in the file is still written, with Ideauuid never assigned by this
                // method.
                foreach (MShadowIdea item in listshadow)
                {
                    if (mappingKeyDictioanry.ContainsKey(item.IdeaID))
                    {
                        item.Ideauuid = mappingKeyDictioanry[item.IdeaID];
                    }
                }
                BShadowIdea.InsertAndUpdate(dbkey, listshadow);
                listshadow.Clear();
                listshadow = null;
                list.Clear();
                list = null;
                indexArray = null;
                cells = null;
            }
            // cntshadow counts every shadow row read, including any written without a link.
            cntArray[0] = cnt;
            cntArray[1] = cntshadow;
            return cntArray;
        }

        /// <summary>
        /// 获取并保存推广创意-皇冠创意
        /// </summary>
        public int[] SaveExtra_Idea(SGmodel model, DBKey dbkey)
        {
            // Delegates the parse to GetExtraideas with the model's filetype and a batch size of
            // 5000, then logs the normal and shadow counts it returns along with the elapsed
            // milliseconds.
            try
            {
                Stopwatch wath = new Stopwatch();
                wath.Start();
                int[] cntArray = GetExtraideas(model, dbkey, aEnCoding, model.filetype, 5000);
                MyLog.TimeLog.Print.Info(String.Format("13.获取并插入皇冠样式：原{0}个,影{1}个,{2}毫秒", cntArray[0], cntArray[1], wath.ElapsedMilliseconds));
                wath.Stop();
                return cntArray;
            }
            catch (Exception ex)
            {
                // The full exception is logged, then mapped to the same two user messages as
                // SaveInputStyle: disk-full messages to the disk-space text and all others to the
                // general download failure.
                MyLog.APIMelrorix.Print.Error("获取并插入皇冠样式异常:", ex);
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                throw new Exception("下载物料失败，请稍后重试!");
            }

        }
        #endregion
    }
}
