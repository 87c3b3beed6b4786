/*
 * Reads an exported extra-idea CSV and turns each data row into either an extra idea or a shadow
 * record. The first parsed row is a header, and each header text is mapped to a fixed slot. A row
 * becomes a shadow when its "modified but not yet effective" column is true; otherwise it becomes
 * an extra idea with its subchains and picture. Ideas and shadows are buffered separately and
 * written through BExtraidea.Insert and BExtraShadowIdea.Insert each time their own counter
 * reaches batchCount, and whatever is left is written after the file ends. Ideas record an
 * ID-to-UUID pair that shadows consult when they are written. A second method times a super-crown
 * idea import and turns any failure into one of two user-facing messages.
 */
using log4net;
using Newtonsoft.Json;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;

namespace Melrorix.Windows.MyClass
{

    public partial class AccountDown
    {
        /// <summary>
        /// 从附加创意文件中获取写入数据，包括创意原和影
        /// 创意原集合和影的集合采用不同的循环 
        /// </summary>
        /// <param name="model">登陆账户显示model</param>
        /// <param name="dbkey">登陆DBkey</param>
        /// <param name="aEncoding">编码格式</param>
        /// <param name="deviceType">设备类型</param>
        /// <param name="batchCount">每批数量</param>
        /// <returns>返回数据条数</returns>
        private int[] GetExtraideas(SGmodel model, DBKey dbkey, Encoding aEncoding, int deviceType, int batchCount)
        {
            // The directory part of the CSV path, used later to resolve picture files named in the
            // rows. For "D:\exp\idea.csv" it yields "D:\exp". A path with no backslash makes
            // LastIndexOf return -1, and Substring then throws before the file is opened.
            string modelPath = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));

            // Counts every idea added to the buffer across the whole file. It drives the batch
            // flush by modulo batchCount and is never reset.
            int idcount = 0;

            // Per-batch counts of accepted ideas by device: countOld for any type other than 41,
            // countNew for 41. They are handed to Refreshlabel at each flush and then zeroed, so
            // each call reports only that batch.
            int countOld = 0;
            int countNew = 0;
            // Running totals returned to the caller. Slot 0 counts accepted ideas from a
            // deviceType 41 file and slot 1 those from any other type; shadow rows are not
            // counted.
            int[] idCounts = new int[2];
            // Counts shadow rows and triggers the shadow batch flush independently of idcount.
            int countShadow = 0;

            // Holds every extra idea ID seen in a non-shadow row. HashSet.Add returns false on a
            // repeat, which drops the later row before it is counted.
            HashSet<long> idOnly = new HashSet<long>();

            // The reader uses the caller's encoding. A header read in a different encoding would
            // match no case, leaving every slot at 0.
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                // Maps each buffered idea's ID to its new UUID. It survives batch flushes, so
                // later shadow batches can still find parents whose list was already inserted and
                // cleared.
                Dictionary<long, string> extraidIds = new Dictionary<long, string>();
                List<MExtraidea> extraideas = new List<MExtraidea>();
                List<MExtraShadowIdea> shadows = new List<MExtraShadowIdea>();
                bool isTitle = true;
                // Column index per field, filled from the header. Slots 0-7 are plan ID, group ID,
                // idea ID, encrypted ID, the two statuses, validity and pause. Slots 8-22 are five
                // subchains as ID/name/URL triples, 23-25 the picture, 26 the shadow flag, and
                // 27-28 the audit failure reasons. A header that is not found leaves its slot at
                // 0, so that field reads the first column.
                int[] titleCols = new int[29];


                var extraideaAndShadow = new ExtraIdeaAndShadowsStruct();
                extraideaAndShadow.extraideas = new List<MExtraidea>();
                extraideaAndShadow.shadows = new List<MExtraShadowIdea>();

                string readLine = string.Empty;
                string[] values = null;
                // Each line is split by ReadCSVBase.GetReadLine. Lines it returns as null or empty
                // are skipped entirely, including before the header, so the header is the first
                // line that yields values.
                while (!sr.EndOfStream)
                {
                    // A null from ReadLine ends the loop as well as EndOfStream.
                    readLine = sr.ReadLine();
                    if (readLine == null) break;
                    values = ReadCSVBase.GetReadLine(readLine);
                    if (values != null && values.Length != 0)
                    {

                        #region 解析标题及各列对应的序号
                        // The first non-empty row is treated as the header. After it is mapped,
                        // the loop continues, so no data is read from it.
                        if (isTitle)
                        {
                            // deviceType 41 files carry headers with the mobile wording. Both
                            // branches fill the same 29 slots, so the row parsing below needs no
                            // device check to locate a column.
                            if (deviceType == 41)
                            {

                                // Header cells are compared by exact text. Unknown headers are
                                // ignored, and if a header text appears twice, the later column
                                // wins because its index overwrites the slot.
                                for (int i = 0; i < values.Length; i++)
                                {
                                    switch (values[i])
                                    {
                                        case "推广计划ID":
                                            titleCols[0] = i;
                                            break;
                                        case "推广组ID":
                                            titleCols[1] = i;
                                            break;
                                        case "移动附加创意ID":
                                            titleCols[2] = i;
                                            break;
                                        case "移动附加创意加密ID":
                                            titleCols[3] = i;
                                            break;
                                        case "移动附加创意子链状态":
                                            titleCols[4] = i;
                                            break;
                                        case "移动附加创意图片状态":
                                            titleCols[5] = i;
                                            break;
                                        case "移动附加创意有效性":
                                            titleCols[6] = i;
                                            break;
                                        case "取消暂停/暂停":
                                            titleCols[7] = i;
                                            break;
                                        case "子链1ID":
                                            titleCols[8] = i;
                                            break;
                                        case "子链1移动名称":
                                            titleCols[9] = i;
                                            break;
                                        case "子链1移动访问URL":
                                            titleCols[10] = i;
                                            break;
                                        case "子链2ID":
                                            titleCols[11] = i;
                                            break;
                                        case "子链2移动名称":
                                            titleCols[12] = i;
                                            break;
                                        case "子链2移动访问URL":
                                            titleCols[13] = i;
                                            break;
                                        case "子链3ID":
                                            titleCols[14] = i;
                                            break;
                                        case "子链3移动名称":
                                            titleCols[15] = i;
                                            break;
                                        case "子链3移动访问URL":
                                            titleCols[16] = i;
                                            break;
                                        case "子链4ID":
                                            titleCols[17] = i;
                                            break;
                                        case "子链4移动名称":
                                            titleCols[18] = i;
                                            break;
                                        case "子链4移动访问URL":
                                            titleCols[19] = i;
                                            break;
                                        case "子链5ID":
                                            titleCols[20] = i;
                                            break;
                                        case "子链5移动名称":
                                            titleCols[21] = i;
                                            break;
                                        case "子链5移动访问URL":
                                            titleCols[22] = i;
                                            break;
                                        case "图片ID":
                                            titleCols[23] = i;
                                            break;
                                        case "移动图片":
                                            titleCols[24] = i;
                                            break;
                                        case "图片移动访问URL":
                                            titleCols[25] = i;
                                            break;
                                        case "是否为修改未生效物料":
                                            titleCols[26] = i;
                                            break;
                                        case "子链审核不通过原因":
                                            titleCols[27] = i;
                                            break;
                                        case "图片审核不通过原因":
                                            titleCols[28] = i;
                                            break;
                                    }
                                }



                            }
                            else
                            {
                                // Any device type other than 41 uses the plain header wording,
                                // with the same slot order as the mobile branch.
                                for (int i = 0; i < values.Length; i++)
                                {
                                    switch (values[i])
                                    {
                                        case "推广计划ID":
                                            titleCols[0] = i;
                                            break;
                                        case "推广组ID":
                                            titleCols[1] = i;
                                            break;
                                        case "附加创意ID":
                                            titleCols[2] = i;
                                            break;
                                        case "附加创意加密ID":
                                            titleCols[3] = i;
                                            break;
                                        case "附加创意子链状态":
                                            titleCols[4] = i;
                                            break;
                                        case "附加创意图片状态":
                                            titleCols[5] = i;
                                            break;
                                        case "附加创意有效性":
                                            titleCols[6] = i;
                                            break;
                                        case "取消暂停/暂停":
                                            titleCols[7] = i;
                                            break;
                                        case "子链1ID":
                                            titleCols[8] = i;
                                            break;
                                        case "子链1名称":
                                            titleCols[9] = i;
                                            break;
                                        case "子链1访问URL":
                                            titleCols[10] = i;
                                            break;
                                        case "子链2ID":
                                            titleCols[11] = i;
                                            break;
                                        case "子链2名称":
                                            titleCols[12] = i;
                                            break;
                                        case "子链2访问URL":
                                            titleCols[13] = i;
                                            break;
                                        case "子链3ID":
                                            titleCols[14] = i;
                                            break;
                                        case "子链3名称":
                                            titleCols[15] = i;
                                            break;
                                        case "子链3访问URL":
                                            titleCols[16] = i;
                                            break;
                                        case "子链4ID":
                                            titleCols[17] = i;
                                            break;
                                        case "子链4名称":
                                            titleCols[18] = i;
                                            break;
                                        case "子链4访问URL":
                                            titleCols[19] = i;
                                            break;
                                        case "子链5ID":
                                            titleCols[20] = i;
                                            break;
                                        case "子链5名称":
                                            titleCols[21] = i;
                                            break;
                                        case "子链5访问URL":
                                            titleCols[22] = i;
                                            break;
                                        case "图片ID":
                                            titleCols[23] = i;
                                            break;
                                        case "图片":
                                            titleCols[24] = i;
                                            break;
                                        case "图片访问URL":
                                            titleCols[25] = i;
                                            break;
                                        case "是否为修改未生效物料":
                                            titleCols[26] = i;
                                            break;
                                        case "子链审核不通过原因":
                                            titleCols[27] = i;
                                            break;
                                        case "图片审核不通过原因":
                                            titleCols[28] = i;
                                            break;
                                    }
                                }
                            }
                            // Cleared after exactly one header row; any later row with header text
                            // would be parsed as data.
                            isTitle = false;
                            continue;
                        }
                        #endregion

                        #region 解析后数据的处理逻辑
                        // An exception from any row is logged and rethrown, which ends the whole
                        // import. Batches already flushed stay written, while the ideas and
                        // shadows still buffered are never inserted.
                        try
                        {
                            // length gates each group of fields below by fixed thresholds. For
                            // deviceType 41 it is raised by 3, so a mobile row of 26 values counts
                            // as 29 and passes the >26, >27 and >28 checks that read the shadow
                            // flag and both audit reasons. The thresholds compare counts only; a
                            // mapped index at or past values.Length still throws.
                            int length = values.Length;
                            if (deviceType == 41) { length = values.Length + 3; }
                            bool yingChuangYi = false;

                            // With 26 or fewer counted columns the flag stays false, so such short
                            // rows always go to the extra idea branch.
                            if (length > 26)
                            {
                                yingChuangYi = MyConvert.ToBool(values[titleCols[26]]);
                            }

                            // Both objects are created for every row, but only the one matching
                            // the flag is filled and kept.
                            MExtraidea extraidea = new MExtraidea();
                            MExtraShadowIdea extraShadowIdea = new MExtraShadowIdea();

                            //判断“是否为修改未生效物料”是否为真，若否，则写入附加创意表；若是，则写入附加创意影表
                            if (yingChuangYi == false)
                            {

                                #region 附加创意
                                #region 创意推广数据的前七行
                                // New rows start with tag unknown, no local error and IsNew 0.
                                // Both timestamps are taken at parse time.
                                extraidea.CreateTime = DateTime.Now;
                                extraidea.UpdateTime = DateTime.Now;
                                extraidea.Tag = MelrorixEnum.OnlineType.unknown;
                                extraidea.LocalState = MelrorixEnum.ErrorCode.NONE;
                                extraidea.IsNew = 0;

                                // With 7 or fewer columns the IDs stay at their defaults, so
                                // ExtraideaId is 0. The duplicate check and the counters are then
                                // skipped, though the row can still be buffered below.
                                if (length > 7)
                                {
                                    //必填project_id 
                                    long cpcPlanId = MyConvert.ToLong(values[titleCols[0]]);
                                    extraidea.CpcPlanId = cpcPlanId;
                                    // The numeric plan and group IDs are stored alongside the
                                    // UUIDs looked up for them in the database behind dbkey.
                                    extraidea.Planuuid = GetPlanUUid(cpcPlanId, dbkey);

                                    //必填adgroup_id
                                    long groupId = MyConvert.ToLong(values[titleCols[1]]);
                                    extraidea.GroupId = groupId;
                                    extraidea.Groupuuid = GetGroupUUid(groupId, dbkey);

                                    extraidea.ExtraideaId = MyConvert.ToLong(values[titleCols[2]]);

                                    // A repeated ID skips the rest of the row. continue here jumps
                                    // to the next line of the file before any count, UUID,
                                    // subchain or picture is created.
                                    if (!idOnly.Add(extraidea.ExtraideaId)) { continue; }
                                    // A 41 file adds 1 to countNew and idCounts[0]; any other type
                                    // adds 1 to countOld and idCounts[1].
                                    if (deviceType == 41) {
                                        ++countNew;
                                        ++idCounts[0];
                                    }
                                    else { ++countOld; ++idCounts[1]; }

                                    // A new UUID is generated for every accepted row. The
                                    // subchains and picture copy it, so it must be set before they
                                    // are built below.
                                    extraidea.Extraideauuid = BExtraidea.NewUUID(dbkey);

                                    // Status columns are parsed as integers and cast straight to
                                    // StatusAll, so a number with no matching enum member is
                                    // stored as is.
                                    extraidea.SubchainStatus = (MelrorixEnum.StatusAll)(MyConvert.ToInt(values[titleCols[4]]));

                                    extraidea.PicStatus = (MelrorixEnum.StatusAll)(MyConvert.ToInt(values[titleCols[5]]));

                                    extraidea.Validity = MyConvert.ToInt(values[titleCols[6]]);

                                    extraidea.Pause = MyConvert.ToBool(values[titleCols[7]]);
                                    // Pause is copied to PauseBackup with PauseTag NULL, so value
                                    // and backup start equal and the tag starts unset. The same
                                    // value/backup/tag pattern is used for subchain names, URLs
                                    // and picture fields.
                                    extraidea.PauseBackup = extraidea.Pause;
                                    extraidea.PauseTag = MelrorixEnum.ColumnState.NULL;
                                }
                                #endregion

                                #region 创意子链数据
                                List<MExtraideaSubchain> mChains = new List<MExtraideaSubchain>();
                                List<MExtraideaPic> mPics = new List<MExtraideaPic>();
                                // Each subchain block needs the row to reach past its columns.
                                // Subchain n occupies slots 8+3(n-1) to 10+3(n-1), and length >9,
                                // >12, >15, >18 and >21 open subchains 1 to 5. For example, a
                                // 17-column non-mobile row yields subchains 1-3.
                                if (length > 9)
                                {
                                    MExtraideaSubchain mChain1 = new MExtraideaSubchain();
                                    mChain1.Extraideauuid = extraidea.Extraideauuid;
                                    mChain1.Rank = 1;

                                    mChain1.SubchainId = MyConvert.ToLong(values[titleCols[8]]);
                                    // Names and URLs are kept as raw cell text, unconverted.
                                    mChain1.Name = values[titleCols[9]];
                                    mChain1.NameBackup = mChain1.Name;
                                    mChain1.NameTag = MelrorixEnum.ColumnState.NULL;
                                    mChain1.Url = values[titleCols[10]];
                                    mChain1.UrlBackup = mChain1.Url;
                                    mChain1.UrlTag = MelrorixEnum.ColumnState.NULL;

                                    mChains.Add(mChain1);
                                }
                                if (length > 12)
                                {
                                    MExtraideaSubchain mChain2 = new MExtraideaSubchain();
                                    mChain2.SubchainId = MyConvert.ToLong(values[titleCols[11]]);
                                    mChain2.Extraideauuid = extraidea.Extraideauuid;
                                    mChain2.Rank = 2;
                                    mChain2.Name = values[titleCols[12]];
                                    mChain2.NameBackup = mChain2.Name;
                                    mChain2.NameTag = MelrorixEnum.ColumnState.NULL;
                                    mChain2.Url = values[titleCols[13]];
                                    mChain2.UrlBackup = mChain2.Url;
                                    mChain2.UrlTag = MelrorixEnum.ColumnState.NULL;
                                    mChains.Add(mChain2);

                                }
                                if (length > 15)
                                {
                                    MExtraideaSubchain mChain3 = new MExtraideaSubchain();
                                    mChain3.SubchainId = MyConvert.ToLong(values[titleCols[14]]);
                                    mChain3.Extraideauuid = extraidea.Extraideauuid;
                                    mChain3.Rank = 3;
                                    mChain3.Name = values[titleCols[15]];
                                    mChain3.NameBackup = mChain3.Name;
                                    mChain3.NameTag = MelrorixEnum.ColumnState.NULL;
                                    mChain3.Url = values[titleCols[16]];
                                    mChain3.UrlBackup = mChain3.Url;
                                    mChain3.UrlTag = MelrorixEnum.ColumnState.NULL;
                                    mChains.Add(mChain3);
                                }
                                if (length > 18)
                                {
                                    MExtraideaSubchain mChain4 = new MExtraideaSubchain();
                                    mChain4.SubchainId = MyConvert.ToLong(values[titleCols[17]]);
                                    mChain4.Extraideauuid = extraidea.Extraideauuid;
                                    mChain4.Rank = 4;
                                    mChain4.Name = values[titleCols[18]];
                                    mChain4.NameBackup = mChain4.Name;
                                    mChain4.NameTag = MelrorixEnum.ColumnState.NULL;
                                    mChain4.Url = values[titleCols[19]];
                                    mChain4.UrlBackup = mChain4.Url;
                                    mChain4.UrlTag = MelrorixEnum.ColumnState.NULL;
                                    mChains.Add(mChain4);
                                }
                                // The fifth subchain is read only when deviceType is 40. A 41 file
                                // never gets one, even though slots 20-22 are mapped from its
                                // header.
                                if (length > 21 && deviceType == 40)
                                {
                                    MExtraideaSubchain mChain5 = new MExtraideaSubchain();
                                    mChain5.SubchainId = MyConvert.ToLong(values[titleCols[20]]);
                                    mChain5.Extraideauuid = extraidea.Extraideauuid;
                                    mChain5.Rank = 5;
                                    mChain5.Name = values[titleCols[21]];
                                    mChain5.NameBackup = mChain5.Name;
                                    mChain5.NameTag = MelrorixEnum.ColumnState.NULL;
                                    mChain5.Url = values[titleCols[22]];
                                    mChain5.UrlBackup = mChain5.Url;
                                    mChain5.UrlTag = MelrorixEnum.ColumnState.NULL;
                                    mChains.Add(mChain5);
                                }
                                #endregion

                                #region 创意图片数据
                                // Picture fields need length over 24. An empty picture cell adds
                                // no picture entry, leaving PicList empty.
                                if (length > 24)
                                {
                                    MExtraideaPic mPic = new MExtraideaPic();
                                    mPic.PicId = MyConvert.ToLong(values[titleCols[23]]);
                                    mPic.Extraideauuid = extraidea.Extraideauuid;

                                    string cdnUrl = values[titleCols[24]];//图片CDNURL
                                    if (cdnUrl != string.Empty)
                                    {
                                        mPic.PicCdnUrl = cdnUrl;
                                        // The CDN URL is resolved against the CSV's directory, the
                                        // file name is taken from the URL, and the file is copied
                                        // to the local path BAccount gives for this dbkey. Pic
                                        // stores only that file name, while PicCdnUrl keeps the
                                        // URL.
                                        string picUri = MyPicUtils.ChangeCdn2Local(modelPath, cdnUrl);
                                        string picName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                        string savePath = BAccount.GetLocalPath(dbkey, picName);
                                        MyPicUtils.CopyPic(picUri, savePath);
                                        mPic.Pic = picName;
                                        mPic.PicBackup = mPic.Pic;
                                        mPic.PicTag = MelrorixEnum.ColumnState.NULL;
                                        mPic.PicUrl = values[titleCols[25]];
                                        mPic.PicUrlBackup = mPic.PicUrl;
                                        mPic.PicUrlTag = MelrorixEnum.ColumnState.NULL;
                                        mPics.Add(mPic);
                                    }

                                }
                                #endregion

                                #region 创意审核不通过原因
                                // Audit failure reasons are read only when the row reaches slots
                                // 27 and 28; otherwise these fields are left unset.
                                if (length > 27)
                                {
                                    extraidea.SubchainAuditFailedReason = values[titleCols[27]];
                                }
                                if (length > 28)
                                {
                                    extraidea.PicAuditFailedReason = values[titleCols[28]];
                                }
                                #endregion

                                extraidea.SubchainList = mChains;
                                // Below, DeviceType on the record is set to 2 for a 41 file and to
                                // 1 for any other value, including 40.
                                extraidea.PicList = mPics;

                                // 新增平台设备类型
                                extraidea.DeviceType = deviceType == 41 ? 2 : 1;

                                #region 调用算法
                                // The object returned by CompleteChainAndPic is used from here on.
                                // The call runs after the subchains and picture are attached and
                                // before the ID-to-UUID pair is recorded.
                                extraidea = ExtraideaValue.CompleteChainAndPic(extraidea);
                                #endregion

                                // A row whose ID is already in the map is dropped here without
                                // being buffered.
                                if (extraidIds.Keys.Contains(extraidea.ExtraideaId)) { continue; }

                                // The ID-to-UUID pair is recorded before any flush, so shadows in
                                // later batches can still find this idea after the list holding it
                                // has been cleared.
                                extraidIds.Add(extraidea.ExtraideaId, extraidea.Extraideauuid);
                                extraideas.Add(extraidea);
                                // idcount counts every buffered idea, so with batchCount 5000 the
                                // 5000th, 10000th and later ideas each trigger an insert of the
                                // buffer. batchCount must be nonzero, because a modulo by zero
                                // throws and aborts the import. Refreshlabel gets only this
                                // batch's per-device counts, which are then reset.
                                if (((++idcount) % batchCount) == 0)
                                {
                                    BExtraidea.Insert(dbkey, extraideas);
                                    Refreshlabel("extraidea", countOld, countNew);
                                    countOld = 0;
                                    countNew = 0;
                                    extraideas.Clear();
                                }
                                #endregion
                            }
                            else
                            {
                                #region 附加创意影

                                #region 直接PUSH物料
                                // Shadow rows get the same initial tag, state and IsNew as ideas.
                                // No backups or column tags are set on them or on their subchains
                                // and picture.
                                extraShadowIdea.CreateTime = DateTime.Now;
                                extraShadowIdea.UpdateTime = DateTime.Now;
                                extraShadowIdea.Tag = MelrorixEnum.OnlineType.unknown;
                                extraShadowIdea.LocalState = MelrorixEnum.ErrorCode.NONE;
                                extraShadowIdea.IsNew = 0;

                                // Shadow rows skip the per-file duplicate checks. Their parent
                                // UUID is filled in only when the
                                // batch is written.
                                if (length > 7)
                                {
                                    //必填project_id 
                                    long cpcPlanId = MyConvert.ToLong(values[titleCols[0]]);
                                    extraShadowIdea.CpcPlanId = cpcPlanId;
                                    extraShadowIdea.Planuuid = GetPlanUUid(cpcPlanId, dbkey);

                                    //必填adgroup_id
                                    long groupId = MyConvert.ToLong(values[titleCols[1]]);
                                    extraShadowIdea.GroupId = groupId;
                                    extraShadowIdea.Groupuuid = GetGroupUUid(groupId, dbkey);

                                    // This numeric ID is the key looked up in extraidIds when the
                                    // shadow batch is written. It is not checked against idOnly,
                                    // so repeated shadow rows are all kept.
                                    extraShadowIdea.ExtraideaId = MyConvert.ToLong(values[titleCols[2]]);


                                    extraShadowIdea.SubchainStatus = (MelrorixEnum.StatusAll)(MyConvert.ToInt(values[titleCols[4]]));

                                    extraShadowIdea.PicStatus = (MelrorixEnum.StatusAll)(MyConvert.ToInt(values[titleCols[5]]));

                                    extraShadowIdea.Validity = MyConvert.ToInt(values[titleCols[6]]);

                                    extraShadowIdea.Pause = MyConvert.ToBool(values[titleCols[7]]);
                                }
                                #endregion

                                #region 创意子链数据
                                // Shadow subchains and the picture keep a reference to their
                                // shadow object through ShadowExtraidea. They follow the same
                                // column gates as the idea branch: subchains 1-4 by length, and
                                // the fifth only for deviceType 40.
                                IList<MExtraShadowIdeaSubchain> mShadowChains = new List<MExtraShadowIdeaSubchain>();
                                IList<MExtraShadowIdeaPic> mShadowPics = new List<MExtraShadowIdeaPic>();
                                if (length > 9)
                                {
                                    MExtraShadowIdeaSubchain mShadowChain1 = new MExtraShadowIdeaSubchain {
                                        ShadowExtraidea = extraShadowIdea,
                                        Extraideauuid = extraShadowIdea.Extraideauuid,
                                        Rank = 1,
                                        SubchainId = MyConvert.ToLong(values[titleCols[8]]),
                                        Name = values[titleCols[9]],
                                        Url = values[titleCols[10]]
                                    };
                                    mShadowChains.Add(mShadowChain1);

                                }
                                if (length > 12)
                                {
                                    MExtraShadowIdeaSubchain mShadowChain2 = new MExtraShadowIdeaSubchain {
                                        SubchainId = MyConvert.ToLong(values[titleCols[11]]),
                                        ShadowExtraidea = extraShadowIdea,
                                        Extraideauuid = extraShadowIdea.Extraideauuid,
                                        Rank = 2,
                                        Name = values[titleCols[12]],
                                        Url = values[titleCols[13]]
                                    };
                                    mShadowChains.Add(mShadowChain2);

                                }
                                if (length > 15)
                                {
                                    MExtraShadowIdeaSubchain mShadowChain3 = new MExtraShadowIdeaSubchain {
                                        SubchainId = MyConvert.ToLong(values[titleCols[14]]),
                                        ShadowExtraidea = extraShadowIdea,
                                        Extraideauuid = extraShadowIdea.Extraideauuid,
                                        Rank = 3,
                                        Name = values[titleCols[15]],
                                        Url = values[titleCols[16]]
                                    };
                                    mShadowChains.Add(mShadowChain3);
                                }
                                if (length > 18)
                                {
                                    MExtraShadowIdeaSubchain mShadowChain4 = new MExtraShadowIdeaSubchain {
                                        SubchainId = MyConvert.ToLong(values[titleCols[17]]),
                                        ShadowExtraidea = extraShadowIdea,
                                        Extraideauuid = extraShadowIdea.Extraideauuid,
                                        Rank = 4,
                                        Name = values[titleCols[18]],
                                        Url = values[titleCols[19]]
                                    };
                                    mShadowChains.Add(mShadowChain4);
                                }
                                if (length > 21 && deviceType == 40)
                                {
                                    MExtraShadowIdeaSubchain mShadowChain5 = new MExtraShadowIdeaSubchain {
                                        SubchainId = MyConvert.ToLong(values[titleCols[20]]),
                                        ShadowExtraidea = extraShadowIdea,
                                        Extraideauuid = extraShadowIdea.Extraideauuid,
                                        Rank = 5,
                                        Name = values[titleCols[21]],
                                        Url = values[titleCols[22]]
                                    };
                                    mShadowChains.Add(mShadowChain5);
                                }
                                #endregion

                                #region 创意图片数据
                                if (length > 24)
                                {
                                    MExtraShadowIdeaPic mShadowPic = new MExtraShadowIdeaPic
                                    {
                                        PicId = MyConvert.ToLong(values[titleCols[23]]),
                                        ShadowExtraidea = extraShadowIdea,
                                        Extraideauuid = extraShadowIdea.Extraideauuid
                                    };

                                    string cdnUrl = values[titleCols[24]];//图片CDNURL
                                    // As in the idea branch, an empty picture cell adds no
                                    // picture. Here the save path is obtained from the picture
                                    // name alone.
                                    if (cdnUrl != string.Empty)
                                    {
                                        mShadowPic.PicCdnUrl = cdnUrl;
                                        string picUri = MyPicUtils.ChangeCdn2Local(modelPath, cdnUrl);
                                        string picName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                        string savePath = BAccount.GetLocalPath(picName);
                                        MyPicUtils.CopyPic(picUri, savePath);
                                        mShadowPic.Pic = picName;
                                        mShadowPic.PicUrl = values[titleCols[25]];
                                        mShadowPics.Add(mShadowPic);
                                    }

                                }
                                #endregion

                                extraShadowIdea.SubchainList = mShadowChains;
                                // Below, the shadow's DeviceType is set to 1 only for deviceType
                                // 40; every other value, 41 included, gives 2.
                                extraShadowIdea.PicList = mShadowPics;

                                // 新增设备类型
                                extraShadowIdea.DeviceType = deviceType == 40 ? 1 : 2;

                                shadows.Add(extraShadowIdea);
                                // Shadow batches flush on their own counter. Before the insert,
                                // each shadow whose ID is in extraidIds takes that idea's UUID, so
                                // at this point only ideas parsed earlier in the file can be
                                // linked.
                                if (((++countShadow) % batchCount) == 0)
                                {
                                    foreach (MExtraShadowIdea ext in shadows)
                                    {
                                        if (extraidIds.ContainsKey(ext.ExtraideaId))
                                        {
                                            ext.Extraideauuid = extraidIds[ext.ExtraideaId];
                                        }
                                    }
                                    BExtraShadowIdea.Insert(dbkey, shadows);
                                    shadows.Clear();
                                }
                                #endregion
                            }
                        }
                        catch (Exception ee)
                        {
                            MyLog.Bll.Print.Error("Parse Extraidea Errors: ", ee);
                            // The exception leaves the loop here, and the using block still
                            // disposes the reader on the way out.
                            throw ee;
                        }
                        #endregion
                    }
                }

                // After the last line, whatever is left in the idea buffer is inserted, even if
                // the list is empty. Refreshlabel then reports the counts gathered since the last
                // flush.
                BExtraidea.Insert(dbkey, extraideas);
                Refreshlabel("extraidea", countOld, countNew);
                extraideas.Clear();

                // The remaining ideas are inserted and mapped first. This final shadow flush
                // therefore sees every idea in the file, so shadows left here can link to ideas
                // that appear anywhere, even after them.
                foreach (MExtraShadowIdea ext in shadows)
                {
                    if (extraidIds.ContainsKey(ext.ExtraideaId))
                    {
                        ext.Extraideauuid = extraidIds[ext.ExtraideaId];
                    }
                }
                BExtraShadowIdea.Insert(dbkey, shadows);
                shadows.Clear();
                // The collections and the column map are cleared and set to null before leaving
                // the using block. idCounts is left untouched and returned.
                shadows = null;
                extraideas.Clear();
                extraideas = null;
                extraidIds.Clear();
                extraidIds = null;
                titleCols = null;
                values = null;
            }
            // The returned array holds per-device totals of ideas that passed the duplicate check:
            // slot 0 for deviceType 41 files and slot 1 otherwise.
            return idCounts;
        }

        ///<summary>
        ///查询PC超级皇冠创意
        ///</summary>
        public int SavePC_SUPER_CROWN_IDEA(SGmodel model, DBKey dbkey)
        {
            // Times the super-crown idea import. GetSuperCrownideas is called with device type 1
            // and a batch size of 5000, and the elapsed milliseconds are logged together with both
            // returned counts.
            Stopwatch watch = new Stopwatch();
            try
            {
                watch.Reset();
                watch.Start();

                int batchCount = 5000;
                // The log below reads slot 0 of the result as the original count and slot 1 as the
                // shadow count.
                int[] idCounts = GetSuperCrownideas(model, dbkey, aEnCoding, 1, batchCount);

                watch.Stop();
                MyLog.TimeLog.Print.Info(string.Format("15.获取并插入超级皇冠创意：原{0}个,影{1}个,{2}毫秒",
                    idCounts[0],
                    idCounts[1],
                    watch.ElapsedMilliseconds));
                watch = null;
                // Only the original count is returned; the shadow count appears only in the time
                // log.
                return idCounts[0];
            }
            catch (Exception ex)
            {
                #region 异常分支
                // Every failure is logged with the original exception and then replaced by a new
                // exception carrying one of two user messages. The replacement has no inner
                // exception, so callers see only that message.
                MyLog.APIMelrorix.Print.Error("获取并插入超级皇冠创意异常:", ex);

                // The disk-full case is detected by a substring match on the exception message;
                // every other failure gets the generic download-failure message.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
                #endregion
            }
        }
    }
}
