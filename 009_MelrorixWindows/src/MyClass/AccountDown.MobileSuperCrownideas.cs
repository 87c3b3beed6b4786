/*
 * Imports a CSV export of super crown creatives into the local database through BSuperCrownidea.
 * GetMobileSuperCrownideas reads the file line by line and maps header captions to 25 fixed slots.
 * It turns each data row into an MSuperCrownidea with its picture and subchain children, and
 * copies each referenced picture file to a path from BAccount.GetLocalPath. Rows flagged in slot
 * 22 go to a separate shadow list with IsShadow set; both lists are inserted in batches during the
 * loop and once more after the last line. SaveMOBILE_SUPER_CROWN_KEY times and logs a keyword
 * import and turns any failure into one of two user-facing messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Melrorix.Windows.MyControl;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {
        /// <summary>
        /// 获取超级皇冠创意和阴影
        /// </summary>
        private int[] GetMobileSuperCrownideas(SGmodel model, DBKey aDBKey, System.Text.Encoding aEncoding, int deviceType, int batchCount)
        {
            // Takes everything before the last backslash of the CSV path as the folder where
            // picture files are looked up. The path must contain a backslash: otherwise
            // LastIndexOf returns -1 and Substring(0, -1) throws before any line is read. Example:
            // C:\data\ideas.csv gives C:\data.
            string aFolder = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));

            // Running counts of creatives and shadows accepted into the lists. They drive the
            // batch inserts and are the two values returned. A row is counted only after it is
            // fully built, so duplicates and rows that threw while parsing are not included.
            int rtnExtraidea = 0, rtnShadow = 0;

            //创意
            SuperCrownideaAndShadowsStruct extraIdeaShadow = new SuperCrownideaAndShadowsStruct();
            extraIdeaShadow.extraideas = new List<MSuperCrownidea>();
            extraIdeaShadow.shadows = new List<MSuperCrownidea>();

            // Pending batches, one per kind. Each is inserted and cleared as soon as its counter
            // reaches a multiple of batchCount, so it never holds more than batchCount records;
            // the remainder is inserted after the loop.
            List<MSuperCrownidea> listExtraIdea = new List<MSuperCrownidea>();
            List<MSuperCrownidea> listShadow = new List<MSuperCrownidea>();

            //重复判断
            HashSet<long> hsExtraideaFile = new HashSet<long>();
            // Per-file duplicate guards keyed by the creative ID from slot 2, one for creatives
            // and one for shadows. The same ID may therefore be imported once as a creative and
            // once as a shadow. An ID enters its set only after its row is built, so a row that
            // fails parsing does not block a later row with the same ID.
            HashSet<long> hsShadowFile = new HashSet<long>();




            var callback = new InsertAsyncCallbackEventResult();





            // The first non-empty parsed line is taken as the header; every later line is data.
            bool IsHead = true;
            // Maps slot number to column position; the switch below fills slots 0 to 24 from the
            // header captions. Every slot starts at 0, so a slot whose caption is absent reads the
            // first column of each row.
            int[] index = new int[29];

            // The reader is disposed when this block ends, also when a failed batch insert
            // rethrows out of the loop.
            using (StreamReader reader = new StreamReader(model.csvPath, aEncoding))
            {
                string line = string.Empty;
                string[] cells = null;
                int lineLength = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    // ReadCSVBase.GetReadLine splits one physical line into cells. Lines that give
                    // no cells are skipped before the header test, so leading blank lines are not
                    // taken as the header.
                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0) continue;

                    if (IsHead)
                    {
                        // Captions are mapped only when deviceType is 2. For any other value the
                        // header line is still consumed, but every slot stays 0.
                        if (deviceType == 2)
                        {
                            for (int i = 0; i < cells.Length; i++)
                            {
                                // Exact string match on the caption. If a caption appears twice,
                                // the later column wins because its index overwrites the earlier
                                // one.
                                switch (cells[i])
                                {
                                    case "推广计划ID":
                                        index[0] = i;
                                        break;
                                    case "推广组ID":
                                        index[1] = i;
                                        break;
                                    case "超级皇冠创意ID":
                                        index[2] = i;
                                        break;
                                    case "超级皇冠创意加密ID":
                                        index[3] = i;
                                        break;
                                    case "主图":
                                        index[4] = i;
                                        break;
                                    case "主图访问URL":
                                        index[5] = i;
                                        break;
                                    case "活动1图片":
                                        index[6] = i;
                                        break;
                                    case "活动1图片访问URL":
                                        index[7] = i;
                                        break;
                                    case "活动1描述":
                                        index[8] = i;
                                        break;
                                    case "活动1URL":
                                        index[9] = i;
                                        break;
                                    case "活动1子链":
                                        index[10] = i;
                                        break;
                                    case "活动1子链URL":
                                        index[11] = i;
                                        break;
                                    case "活动2图片":
                                        index[12] = i;
                                        break;
                                    case "活动2图片访问URL":
                                        index[13] = i;
                                        break;
                                    case "活动2描述":
                                        index[14] = i;
                                        break;
                                    case "活动2URL":
                                        index[15] = i;
                                        break;
                                    case "活动2子链":
                                        index[16] = i;
                                        break;
                                    case "活动2子链URL":
                                        index[17] = i;
                                        break;
                                    case "子链":
                                        index[18] = i;
                                        break;
                                    case "子链URL":
                                        index[19] = i;
                                        break;
                                    case "超级皇冠创意状态":
                                        index[20] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        index[21] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        index[22] = i;
                                        break;
                                    case "样式":
                                        index[23] = i;
                                        break;
                                    case "审核不通过原因":
                                        index[24] = i;
                                        break;


                                    // Captions outside the list are ignored, so extra columns do
                                    // not disturb the mapping.
                                    default:
                                        break;
                                }
                            }

                        }
                        // Header handling ends here for every device type, and the header line is
                        // never parsed as data.
                        IsHead = false;
                        continue;
                    }


                    //每一行
                    bool inserting = false;
                    // inserting is set only just before a batch insert. The catch uses it to tell
                    // two failure kinds apart: a bad row is logged and dropped, while a failure in
                    // the insert, or in the label refresh after it, is rethrown and ends the whole
                    // import.
                    try
                    {
                        // The guards below compare this cell count with slot numbers, not with the
                        // mapped column positions. A row with fewer cells than a mapped position
                        // throws IndexOutOfRangeException, which the catch logs as a bad row.
                        lineLength = cells.Length;

                        bool IsExtraideaOrShadow = false;
                        // Rows with 22 cells or fewer are always treated as ordinary creatives.
                        // Otherwise the slot 22 cell, converted by MyConvert.ToBool, sends a true
                        // value to the shadow branch.
                        if (lineLength > 22)//文件无此段返回
                        {
                            IsExtraideaOrShadow = MyConvert.ToBool(cells[index[22]]);
                        }


                        #region 创意
                        // Both kinds use the same model type. Only the shadow branch sets
                        // IsShadow, so that flag is what tells the two apart once both lists pass
                        // through BSuperCrownidea.Insert.
                        MSuperCrownidea aSuperExtraidea = new MSuperCrownidea();
                        if (!IsExtraideaOrShadow)
                        {
                            // Both timestamps are the moment of parsing. Tag, LocalState and IsNew
                            // get the same fixed starting values in both branches.
                            aSuperExtraidea.CreateTime = System.DateTime.Now;
                            aSuperExtraidea.UpdateTime = System.DateTime.Now;
                            aSuperExtraidea.Tag = MelrorixEnum.OnlineType.Normal;
                            aSuperExtraidea.LocalState = MelrorixEnum.ErrorCode.UnKnown_0;
                            aSuperExtraidea.IsNew = (short)0;

                            #region 第一批数据
                            //# 0,推广计划ID
                            //# 1,推广组ID
                            //# 2,创意ID
                            //# 3,超级皇冠创意加密ID
                            //# 4,主图
                            //# 5,主图访问URL
                            //# 6,活动1图片
                            //# 7,活动1图片访问URL
                            //# 8,活动1描述
                            //# 9,活动1URL
                            //# 10,子链1
                            //# 11,子链URL1
                            //# 12,活动2图片
                            //# 13,活动2图片访问URL
                            //# 14,活动2描述
                            //# 15,活动2URL
                            //# 16,子链2
                            //# 17,子链URL2
                            //# 18,子链3
                            //# 19,子链URL3
                            //# 20,超级皇冠创意状态
                            //# 21,取消暂停/暂停
                            //# 22,是否为修改未生效物料
                            //# 23,样式
                            //# 24,审核不通过原因
                            #endregion



                            if (lineLength > 3)
                            {
                                // Slots 0 to 2 hold the plan, group and creative IDs. GetPlanUUid
                                // and GetGroupUUid resolve the plan and group IDs to local uuids,
                                // once per row. Rows with 3 or fewer cells skip this block, and
                                // with it the duplicate check.
                                long aExtraideaPlanId = MyConvert.ToLong(cells[index[0]]);
                                aSuperExtraidea.CpcPlanId = aExtraideaPlanId;
                                aSuperExtraidea.Planuuid = GetPlanUUid(aExtraideaPlanId, aDBKey);
                                long aExtraideaGroupId = MyConvert.ToLong(cells[index[1]]);
                                aSuperExtraidea.GroupId = aExtraideaGroupId;
                                aSuperExtraidea.Groupuuid = GetGroupUUid(aExtraideaGroupId, aDBKey);
                                aSuperExtraidea.ExtraideaId = MyConvert.ToLong(cells[index[2]]);
                                if (hsExtraideaFile.Contains(aSuperExtraidea.ExtraideaId))
                                {
                                    // continue inside the try goes straight to the next line. The
                                    // duplicate is not counted, draws no uuid and copies no
                                    // pictures.
                                    continue;
                                }
                                // A new local uuid is drawn only after the duplicate test. Every
                                // picture and subchain built below copies it into Extraideauuid,
                                // which ties the children to this creative.
                                aSuperExtraidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);//以上属性已确定
                            }

                            // Children are collected in file order: pictures from slots 4, 6 and
                            // 12, subchains from slots 8, 10, 14, 16 and 18.
                            List<MSuperCrownideaSubchain> aChainList = new List<MSuperCrownideaSubchain>();
                            List<MSuperCrownideaPic> aPictureList = new List<MSuperCrownideaPic>();



                            // Main picture: slot 4 holds the CDN URL and slot 5 the visit URL.
                            if (lineLength > 5)
                            {
                                MSuperCrownideaPic aPic = new MSuperCrownideaPic() { Extraideauuid = aSuperExtraidea.Extraideauuid };

                                string aCdnUrl = cells[index[4]];
                                // An empty CDN cell adds no picture and copies no file; the object
                                // created above is then dropped.
                                if (aCdnUrl != string.Empty)
                                {
                                    aPic.PicCdnUrl = aCdnUrl;
                                    // ChangeCdn2Local finds the source file relative to the CSV
                                    // folder, GetNameFromCdnurl names it from the URL, and the
                                    // file is copied to the path BAccount.GetLocalPath gives for
                                    // that name. The record stores only the file name in Pic.
                                    string aLocalUrl = MyPicUtils.ChangeCdn2Local(aFolder, aCdnUrl);
                                    string aPicFile = MyPicUtils.GetNameFromCdnurl(aCdnUrl);
                                    string aPath = BAccount.GetLocalPath(aDBKey, aPicFile);
                                    MyPicUtils.CopyPic(aLocalUrl, aPath);
                                    aPic.Pic = aPicFile;
                                    // Backups mirror the imported values and tags start as Normal.
                                    // Pictures, subchain names and URLs, and the pause flag all
                                    // follow this value, backup and tag pattern.
                                    aPic.PicBackup = aPic.Pic;
                                    aPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                    aPic.PicUrl = cells[index[5]];
                                    aPic.PicUrlBackup = aPic.PicUrl;
                                    aPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                    // PicType records the picture's source: 0 for slot 4, 1 for
                                    // slot 6, 2 for slot 12.
                                    aPic.PicType = 0;
                                    aPictureList.Add(aPic);
                                }
                            }
                            // First event picture, slots 6 and 7, handled like the main picture
                            // but with PicType 1.
                            if (lineLength > 7)
                            {
                                MSuperCrownideaPic aPic = new MSuperCrownideaPic() { Extraideauuid = aSuperExtraidea.Extraideauuid };
                                string acdnurl = cells[index[6]];
                                if (acdnurl != string.Empty)
                                {
                                    aPic.PicCdnUrl = acdnurl;
                                    string alocalurl = MyPicUtils.ChangeCdn2Local(aFolder, acdnurl);
                                    string apicfile = MyPicUtils.GetNameFromCdnurl(acdnurl);
                                    string aPath = BAccount.GetLocalPath(aDBKey, apicfile);
                                    MyPicUtils.CopyPic(alocalurl, aPath);
                                    aPic.Pic = apicfile;
                                    aPic.PicBackup = aPic.Pic;
                                    aPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                    aPic.PicUrl = cells[index[7]];
                                    aPic.PicUrlBackup = aPic.PicUrl;
                                    aPic.PicType = 1;
                                    aPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                    aPictureList.Add(aPic);
                                }

                            }
                            // First event text, slots 8 and 9, always becomes one subchain with
                            // rank Main, even when both cells are empty.
                            if (lineLength > 9)
                            {
                                MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                aSubchain.Rank = SupercrownideaSubchainRank.Main;
                                aSubchain.Name = cells[index[8]];
                                aSubchain.NameBackup = aSubchain.Name;
                                aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                aSubchain.Url = cells[index[9]];
                                aSubchain.UrlBackup = aSubchain.Url;
                                aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                aChainList.Add(aSubchain);

                            }
                            if (lineLength > 11)
                            {
                                int order = 28;
                                // Slots 10 and 11 hold several names and URLs joined by the <分隔>
                                // marker. Split with StringSplitOptions.None keeps empty parts, so
                                // an empty name cell still gives one subchain with an empty name.
                                string[] names = cells[index[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] list = cells[index[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                // The number of names drives the loop, and each name takes the URL
                                // at the same position. If the URL cell has fewer parts, the
                                // lookup throws IndexOutOfRangeException and the catch drops the
                                // whole row. Ranks count up from 28: a cell x<分隔>y<分隔>z gives
                                // ranks 28, 29 and 30.
                                for (int singleChainindex = 0; singleChainindex < names.Length; singleChainindex++)
                                {
                                    MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                    aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                    aSubchain.Rank = (SupercrownideaSubchainRank)(order++);
                                    aSubchain.Name = names[singleChainindex];
                                    aSubchain.NameBackup = aSubchain.Name;
                                    aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aSubchain.Url = list[singleChainindex];
                                    aSubchain.UrlBackup = aSubchain.Url;
                                    aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aChainList.Add(aSubchain);

                                }

                            }
                            // Second event picture, slots 12 and 13, with PicType 2.
                            if (lineLength > 13)
                            {
                                MSuperCrownideaPic aPic = new MSuperCrownideaPic() { Extraideauuid = aSuperExtraidea.Extraideauuid };
                                string acdnurl = cells[index[12]];
                                if (acdnurl != string.Empty)
                                {
                                    aPic.PicCdnUrl = acdnurl;
                                    string alocalurl = MyPicUtils.ChangeCdn2Local(aFolder, acdnurl);
                                    string apicfile = MyPicUtils.GetNameFromCdnurl(acdnurl);
                                    string aPath = BAccount.GetLocalPath(aDBKey, apicfile);
                                    MyPicUtils.CopyPic(alocalurl, aPath);
                                    aPic.Pic = apicfile;
                                    aPic.PicBackup = aPic.Pic;
                                    aPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                    aPic.PicUrl = cells[index[13]];
                                    aPic.PicUrlBackup = aPic.PicUrl;
                                    aPic.PicType = 2;
                                    aPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                    aPictureList.Add(aPic);
                                }

                            }
                            if (lineLength > 15)
                            {
                                MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                // Second event text, slots 14 and 15, is a single subchain with
                                // rank EventImage2.
                                aSubchain.Rank = SupercrownideaSubchainRank.EventImage2;
                                aSubchain.Name = cells[index[14]];
                                aSubchain.NameBackup = aSubchain.Name;
                                aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                aSubchain.Url = cells[index[15]];
                                aSubchain.UrlBackup = aSubchain.Url;
                                aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                aChainList.Add(aSubchain);

                            }
                            if (lineLength > 17)
                            {
                                // Slots 16 and 17 follow the same splitting rules as slots 10 and
                                // 11, with ranks counting up from 32.
                                int order = 32;
                                string[] names = cells[index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] list = cells[index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int singleChainindex = 0; singleChainindex < names.Length; singleChainindex++)
                                {
                                    MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                    aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                    aSubchain.Rank = (SupercrownideaSubchainRank)(order++);
                                    aSubchain.Name = names[singleChainindex];
                                    aSubchain.NameBackup = aSubchain.Name;
                                    aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aSubchain.Url = list[singleChainindex];
                                    aSubchain.UrlBackup = aSubchain.Url;
                                    aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aChainList.Add(aSubchain);

                                }

                            }
                            if (lineLength > 19)
                            {
                                // Slots 18 and 19 follow the same splitting rules with ranks from
                                // 1, so two parts give ranks 1 and 2.
                                int order = 1;
                                string[] names = cells[index[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] list = cells[index[19]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int singleChainindex = 0; singleChainindex < names.Length; singleChainindex++)
                                {
                                    MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                    aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                    aSubchain.Rank = (SupercrownideaSubchainRank)(order++);
                                    aSubchain.Name = names[singleChainindex];
                                    aSubchain.NameBackup = aSubchain.Name;
                                    aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aSubchain.Url = list[singleChainindex];
                                    aSubchain.UrlBackup = aSubchain.Url;
                                    aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aChainList.Add(aSubchain);

                                }
                            }
                            if (lineLength > 21)
                            {
                                // Status is the integer in slot 20 cast to StatusAll, and the
                                // pause flag comes from slot 21 through MyConvert.ToBool. Both are
                                // set only when the row has more than 21 cells.
                                aSuperExtraidea.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[index[20]]);
                                aSuperExtraidea.Pause = MyConvert.ToBool(cells[index[21]]);
                                aSuperExtraidea.PauseBackup = aSuperExtraidea.Pause;
                                aSuperExtraidea.PauseTag = MelrorixEnum.ColumnState.Normal;
                            }
                            // Style, and the audit failure text when there are more than 24 cells,
                            // are optional trailing fields; shorter rows leave them unset.
                            if (lineLength > 23)
                            {
                                aSuperExtraidea.Style = (SuperCrownideaStyle)MyConvert.ToInt(cells[index[23]]);
                            }

                            if (lineLength > 24)
                            {
                                aSuperExtraidea.AuditFailedReason = cells[index[24]];
                            }

                            // The child lists are attached before CompleteChainAndPic runs. Its
                            // return value replaces the local reference, so the object it returns
                            // is the one queued.
                            aSuperExtraidea.SubchainList = aChainList;
                            aSuperExtraidea.PicList = aPictureList;
                            aSuperExtraidea.DeviceType = deviceType;






                            //处理子链图文信息
                            aSuperExtraidea = SuperCrownideaValue.CompleteChainAndPic(aSuperExtraidea);

                            // The creative is queued, and its ID recorded, only after every field
                            // and the completion step have succeeded.
                            listExtraIdea.Add(aSuperExtraidea);
                            hsExtraideaFile.Add(aSuperExtraidea.ExtraideaId);

                            // The pre-increment counts this row before the test. With batchCount
                            // 5000, rows 5000, 10000 and so on each insert the 5000 queued
                            // records. batchCount must not be zero, or the modulo throws.
                            if (++rtnExtraidea % batchCount == 0)
                            {


                                // Set before the call so that a failing insert or label refresh is
                                // rethrown rather than treated as a bad row.
                                inserting = true;
                                BSuperCrownidea.Insert(aDBKey, listExtraIdea);

                                // Progress is refreshed for ordinary creatives only, one full
                                // batch at a time.
                                Refreshlabel("supermobilecrownidea", batchCount, 0);
                                // The list is cleared only after a successful insert, so no record
                                // is queued into two batches.
                                listExtraIdea.Clear();


                            }
                        }
                        #endregion
                        #region 阴影
                        else//阴影
                        {
                            // Shadow rows are built from the same slots as creatives. They differ
                            // only in IsShadow set to 1, their own duplicate set, list and
                            // counter, and the absence of a progress refresh.
                            aSuperExtraidea.CreateTime = System.DateTime.Now;
                            aSuperExtraidea.UpdateTime = System.DateTime.Now;
                            aSuperExtraidea.Tag = MelrorixEnum.OnlineType.Normal;
                            aSuperExtraidea.LocalState = MelrorixEnum.ErrorCode.UnKnown_0;
                            aSuperExtraidea.IsNew = (short)0;
                            aSuperExtraidea.IsShadow = (short)1;

                            #region 第一批数据
                            //# 0,推广计划ID
                            //# 1,推广组ID
                            //# 2,创意ID
                            //# 3,超级皇冠创意加密ID
                            //# 4,主图
                            //# 5,主图访问URL
                            //# 6,活动1图片
                            //# 7,活动1图片访问URL
                            //# 8,活动1描述
                            //# 9,活动1URL
                            //# 10,子链1
                            //# 11,子链URL1
                            //# 12,活动2图片
                            //# 13,活动2图片访问URL
                            //# 14,活动2描述
                            //# 15,活动2URL
                            //# 16,子链2
                            //# 17,子链URL2
                            //# 18,子链3
                            //# 19,子链URL3
                            //# 20,超级皇冠创意状态
                            //# 21,取消暂停/暂停
                            //# 22,是否为修改未生效物料
                            //# 23,样式
                            //# 24,审核不通过原因
                            #endregion



                            if (lineLength > 3)
                            {
                                long aShadowPlanId = MyConvert.ToLong(cells[index[0]]);
                                aSuperExtraidea.CpcPlanId = aShadowPlanId;
                                aSuperExtraidea.Planuuid = GetPlanUUid(aShadowPlanId, aDBKey);
                                long aShadowGroupId = MyConvert.ToLong(cells[index[1]]);
                                aSuperExtraidea.GroupId = aShadowGroupId;
                                aSuperExtraidea.Groupuuid = GetGroupUUid(aShadowGroupId, aDBKey);
                                aSuperExtraidea.ExtraideaId = MyConvert.ToLong(cells[index[2]]);

                                // Duplicates are checked against shadows only, so an ID seen
                                // earlier as an ordinary creative is still accepted here.
                                if (hsShadowFile.Contains(aSuperExtraidea.ExtraideaId))
                                {
                                    continue;
                                }

                                // As in the ordinary branch, the uuid is drawn only for a new ID
                                // and is shared by every child below.
                                aSuperExtraidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);//以上属性已确定
                            }

                            List<MSuperCrownideaSubchain> aChainList = new List<MSuperCrownideaSubchain>();
                            List<MSuperCrownideaPic> aPictureList = new List<MSuperCrownideaPic>();

                            if (lineLength > 5)
                            {
                                MSuperCrownideaPic aPic = new MSuperCrownideaPic() { Extraideauuid = aSuperExtraidea.Extraideauuid };

                                string aCdnUrl = cells[index[4]];
                                if (aCdnUrl != string.Empty)
                                {
                                    aPic.PicCdnUrl = aCdnUrl;
                                    string aLocalUrl = MyPicUtils.ChangeCdn2Local(aFolder, aCdnUrl);
                                    string aPicFile = MyPicUtils.GetNameFromCdnurl(aCdnUrl);

                                    string aPath = BAccount.GetLocalPath(aDBKey, aPicFile);
                                    MyPicUtils.CopyPic(aLocalUrl, aPath);


                                    aPic.Pic = aPicFile;
                                    aPic.PicBackup = aPic.Pic;
                                    aPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                    aPic.PicUrl = cells[index[5]];
                                    aPic.PicUrlBackup = aPic.PicUrl;
                                    aPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                    aPic.PicType = 0;

                                    aPictureList.Add(aPic);
                                }
                            }
                            if (lineLength > 7)
                            {
                                MSuperCrownideaPic aPic = new MSuperCrownideaPic() { Extraideauuid = aSuperExtraidea.Extraideauuid };
                                string acdnurl = cells[index[6]];
                                if (acdnurl != string.Empty)
                                {
                                    aPic.PicCdnUrl = acdnurl;
                                    string alocalurl = MyPicUtils.ChangeCdn2Local(aFolder, acdnurl);
                                    string apicfile = MyPicUtils.GetNameFromCdnurl(acdnurl);

                                    string aPath = BAccount.GetLocalPath(aDBKey, apicfile);
                                    MyPicUtils.CopyPic(alocalurl, aPath);

                                    aPic.Pic = apicfile;
                                    aPic.PicBackup = aPic.Pic;
                                    aPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                    aPic.PicUrl = cells[index[7]];
                                    aPic.PicUrlBackup = aPic.PicUrl;
                                    aPic.PicType = 1;
                                    aPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;

                                    aPictureList.Add(aPic);

                                }

                            }
                            if (lineLength > 9)
                            {
                                MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                aSubchain.Rank = SupercrownideaSubchainRank.Main;
                                aSubchain.Name = cells[index[8]];
                                aSubchain.NameBackup = aSubchain.Name;
                                aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                aSubchain.Url = cells[index[9]];
                                aSubchain.UrlBackup = aSubchain.Url;
                                aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;


                                aChainList.Add(aSubchain);
                            }
                            // Same splitting and rank numbering as the ordinary branch: ranks from
                            // 28 here, from 32 for slots 16 and 17, and from 1 for slots 18 and
                            // 19.
                            if (lineLength > 11)
                            {
                                int order = 28;
                                string[] names = cells[index[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] list = cells[index[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int singleChainindex = 0; singleChainindex < names.Length; singleChainindex++)
                                {
                                    MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                    aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                    aSubchain.Rank = (SupercrownideaSubchainRank)(order++);
                                    aSubchain.Name = names[singleChainindex];
                                    aSubchain.NameBackup = aSubchain.Name;
                                    aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aSubchain.Url = list[singleChainindex];
                                    aSubchain.UrlBackup = aSubchain.Url;
                                    aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aChainList.Add(aSubchain);

                                }
                            }
                            if (lineLength > 13)
                            {
                                MSuperCrownideaPic aPic = new MSuperCrownideaPic() { Extraideauuid = aSuperExtraidea.Extraideauuid };
                                string acdnurl = cells[index[12]];
                                if (acdnurl != string.Empty)
                                {
                                    aPic.PicCdnUrl = acdnurl;
                                    string alocalurl = MyPicUtils.ChangeCdn2Local(aFolder, acdnurl);
                                    string apicfile = MyPicUtils.GetNameFromCdnurl(acdnurl);

                                    string aPath = BAccount.GetLocalPath(aDBKey, apicfile);
                                    MyPicUtils.CopyPic(alocalurl, aPath);

                                    aPic.Pic = apicfile;
                                    aPic.PicBackup = aPic.Pic;
                                    aPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                    aPic.PicUrl = cells[index[13]];
                                    aPic.PicUrlBackup = aPic.PicUrl;
                                    aPic.PicType = 2;

                                    aPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;

                                    aPictureList.Add(aPic);
                                }

                            }
                            if (lineLength > 15)
                            {
                                MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                aSubchain.Rank = SupercrownideaSubchainRank.EventImage2;
                                aSubchain.Name = cells[index[14]];
                                aSubchain.NameBackup = aSubchain.Name;
                                aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                aSubchain.Url = cells[index[15]];
                                aSubchain.UrlBackup = aSubchain.Url;
                                aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;

                                aChainList.Add(aSubchain);

                            }
                            if (lineLength > 17)
                            {
                                int order = 32;
                                string[] names = cells[index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] list = cells[index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int singleChainindex = 0; singleChainindex < names.Length; singleChainindex++)
                                {
                                    MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                    aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                    aSubchain.Rank = (SupercrownideaSubchainRank)(order++);
                                    aSubchain.Name = names[singleChainindex];
                                    aSubchain.NameBackup = aSubchain.Name;
                                    aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aSubchain.Url = list[singleChainindex];
                                    aSubchain.UrlBackup = aSubchain.Url;
                                    aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aChainList.Add(aSubchain);

                                }

                            }
                            if (lineLength > 19)
                            {
                                int order = 1;
                                string[] names = cells[index[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] list = cells[index[19]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int singleChainindex = 0; singleChainindex < names.Length; singleChainindex++)
                                {
                                    MSuperCrownideaSubchain aSubchain = new MSuperCrownideaSubchain();
                                    aSubchain.Extraideauuid = aSuperExtraidea.Extraideauuid;
                                    aSubchain.Rank = (SupercrownideaSubchainRank)(order++);
                                    aSubchain.Name = names[singleChainindex];
                                    aSubchain.NameBackup = aSubchain.Name;
                                    aSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aSubchain.Url = list[singleChainindex];
                                    aSubchain.UrlBackup = aSubchain.Url;
                                    aSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aChainList.Add(aSubchain);

                                }
                            }
                            if (lineLength > 21)
                            {
                                aSuperExtraidea.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[index[20]]);
                                aSuperExtraidea.Pause = MyConvert.ToBool(cells[index[21]]);
                                aSuperExtraidea.PauseBackup = aSuperExtraidea.Pause;
                                aSuperExtraidea.PauseTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (lineLength > 23)
                            {
                                aSuperExtraidea.Style = (SuperCrownideaStyle)MyConvert.ToInt(cells[index[23]]);
                            }

                            if (lineLength > 24)
                            {
                                aSuperExtraidea.AuditFailedReason = cells[index[24]];
                            }

                            aSuperExtraidea.SubchainList = aChainList;
                            aSuperExtraidea.PicList = aPictureList;
                            aSuperExtraidea.DeviceType = deviceType;


                            //处理子链图文信息
                            aSuperExtraidea = SuperCrownideaValue.CompleteChainAndPic(aSuperExtraidea);


                            // Queued, and its ID recorded in the shadow set, only after the row is
                            // fully built.
                            listShadow.Add(aSuperExtraidea);
                            hsShadowFile.Add(aSuperExtraidea.ExtraideaId);

                            // Same batching rule as for creatives but counted separately, so the
                            // two lists fill and are inserted independently.
                            if (++rtnShadow % batchCount == 0)
                            {


                                // Marked first so that a failing shadow insert is rethrown by the
                                // catch.
                                inserting = true;
                                BSuperCrownidea.Insert(aDBKey, listShadow);

                                listShadow.Clear();
                            }


                        }
                        #endregion



                    }
                    catch (Exception ex)
                    {
                        // A failure after inserting was set comes from a batch insert or the
                        // refresh after it. A bare throw keeps the original stack trace, and the
                        // batch list is left uncleared because the method exits.
                        if (inserting)
                        {
                            throw;
                        }
                        // Any other failure, such as an index past the end of the row, drops only
                        // this row. Its ID is not recorded, so a later row with the same ID can
                        // still be imported.
                        MyLog.Bll.Print.Error("Parse Extraidea Errors: ", ex);
                    }
                }

                //剩余数据
                BSuperCrownidea.Insert(aDBKey, listExtraIdea);


                // The last creative batch was inserted just above, outside the per-row try, so a
                // failure there reaches the caller. The refresh reports the remainder: 12345
                // creatives with batchCount 5000 give two refreshes of 5000 in the loop and 2345
                // here; an exact multiple reports 0.
                Refreshlabel("supermobilecrownidea", rtnExtraidea % batchCount, 0);
                listExtraIdea.Clear();

                // Remaining shadows are inserted last, again without a progress refresh.
                BSuperCrownidea.Insert(aDBKey, listShadow);
                listShadow.Clear();





                // References are dropped before returning; only the two counters reach the result.
                listShadow = null;
                listExtraIdea.Clear();
                listExtraIdea = null;

                hsExtraideaFile.Clear();
                hsExtraideaFile = null;




                index = null;
                cells = null;
            }
            // Creatives first, then shadows, each counting the records queued for insertion.
            return new int[] { rtnExtraidea, rtnShadow };
        }


        /// <summary>
        /// Runs GetMobileSuperCrownkeywords with the aEnCoding field, the mobile device type and
        /// batches of 5000, logs the returned count with the elapsed milliseconds, and returns that
        /// count. Any exception is logged in full and then replaced by one of two user messages;
        /// the original is not attached as an inner exception.
        /// </summary>
        public int SaveMOBILE_SUPER_CROWN_KEY(SGmodel model, DBKey dbkey)
        {
            System.Diagnostics.Stopwatch startStopWatch = new System.Diagnostics.Stopwatch();
            try
            {
                // Timing covers only the keyword import call, not the logging after it.
                startStopWatch.Reset();
                //开始计时
                startStopWatch.Start();

                int rtn = GetMobileSuperCrownkeywords(model, dbkey, aEnCoding, (int)DeviceType.mobile, 5000);

                //结束计时
                startStopWatch.Stop();

                MyLog.TimeLog.Print.Info($"获取并插入移动超级皇冠关键词：{rtn}个,{startStopWatch.ElapsedMilliseconds}毫秒");

                return rtn;
            }
            catch (Exception exp)
            {
                MyLog.APIMelrorix.Print.Error("获取并插入移动超级皇冠关键词异常:", exp);
                // Disk exhaustion is recognised only by the text disk is full inside the message,
                // matched with a case-sensitive ordinal Contains. Every other failure, whatever
                // its cause, gets the generic retry message.
                if (exp.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }

            }
        }


    }
}
