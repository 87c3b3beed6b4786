/*
 * Loads extra-idea rows from a downloaded CSV into one account's local database and reports how
 * many distinct ideas were read. GetExtraideas treats the first non-empty line as a header and
 * maps each known column title to a fixed slot from 0 to 28, so every later row is read by slot
 * and not by raw position. Each data row becomes either a regular Extraidea with its subchains and
 * picture, or a shadow record when the slot-26 flag is true. Both kinds are collected into batches
 * and passed to their business service's InsertList, and a dictionary filled from regular rows
 * supplies the uuid that shadow records and their children are linked to just before each shadow
 * insert. SavePC_SUPER_CROWN_IDEA times a sibling PC import and turns its failures into
 * user-facing messages.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Transfer.Download;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Melrorix.Windows.MyClass;

using RENNOTIA.Bll.Interfaces;

namespace Melrorix.StartUp.Core.Transfer
{
    public partial class AccountDown
    {
        /// <summary>
        /// Reads model.csvPath with aEncoding and returns a two-element array of distinct regular
        /// idea counts: index 0 grows when deviceType is 41 and index 1 grows for any other value,
        /// so one of the two stays 0 in a single call. batchCount must be nonzero, because both row
        /// counters are taken modulo it. Any exception raised while parsing a data row is logged
        /// and rethrown, which ends the read at that row.
        /// </summary>
        private int[] GetExtraideas(SGmodel model, DBKey dbkey, Encoding aEncoding, int deviceType, int batchCount)
        {
            // Pictures are looked up relative to the folder that holds the CSV. csvPath must
            // contain a backslash: if it does not, LastIndexOf returns -1 and Substring(0, -1)
            // throws. For D:\x\ideas.csv the result is D:\x.
            var diskpath = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));        // 选定 放csv图片的 文件夹
            // i counts regular rows that reached the regular batch list and j counts shadow rows;
            // each counter decides independently when its own list is flushed.
            int i = 0, j = 0;   // 计数变量
            int[] answer = new int[2];      // 返回值  数组：移动附加创意数、附加创意数
            // normalCount and multiCount cover only the rows since the last label refresh and are
            // reset after each batch insert, while answer keeps the running totals for the whole
            // file.
            int normalCount = 0;  // 普通附加创意个数
            int multiCount = 0;  // 多图附加创意个数

            // 创意ExtraideaId 集合
            HashSet<long> extraIdeaIdSet = new HashSet<long>();

            // 记录 加密ID 与 附加创意id的关系
            using (StreamReader aReader = new StreamReader(model.csvPath, aEncoding))
            {
                ExtraIdeaAndShadowsStruct extraIdeaShadowsModelHolder = new ExtraIdeaAndShadowsStruct();
                extraIdeaShadowsModelHolder.extraideas = new List<Extraidea>();
                extraIdeaShadowsModelHolder.shadows = new List<ExtraShadowIdea>();

                // 加密id 与 uuid（主键）的对应 关系
                Dictionary<long, string> encryIdeaId2Uuid = new Dictionary<long, string>();

                //批量插入list
                List<Extraidea> extraideaList_slip = new List<Extraidea>();
                //批量影子插入list
                List<ExtraShadowIdea> extraShadowIdeaList_slip = new List<ExtraShadowIdea>();

                // The flag is cleared only after a line that parses to at least one field, so
                // blank lines before the header do not use up the header read.
                bool titleFlag = true;     // 是否第一行（标题行）

                // Each index is a fixed meaning shared by both header layouts, and the stored
                // value is the column position where that title was found. For example, if 图片ID is
                // the 20th column, titleArray[23] becomes 19.
                int[] titleArray = new int[29];    // 标题数组  下标是数据列下标  数值是对应列属性的行号 

                //从csv文件中读
                string line = string.Empty;
                string[] arrayLine = null;

                // 循环读取数据行
                int nceLenght = 0;
                // The loop ends at end of stream; the null check below also ends it if ReadLine
                // returns null first.
                while ((!aReader.EndOfStream))
                {
                    line = aReader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    // Each raw line is split into fields by ReadCSVBase.GetReadLine. A null or
                    // empty result is skipped without touching the header flag, the counters or
                    // the batches.
                    arrayLine = ReadCSVBase.GetReadLine(line);

                    if (arrayLine == null || arrayLine.Length == 0)
                    {
                        continue;
                    }

                    // Only the first parsed line goes through the title switch; every line after
                    // it is handled as a data row.
                    if (titleFlag)
                    {
                        // 读取标题行
                        if (deviceType == 41)   // 读移动 标题
                        {
                            // The mobile layout uses titles containing 移动 for the idea columns,
                            // subchain names, subchain URLs and the picture; any title that
                            // matches no case is ignored.
                            for (int k = 0; k < arrayLine.Length; k++)
                            {
                                switch (arrayLine[k])
                                {
                                    // Slots 0 to 7 hold the plan id, group id, idea id, encrypted
                                    // idea id, subchain status, picture status, validity and pause
                                    // state.
                                    case "推广计划ID":
                                        titleArray[0] = k;
                                        break;
                                    case "推广组ID":
                                        titleArray[1] = k;
                                        break;
                                    case "移动附加创意ID":
                                        titleArray[2] = k;
                                        break;
                                    case "移动附加创意加密ID":
                                        titleArray[3] = k;
                                        break;
                                    case "移动附加创意子链状态":
                                        titleArray[4] = k;
                                        break;
                                    case "移动附加创意图片状态":
                                        titleArray[5] = k;
                                        break;
                                    case "移动附加创意有效性":
                                        titleArray[6] = k;
                                        break;
                                    case "取消暂停/暂停":
                                        titleArray[7] = k;
                                        break;

                                    // Slots 8 to 22 hold the id, name and URL of subchains 1 to 5
                                    // in groups of three, so subchain n uses slots 3n+5, 3n+6 and
                                    // 3n+7. For n = 2 that gives slots 11, 12 and 13.
                                    case "子链1ID":
                                        titleArray[8] = k;
                                        break;
                                    case "子链1移动名称":
                                        titleArray[9] = k;
                                        break;
                                    case "子链1移动访问URL":
                                        titleArray[10] = k;
                                        break;
                                    case "子链2ID":
                                        titleArray[11] = k;
                                        break;
                                    case "子链2移动名称":
                                        titleArray[12] = k;
                                        break;
                                    case "子链2移动访问URL":
                                        titleArray[13] = k;
                                        break;
                                    case "子链3ID":
                                        titleArray[14] = k;
                                        break;
                                    case "子链3移动名称":
                                        titleArray[15] = k;
                                        break;
                                    case "子链3移动访问URL":
                                        titleArray[16] = k;
                                        break;
                                    case "子链4ID":
                                        titleArray[17] = k;
                                        break;
                                    case "子链4移动名称":
                                        titleArray[18] = k;
                                        break;
                                    case "子链4移动访问URL":
                                        titleArray[19] = k;
                                        break;
                                    case "子链5ID":
                                        titleArray[20] = k;
                                        break;
                                    case "子链5移动名称":
                                        titleArray[21] = k;
                                        break;
                                    case "子链5移动访问URL":
                                        titleArray[22] = k;
                                        break;

                                    // Slots 23 to 25 hold the picture id, the picture cell (later
                                    // read as a CDN URL) and the picture's access URL.
                                    case "图片ID":
                                        titleArray[23] = k;
                                        break;
                                    case "移动图片":
                                        titleArray[24] = k;
                                        break;
                                    case "图片移动访问URL":
                                        titleArray[25] = k;
                                        break;

                                    // Slot 26 marks a row as an edit that has not yet taken
                                    // effect; data rows use it to choose the shadow path.
                                    case "是否为修改未生效物料":
                                        titleArray[26] = k;
                                        break;

                                    // Slots 27 and 28 carry the subchain audit failure reason and
                                    // the picture audit failure reason.
                                    case "子链审核不通过原因":
                                        titleArray[27] = k;
                                        break;
                                    case "图片审核不通过原因":
                                        titleArray[28] = k;
                                        break;
                                }
                            }
                        }
                        else   // 读PC 创意 标题
                        {
                            // The PC layout fills the same slot numbers from titles without the
                            // mobile wording, so the data-row code below looks up columns the same
                            // way for both device types.
                            for (int k = 0; k < arrayLine.Length; k++)
                            {
                                switch (arrayLine[k])
                                {
                                    case "推广计划ID":
                                        titleArray[0] = k;
                                        break;
                                    case "推广组ID":
                                        titleArray[1] = k;
                                        break;
                                    case "附加创意ID":
                                        titleArray[2] = k;
                                        break;
                                    case "附加创意加密ID":
                                        titleArray[3] = k;
                                        break;
                                    case "附加创意子链状态":
                                        titleArray[4] = k;
                                        break;
                                    case "附加创意图片状态":
                                        titleArray[5] = k;
                                        break;
                                    case "附加创意有效性":
                                        titleArray[6] = k;
                                        break;
                                    case "取消暂停/暂停":
                                        titleArray[7] = k;
                                        break;

                                    case "子链1ID":
                                        titleArray[8] = k;
                                        break;
                                    case "子链1名称":
                                        titleArray[9] = k;
                                        break;
                                    case "子链1访问URL":
                                        titleArray[10] = k;
                                        break;
                                    case "子链2ID":
                                        titleArray[11] = k;
                                        break;
                                    case "子链2名称":
                                        titleArray[12] = k;
                                        break;
                                    case "子链2访问URL":
                                        titleArray[13] = k;
                                        break;
                                    case "子链3ID":
                                        titleArray[14] = k;
                                        break;
                                    case "子链3名称":
                                        titleArray[15] = k;
                                        break;
                                    case "子链3访问URL":
                                        titleArray[16] = k;
                                        break;
                                    case "子链4ID":
                                        titleArray[17] = k;
                                        break;
                                    case "子链4名称":
                                        titleArray[18] = k;
                                        break;
                                    case "子链4访问URL":
                                        titleArray[19] = k;
                                        break;
                                    case "子链5ID":
                                        titleArray[20] = k;
                                        break;
                                    case "子链5名称":
                                        titleArray[21] = k;
                                        break;
                                    case "子链5访问URL":
                                        titleArray[22] = k;
                                        break;

                                    case "图片ID":
                                        titleArray[23] = k;
                                        break;
                                    case "图片":
                                        titleArray[24] = k;
                                        break;
                                    case "图片访问URL":
                                        titleArray[25] = k;
                                        break;

                                    case "是否为修改未生效物料":
                                        titleArray[26] = k;
                                        break;

                                    case "子链审核不通过原因":
                                        titleArray[27] = k;
                                        break;
                                    case "图片审核不通过原因":
                                        titleArray[28] = k;
                                        break;
                                }
                            }
                        }

                        // The flag is cleared only after the whole title row has been scanned, so
                        // the next non-empty line is parsed as data.
                        titleFlag = false;      // 置标题行标识  为false
                    }
                    else
                    {
                        try
                        {
                            // 用于优化 pc版 csv物料 只有26列(
                            nceLenght = arrayLine.Length;
                            // nceLenght is the width that the thresholds below test, and mobile
                            // rows get 3 added to their field count. A 26-field mobile row counts
                            // as 29 and passes every threshold. A 26-field PC row passes the
                            // picture test (more than 24) but not the shadow-flag test (more than
                            // 26) or the audit-reason tests.
                            if (deviceType == 41)
                            {
                                nceLenght = arrayLine.Length + 3;
                            }

                            // 添加处理是否为修改未生效物料
                            bool _IsSimulated = false;
                            // The shadow flag is read only when the row is wide enough; when it is
                            // not, the row always takes the regular path.
                            if (nceLenght > 26)
                            {
                                _IsSimulated = RENNOTIA.Common.MyConvert.ToBool(arrayLine[titleArray[26]]);///下标为26的列记录的是是否为影子物料
                            }

                            Extraidea extraidea = new Extraidea();

                            //如果不是影子物料那么就按照原来的来
                            if (_IsSimulated == false)
                            {
                                // Both timestamps come from the local clock at parse time. Tag,
                                // LocalState and IsNew start at their None or zero values for
                                // freshly downloaded data.
                                extraidea.CreateTime = DateTime.Now;
                                extraidea.UpdateTime = DateTime.Now;
                                extraidea.Tag = OnlineType.None;
                                extraidea.LocalState = ErrorCode.None;
                                extraidea.IsNew = 0;

                                // Identity, status and pause fields are read only when the row
                                // counts more than 7 columns.
                                if (nceLenght > 7)
                                {
                                    long cpcPlanId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[0]]);
                                    extraidea.CpcPlanId = cpcPlanId;
                                    // Plan and group uuids are looked up under the same dbkey from
                                    // the numeric ids in slots 0 and 1.
                                    extraidea.Planuuid = GetPlanUUid(cpcPlanId, dbkey);
                                    long groupId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[1]]);
                                    extraidea.GroupId = groupId;
                                    extraidea.Groupuuid = GetGroupUUid(groupId, dbkey);

                                    extraidea.ExtraideaId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[2]]);

                                    // HashSet.Add returns false for an id already seen. A repeated
                                    // idea id therefore drops the row at this point, before either
                                    // counter moves or a uuid is drawn.
                                    if (!extraIdeaIdSet.Add(extraidea.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    // Each distinct id raises both the per-batch label counter and
                                    // the returned total for its device kind. For example, mobile
                                    // rows with ids 7, 7 and 9 leave answer[0] at 2 and multiCount
                                    // at 2.
                                    if (deviceType == 41)
                                    {
                                        multiCount++;
                                        answer[0]++;
                                    }
                                    else
                                    {
                                        normalCount++;
                                        answer[1]++;
                                    }
                                    // This uuid is the key that the subchains and the picture of
                                    // this row are attached to, and the one later recorded in the
                                    // map for shadow rows to pick up.
                                    extraidea.Extraideauuid = BExtraidea.NewUUID(dbkey);

                                    // A C# enum cast accepts any integer, so the stored status is
                                    // whatever number the cell converts to.
                                    extraidea.SubchainStatus = (StatusAll)(RENNOTIA.Common.MyConvert.ToInt(arrayLine[titleArray[4]]));  //子链状态
                                    extraidea.PicStatus = (StatusAll)(RENNOTIA.Common.MyConvert.ToInt(arrayLine[titleArray[5]]));      // 图片状态
                                    extraidea.Validity = RENNOTIA.Common.MyConvert.ToInt(arrayLine[titleArray[6]]);    // 有效性
                                    extraidea.Pause = RENNOTIA.Common.MyConvert.ToBool(arrayLine[titleArray[7]]);     // 取消暂停/暂停

                                    // PauseBackup starts equal to Pause and PauseTag starts at
                                    // None. Names, URLs and pictures below follow the same
                                    // backup-and-tag pattern.
                                    extraidea.PauseBackup = extraidea.Pause;
                                    extraidea.PauseTag = ColumnState.None;
                                }

                                // 子链
                                List<ExtraideaSubchain> subchainList = new List<ExtraideaSubchain>();
                                // 图片
                                List<ExtraideaPic> picList = new List<ExtraideaPic>();

                                // 子链1
                                if (nceLenght > 9)
                                {
                                    // Subchain 1 needs slots 8 to 10 and is built when nceLenght
                                    // exceeds 9; each later subchain raises the threshold by 3,
                                    // through 12, 15, 18 and 21.
                                    ExtraideaSubchain subchain1 = new ExtraideaSubchain();
                                    subchain1.Extraideauuid = extraidea.Extraideauuid;
                                    subchain1.Rank = 1;

                                    subchain1.SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[8]]);   // 早先cdn接口不支持id， web使用加密id， cdn返回的加密id和id是相同的， web 将加密id赋值给id字段

                                    subchain1.Name = arrayLine[titleArray[9]];                         // 链名   子链1移动名称
                                    // Each subchain's backup fields start equal to the name and
                                    // URL read from the file, and both tags start at None.
                                    subchain1.NameBackup = subchain1.Name;
                                    subchain1.NameTag = ColumnState.None;
                                    subchain1.Url = arrayLine[titleArray[10]];                     // 子链URL  子链1移动访问URL
                                    subchain1.UrlBackup = subchain1.Url;
                                    subchain1.UrlTag = ColumnState.None;
                                    subchainList.Add(subchain1);
                                }
                                // 子链2
                                if (nceLenght > 12)
                                {
                                    // Rank records the subchain's position from 1 to 5, matching
                                    // the slot group it was read from.
                                    ExtraideaSubchain subchain2 = new ExtraideaSubchain();
                                    subchain2.SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[11]]);
                                    subchain2.Extraideauuid = extraidea.Extraideauuid;
                                    subchain2.Rank = 2;

                                    subchain2.Name = arrayLine[titleArray[12]];
                                    subchain2.NameBackup = subchain2.Name;
                                    subchain2.NameTag = ColumnState.None;

                                    subchain2.Url = arrayLine[titleArray[13]];
                                    subchain2.UrlBackup = subchain2.Url;
                                    subchain2.UrlTag = ColumnState.None;
                                    subchainList.Add(subchain2);
                                }
                                // 子链3
                                if (nceLenght > 15)
                                {
                                    ExtraideaSubchain subchain3 = new ExtraideaSubchain();
                                    subchain3.SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[14]]);
                                    subchain3.Extraideauuid = extraidea.Extraideauuid;
                                    subchain3.Rank = 3;

                                    subchain3.Name = arrayLine[titleArray[15]];
                                    subchain3.NameBackup = subchain3.Name;
                                    subchain3.NameTag = ColumnState.None;

                                    subchain3.Url = arrayLine[titleArray[16]];
                                    subchain3.UrlBackup = subchain3.Url;
                                    subchain3.UrlTag = ColumnState.None;
                                    subchainList.Add(subchain3);
                                }
                                // 子链4
                                if (nceLenght > 18)
                                {
                                    ExtraideaSubchain subchain4 = new ExtraideaSubchain();
                                    subchain4.SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[17]]);
                                    subchain4.Extraideauuid = extraidea.Extraideauuid;
                                    subchain4.Rank = 4;

                                    subchain4.Name = arrayLine[titleArray[18]];
                                    subchain4.NameBackup = subchain4.Name;
                                    subchain4.NameTag = ColumnState.None;

                                    subchain4.Url = arrayLine[titleArray[19]];
                                    subchain4.UrlBackup = subchain4.Url;
                                    subchain4.UrlTag = ColumnState.None;
                                    subchainList.Add(subchain4);
                                }
                                // 子链5, PC专属
                                if (nceLenght > 21 && deviceType == 40)
                                {
                                    // Only deviceType 40 gets a fifth subchain; with any other
                                    // device type, rows stop at four subchains even when nceLenght
                                    // exceeds 21.
                                    ExtraideaSubchain subchain5 = new ExtraideaSubchain();
                                    subchain5.SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[20]]);
                                    subchain5.Extraideauuid = extraidea.Extraideauuid;
                                    subchain5.Rank = 5;

                                    subchain5.Name = arrayLine[titleArray[21]];// 链名
                                    subchain5.NameBackup = subchain5.Name;
                                    subchain5.NameTag = ColumnState.None;

                                    subchain5.Url = arrayLine[titleArray[22]]; // URL
                                    subchain5.UrlBackup = subchain5.Url;
                                    subchain5.UrlTag = ColumnState.None;
                                    subchainList.Add(subchain5);

                                }

                                // 图片
                                if (nceLenght > 24)
                                {
                                    // The picture object is created once the row is wide enough,
                                    // but it is added to picList only when its CDN cell is
                                    // non-empty.
                                    ExtraideaPic pic = new ExtraideaPic();
                                    pic.PicId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[23]]);
                                    pic.Extraideauuid = extraidea.Extraideauuid;

                                    string cdnUrl = arrayLine[titleArray[24]];
                                    // The local file is located under the CSV folder from the CDN
                                    // URL and copied into the account's picture folder returned by
                                    // accountBusiness.GetLocalPath; Pic keeps only the bare file
                                    // name taken from the URL.
                                    if (cdnUrl != string.Empty)
                                    {
                                        pic.PicCdnUrl = cdnUrl;
                                        // 先根据cdn url 改造成对应的本地文件路径
                                        string cdnLocalPath = MyPicUtils.ChangeCdn2Local(diskpath, cdnUrl);
                                        // pic.Pic   截取图片名称
                                        string picName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                        // 根据帐户uuid创建图片文件夹，并获得图片全路径
                                        string aPicPath = accountBusiness.GetLocalPath(dbkey, picName);
                                        // 复制图片到帐户的图片文件夹中
                                        MyPicUtils.CopyPic(cdnLocalPath, aPicPath);
                                        // 文件从cdn路径复制到 创意 path
                                        pic.Pic = picName;

                                        pic.PicBackup = pic.Pic;
                                        pic.PicTag = ColumnState.None;
                                        // The access URL in slot 25 is read only inside this
                                        // branch, so a row that has an access URL but an empty
                                        // picture cell contributes no picture.
                                        pic.PicUrl = arrayLine[titleArray[25]];

                                        pic.PicUrlBackup = pic.PicUrl;
                                        pic.PicUrlTag = ColumnState.None;
                                        picList.Add(pic);
                                    }
                                }
                                // 子链未通过原因
                                if (nceLenght > 27)
                                {
                                    //处理副链未通过新原因
                                    extraidea.SubchainAuditFailedReason = arrayLine[titleArray[27]];
                                }
                                // The audit reasons need more than 27 and more than 28 counted
                                // columns. A 25-field mobile row counts as 28, so it gets the
                                // subchain reason but not the picture reason.
                                if (nceLenght > 28)
                                {
                                    // 图片未通过原因
                                    extraidea.PicAuditFailedReason = arrayLine[titleArray[28]];
                                }




                                // Both lists are attached even when empty, so every regular idea
                                // carries a non-null SubchainList and PicList.
                                extraidea.SubchainList = subchainList;
                                extraidea.PicList = picList;
                                // Regular ideas store MOBILE when deviceType is 41 and PC for any
                                // other value.
                                extraidea.DeviceType = deviceType == 41 ? (int)DeviceType.MOBILE : (int)DeviceType.PC; // 从下载标的推广设备决定
                                // The idea returned by ExtraideaValue.CompleteChainAndPic is the
                                // object that is mapped and inserted below, so any field meant to
                                // be stored must already be set by this point.
                                extraidea = ExtraideaValue.CompleteChainAndPic(extraidea);

                                // 加密ID 与 附加创意id的关系
                                if (encryIdeaId2Uuid.Keys.Contains(extraidea.ExtraideaId))
                                    continue;

                                // The first row with a given ExtraideaId wins. Later rows with the
                                // same id are not inserted or mapped, and the id set above keeps
                                // them out of the counters.
                                encryIdeaId2Uuid.Add(extraidea.ExtraideaId, extraidea.Extraideauuid);
                                // The map is never cleared between batches. Shadow batches flushed
                                // later can therefore still find ideas that were inserted in
                                // earlier regular batches.
                                extraideaList_slip.Add(extraidea);

                                // ++i counts only rows that reached the batch list. With
                                // batchCount 5000, inserts happen after the 5000th, 10000th and
                                // later regular rows, and the remainder is inserted after the
                                // loop.
                                if (++i % batchCount == 0)
                                {
                                    // The business service is resolved through IoC on each flush.
                                    // The label refresh that follows reports only this batch's
                                    // counts, and those counts are then reset.
                                    IoC.Get<IExtraideaBusiness>().InsertList(dbkey, extraideaList_slip);

                                    // 批量插入后，更改label数值
                                    Refreshlabel("extraidea", normalCount, multiCount);
                                    normalCount = 0;
                                    multiCount = 0;

                                    extraideaList_slip.Clear();
                                }
                            }
                            else  //影子创意的插入
                            {
                                // Shadow rows bypass the duplicate-id set and the counters, so
                                // every shadow row is kept and none of them appears in the
                                // returned totals.
                                ExtraShadowIdea shadowidea = new ExtraShadowIdea();


                                // Shadows take the same parse-time timestamps and None or zero
                                // state values as regular ideas.
                                shadowidea.CreateTime = DateTime.Now;
                                shadowidea.UpdateTime = DateTime.Now;
                                shadowidea.Tag = OnlineType.None;
                                shadowidea.LocalState = ErrorCode.None;
                                shadowidea.IsNew = 0;


                                // The raw idea id from slot 2 is kept on the shadow; it is the key
                                // later used to look up the uuid of the matching regular idea.
                                if (nceLenght > 7)
                                {
                                    long cpcPlanId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[0]]);
                                    shadowidea.CpcPlanId = cpcPlanId;
                                    shadowidea.Planuuid = GetPlanUUid(cpcPlanId, dbkey);
                                    long groupId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[1]]);
                                    shadowidea.GroupId = groupId;
                                    shadowidea.Groupuuid = GetGroupUUid(groupId, dbkey);

                                    ///替换附加创意ID
                                    shadowidea.ExtraideaId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[2]]);

                                    shadowidea.SubchainStatus = (StatusAll)(RENNOTIA.Common.MyConvert.ToInt(arrayLine[titleArray[4]]));  //子链状态
                                    shadowidea.PicStatus = (StatusAll)(RENNOTIA.Common.MyConvert.ToInt(arrayLine[titleArray[5]]));      // 图片状态
                                    shadowidea.Validity = RENNOTIA.Common.MyConvert.ToInt(arrayLine[titleArray[6]]);    // 有效性
                                    shadowidea.Pause = RENNOTIA.Common.MyConvert.ToBool(arrayLine[titleArray[7]]);     // 取消暂停/暂停
                                }

                                // 子链影子
                                IList<ExtraShadowIdeaSubchain> shadowSubchainList = new List<ExtraShadowIdeaSubchain>();
                                // 图片影子
                                IList<ExtraShadowIdeaPic> shadowPicList = new List<ExtraShadowIdeaPic>();

                                if (nceLenght > 9)
                                {
                                    // Each child copies shadowidea.Extraideauuid as it stands now
                                    // and keeps a ShadowExtraidea back-reference. The copy is
                                    // overwritten when the batch is relinked, which is why the
                                    // relink loops also walk the children.
                                    ExtraShadowIdeaSubchain shadowsubchain1 = new ExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[8]]),     //子链ID
                                        ShadowExtraidea = shadowidea,
                                        Extraideauuid = shadowidea.Extraideauuid,
                                        Rank = 1,    //子链排位
                                        Name = arrayLine[titleArray[9]],    //子链名称
                                        Url = arrayLine[titleArray[10]]    //子链URL
                                    };
                                    shadowSubchainList.Add(shadowsubchain1);
                                }

                                if (nceLenght > 12)
                                {
                                    ExtraShadowIdeaSubchain shadowsubchain2 = new ExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[11]]),     //子链ID
                                        ShadowExtraidea = shadowidea,
                                        Extraideauuid = shadowidea.Extraideauuid,
                                        Rank = 2,    //子链排位
                                        Name = arrayLine[titleArray[12]],    //子链名称
                                        Url = arrayLine[titleArray[13]]    //子链URL
                                    };
                                    shadowSubchainList.Add(shadowsubchain2);
                                }

                                if (nceLenght > 15)
                                {
                                    ExtraShadowIdeaSubchain shadowsubchain3 = new ExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[14]]),     //子链ID
                                        ShadowExtraidea = shadowidea,
                                        Extraideauuid = shadowidea.Extraideauuid,
                                        Rank = 3,    //子链排位
                                        Name = arrayLine[titleArray[15]],    //子链名称
                                        Url = arrayLine[titleArray[16]]    //子链URL
                                    };
                                    shadowSubchainList.Add(shadowsubchain3);
                                }

                                if (nceLenght > 18)
                                {
                                    ExtraShadowIdeaSubchain shadowsubchain4 = new ExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[17]]),     //子链ID
                                        ShadowExtraidea = shadowidea,
                                        Extraideauuid = shadowidea.Extraideauuid,
                                        Rank = 4,    //子链排位
                                        Name = arrayLine[titleArray[18]],    //子链名称
                                        Url = arrayLine[titleArray[19]]    //子链URL
                                    };
                                    shadowSubchainList.Add(shadowsubchain4);
                                }

                                // As on the regular path, a fifth shadow subchain is built only
                                // for deviceType 40.
                                if (nceLenght > 21 && deviceType == 40)
                                {
                                    ExtraShadowIdeaSubchain shadowsubchain5 = new ExtraShadowIdeaSubchain()
                                    {
                                        SubchainId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[20]]),     //子链ID
                                        ShadowExtraidea = shadowidea,
                                        Extraideauuid = shadowidea.Extraideauuid,
                                        Rank = 5,    //子链排位
                                        Name = arrayLine[titleArray[21]],    //子链名称
                                        Url = arrayLine[titleArray[22]]    //子链URL
                                    };
                                    shadowSubchainList.Add(shadowsubchain5);

                                }

                                // 图片
                                if (nceLenght > 24)
                                {
                                    // The shadow picture is built before its CDN cell is checked,
                                    // but it joins shadowPicList only when that cell is non-empty.
                                    ExtraShadowIdeaPic picshadow = new ExtraShadowIdeaPic()
                                    {
                                        PicId = RENNOTIA.Common.MyConvert.ToLong(arrayLine[titleArray[23]]),
                                        ShadowExtraidea = shadowidea,
                                        Extraideauuid = shadowidea.Extraideauuid
                                    };

                                    string cdnUrl = arrayLine[titleArray[24]];
                                    if (cdnUrl != string.Empty)
                                    {
                                        // Shadow pictures get the same copy into the account
                                        // picture folder as regular ones, but they carry no backup
                                        // or tag fields.
                                        picshadow.PicCdnUrl = cdnUrl;
                                        // 先根据cdn url 改造成对应的本地文件路径
                                        string cdnLocalPath = MyPicUtils.ChangeCdn2Local(diskpath, cdnUrl);
                                        // pic.Pic   截取图片名称
                                        string picName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                        // 根据帐户uuid创建图片文件夹，并获得图片全路径
                                        string aPicPath = accountBusiness.GetLocalPath(dbkey, picName);
                                        // 复制图片到帐户的图片文件夹中
                                        MyPicUtils.CopyPic(cdnLocalPath, aPicPath);
                                        // 文件从cdn路径复制到 创意 path
                                        picshadow.Pic = picName;
                                        picshadow.PicUrl = arrayLine[titleArray[25]];

                                        shadowPicList.Add(picshadow);
                                    }
                                }

                                // 加入影子集合

                                shadowidea.SubchainList = shadowSubchainList;
                                shadowidea.PicList = shadowPicList;
                                // This test checks for 40 where the regular path checks for 41;
                                // for the values 40 and 41 both paths give the same DeviceType.
                                shadowidea.DeviceType = deviceType == 40 ? DeviceType.PC : DeviceType.MOBILE; // 从下载标的推广设备决定

                                // A shadow batch is relinked and inserted when j reaches a
                                // multiple of batchCount. At that moment the map holds only the
                                // regular rows read so far, so a shadow whose idea appears later
                                // in the file keeps the uuid it already had.
                                extraShadowIdeaList_slip.Add(shadowidea);
                                if (++j % batchCount == 0)
                                {
                                    //在插入前先替换附加创意关连键值
                                    foreach (ExtraShadowIdea item in extraShadowIdeaList_slip)
                                    {
                                        //逐一替换影子的附加创意ID和关连ID
                                        if (encryIdeaId2Uuid.ContainsKey(item.ExtraideaId))
                                        {
                                            // A shadow with no matching id keeps its existing
                                            // uuid; the child loops below still run and copy that
                                            // uuid down to its subchains and picture.
                                            item.Extraideauuid = encryIdeaId2Uuid[item.ExtraideaId];
                                        }

                                        //逐一替换附加创意子链影子集合中的附加创意关连ID
                                        foreach (ExtraShadowIdeaSubchain subshadow in item.SubchainList)
                                        {
                                            subshadow.Extraideauuid = item.Extraideauuid;
                                        }
                                        foreach (ExtraShadowIdeaPic picshadow in item.PicList)
                                        {
                                            picshadow.Extraideauuid = item.Extraideauuid;
                                        }
                                    }
                                    // Shadows are inserted through IExtraShadowIdeaBusiness, and
                                    // no label refresh is made for them.
                                    IoC.Get<IExtraShadowIdeaBusiness>().InsertList(dbkey, extraShadowIdeaList_slip);
                                    extraShadowIdeaList_slip.Clear();
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            // The error is logged and rethrown, so one bad row ends the whole
                            // import. Batches already passed to InsertList before this row are not
                            // undone here.
                            _log.Error("Parse Extraidea Errors: ", e);
                            throw e;
                        }
                    }
                }

                // 批量插入到数据库
                IoC.Get<IExtraideaBusiness>().InsertList(dbkey, extraideaList_slip);

                // 批量插入后，更改label数值
                Refreshlabel("extraidea", normalCount, multiCount);
                // By this point the remaining regular rows, including a final partial batch, have
                // been inserted, even when that list was empty, and the label shows the last
                // batch's counts.
                extraideaList_slip.Clear();




                //在插入前先替换附加创意关连键值
                foreach (ExtraShadowIdea item in extraShadowIdeaList_slip)
                {
                    //逐一替换影子的附加创意ID和关连ID
                    if (encryIdeaId2Uuid.ContainsKey(item.ExtraideaId))
                    {
                        // The leftover shadows are relinked only after every regular row has been
                        // read, so the map is complete for them and they can match ideas from
                        // anywhere in the file.
                        item.Extraideauuid = encryIdeaId2Uuid[item.ExtraideaId];
                    }

                    //逐一替换附加创意子链影子集合中的附加创意关连ID
                    foreach (ExtraShadowIdeaSubchain subshadow in item.SubchainList)
                    {
                        subshadow.Extraideauuid = item.Extraideauuid;
                    }

                    foreach (ExtraShadowIdeaPic picshadow in item.PicList)
                    {
                        picshadow.Extraideauuid = item.Extraideauuid;
                    }
                }
                // 针对影子创意数据的入库
                IoC.Get<IExtraShadowIdeaBusiness>().InsertList(dbkey, extraShadowIdeaList_slip);

                // The lists and the map are emptied and dropped after both final inserts; none of
                // them is read again before the method returns.
                extraShadowIdeaList_slip.Clear();
                extraShadowIdeaList_slip = null;

                extraideaList_slip.Clear();
                extraideaList_slip = null;


                encryIdeaId2Uuid.Clear();
                encryIdeaId2Uuid = null;

                titleArray = null;
                arrayLine = null;
            }
            // The array is returned after the reader has been disposed. Its totals count distinct
            // regular ideas only, never shadows.
            return answer;
        }

        /// <summary>
        /// Runs GetPcSuperCrownideas for the PC device with batches of 5000 and returns element 0
        /// of its result. The log labels element 0 as the original count and element 1 as the
        /// shadow count, and element 1 is used only in that log line.
        /// </summary>
        public int SavePC_SUPER_CROWN_IDEA(SGmodel model, DBKey dbkey)
        {
            // The stopwatch times only the read-and-insert call, and the elapsed milliseconds go
            // into the info log.
            Stopwatch aStopWatch2 = new Stopwatch();
            try
            {
                aStopWatch2.Reset();
                aStopWatch2.Start();
                int[] extraideacountarray = GetPcSuperCrownideas(model, dbkey, aEnCoding, (int)DeviceType.PC, 5000);
                aStopWatch2.Stop();
                _log.Info(string.Format("15.获取并插入超级皇冠创意：原{0}个,影{1}个,{2}毫秒", extraideacountarray[0], extraideacountarray[1], aStopWatch2.ElapsedMilliseconds));
                return extraideacountarray[0];
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入超级皇冠创意异常:", ex);
                // Every failure is logged with its full detail and then replaced by one of two
                // fixed messages. The text "disk is full" in the original message selects the
                // disk-space message, and anything else gets the generic download-failure message.
                // Callers receive no inner exception.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }
    }

}
