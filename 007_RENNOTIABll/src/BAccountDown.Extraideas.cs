/*
 * Parses a downloaded CSV of extra-idea rows and stores them in the account database in batches.
 * The header row maps known column titles to 29 fixed slots. Each later row becomes either a
 * normal extra idea or, when its "modified but not yet effective" column is true, a shadow record.
 * Either kind carries up to five subchains and one picture. Rows whose plan or group ID is missing
 * from the given maps are skipped, as are repeated IDs. Normal ideas are flushed every time their
 * running count reaches a multiple of batchCount, with progress callbacks after each flush;
 * shadows flush on their own count. Both lists are flushed again at the end.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Text;
using RENNOTIA.API;
using StateEnum = RENNOTIA.Model.EnumState;
using ProgressTypeEnum = RENNOTIA.Model.EnumProgressType;
using RENNOTIA.Model.Common;
using System.IO;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System.Data.SQLite;
using RENNOTIA.Log;
using System.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.ModelService;



namespace RENNOTIA.Bll
{
    /// <summary>
    /// 账户下载
    /// </summary>
    public partial class BAccountDown
    {
        /// <summary>
        /// 解析附加创意
        /// </summary>
        /// <param name="aPath"></param>
        /// <param name="aEncoding"></param>
        /// <param name="DicPlans"></param>
        /// <param name="DicGroups"></param>
        /// <param name="deviceType"></param>
        /// <param name="batchCount">每次插入的数量</param>
        /// <returns></returns>
        private int[] GetExtraideas(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastExtraideaCount)
        {
            // The CSV's directory is later used to find picture files downloaded beside it. aPath
            // must contain a backslash, otherwise LastIndexOf gives -1 and Substring(0, -1) throws
            // before the file is opened.
            string localDir = aPath.Substring(0, aPath.LastIndexOf("\\"));
            // Starts from the count carried in from earlier calls, so batch boundaries and
            // progress numbers run across calls. For example, with lastExtraideaCount 1200 and
            // batchCount 500, the first flush here comes after 300 new ideas, when the count
            // reaches 1500.
            int countDown = lastExtraideaCount;//解析好的推广创意实际是附加创意的数量
            // Counts shadow records from this call only; unlike countDown it always starts at
            // zero.
            int countShadow = 0;//解析好的下载推广创意影子实际是附件创意子链的数量
            // Result pair: slot 0 is the cumulative normal-idea count and slot 1 is the shadow
            // count for this file.
            int[] numbers = new int[2];
            // The reader is disposed when this block ends, after the final batch inserts and
            // callbacks have run.
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                ReadCSV m_Reader = new ReadCSV();
                // Maps each normal idea's ExtraideaId to its newly generated uuid, so shadow rows
                // with the same ID can be given that uuid when they are flushed.
                Dictionary<long, string> dicIdeas = new Dictionary<long, string>();

                List<MExtraidea> listExtraideaBatch = new List<MExtraidea>();//批次推广创意对象
                List<MExtraShadowIdea> listShadowExtraideaBatch = new List<MExtraShadowIdea>();//批次下载推广创意影子对象
                // Holds the IDs of normal ideas already taken from this file. A later row with the
                // same ID is dropped, which also keeps dicIdeas.Add from meeting a duplicate key.
                HashSet<long> HashExtraideaId = new HashSet<long>();//PC附加创意单元下去重
                // Kept separate from HashExtraideaId, so one ID can yield both a normal idea and a
                // shadow, but only one of each.
                HashSet<long> HashShadowExtraideaId = new HashSet<long>();//PC附加创意单元下去重
                // One result object is reused for every callback; State and CurrentNumber are
                // overwritten before each call.
                InsertAsyncCallbackEventResult asyncResult = new InsertAsyncCallbackEventResult();

                bool isFirstLine = true;//是否是文件第一行
                ExtraIdeaAndShadowsStruct ss = new ExtraIdeaAndShadowsStruct();
                ss.extraideas = new List<MExtraidea>();
                ss.shadows = new List<MExtraShadowIdea>();
                // Slot positions are fixed: 0–7 are the idea's own fields, 8–22 are five groups of
                // subchain ID/name/URL, 23–25 are the picture, 26 is the not-effective flag, and
                // 27–28 are the audit failure reasons. Slots for titles that don't appear in the
                // header keep the default 0.
                int[] index = new int[29]; //索引值
                string readStr = string.Empty;
                string[] readLine = null;
                int lineLength = 0;

                // Reads one physical line at a time and hands it to ReadCSV to split into fields.
                while ((readStr = sr.ReadLine()) != null)
                {
                    readLine = m_Reader.GetReadLine(readStr);
                    // Blank or unsplittable lines are skipped without counting. They also don't
                    // consume the header turn, so the first non-empty line is taken as the header.
                    if (readLine == null || readLine.Length == 0) continue;

                    // The first non-empty line only fills the index map; no record is built from
                    // it.
                    if (isFirstLine)
                    {
                        // Mobile exports use different titles for the idea, status and link
                        // columns; both branches fill the same slot numbers, so the row parsing
                        // below is shared.
                        if (deviceType == (int)MelrorixEnum.DeviceType.Mobile)
                        {
                            #region 移动附加创意
                            for (int i = 0; i < readLine.Length; i++)
                            {
                                switch (readLine[i])
                                {
                                    case "推广计划ID": index[0] = i; break;
                                    case "推广组ID": index[1] = i; break;
                                    case "移动附加创意ID": index[2] = i; break;
                                    case "移动附加创意加密ID": index[3] = i; break;
                                    case "移动附加创意子链状态": index[4] = i; break;
                                    case "移动附加创意图片状态": index[5] = i; break;
                                    case "移动附加创意有效性": index[6] = i; break;
                                    case "取消暂停/暂停": index[7] = i; break;
                                    case "子链1ID": index[8] = i; break;
                                    case "子链1移动名称": index[9] = i; break;
                                    case "子链1移动访问URL": index[10] = i; break;
                                    case "子链2ID": index[11] = i; break;
                                    case "子链2移动名称": index[12] = i; break;
                                    case "子链2移动访问URL": index[13] = i; break;
                                    case "子链3ID": index[14] = i; break;
                                    case "子链3移动名称": index[15] = i; break;
                                    case "子链3移动访问URL": index[16] = i; break;
                                    case "子链4ID": index[17] = i; break;
                                    case "子链4移动名称": index[18] = i; break;
                                    case "子链4移动访问URL": index[19] = i; break;
                                    case "子链5ID": index[20] = i; break;
                                    case "子链5移动名称": index[21] = i; break;
                                    case "子链5移动访问URL": index[22] = i; break;
                                    case "图片ID": index[23] = i; break;
                                    case "移动图片": index[24] = i; break;
                                    case "图片移动访问URL": index[25] = i; break;
                                    case "是否为修改未生效物料": index[26] = i; break;
                                    case "子链审核不通过原因": index[27] = i; break;
                                    case "图片审核不通过原因": index[28] = i; break;
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region PC端
                            // The PC titles land in the same slots as the mobile ones, so only the
                            // header wording differs between the two layouts.
                            for (int i = 0; i < readLine.Length; i++)
                            {
                                switch (readLine[i])
                                {
                                    case "推广计划ID": index[0] = i; break;
                                    case "推广组ID": index[1] = i; break;
                                    case "附加创意ID": index[2] = i; break;
                                    case "附加创意加密ID": index[3] = i; break;
                                    case "附加创意子链状态": index[4] = i; break;
                                    case "附加创意图片状态": index[5] = i; break;
                                    case "附加创意有效性": index[6] = i; break;
                                    case "取消暂停/暂停": index[7] = i; break;
                                    case "子链1ID": index[8] = i; break;
                                    case "子链1名称": index[9] = i; break;
                                    case "子链1访问URL": index[10] = i; break;
                                    case "子链2ID": index[11] = i; break;
                                    case "子链2名称": index[12] = i; break;
                                    case "子链2访问URL": index[13] = i; break;
                                    case "子链3ID": index[14] = i; break;
                                    case "子链3名称": index[15] = i; break;
                                    case "子链3访问URL": index[16] = i; break;
                                    case "子链4ID": index[17] = i; break;
                                    case "子链4名称": index[18] = i; break;
                                    case "子链4访问URL": index[19] = i; break;
                                    case "子链5ID": index[20] = i; break;
                                    case "子链5名称": index[21] = i; break;
                                    case "子链5访问URL": index[22] = i; break;
                                    case "图片ID": index[23] = i; break;
                                    case "图片": index[24] = i; break;
                                    case "图片访问URL": index[25] = i; break;
                                    case "是否为修改未生效物料": index[26] = i; break;
                                    case "子链审核不通过原因": index[27] = i; break;
                                    case "图片审核不通过原因": index[28] = i; break;
                                }
                            }
                            #endregion
                        }
                        // Set after the whole header is scanned so every later line is treated as
                        // data.
                        isFirstLine = false;
                    }
                    else
                    {
                        // Any exception in a row is logged and that row is abandoned. Rows already
                        // added to batches stay, and the loop goes on with the next line.
                        try
                        {
                            // lineLength is compared against slot positions to decide which
                            // optional column groups this row has.
                            lineLength = readLine.Length; //若审核通过，则文件中少3列
                            if (deviceType == (int)MelrorixEnum.DeviceType.Mobile)
                            {
                                // Mobile rows are treated as three columns longer. For example, a
                                // mobile row of 26 fields counts as 29, so every optional block
                                // down to the picture audit reason is read.
                                lineLength = readLine.Length + 3;
                            }

                            // Without slot 26 in the row, the row is treated as effective and goes
                            // to the normal-idea path.
                            bool isNotEffective = false;
                            // Needs at least 27 columns (counted with the mobile adjustment)
                            // before slot 26 can be read.
                            if (lineLength > 26)
                            {
                                isNotEffective = MyConvert.ToBool(readLine[index[26]]);
                            }

                            MExtraidea extraidea = new MExtraidea();
                            MExtraShadowIdea extraideaShadow = new MExtraShadowIdea();
                            // Effective rows become normal ideas with backup values and UnModify
                            // tags. Not-effective rows become shadows that keep only the plain
                            // values.
                            if (!isNotEffective)
                            {
                                // Marks the record as freshly synced from the server with no local
                                // error and not locally created.
                                extraidea.CreateTime = DateTime.Now;
                                extraidea.UpdateTime = DateTime.Now;
                                extraidea.Tag = MelrorixEnum.OnlineType.Synced;
                                extraidea.LocalState = MelrorixEnum.ErrorCode.Success;
                                extraidea.IsNew = (short)0;

                                // The identity block needs slots 0–7. Below that length the idea
                                // keeps no plan, group or ID, but is still built and stored.
                                if (lineLength > 7)
                                {
                                    long planId = MyConvert.ToLong(readLine[index[0]]);
                                    string planuuid = string.Empty;
                                    // continue inside the try skips the whole row. A plan not
                                    // present in DicPlans means the idea has no local parent to
                                    // attach to.
                                    if (!DicPlans.TryGetValue(planId, out planuuid)) {
                                        continue;
                                    }
                                    extraidea.CpcPlanId = planId;
                                    extraidea.Planuuid = planuuid;

                                    long groupId = MyConvert.ToLong(readLine[index[1]]);
                                    string groupuuid = string.Empty;
                                    // The same rule applies to groups: the row is kept only when
                                    // DicGroups already holds a local uuid for its group ID.
                                    if (!DicGroups.TryGetValue(groupId, out groupuuid)) {
                                        continue;
                                    }
                                    extraidea.GroupId = groupId;
                                    extraidea.Groupuuid = groupuuid;

                                    extraidea.ExtraideaId = MyConvert.ToLong(readLine[index[2]]);
                                    // The first occurrence of an ID wins; later rows with the same
                                    // ID are ignored before any uuid is generated.
                                    if (HashExtraideaId.Contains(extraidea.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    // A new local uuid is generated per idea; the subchains and
                                    // picture below copy it as their parent key.
                                    extraidea.Extraideauuid = BExtraidea.NewUUID(this.aDBKey);

                                    // The numeric status columns are converted by MyConvert and
                                    // cast straight to the enum.
                                    extraidea.SubchainStatus = (MelrorixEnum.StatusAll)MyConvert.ToInt(readLine[index[4]]);
                                    extraidea.PicStatus = (MelrorixEnum.StatusAll)MyConvert.ToInt(readLine[index[5]]);
                                    extraidea.Validity = MyConvert.ToInt(readLine[index[6]]);
                                    extraidea.Pause = MyConvert.ToBool(readLine[index[7]]);
                                    // The backup copy and the UnModify tag record the downloaded
                                    // value as the baseline, so local edits can later be told
                                    // apart from it.
                                    extraidea.PauseBackup = extraidea.Pause;
                                    extraidea.PauseTag = MelrorixEnum.ColumnState.UnModify;
                                }

                                // Subchains are collected in rank order; a group is added only
                                // when the row is long enough to hold all three of its columns.
                                List<MExtraideaSubchain> subchainListTemp = new List<MExtraideaSubchain>();
                                List<MExtraideaPic> picListTemp = new List<MExtraideaPic>();
                                // Each rank needs the row to reach the name slot of its group, for
                                // example more than 9 columns for rank 1, whose ID/name/URL sit in
                                // slots 8–10.
                                if (lineLength > 9)
                                {
                                    MExtraideaSubchain ss1 = new MExtraideaSubchain();
                                    ss1.Extraideauuid = extraidea.Extraideauuid;
                                    ss1.Rank = 1;
                                    ss1.SubchainId = MyConvert.ToLong(readLine[index[8]]);
                                    ss1.Name = readLine[index[9]];
                                    ss1.NameBackup = ss1.Name;
                                    ss1.NameTag = MelrorixEnum.ColumnState.UnModify;
                                    ss1.Url = readLine[index[10]];
                                    ss1.UrlBackup = ss1.Url;
                                    ss1.UrlTag = MelrorixEnum.ColumnState.UnModify;
                                    subchainListTemp.Add(ss1);
                                }
                                // Ranks 2–4 follow the same pattern in steps of three slots:
                                // 11–13, 14–16 and 17–19.
                                if (lineLength > 12)
                                {
                                    MExtraideaSubchain ss2 = new MExtraideaSubchain();
                                    ss2.SubchainId = MyConvert.ToLong(readLine[index[11]]);
                                    ss2.Extraideauuid = extraidea.Extraideauuid;
                                    ss2.Rank = 2;
                                    ss2.Name = readLine[index[12]];
                                    ss2.NameBackup = ss2.Name;
                                    ss2.NameTag = MelrorixEnum.ColumnState.UnModify;
                                    ss2.Url = readLine[index[13]];
                                    ss2.UrlBackup = ss2.Url;
                                    ss2.UrlTag = MelrorixEnum.ColumnState.UnModify;
                                    subchainListTemp.Add(ss2);
                                }
                                if (lineLength > 15)
                                {
                                    MExtraideaSubchain ss3 = new MExtraideaSubchain();
                                    ss3.SubchainId = MyConvert.ToLong(readLine[index[14]]);
                                    ss3.Extraideauuid = extraidea.Extraideauuid;
                                    ss3.Rank = 3;
                                    ss3.Name = readLine[index[15]];
                                    ss3.NameBackup = ss3.Name;
                                    ss3.NameTag = MelrorixEnum.ColumnState.UnModify;
                                    ss3.Url = readLine[index[16]];
                                    ss3.UrlBackup = ss3.Url;
                                    ss3.UrlTag = MelrorixEnum.ColumnState.UnModify;
                                    subchainListTemp.Add(ss3);
                                }
                                if (lineLength > 18)
                                {
                                    MExtraideaSubchain ss4 = new MExtraideaSubchain();
                                    ss4.SubchainId = MyConvert.ToLong(readLine[index[17]]);
                                    ss4.Extraideauuid = extraidea.Extraideauuid;
                                    ss4.Rank = 4;
                                    ss4.Name = readLine[index[18]];
                                    ss4.NameBackup = ss4.Name;
                                    ss4.NameTag = MelrorixEnum.ColumnState.UnModify;
                                    ss4.Url = readLine[index[19]];
                                    ss4.UrlBackup = ss4.Url;
                                    ss4.UrlTag = MelrorixEnum.ColumnState.UnModify;
                                    subchainListTemp.Add(ss4);
                                }
                                // Rank 5 is read only for PC rows, so a mobile row with the
                                // adjusted length still stops at four subchains.
                                if (lineLength > 21 && deviceType == (int)MelrorixEnum.DeviceType.PC) //5个子链选项是PC独有的
                                {
                                    MExtraideaSubchain ss5 = new MExtraideaSubchain();
                                    ss5.SubchainId = MyConvert.ToLong(readLine[index[20]]);
                                    ss5.Extraideauuid = extraidea.Extraideauuid;
                                    ss5.Rank = 5;
                                    ss5.Name = readLine[index[21]];
                                    ss5.NameBackup = ss5.Name;
                                    ss5.NameTag = MelrorixEnum.ColumnState.UnModify;
                                    ss5.Url = readLine[index[22]];
                                    ss5.UrlBackup = ss5.Url;
                                    ss5.UrlTag = MelrorixEnum.ColumnState.UnModify;

                                    subchainListTemp.Add(ss5);
                                }
                                // The picture block needs more than 24 columns; its ID is slot 23,
                                // the CDN path slot 24 and the access URL slot 25.
                                if (lineLength > 24)
                                {
                                    MExtraideaPic p1 = new MExtraideaPic()
                                    {
                                        PicId = MyConvert.ToLong(readLine[index[23]]),
                                        Extraideauuid = extraidea.Extraideauuid
                                    };
                                    string cdnUrl = readLine[index[24]];
                                    // An empty CDN field drops the picture entirely, including its
                                    // ID, so the idea's PicList stays empty.
                                    if (cdnUrl != string.Empty)
                                    {
                                        p1.PicCdnUrl = cdnUrl;
                                        // The source file path is built from the CSV's directory
                                        // and the CDN URL. The target path is built in the
                                        // account's local store from the file name in the URL.
                                        string cdnFile = MyPicUtils.ChangeCdn2Local(localDir, cdnUrl);
                                        string fileName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                        string localFile = BAccount.GetLocalPath(this.aDBKey, fileName);
                                        // The picture is copied only when the downloaded file
                                        // exists and no local copy is already there, so an
                                        // existing local picture is never overwritten.
                                        if (File.Exists(cdnFile) && !File.Exists(localFile))
                                        {
                                            MyPicUtils.CopyPic(cdnFile, localFile);
                                        }
                                        // Only the bare file name is stored; the full local path
                                        // is rebuilt from the account key when needed.
                                        p1.Pic = fileName;
                                        p1.PicBackup = p1.Pic;
                                        p1.PicTag = MelrorixEnum.ColumnState.UnModify;

                                        p1.PicUrl = readLine[index[25]];
                                        p1.PicUrlBackup = p1.PicUrl;
                                        p1.PicUrlTag = MelrorixEnum.ColumnState.UnModify;
                                        picListTemp.Add(p1);
                                    }
                                }
                                // The audit failure reasons are read only when the row reaches
                                // slots 27 and 28, which, per the file's own comment, are absent
                                // for approved material on PC.
                                if (lineLength > 27)
                                {
                                    extraidea.SubchainAuditFailedReason = readLine[index[27]];
                                }
                                if (lineLength > 28)
                                {
                                    extraidea.PicAuditFailedReason = readLine[index[28]];
                                }

                                extraidea.SubchainList = subchainListTemp;
                                extraidea.PicList = picListTemp;
                                extraidea.DeviceType = deviceType;
                                // The idea returned by CompleteChainAndPic replaces the local one,
                                // and only that returned object is registered and stored below.
                                extraidea = ExtraideaValue.CompleteChainAndPic(extraidea);
                                // Registered before the batch insert so shadow rows later in the
                                // file can find the uuid of the matching normal idea.
                                dicIdeas.Add(extraidea.ExtraideaId, extraidea.Extraideauuid);

                                listExtraideaBatch.Add(extraidea);
                                HashExtraideaId.Add(extraidea.ExtraideaId);
                                // Pre-increment means the count includes this idea before the
                                // modulo. With batchCount 500 and a starting count of 0, the 500th
                                // idea triggers the flush. batchCount must be non-zero or the
                                // modulo throws, which the per-row catch then logs.
                                if (++countDown % batchCount == 0)
                                {
                                    // Writes the accumulated batch. The list is cleared only after
                                    // the callbacks, so each batch is inserted once.
                                    BExtraidea.Insert(this.aDBKey, listExtraideaBatch);
                                    asyncResult.State = MyAsyncCallbackModel.StateType.Progress;
                                    
                                    // The PC and mobile paths differ only in which progress
                                    // callback receives the cumulative count.
                                    if (deviceType == (int)MelrorixEnum.DeviceType.PC)
                                    {
                                        asyncResult.CurrentNumber = countDown;
                                        this.InsertAsyncCallbackPcExtraIdea(new MyAsyncResult(asyncResult));
                                    }
                                    else
                                    {
                                        asyncResult.CurrentNumber = countDown;
                                        this.InsertAsyncCallbackMobileExtraIdea(new MyAsyncResult(asyncResult));
                                    }
                                    listExtraideaBatch.Clear();
                                    // Also reports the cumulative count, including the carried-in
                                    // lastExtraideaCount, as overall download progress.
                                    this.AsyncDownCallbackMethod(null, StateEnum.Progressing, ProgressTypeEnum.DownloadTotal, countDown);
                                }
                            }
                            else
                            {
                                // Shadow records get the same sync markers as normal ideas but no
                                // backup fields or uuid of their own here.
                                extraideaShadow.CreateTime = DateTime.Now;
                                extraideaShadow.UpdateTime = DateTime.Now;
                                extraideaShadow.Tag = MelrorixEnum.OnlineType.Synced;
                                extraideaShadow.LocalState = MelrorixEnum.ErrorCode.Success;
                                extraideaShadow.IsNew = (short)0;

                                // The same column threshold and skip rules apply as for normal
                                // ideas, with the shadow-only hash set used for duplicates.
                                if (lineLength > 7)
                                {
                                    long planId = MyConvert.ToLong(readLine[index[0]]);
                                    string planuuid = string.Empty;
                                    if (!DicPlans.TryGetValue(planId, out planuuid)) {
                                        continue;
                                    }
                                    extraideaShadow.CpcPlanId = planId;
                                    extraideaShadow.Planuuid = planuuid;

                                    long groupId = MyConvert.ToLong(readLine[index[1]]);
                                    string groupuuid = string.Empty;
                                    if (!DicGroups.TryGetValue(groupId, out groupuuid)) {
                                        continue;
                                    }
                                    extraideaShadow.GroupId = groupId;
                                    extraideaShadow.Groupuuid = groupuuid;

                                    extraideaShadow.ExtraideaId = MyConvert.ToLong(readLine[index[2]]);
                                    if (HashShadowExtraideaId.Contains(extraideaShadow.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    // A shadow keeps only the status and pause values; it has no
                                    // PauseBackup or PauseTag.
                                    extraideaShadow.SubchainStatus = (MelrorixEnum.StatusAll)MyConvert.ToInt(readLine[index[4]]);
                                    extraideaShadow.PicStatus = (MelrorixEnum.StatusAll)MyConvert.ToInt(readLine[index[5]]);
                                    extraideaShadow.Validity = MyConvert.ToInt(readLine[index[6]]);
                                    extraideaShadow.Pause = MyConvert.ToBool(readLine[index[7]]);
                                }

                                // Each shadow subchain and picture holds a reference back to its
                                // shadow record as well as the uuid value copied at construction.
                                List<MExtraShadowIdeaSubchain> subchainListTemp = new List<MExtraShadowIdeaSubchain>();
                                List<MExtraShadowIdeaPic> picListTemp = new List<MExtraShadowIdeaPic>();
                                if (lineLength > 9)
                                {
                                    MExtraShadowIdeaSubchain ss1 = new MExtraShadowIdeaSubchain()
                                    {
                                        ShadowExtraidea = extraideaShadow,
                                        Extraideauuid = extraideaShadow.Extraideauuid,
                                        Rank = 1,
                                        SubchainId = MyConvert.ToLong(readLine[index[8]]),
                                        Name = readLine[index[9]],
                                        Url = readLine[index[10]]
                                    };
                                    subchainListTemp.Add(ss1);
                                }
                                if (lineLength > 12)
                                {
                                    MExtraShadowIdeaSubchain ss2 = new MExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = MyConvert.ToLong(readLine[index[11]]),
                                        ShadowExtraidea = extraideaShadow,
                                        Extraideauuid = extraideaShadow.Extraideauuid,
                                        Rank = 2,
                                        Name = readLine[index[12]],
                                        Url = readLine[index[13]]
                                    };
                                    subchainListTemp.Add(ss2);
                                }
                                if (lineLength > 15)
                                {
                                    MExtraShadowIdeaSubchain ss3 = new MExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = MyConvert.ToLong(readLine[index[14]]),
                                        ShadowExtraidea = extraideaShadow,
                                        Extraideauuid = extraideaShadow.Extraideauuid,
                                        Rank = 3,
                                        Name = readLine[index[15]],
                                        Url = readLine[index[16]]
                                    };
                                    subchainListTemp.Add(ss3);
                                }
                                if (lineLength > 18)
                                {
                                    MExtraShadowIdeaSubchain ss4 = new MExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = MyConvert.ToLong(readLine[index[17]]),
                                        ShadowExtraidea = extraideaShadow,
                                        Extraideauuid = extraideaShadow.Extraideauuid,
                                        Rank = 4,
                                        Name = readLine[index[18]],
                                        Url = readLine[index[19]]
                                    };
                                    subchainListTemp.Add(ss4);
                                }
                                // As on the normal path, a fifth subchain is read only for PC
                                // rows.
                                if (lineLength > 21 && deviceType == (int)MelrorixEnum.DeviceType.PC) //5个子链选项是PC独有的
                                {
                                    MExtraShadowIdeaSubchain ss5 = new MExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = MyConvert.ToLong(readLine[index[20]]),
                                        ShadowExtraidea = extraideaShadow,
                                        Extraideauuid = extraideaShadow.Extraideauuid,
                                        Rank = 5,
                                        Name = readLine[index[21]],
                                        Url = readLine[index[22]]
                                    };
                                    subchainListTemp.Add(ss5);
                                }
                                if (lineLength > 24)
                                {
                                    MExtraShadowIdeaPic p1 = new MExtraShadowIdeaPic()
                                    {
                                        PicId = MyConvert.ToLong(readLine[index[23]]),
                                        ShadowExtraidea = extraideaShadow,
                                        Extraideauuid = extraideaShadow.Extraideauuid
                                    };
                                    string cdnUrl = readLine[index[24]];
                                    // The file's own comment says this column is empty while the
                                    // extra idea is unaudited; in that case no shadow picture is
                                    // recorded.
                                    if (cdnUrl != string.Empty) //附加创意未审核的情况下，下载的结果为空
                                    {
                                        p1.PicCdnUrl = cdnUrl;
                                        string cdnFile = MyPicUtils.ChangeCdn2Local(localDir, cdnUrl);
                                        string fileName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                        // Unlike the normal-idea path, this overload gets no
                                        // account key; it is called with the file name only.
                                        string localFile = BAccount.GetLocalPath(fileName);
                                        if (File.Exists(cdnFile) && !File.Exists(localFile))
                                        {
                                            MyPicUtils.CopyPic(cdnFile, localFile);
                                        }
                                        p1.Pic = fileName;
                                        p1.PicUrl = readLine[index[25]];
                                        picListTemp.Add(p1);
                                    }
                                }

                                extraideaShadow.SubchainList = subchainListTemp;
                                extraideaShadow.PicList = picListTemp;
                                extraideaShadow.DeviceType = deviceType;
                                // The shadow is queued even if no normal idea with this ID was
                                // parsed. Its uuid is filled in only at flush time.
                                listShadowExtraideaBatch.Add(extraideaShadow);
                                HashShadowExtraideaId.Add(extraideaShadow.ExtraideaId);
                                // Shadows flush on their own counter, which starts at zero per
                                // call, so a shadow batch boundary does not line up with a
                                // normal-idea boundary.
                                if (++countShadow % batchCount == 0)
                                {
                                    //批次设置uuid
                                    foreach (MExtraShadowIdea item in listShadowExtraideaBatch)
                                    {
                                        // Only ideas parsed earlier in this same call are in
                                        // dicIdeas. A shadow with no match keeps whatever
                                        // Extraideauuid it already had.
                                        if (dicIdeas.ContainsKey(item.ExtraideaId))
                                        {
                                            item.Extraideauuid = dicIdeas[item.ExtraideaId];
                                        }
                                    }
                                    BExtraShadowIdea.Insert(this.aDBKey, listShadowExtraideaBatch);
                                    listShadowExtraideaBatch.Clear();
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The exception is logged with the message prefix; no count is changed
                            // for the failed row.
                            MyLog.Bll.Print.Error("Parse Extraidea Errors: ", e);
                        }
                    }
                }
                // After the last line, the final cumulative count is reported before the remaining
                // normal ideas are written.
                this.AsyncDownCallbackMethod(null, StateEnum.Progressing, ProgressTypeEnum.DownloadTotal, countDown);
                // Writes whatever is left after the last full batch. This may be an empty list
                // when the count ended exactly on a batch boundary.
                BExtraidea.Insert(this.aDBKey, listExtraideaBatch);
                asyncResult.State = MyAsyncCallbackModel.StateType.Progress;
                if (deviceType == (int)MelrorixEnum.DeviceType.PC)
                {
                    asyncResult.CurrentNumber = countDown;
                    this.InsertAsyncCallbackPcExtraIdea(new MyAsyncResult(asyncResult));
                }
                else
                {
                    asyncResult.CurrentNumber = countDown;
                    this.InsertAsyncCallbackMobileExtraIdea(new MyAsyncResult(asyncResult));
                }
                listExtraideaBatch.Clear();

                // The remaining shadows get uuids the same way as at each batch flush, using every
                // normal idea parsed in this call.
                foreach (MExtraShadowIdea item in listShadowExtraideaBatch)
                {
                    if (dicIdeas.ContainsKey(item.ExtraideaId))
                    {
                        item.Extraideauuid = dicIdeas[item.ExtraideaId];
                    }
                }
                // Normal ideas are all inserted before the remaining shadows, so every matching
                // uuid in dicIdeas already belongs to a stored idea.
                BExtraShadowIdea.Insert(this.aDBKey, listShadowExtraideaBatch);
                // Complete is sent only after both final inserts; every earlier callback carries
                // Progress.
                asyncResult.State = MyAsyncCallbackModel.StateType.Complete;
                if (deviceType == (int)MelrorixEnum.DeviceType.PC)
                {
                    asyncResult.CurrentNumber = countDown;
                    this.InsertAsyncCallbackPcExtraIdea(new MyAsyncResult(asyncResult));
                }
                else
                {
                    asyncResult.CurrentNumber = countDown;
                    this.InsertAsyncCallbackMobileExtraIdea(new MyAsyncResult(asyncResult));
                }
                // The batch lists, the normal-ID hash set and the uuid map are emptied and
                // released; the shadow hash set is left to go out of scope.
                listShadowExtraideaBatch.Clear();
                listShadowExtraideaBatch = null;
                listExtraideaBatch.Clear();
                listExtraideaBatch = null;
                HashExtraideaId.Clear(); HashExtraideaId = null;
                dicIdeas.Clear(); dicIdeas = null;
                index = null; readLine = null;
            }
            // The first element is cumulative across calls because countDown began at
            // lastExtraideaCount; the second covers this file only.
            numbers[0] = countDown;
            numbers[1] = countShadow;
            return numbers;
        }
    }
}
