/*
 * Loads downloaded creatives from a CSV export into the local store for one account database.
 * GetIdeas reads the header once to map known column names to fixed slots. It then turns each data
 * row into a live Idea or, when the row's pending-change flag is set, a ShadowIdea. Live rows are
 * written in batches and their new UUIDs are remembered by creative id; pending rows are linked to
 * those UUIDs and written in their own batches, and the final live batch is always written before
 * the final pending one. SaveExtra_Idea wraps a separate extraction call with timing, logging and
 * conversion of failures into user-facing messages.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyClass;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Melrorix.StartUp.Core.Transfer
{
    public partial class AccountDown
    {
        /// <summary>
        /// Reads the CSV in one forward pass and returns a two-element array: slot 0 counts live
        /// Idea rows and slot 1 counts pending ShadowIdea rows. batchCount sets how many rows of
        /// each kind are collected before a write, and it must not be zero because both counters
        /// are taken modulo it. clickValueDic may be null, in which case every live idea gets a
        /// click value of 0.
        /// </summary>
        private int[] GetIdeas(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount, Dictionary<long, int> clickValueDic)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // 总数量
            int index = 0;
            // Counts every pending row read, including rows still waiting in shadowIdeaList for
            // their live row, and becomes the second value returned.
            int shadowCount = 0;
            int[] retunArray = new int[2];
            using (StreamReader fs = new StreamReader(model.csvPath, aEncoding))
            {
                HashSet<long> set = new HashSet<long>();
                // Maps each live creative's CSV id to the UUID generated for it, so pending rows
                // can be pointed at their live record through Ideauuid. It is filled as live rows
                // are parsed, so at any moment it holds only rows read so far.
                Dictionary<long, string> ideaUUIdDic = new Dictionary<long, string>();
                List<Idea> modelList = new List<Idea>();
                List<ShadowIdea> shadowIdeaList = new List<ShadowIdea>();
                bool isHeader = true;
                // Holds one slot per recognized header, storing that header's column position; a
                // slot whose header is absent keeps the default 0.
                int[] columnIndex = new int[18];
                string[] strArray = null;
                int maxIndex = 0;
                while (!fs.EndOfStream)
                {
                    // Each physical line is split by the shared CSV helper. A line that yields
                    // null or no cells is skipped entirely and is not taken as the header.
                    strArray = Melrorix.Windows.MyClass.ReadCSVBase.GetReadLine(fs.ReadLine());
                    if (!((strArray == null) || (strArray.Length == 0)))
                    {
                        #region 取表头对应列
                        // The first non-empty row is treated as the header, and every later row is
                        // treated as data.
                        if (isHeader)
                        {
                            for (int i = 0; i < strArray.Length; i++)
                            {
                                // A header must match the text exactly. Unknown headers are
                                // ignored, and if a header occurs twice the later column wins.
                                switch (strArray[i])
                                {
                                    case "推广计划ID":
                                        columnIndex[0] = i;
                                        break;
                                    case "推广组ID":
                                        columnIndex[1] = i;
                                        break;
                                    case "创意ID":
                                        columnIndex[2] = i;
                                        break;
                                    case "加密创意ID":
                                        columnIndex[3] = i;
                                        break;
                                    case "创意标题":
                                        columnIndex[4] = i;
                                        break;
                                    case "创意描述第一行":
                                        columnIndex[5] = i;
                                        break;
                                    case "创意描述第二行":
                                        columnIndex[6] = i;
                                        break;
                                    case "访问URL":
                                        columnIndex[7] = i;
                                        break;
                                    case "显示URL":
                                        columnIndex[8] = i;
                                        break;
                                    case "创意移动访问URL":
                                        columnIndex[9] = i;
                                        break;
                                    case "创意移动显示URL":
                                        columnIndex[10] = i;
                                        break;
                                    case "暂停/取消暂停创意":
                                        columnIndex[11] = i;
                                        break;
                                    case "创意状态":
                                        columnIndex[12] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        columnIndex[13] = i;
                                        break;
                                    case "创意审核不通过原因":
                                        columnIndex[14] = i;
                                        break;
                                    case "创意质量":
                                        columnIndex[15] = i;
                                        break;
                                    case "创意偏好":
                                        columnIndex[16] = i;
                                        break;
                                    case "颜色":
                                        columnIndex[17] = i;
                                        break;
                                }
                            }
                            isHeader = false;
                        }
                        #endregion
                        #region 取数加入集合
                        else
                        {
                            Idea idea = new Idea();
                            try
                            {
                                #region 取数到集合
                                // The guards below compare the row's cell count with each slot's
                                // number, not with the mapped column position. A field is read
                                // only when the row has more cells than that slot number, so a
                                // 6-cell row fills slots 0 to 5 and leaves URLs, pause, status and
                                // the rest at their defaults.
                                maxIndex = strArray.Length;
                                ShadowIdea shadowIdea = new ShadowIdea();
                                // b2 is the slot 13 flag that sends a row down the pending branch;
                                // a row too short to reach slot 13 is treated as live.
                                bool b2 = false;
                                if (maxIndex > 13)
                                {
                                    b2 = MyConvert.ToBool(strArray[columnIndex[13]]);
                                }
                                if (maxIndex > 14)
                                {
                                    idea.AuditFailedReason = MyConvert.ToString(strArray[columnIndex[14]]);
                                }
                                if (!b2)
                                {
                                    // A freshly downloaded live creative starts as unmodified: its
                                    // tag and the tag's backup are Normal, IsNew is 0 and it is
                                    // not merged.
                                    idea.CreateTime = DateTime.Now;
                                    idea.UpdateTime = DateTime.Now;
                                    idea.Tag = OnlineType.Normal;
                                    idea.TagBackup = idea.Tag;
                                    idea.LocalState = ErrorCode.OK;
                                    idea.IsNew = 0;
                                    idea.IsMerged = false;
                                    if (maxIndex > 0)
                                    {
                                        long cpcPlanId = MyConvert.ToLong(strArray[columnIndex[0]]);
                                        idea.CpcPlanId = cpcPlanId;
                                        // Resolves the plan's local UUID from its CSV id through
                                        // the class's lookup for this database key; the group UUID
                                        // below is resolved the same way.
                                        idea.Planuuid = this.GetPlanUUid(cpcPlanId, dbkey);
                                    }
                                    if (maxIndex > 1)
                                    {
                                        long groupId = MyConvert.ToLong(strArray[columnIndex[1]]);
                                        idea.GroupId = groupId;
                                        idea.Groupuuid = this.GetGroupUUid(groupId, dbkey);
                                    }
                                    if (maxIndex > 2)
                                    {
                                        idea.Id = MyConvert.ToLong(strArray[columnIndex[2]]);
                                        // Click values are matched by creative id, and an id
                                        // missing from the map, or a null map, gives 0.
                                        if ((clickValueDic != null) && clickValueDic.ContainsKey(idea.Id))
                                        {
                                            idea.ClickValue = clickValueDic[idea.Id];
                                        }
                                        else
                                        {
                                            idea.ClickValue = 0;
                                        }
                                        // A new local UUID is generated for every live row, and
                                        // this UUID is the value pending rows are later linked to.
                                        idea.UUID = BIdea.NewUUID(dbkey);
                                    }
                                    // Each editable field from here on is copied into its Backup
                                    // twin and its column tag is set to Normal, which records the
                                    // downloaded value as the unchanged baseline.
                                    if (maxIndex > 4f)
                                    {
                                        idea.Name = strArray[columnIndex[4]];
                                        idea.TitleBackup = idea.Name;
                                        idea.TitleTag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 5)
                                    {
                                        idea.Description1 = strArray[columnIndex[5]];
                                        idea.Description1Backup = idea.Description1;
                                        idea.Description1Tag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 6)
                                    {
                                        idea.Description2 = strArray[columnIndex[6]];
                                        idea.Description2Backup = idea.Description2;
                                        idea.Description2Tag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 7)
                                    {
                                        idea.VisitUrl = strArray[columnIndex[7]];
                                        idea.VisitUrlBackup = idea.VisitUrl;
                                        idea.VisitUrlTag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 8)
                                    {
                                        idea.ShowUrl = strArray[columnIndex[8]];
                                        idea.ShowUrlBackup = idea.ShowUrl;
                                        idea.ShowUrlTag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 9)
                                    {
                                        idea.MobileVisitUrl = strArray[columnIndex[9]];
                                        idea.MobileVisitUrlBackup = idea.MobileVisitUrl;
                                        idea.MobileVisitUrlTag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 10)
                                    {
                                        idea.MobileShowUrl = strArray[columnIndex[10]];
                                        idea.MobileShowUrlBackup = idea.MobileShowUrl;
                                        idea.MobileShowUrlTag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 11f)
                                    {
                                        idea.Pause = MyConvert.ToBool(strArray[columnIndex[11]]);
                                        idea.PauseBackup = idea.Pause;
                                        idea.PauseTag = ColumnState.Normal;
                                    }
                                    if (maxIndex > 12)
                                    {
                                        // Status and, below, preference are stored by casting the
                                        // parsed integer to the enum, so any number the converter
                                        // returns is kept even if no named member matches it.
                                        idea.Status = (StatusAll)MyConvert.ToInt(strArray[columnIndex[12]]);
                                    }
                                    if (maxIndex > 15)
                                    {
                                        idea.Quality = MyConvert.ToLong(strArray[columnIndex[15]]);
                                    }
                                    if (maxIndex > 16)
                                    {
                                        // An empty preference cell becomes 0 directly instead of
                                        // going through the converter.
                                        if (string.IsNullOrEmpty(strArray[columnIndex[16]]))
                                        {
                                            idea.Preference = 0;
                                        }
                                        else
                                        {
                                            idea.Preference = (IdeaPreferenceType)MyConvert.ToInt(strArray[columnIndex[16]]);
                                        }
                                        idea.PreferenceBackup = idea.Preference;
                                    }
                                    if (maxIndex > 17)
                                    {
                                        idea.Color = MyConvert.ToInt(strArray[columnIndex[17]]);
                                        idea.ColorBackup = idea.Color;
                                        idea.ColorTag = ColumnState.Normal;
                                    }
                                    // The repeat tag is computed after all fields are set, from
                                    // the group UUID and the text and URL fields, so a field
                                    // skipped for a short row enters it with its default value.
                                    idea.RepeatTag = IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Name, idea.Description1, idea.Description2, idea.ShowUrl, idea.VisitUrl);
                                    modelList.Add(idea);
                                    // Dictionary.Add throws on a creative id that is already
                                    // present, so a duplicate live id in the file ends the whole
                                    // read through the catch below, after any earlier batches have
                                    // been written.
                                    ideaUUIdDic.Add(idea.Id, idea.UUID);
                                    // With batchCount 5000, the 5000th and 10000th live rows each
                                    // trigger a write of exactly 5000 records; with 12000 rows,
                                    // the last 2000 stay in modelList until the write after the
                                    // loop.
                                    if (((++index) % batchCount) == 0)
                                    {
                                        IoC.Get<IIdeaBusiness>().InsertList<RENNOTIA.Model.Entity.Idea>(dbkey, modelList);
                                        // Progress is reported once per written batch under the
                                        // label idea.
                                        Refreshlabel("idea", batchCount, 0);
                                        modelList.Clear();
                                    }
                                }
                                else
                                {
                                    // A pending row gets the same baseline state as a live one,
                                    // but it has no backups, no UUID of its own, no click value,
                                    // no quality and no colour.
                                    shadowIdea.CreateTime = DateTime.Now;
                                    shadowIdea.UpdateTime = DateTime.Now;
                                    shadowIdea.Tag = OnlineType.Normal;
                                    shadowIdea.LocalState = ErrorCode.OK;
                                    shadowIdea.IsNew = 0;
                                    if (maxIndex > 0)
                                    {
                                        long planId = MyConvert.ToLong(strArray[columnIndex[0]]);
                                        shadowIdea.CpcPlanId = planId;
                                        shadowIdea.Planuuid = this.GetPlanUUid(planId, dbkey);
                                    }
                                    if (maxIndex > 1)
                                    {
                                        long groupId = MyConvert.ToLong(strArray[columnIndex[1]]);
                                        shadowIdea.GroupId = groupId;
                                        shadowIdea.Groupuuid = this.GetGroupUUid(groupId, dbkey);
                                    }
                                    if (maxIndex > 2)
                                    {
                                        // The pending row keeps the live creative's id, and this
                                        // id is the only link used to find its Ideauuid.
                                        shadowIdea.IdeaID = MyConvert.ToLong(strArray[columnIndex[2]]);
                                    }
                                    if (maxIndex > 4)
                                    {
                                        shadowIdea.Title = strArray[columnIndex[4]];
                                    }
                                    if (maxIndex > 5)
                                    {
                                        shadowIdea.Description1 = strArray[columnIndex[5]];
                                    }
                                    if (maxIndex > 6)
                                    {
                                        shadowIdea.Description2 = strArray[columnIndex[6]];
                                    }
                                    if (maxIndex > 7)
                                    {
                                        shadowIdea.VisitUrl = strArray[columnIndex[7]];
                                    }
                                    if (maxIndex > 8)
                                    {
                                        shadowIdea.ShowUrl = strArray[columnIndex[8]];
                                    }
                                    if (maxIndex > 9)
                                    {
                                        shadowIdea.MobileVisitUrl = strArray[columnIndex[9]];
                                    }
                                    if (maxIndex > 10)
                                    {
                                        shadowIdea.MobileShowUrl = strArray[columnIndex[10]];
                                    }
                                    if (maxIndex > 11)
                                    {
                                        shadowIdea.Pause = MyConvert.ToBool(strArray[columnIndex[11]]);
                                    }
                                    if (maxIndex > 12)
                                    {
                                        shadowIdea.Status = (StatusAll)MyConvert.ToInt(strArray[columnIndex[12]]);
                                    }
                                    if (maxIndex > 14)
                                    {
                                        shadowIdea.AuditFailedReason = strArray[columnIndex[14]].ToString();
                                    }
                                    if (maxIndex > 16)
                                    {
                                        if (string.IsNullOrEmpty(strArray[columnIndex[16]]))
                                        {
                                            shadowIdea.Preference = 0;
                                        }
                                        else
                                        {
                                            shadowIdea.Preference = (IdeaPreferenceType)MyConvert.ToInt(strArray[columnIndex[16]]);
                                        }
                                    }
                                    set.Add(shadowIdea.IdeaID);
                                    shadowIdeaList.Add(shadowIdea);
                                    // Pending rows are counted separately from live rows, so a
                                    // shadow flush happens every batchCount pending rows
                                    // regardless of how many live rows lie between them.
                                    if (((++shadowCount) % batchCount) == 0)
                                    {
                                        // Only live creatives already read can be linked. A
                                        // pending row that appears before its live row in the file
                                        // is kept in the list and linked at a later flush.
                                        List<ShadowIdea> linkedList = new List<ShadowIdea>();
                                        List<ShadowIdea> unlinkedList = new List<ShadowIdea>();
                                        foreach (ShadowIdea idea3 in shadowIdeaList)
                                        {
                                            if (ideaUUIdDic.ContainsKey(idea3.IdeaID))
                                            {
                                                idea3.Ideauuid = ideaUUIdDic[idea3.IdeaID];
                                                linkedList.Add(idea3);
                                            }
                                            else
                                            {
                                                unlinkedList.Add(idea3);
                                            }
                                        }
                                        // Only linked rows are written here. Rows carried over can
                                        // make the list larger than batchCount before the next
                                        // flush.
                                        IoC.Get<IIdeaShadowBusiness>().InsertListThenUpdateIdea(dbkey, linkedList);
                                        shadowIdeaList.Clear();
                                        shadowIdeaList.AddRange(unlinkedList);
                                    }
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // Any row failure, whether from conversion, cell access or a
                                // duplicate id, is logged and rethrown, and the rest of the file
                                // is abandoned. Nothing already passed to the business layer is
                                // undone here.
                                _log.Error("Parse Idea Errors: ", ex);
                                throw ex;
                            }
                        }
                        #endregion
                    }
                }
                // After the last line, the remaining live rows are written first, so every live
                // creative is stored and present in ideaUUIdDic before the final pending batch is
                // linked. When the live count is an exact multiple of batchCount, this call
                // receives an empty list.
                IoC.Get<IIdeaBusiness>().InsertList<RENNOTIA.Model.Entity.Idea>(dbkey, modelList);
                stopwatch.Stop();
                // Reports only the rows of this last batch; for example, 12000 rows with
                // batchCount 5000 reports 2000.
                Refreshlabel("idea", index % batchCount, 0);
                modelList.Clear();
                // In this final linking pass, a pending row whose id never appeared as a live row
                // keeps Ideauuid unset but is still written below.
                foreach (ShadowIdea idea2 in shadowIdeaList)
                {
                    if (ideaUUIdDic.ContainsKey(idea2.IdeaID))
                    {
                        idea2.Ideauuid = ideaUUIdDic[idea2.IdeaID];
                    }
                }
                IoC.Get<IIdeaShadowBusiness>().InsertListThenUpdateIdea(dbkey, shadowIdeaList);
                shadowIdeaList.Clear();
                shadowIdeaList = null;
                modelList.Clear();
                modelList = null;
                columnIndex = null;
                strArray = null;
            }
            // Both counts cover rows from every batch, not just the last one.
            retunArray[0] = index;
            retunArray[1] = shadowCount;
            return retunArray;
        }

        /// <summary>
        /// Runs the extra-creative extraction through GetExtraideas with the configured encoding,
        /// the model's file type and a fixed batch size of 5000. It logs how many original and
        /// shadow rows were stored and how long the call took, then returns the counts unchanged.
        /// </summary>
        public int[] SaveExtra_Idea(SGmodel model, DBKey dbkey)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                int[] numArray = GetExtraideas(model, dbkey, this.aEnCoding, model.filetype, 5000);
                // The log entry carries step number 13 and reads both counts from the returned
                // array, which must have at least two elements.
                _log.Info(string.Format("13.获取并插入皇冠样式：原{0}个,影{1}个,{2}毫秒", numArray[0], numArray[1], stopwatch.ElapsedMilliseconds));
                stopwatch.Stop();
                return numArray;
            }
            catch (Exception exception)
            {
                // The original exception survives only in this log entry; callers receive a new
                // exception that carries just a user-facing message.
                _log.Error("获取并插入皇冠样式异常:", exception);
                // A failure whose message contains the text disk is full becomes a message asking
                // the user to free disk space and retry.
                if (exception.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                // Every other failure becomes a generic message saying the material download
                // failed and asking the user to retry later.
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }
    }
}
