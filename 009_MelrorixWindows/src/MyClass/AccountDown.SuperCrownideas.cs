/*
 * Reads a super crown idea export from CSV into the local database and returns how many original
 * and shadow ideas were stored. GetSuperCrownideas maps the first non-empty line's header names to
 * column slots, then turns each later row into an idea model with its picture and subchain
 * entries, choosing the original or shadow path from the row's modified-not-yet-effective flag.
 * Each path keeps its own pending list and its own set of seen idea IDs, inserts a batch every
 * batchCount rows, and flushes the remainder after the file ends. Only the original path reports
 * progress through Refreshlabel. SaveMOBILE_SUPER_CROWN_IDEA times the mobile import, logs both
 * counts and rewrites any failure into a user-facing message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;

using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Log;


namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {
        /// <summary>
        /// 将csv文件中的超级皇冠创意数据写入数据库中
        /// </summary>
        /// <returns>插入的原创意数量和影子创意数量</returns>
        private int[] GetSuperCrownideas(SGmodel model, DBKey aDBKey, Encoding myEncoding, int deviceType, int batchCount)
        {
            // The folder holding the CSV is the text before the last backslash, e.g.
            // "C:\data\export.csv" gives "C:\data"; picture files are later looked up relative to
            // it. A path with no backslash makes LastIndexOf return -1, and Substring then throws
            // before the file is opened.
            string path = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            //记录成功录入本地数据库的数量
            int originalIdeaCount = 0;
            // Both counters rise as rows are accepted and fall by a whole batch when that batch's
            // insert throws, so they end up counting only inserted rows.
            int shadowideaCount = 0;

            // Slot 0 receives the original count and slot 1 the shadow count at the end.
            int[] resulteArr = new int[2];//返回结果数组

            // The reader decodes with the caller's encoding and is disposed when the block exits,
            // including when a final insert throws.
            using (StreamReader readefile = new StreamReader(model.csvPath, myEncoding))
            {
                // Pending original ideas that are waiting for the next batch insert; it is cleared
                // after every batch attempt.
                List<MSuperCrownidea> ideaList = new List<MSuperCrownidea>();
                // Pending shadow ideas, batched the same way but independently of the originals.
                List<MSuperCrownidea> shadowList = new List<MSuperCrownidea>();
                // IDs of original ideas already accepted, used to drop later rows that repeat an
                // ID; shadow rows are checked against a separate set.
                HashSet<long> ideaHashSet_pccrownideaid = new HashSet<long>();
                HashSet<long> shadowHashSet_pccrownideaid = new HashSet<long>();
                InsertAsyncCallbackEventResult insertResult = new InsertAsyncCallbackEventResult();
                SuperCrownideaAndShadowsStruct newavaliable = new SuperCrownideaAndShadowsStruct();
                newavaliable.extraideas = new List<MSuperCrownidea>();
                newavaliable.shadows = new List<MSuperCrownidea>();

                
                //一行开始为true对标题分析，然后变false
                bool firstLine = true;

                //标题列位置
                int[] xorArr = new int[29];

                //一行的所有string数组
                string[] cells = null;
                //csv文件当前行号
                int lineCount = 0;
                // The loop ends only when ReadLine returns null at end of stream; each pass
                // handles exactly one physical line.
                while (true)
                {
                    string line = readefile.ReadLine();

                    if (line == null)
                    {
                        break;
                    }
                    // ReadCSVBase.GetReadLine splits the line into cells, and a null or empty
                    // result skips the line.
                    cells = ReadCSVBase.GetReadLine(line);
                    // Blank lines are skipped before the header check, so the first non-empty line
                    // is taken as the header even if blank lines come first.
                    if (cells == null || cells.Length == 0)
                    {
                        //行列表示为空则指针移到下一行
                        continue;
                    }
                    //标题赋值
                    if (firstLine)
                    {
                        // Header names are mapped only when deviceType is 1. For any other value
                        // every slot in xorArr stays 0, so every field below reads from the first
                        // column, and firstLine is still cleared.
                        if (deviceType == 1)
                        {
                            // Each header cell is matched by exact text. Unknown headers are
                            // ignored, a header that appears twice keeps the later column index,
                            // and a missing header leaves its slot at 0.
                            for (int i = 0; i < cells.Length; i++)
                            {
                                switch (cells[i])
                                {
                                    case "推广计划ID":
                                        xorArr[(int)SuperCrownideaColumn.CpcPlanId] = i;
                                        break;
                                    case "推广组ID":
                                        xorArr[(int)SuperCrownideaColumn.GroupId] = i;
                                        break;
                                    case "计算机超级皇冠创意ID":
                                        xorArr[(int)SuperCrownideaColumn.ExtraideaId] = i;
                                        break;
                                    case "计算机超级皇冠创意加密ID":
                                        // The encrypted ID column is stored at slot 3 by literal
                                        // index rather than through the enum.
                                        xorArr[3] = i;
                                        break;
                                    case "图片":
                                        xorArr[(int)SuperCrownideaColumn.Pic] = i;
                                        break;
                                    case "图片访问URL":
                                        xorArr[(int)SuperCrownideaColumn.PicUrl] = i;
                                        break;
                                    case "创意描述":
                                        xorArr[(int)SuperCrownideaColumn.Description] = i;
                                        break;
                                    case "子链文字":
                                        xorArr[(int)SuperCrownideaColumn.SubchainName] = i;
                                        break;
                                    case "子链URL":
                                        xorArr[(int)SuperCrownideaColumn.SubchainUrl] = i;
                                        break;
                                    case "活动文字":
                                        xorArr[(int)SuperCrownideaColumn.Table5Name] = i;
                                        break;
                                    case "活动URL":
                                        xorArr[(int)SuperCrownideaColumn.Table5Url] = i;
                                        break;
                                    case "表格第1行文字":
                                        xorArr[(int)SuperCrownideaColumn.Table1Name] = i;
                                        break;
                                    case "表格第2行文字":
                                        xorArr[(int)SuperCrownideaColumn.Table2Name] = i;
                                        break;
                                    case "表格第2行URL":
                                        xorArr[(int)SuperCrownideaColumn.Table2Url] = i;
                                        break;
                                    case "表格第3行文字":
                                        xorArr[(int)SuperCrownideaColumn.Table3Name] = i;
                                        break;
                                    case "表格第3行URL":
                                        xorArr[(int)SuperCrownideaColumn.Table3Url] = i;
                                        break;
                                    case "表格第4行文字":
                                        xorArr[(int)SuperCrownideaColumn.Table4Name] = i;
                                        break;
                                    case "表格第4行URL":
                                        xorArr[(int)SuperCrownideaColumn.Table4Url] = i;
                                        break;
                                    case "超级皇冠创意状态":
                                        xorArr[(int)SuperCrownideaColumn.Status] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        xorArr[(int)SuperCrownideaColumn.Pause] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        xorArr[(int)SuperCrownideaColumn.IsShadow] = i;
                                        break;
                                    case "审核不通过原因":
                                        xorArr[(int)SuperCrownideaColumn.AuditFailedReason] = i;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Clearing the flag after the first non-empty line means no later line is
                        // treated as a header, even when no names matched.
                        firstLine = false;
                    }
                    else
                    {
                        // Everything for one data row sits inside this try, so a bad cell, a
                        // failed lookup or a failed batch insert affects this row only and the
                        // loop moves to the next line.
                        try
                        {
                            // Each guard below compares this cell count with the enum value of a
                            // field's slot; the cell actually read is the one whose index the
                            // header mapped into that slot.
                            int lineResultColumCount = cells.Length;
                            bool isShadow = false;
                            // A row with too few cells keeps isShadow false and goes down the
                            // original path.
                            if (lineResultColumCount > (int)SuperCrownideaColumn.IsShadow)
                            {
                                isShadow = MyConvert.ToBool(cells[xorArr[(int)SuperCrownideaColumn.IsShadow]]);
                            }
                            // Both models are created for every row, but only the one matching
                            // isShadow is filled and stored.
                            MSuperCrownidea ecIdeaModel = new MSuperCrownidea();
                            MSuperCrownidea shadowIdeaModel = new MSuperCrownidea();
                            // Rows that are not flagged become original ideas; flagged rows are
                            // built in the else branch with the same column layout.
                            if (!isShadow)
                            {
                                //先赋值创意部分 
                                ecIdeaModel.CreateTime = DateTime.Now;
                                ecIdeaModel.UpdateTime = DateTime.Now;
                                // Every imported original starts with the same local bookkeeping:
                                // tag ServerNotExist, local state 成功 and IsNew 0.
                                ecIdeaModel.Tag = MelrorixEnum.OnlineType.ServerNotExist;
                                ecIdeaModel.LocalState = MelrorixEnum.ErrorCode.成功;
                                ecIdeaModel.IsNew = (short)0;
                                shadowIdeaModel.IsShadow = (short)0;
                                // Plan, group and idea IDs, and the duplicate check, depend on the
                                // row having more than three cells. A shorter row keeps the
                                // model's default IDs and uuid and skips the duplicate check.
                                if (lineResultColumCount > 3)
                                {
                                    long planId = MyConvert.ToLong(cells[xorArr[(int)SuperCrownideaColumn.CpcPlanId]]);
                                    ecIdeaModel.CpcPlanId = planId;
                                    // The local plan uuid is looked up from the parsed plan ID
                                    // through aDBKey; the group uuid is found the same way below.
                                    ecIdeaModel.Planuuid = GetPlanUUid(planId, aDBKey);
                                    long groupId = MyConvert.ToLong(cells[xorArr[(int)SuperCrownideaColumn.GroupId]]);
                                    ecIdeaModel.GroupId = groupId;
                                    ecIdeaModel.Groupuuid = GetGroupUUid(groupId, aDBKey);

                                    ecIdeaModel.ExtraideaId = MyConvert.ToLong(cells[xorArr[(int)SuperCrownideaColumn.ExtraideaId]]);
                                    // The first row with a given idea ID wins. If IDs 7, 9, 7
                                    // arrive, the third row is skipped with no count change and
                                    // nothing added to the list.
                                    if (ideaHashSet_pccrownideaid.Contains(ecIdeaModel.ExtraideaId))
                                    {
                                        // Inside the try, continue jumps straight to the next line
                                        // of the while loop.
                                        continue;
                                    }
                                    // A new uuid is requested only for rows that pass the
                                    // duplicate check, and it must be set before the picture and
                                    // subchain items below copy it.
                                    ecIdeaModel.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }

                                //然后是图片列表和子链列表
                                List<MSuperCrownideaSubchain> subchainList = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> picModelList = new List<MSuperCrownideaPic>();

                                // One rank counter runs across all subchain kinds in a fixed
                                // order: subchain, activity, then table rows 1 to 4. With two
                                // subchain names and one activity name the ranks are 1, 2, 3 and
                                // table row 1 starts at 4.
                                int rank = 1;
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Pic)
                                {
                                    // The picture entry takes the idea's uuid, which is why it is
                                    // built after the uuid is assigned.
                                    MSuperCrownideaPic picModelTemp = new MSuperCrownideaPic()
                                    {
                                        Extraideauuid = ecIdeaModel.Extraideauuid
                                    };
                                    string cdnurl = cells[xorArr[(int)SuperCrownideaColumn.Pic]];
                                    // An empty picture cell leaves the picture list empty; the
                                    // picture URL is read only when a picture is present.
                                    if (cdnurl != String.Empty)
                                    {
                                        // The raw CDN value is kept on the entry, and the same
                                        // value is used to find the exported file and name the
                                        // local copy.
                                        picModelTemp.PicCdnUrl = cdnurl;
                                        //拷贝图片到本地

                                        string originalfile = MyPicUtils.ChangeCdn2Local(path, cdnurl);
                                        // The file name comes from the CDN value, and
                                        // BAccount.GetLocalPath gives where that name should live
                                        // for this account key.
                                        string picName = MyPicUtils.GetNameFromCdnurl(cdnurl);
                                        string pic_destinationFile = BAccount.GetLocalPath(aDBKey, picName);
                                        // The picture is copied from the export folder to the
                                        // local path before the idea is built, so the copy stays
                                        // even if this row later fails.
                                        MyPicUtils.CopyPic(originalfile, pic_destinationFile);
                                        //图片
                                        picModelTemp.Pic = picName;
                                        // Each editable field is stored with a backup equal to the
                                        // imported value and a Normal tag; the same pattern
                                        // repeats for every field below.
                                        picModelTemp.PicBackup = picModelTemp.Pic;
                                        picModelTemp.PicTag = MelrorixEnum.ColumnState.Normal;
                                        // The picture URL comes from its own mapped column,
                                        // separate from the CDN value in the picture column.
                                        picModelTemp.PicUrl = cells[xorArr[(int)SuperCrownideaColumn.PicUrl]];
                                        picModelTemp.PicUrlBackup = picModelTemp.PicUrl;
                                        picModelTemp.PicUrlTag = MelrorixEnum.ColumnState.Normal;

                                        // At most one picture entry is produced per row.
                                        picModelList.Add(picModelTemp);
                                    }
                                }
                                // The original path keeps the description together with its backup
                                // and Normal tag.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Description)
                                {
                                    ecIdeaModel.Description = cells[xorArr[(int)SuperCrownideaColumn.Description]];
                                    ecIdeaModel.DescriptionBackup = ecIdeaModel.Description;
                                    ecIdeaModel.DescriptionTag = MelrorixEnum.ColumnState.Normal;
                                }

                                //凑子链表
                                if (lineResultColumCount > (int)SuperCrownideaColumn.SubchainName)
                                {
                                    // Names and URLs are split on the same marker and paired by
                                    // position, so the i-th name takes the i-th URL. If the URL
                                    // cell has fewer parts than the name cell, the index fails,
                                    // the catch logs it and the whole row is dropped.
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.SubchainName]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.SubchainUrl]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    // Splitting with StringSplitOptions.None keeps empty parts, so
                                    // an empty cell still yields one entry with an empty name and
                                    // uses up a rank.
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = ecIdeaModel.Extraideauuid;
                                        // The shared rank is cast to SupercrownideaSubchainRank
                                        // and incremented, so each item gets the next number in
                                        // row order.
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                // Activity items come after the subchain items and continue the
                                // same rank sequence.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table5Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table5Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table5Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = ecIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }

                                //添加表格名称
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table1Name)
                                {
                                    // Table row 1 has names only; its items keep default URL
                                    // fields because no URL column is read for it.
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table1Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = ecIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                // Table rows 2 to 4 repeat the name/URL pairing and keep adding to
                                // the shared rank.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table2Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table2Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table2Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = ecIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table3Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table3Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table3Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = ecIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table4Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table4Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table4Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = ecIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }

                                // Status is read as an integer and cast to StatusAll; the pause
                                // flag is read under the same guard from its own mapped column.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Status)
                                {
                                    ecIdeaModel.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[xorArr[(int)SuperCrownideaColumn.Status]]);
                                    ecIdeaModel.Pause = MyConvert.ToBool(cells[xorArr[(int)SuperCrownideaColumn.Pause]]);
                                    ecIdeaModel.PauseBackup = ecIdeaModel.Pause;
                                    ecIdeaModel.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }
                                // The audit failure reason is stored for originals only; the
                                // shadow path does not read it.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.AuditFailedReason)
                                {
                                    ecIdeaModel.AuditFailedReason = cells[xorArr[(int)SuperCrownideaColumn.AuditFailedReason]];
                                }
                                // The lists and device type are attached before
                                // CompleteChainAndPic runs, so it receives the fully assembled
                                // model.
                                ecIdeaModel.SubchainList = subchainList;
                                ecIdeaModel.PicList = picModelList;
                                ecIdeaModel.DeviceType = deviceType;

                                // The returned model replaces the local reference, and that
                                // returned object is what gets listed, inserted and counted.
                                ecIdeaModel = ModelService.SuperCrownideaValue.CompleteChainAndPic(ecIdeaModel);
                                ideaList.Add(ecIdeaModel);
                                // The ID is recorded only after the row is fully built, so a row
                                // that throws earlier does not block a later row with the same ID.
                                ideaHashSet_pccrownideaid.Add(ecIdeaModel.ExtraideaId);

                                // The count is raised first and then tested, so with batchCount
                                // 5000 the 5000th, 10000th and later accepted rows trigger an
                                // insert. batchCount must be above zero.
                                if (++originalIdeaCount % batchCount == 0)
                                {
                                    // Inserts run inside the per-row try block. If one throws, the
                                    // batch is taken off the count, the list is cleared, and the
                                    // error is logged by the catch below.
                                    try
                                    {
                                        // The whole pending list is inserted in one call; the
                                        // third argument is null.
                                        BSuperCrownidea.Insert(aDBKey, ideaList, null);
                                    }
                                    catch
                                    {
                                        // The list still holds the whole failed batch at this
                                        // point, so subtracting its size removes all of those rows
                                        // from the count.
                                        originalIdeaCount -= ideaList.Count;
                                        throw;
                                    }
                                    finally
                                    {
                                        ideaList.Clear();
                                    }
                                    // Progress is reported with the full batch size, and only
                                    // after the insert returned without throwing.
                                    Refreshlabel.Invoke("superpccrownidea", batchCount, 0);
                                }
                            }
                            else
                            {
                                //检测影子创意
                                //先赋值创意部分 
                                shadowIdeaModel.CreateTime = DateTime.Now;
                                shadowIdeaModel.UpdateTime = DateTime.Now;
                                shadowIdeaModel.Tag = MelrorixEnum.OnlineType.ServerNotExist;
                                shadowIdeaModel.LocalState = MelrorixEnum.ErrorCode.成功;
                                shadowIdeaModel.IsNew = (short)0;
                                // Shadow rows are marked with IsShadow 1; otherwise they get the
                                // same bookkeeping values as originals.
                                shadowIdeaModel.IsShadow = (short)1;
                                // The ID reading, uuid lookups and cell-count guard are the same
                                // as on the original path.
                                if (lineResultColumCount > 3)
                                {
                                    long planId = MyConvert.ToLong(cells[xorArr[(int)SuperCrownideaColumn.CpcPlanId]]);
                                    shadowIdeaModel.CpcPlanId = planId;
                                    shadowIdeaModel.Planuuid = GetPlanUUid(planId, aDBKey);
                                    long groupId = MyConvert.ToLong(cells[xorArr[(int)SuperCrownideaColumn.GroupId]]);
                                    shadowIdeaModel.GroupId = groupId;
                                    shadowIdeaModel.Groupuuid = GetGroupUUid(groupId, aDBKey);

                                    shadowIdeaModel.ExtraideaId = MyConvert.ToLong(cells[xorArr[(int)SuperCrownideaColumn.ExtraideaId]]);
                                    // Shadow IDs are checked only against earlier shadow rows, so
                                    // one ID can be stored once as an original and once as a
                                    // shadow.
                                    if (shadowHashSet_pccrownideaid.Contains(shadowIdeaModel.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    // As on the original path, the uuid is assigned before the
                                    // picture and subchain items copy it.
                                    shadowIdeaModel.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }

                                //然后是图片列表和子链列表
                                List<MSuperCrownideaSubchain> subchainList = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> picModelList = new List<MSuperCrownideaPic>();

                                // The rank counter restarts at 1 for each shadow row and follows
                                // the same order as for originals.
                                int rank = 1;
                                // Picture handling matches the original path, including copying
                                // the file into the local picture folder.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Pic)
                                {
                                    MSuperCrownideaPic picModelTemp = new MSuperCrownideaPic()
                                    {
                                        Extraideauuid = shadowIdeaModel.Extraideauuid
                                    };
                                    string cdnurl = cells[xorArr[(int)SuperCrownideaColumn.Pic]];
                                    if (cdnurl != String.Empty)
                                    {
                                        picModelTemp.PicCdnUrl = cdnurl;
                                        //拷贝图片到本地

                                        string originalfile = MyPicUtils.ChangeCdn2Local(path, cdnurl);
                                        string picName = MyPicUtils.GetNameFromCdnurl(cdnurl);
                                        string pic_destinationFile = BAccount.GetLocalPath(aDBKey, picName);
                                        MyPicUtils.CopyPic(originalfile, pic_destinationFile);
                                        //图片
                                        picModelTemp.Pic = picName;
                                        picModelTemp.PicBackup = picModelTemp.Pic;
                                        picModelTemp.PicTag = MelrorixEnum.ColumnState.Normal;
                                        picModelTemp.PicUrl = cells[xorArr[(int)SuperCrownideaColumn.PicUrl]];
                                        picModelTemp.PicUrlBackup = picModelTemp.PicUrl;
                                        picModelTemp.PicUrlTag = MelrorixEnum.ColumnState.Normal;

                                        picModelList.Add(picModelTemp);
                                    }
                                }
                                // For shadow rows only the description text is stored, without the
                                // backup copy and Normal tag set on originals.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Description)
                                {
                                    shadowIdeaModel.Description = cells[xorArr[(int)SuperCrownideaColumn.Description]];
                                }

                                //凑子链表
                                if (lineResultColumCount > (int)SuperCrownideaColumn.SubchainName)
                                {
                                    // Subchain, activity and table items are built exactly as for
                                    // originals, with the same failure on mismatched name and URL
                                    // counts.
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.SubchainName]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.SubchainUrl]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = shadowIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table5Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table5Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table5Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = shadowIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }

                                //添加表格名称
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table1Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table1Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = shadowIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table2Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table2Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table2Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = shadowIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table3Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table3Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table3Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = shadowIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Table4Name)
                                {
                                    string[] subchainNames = cells[xorArr[(int)SuperCrownideaColumn.Table4Name]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] subchainUrls = cells[xorArr[(int)SuperCrownideaColumn.Table4Url]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < subchainNames.Length; i++)
                                    {
                                        MSuperCrownideaSubchain subchainModelTemp = new MSuperCrownideaSubchain();
                                        subchainModelTemp.Extraideauuid = shadowIdeaModel.Extraideauuid;
                                        subchainModelTemp.Rank = (SupercrownideaSubchainRank)rank++;
                                        subchainModelTemp.Name = subchainNames[i];
                                        subchainModelTemp.NameBackup = subchainModelTemp.Name;
                                        subchainModelTemp.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchainModelTemp.Url = subchainUrls[i];
                                        subchainModelTemp.UrlBackup = subchainModelTemp.Url;
                                        subchainModelTemp.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        subchainList.Add(subchainModelTemp);
                                    }
                                }

                                // Status and pause are read the same way; there is no audit
                                // failure reason step for shadows.
                                if (lineResultColumCount > (int)SuperCrownideaColumn.Status)
                                {
                                    shadowIdeaModel.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[xorArr[(int)SuperCrownideaColumn.Status]]);
                                    shadowIdeaModel.Pause = MyConvert.ToBool(cells[xorArr[(int)SuperCrownideaColumn.Pause]]);
                                    shadowIdeaModel.PauseBackup = shadowIdeaModel.Pause;
                                    shadowIdeaModel.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }

                                // Lists and device type are attached before CompleteChainAndPic,
                                // whose returned model is what gets stored.
                                shadowIdeaModel.SubchainList = subchainList;
                                shadowIdeaModel.PicList = picModelList;
                                shadowIdeaModel.DeviceType = deviceType;

                                shadowIdeaModel = ModelService.SuperCrownideaValue.CompleteChainAndPic(shadowIdeaModel);
                                shadowList.Add(shadowIdeaModel);
                                // The shadow ID is recorded after the model is complete, so only
                                // fully built shadow rows reserve their ID.
                                shadowHashSet_pccrownideaid.Add(shadowIdeaModel.ExtraideaId);
                                // Shadow batches use the same count-then-test rule as originals
                                // but make no progress report.
                                if (++shadowideaCount % batchCount == 0)
                                {
                                    try
                                    {
                                        // A failed shadow batch takes its size off the shadow
                                        // count, clears the list and rethrows to the per-row
                                        // catch.
                                        BSuperCrownidea.Insert(aDBKey, shadowList, null);
                                    }
                                    catch
                                    {
                                        shadowideaCount -= shadowList.Count;
                                        throw;
                                    }
                                    finally
                                    {
                                        shadowList.Clear();
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The full exception is logged and the row is skipped.
                            MyLog.Bll.Print.Error("Parse Extraidea Errors: ", e);
                        }
                    }
                }

                // Rows left after the last full batch are inserted here. This call sits outside
                // the per-row try, so a failure here leaves the method, and the using block closes
                // the reader.
                BSuperCrownidea.Insert(aDBKey, ideaList, null);
                // The remainder is what gets reported. With 12,345 accepted rows and a batch of
                // 5000, two batches were already reported and this reports 2,345; an exact
                // multiple reports 0.
                Refreshlabel.Invoke("superpccrownidea", originalIdeaCount % batchCount, 0);
                ideaList.Clear();

                // Remaining shadows are flushed after the originals, with no progress report.
                BSuperCrownidea.Insert(aDBKey, shadowList, null);
                shadowList.Clear();

                // The lists, ID set, column map and cell array are released before the reader is
                // closed.
                shadowList = null;
                ideaList.Clear();
                ideaList = null;
                ideaHashSet_pccrownideaid.Clear();
                ideaHashSet_pccrownideaid = null;
                xorArr = null;
                cells = null;
            }
            // The two counts cover rows passed to inserts that did not throw.
            resulteArr[0] = originalIdeaCount;
            // The counts are returned as original ideas in slot 0 and shadow ideas in slot 1.
            resulteArr[1] = shadowideaCount;
            return resulteArr;
        }

        /// <summary>
        /// Imports the mobile super crown idea CSV for the account behind dbkey and returns the
        /// number of original ideas stored. It calls GetMobileSuperCrownideas with device type 2, a
        /// batch size of 5000 and the encoding held in aEnCoding, and times the call. Both counts
        /// and the elapsed milliseconds go to the time log, but only the original count is
        /// returned. Any exception is logged in full and then replaced by a new exception carrying
        /// a user-facing message; the original exception is not attached to it.
        /// </summary>
        public int SaveMOBILE_SUPER_CROWN_IDEA(SGmodel model, DBKey dbkey)
        {
            Stopwatch sw = new Stopwatch();
            try
            {
                sw.Reset();
                sw.Start();
                // Device type 2 and a batch of 5000 rows are fixed here; the text encoding comes
                // from the aEnCoding field.
                int[] arrIdea = GetMobileSuperCrownideas(model, dbkey, aEnCoding, 2, 5000);
                sw.Stop();
                // The log line records the original count, the shadow count and the elapsed
                // milliseconds.
                MyLog.TimeLog.Print.Info(String.Format("获取并插入移动超级皇冠创意：原{0}个,影{1}个,{2}毫秒", arrIdea[0], arrIdea[1], sw.ElapsedMilliseconds));
                // The shadow count is logged but not returned.
                return arrIdea[0];
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("获取并插入移动超级皇冠创意异常:", ex);
                // A full disk is detected by looking for the text "disk is full" in the exception
                // message, with a case-sensitive substring match.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    // The message tells the user that disk space is full and asks them to free
                    // space and retry.
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                // Every other failure becomes a general download failure message asking the user
                // to retry later.
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }
      
    }
}
