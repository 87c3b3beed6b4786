/*
 * Loads crown common keys from a CSV export into the local database, and also wraps a load for the
 * MOBILE device type with timing and error translation. GetPcCrownCommonkeys maps the header row
 * to column positions. It then turns each data row into a CrownCommonKey with picture and sub-link
 * children, copying referenced picture files into the account's local store. A per-row flag sorts
 * keys into visible and shadow kinds, and each kind has its own Id set, pending list and counter.
 * Both lists are flushed through InsertList every batchCount keys and once more after the last
 * line, and the two counts are returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using static Melrorix.Windows.MyClass.ReadCSVBase;
using Melrorix.StartUp.Core.Transfer.Download;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Core.Transfer
{
    public partial class AccountDown
    {
        //保存通用关键词 (返回可见与未生效物料的行数)
        private int[] GetPcCrownCommonkeys(SGmodel model, DBKey dbkey, Encoding aEncoding, int deviceType, int batchCount)
        {
            // Returns the visible and shadow row counts. The CSV's folder is kept because picture
            // files named in the export are looked up relative to it. The folder is cut at the
            // last backslash. A path with no backslash makes LastIndexOf return -1, so Substring
            // throws here. That happens outside the per-row try, so the exception reaches the
            // caller before the file is opened.
            string csvlocalPath = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));

            // The counters serve as batch triggers and as the return value. Rows skipped as
            // duplicate Ids are never counted.
            int showCount = 0;
            int unvisibleCount = 0;

            // Everything below, including the final inserts, runs while the reader is open; it is
            // disposed only after the last flush.
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                // Maps each visible key's CSV Id to the UUID generated for it. Dictionary.Add
                // throws on a repeated Id, but the eIVisible check earlier in the row skips
                // repeats before they reach this map.
                Dictionary<long, string> CommonkeyIdOfUUid = new Dictionary<long, string>();
                // These are pending batches. Each is handed to InsertList and cleared once it
                // reaches batchCount entries, and whatever remains is inserted after the loop.
                List<CrownCommonKey> keysVisible = new List<CrownCommonKey>();
                List<CrownCommonKey> keysUnvisible = new List<CrownCommonKey>();

                // Ids already accepted, tracked per kind. The same Id may appear once as a visible
                // key and once as a shadow key, but a second row of the same kind with that Id is
                // dropped.
                var eIVisible = new HashSet<long>();
                var eIUnVisible = new HashSet<long>();

                InsertAsyncCallbackEventResult asResult = new InsertAsyncCallbackEventResult();
                bool isFirst = true;
                // Column positions by field, filled from the header row. Slots for absent headers
                // stay 0, so those fields are read from the first column. The same happens for
                // every field when deviceType is not PC, because only PC headers are mapped.
                var head = new int[22];
                //列名
                string line = string.Empty;
                string[] read = null;
                //一行 临时存储
                int readLength = 0;
                //字符串长度
                while ((line = sr.ReadLine()) != null)
                {
                    // GetReadLine splits the raw line into fields. Null or empty results are
                    // skipped without using up the header slot, so blank leading lines are passed
                    // over before the header is taken.
                    read = GetReadLine(line);
                    if (read == null || read.Length == 0)
                        continue;

                    // The first non-empty row is always treated as the header and is never parsed
                    // as data.
                    if (isFirst)
                    {
                        // The header row is consumed whatever deviceType is; only the
                        // name-to-index mapping is limited to PC.
                        if (deviceType == (Int32)DeviceType.PC)
                        {
                            //第一行 名称
                            for (int j = 0; j < read.Length; j++)
                            {
                                // Matching is on exact header text. Unknown headers are ignored,
                                // and if a header name repeats, the last column with that name
                                // wins.
                                switch (read[j])
                                {
                                    case "推广计划ID":
                                        head[0] = j;
                                        break;
                                    case "推广组ID":
                                        head[1] = j;
                                        break;
                                    case "皇冠通用词ID":
                                        head[2] = j;
                                        break;
                                    case "皇冠通用词加密ID":
                                        head[3] = j;
                                        break;
                                    case "图片":
                                        head[4] = j;
                                        break;
                                    case "图片访问URL":
                                        head[5] = j;
                                        break;
                                    case "列表第一行名称":
                                        head[6] = j;
                                        break;
                                    case "列表第二行名称":
                                        head[7] = j;
                                        break;
                                    case "列表第三行名称":
                                        head[8] = j;
                                        break;
                                    case "列表第四行名称":
                                        head[9] = j;
                                        break;
                                    case "列表第一行子链文字":
                                        head[10] = j;
                                        break;
                                    case "列表第一行子链URL":
                                        head[11] = j;
                                        break;
                                    case "列表第二行子链文字":
                                        head[12] = j;
                                        break;
                                    case "列表第二行子链URL":
                                        head[13] = j;
                                        break;
                                    case "列表第三行子链文字":
                                        head[14] = j;
                                        break;
                                    case "列表第三行子链URL":
                                        head[15] = j;
                                        break;
                                    case "列表第四行子链文字":
                                        head[16] = j;
                                        break;
                                    case "列表第四行子链URL":
                                        head[17] = j;
                                        break;
                                    case "皇冠通用词状态":
                                        head[18] = j;
                                        break;
                                    case "取消暂停/暂停":
                                        head[19] = j;
                                        break;
                                    case "是否为修改未生效物料":  //IsVisible
                                        head[20] = j;
                                        break;
                                    case "审核不通过原因":
                                        head[21] = j;
                                        break;
                                }
                            }
                        }


                        isFirst = false;
                        continue;
                    }
                    // Each data row is parsed inside its own try. An exception from conversion,
                    // indexing, a picture copy or a batch insert is logged, only that row is lost,
                    // and the loop moves on to the next line.
                    try
                    {
                        readLength = read.Length;
                        bool isShadow = false;
                        // The shadow flag is read only when the row has more than 20 fields;
                        // shorter rows are treated as visible. The guards in this method compare
                        // the row's field count with fixed numbers, not with the mapped header
                        // index. If a mapped index lies beyond the row's length, reading it throws
                        // and the catch drops the row.
                        if (readLength > 20)
                            isShadow = MyConvert.ToBool(read[head[20]]);

                        CrownCommonKey insert;
                        CrownCommonKey shadow = new CrownCommonKey();

                        if (!isShadow)
                        {
                            // A parsed visible key starts with Tag Unchanged, LocalState Commited
                            // and IsNew 0, stamped with the current time. The shadow branch sets
                            // the same values and adds IsShadow true.
                            insert = new CrownCommonKey();

                            insert.CreateTime = DateTime.Now;
                            insert.UpdateTime = DateTime.Now;
                            insert.Tag = OnlineType.Unchanged;
                            insert.LocalState = ErrorCode.Commited;
                            insert.IsNew = 0;
                            shadow.IsShadow = false;

                            // Plan and group Ids are converted, and their UUIDs are resolved
                            // through GetPlanUUid and GetGroupUUid with the same dbkey. The
                            // duplicate check comes before NewUUID and before any picture copy, so
                            // a repeated Id costs no UUID and copies no file. Its continue leaves
                            // the try and moves the while loop to the next line without counting
                            // the row.
                            if (readLength > 3)
                            {
                                Int64 planPcId = MyConvert.ToLong(read[head[0]]);
                                insert.CpcPlanId = planPcId;
                                insert.Planuuid = GetPlanUUid(planPcId, dbkey);
                                Int64 groupId = MyConvert.ToLong(read[head[1]]);
                                insert.GroupId = groupId;
                                insert.Groupuuid = GetGroupUUid(groupId, dbkey);
                                insert.Id = MyConvert.ToLong(read[head[2]]);
                                if (eIVisible.Contains(insert.Id))
                                    continue;
                                // The UUID must be set before the child blocks below, because each
                                // picture and sub-link takes it as Extraideauuid. With three or
                                // fewer fields it is never assigned.
                                insert.UUID = BCrownCommonKey.NewUUID(dbkey);
                            }

                            // The child lists are created fresh for each row and attached to the
                            // key only after every block has run.
                            List<CrownCommonKeySubchain> chainList = new List<CrownCommonKeySubchain>();
                            List<CrownCommonKeyPic> picList = new List<CrownCommonKeyPic>();

                            // divideNum is the next sub-link rank. Each list-row block below
                            // resets it to that row's starting value.
                            int divideNum = 1;
                            if (readLength > 5)
                            {
                                CrownCommonKeyPic pic = new CrownCommonKeyPic()
                                {
                                    Extraideauuid = insert.UUID
                                };

                                // An empty picture cell adds no picture, leaving PicList empty and
                                // copying no file.
                                string cdnUrl = read[head[4]];

                                if (cdnUrl != string.Empty)
                                {
                                    pic.PicCdnUrl = cdnUrl;

                                    // The source path is built from the CSV folder and the CDN
                                    // URL. The file is named from the CDN URL and copied to the
                                    // local path that accountBusiness gives for dbkey. The entity
                                    // keeps only that file name in Pic.
                                    string tempUrl = MyPicUtils.ChangeCdn2Local(csvlocalPath, cdnUrl);
                                    string name = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                    string localPath = accountBusiness.GetLocalPath(dbkey, name);
                                    MyPicUtils.CopyPic(tempUrl, localPath);

                                    pic.Pic = name;
                                    // Each value is mirrored into its Backup field and tagged
                                    // Unchanged. The same pattern is used for every sub-link and
                                    // for Pause.
                                    pic.PicBackup = pic.Pic;
                                    pic.PicTag = ColumnState.Unchanged;

                                    // The picture URL is stored only when the CDN cell is
                                    // non-empty, so a URL without a CDN image is not kept.
                                    pic.PicUrl = read[head[5]];
                                    pic.PicUrlBackup = pic.PicUrl;
                                    pic.PicUrlTag = ColumnState.Unchanged;

                                    picList.Add(pic);
                                }
                            }


                            // The four list-row names become sub-links ranked Row1Name to
                            // Row4Name, with empty URLs. Each is added whenever the row has enough
                            // fields, even if its cell is empty.
                            if (readLength > 6)
                            {

                                string subChainString = read[head[6]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = insert.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row1Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }

                            if (readLength > 7)
                            {

                                string subChainString = read[head[7]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = insert.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row2Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }


                            if (readLength > 8)
                            {

                                string subChainString = read[head[8]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = insert.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row3Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }


                            if (readLength > 9)
                            {

                                string subChainString = read[head[9]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = insert.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row4Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }


                            // Row-one sub-links split the text and URL cells on the <分隔> marker
                            // and pair the pieces by position, with ranks counting up from 29. For
                            // example, names "a<分隔>b<分隔>c" and URLs "u1<分隔>u2<分隔>u3" give three
                            // sub-links ranked 29, 30 and 31. An empty cell still splits into one
                            // empty piece, so at least one sub-link is added. If the URL cell has
                            // fewer pieces than the name cell, urls[j] throws and the catch drops
                            // the whole row.
                            if (readLength > 11)   //考虑数组越界
                            {
                                divideNum = 29;
                                string[] names = read[head[10]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = insert.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }

                            // Row-two sub-links use the same pairing with ranks from 38 upward.
                            // Row three starts at 47 and row four at 56, so the starting ranks are
                            // nine apart.
                            if (readLength > 13)  //考虑数组越界
                            {
                                divideNum = 38;
                                string[] names = read[head[12]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = insert.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }

                            // Row-three sub-links use the same pairing with ranks from 47 upward;
                            // for example, two pieces give ranks 47 and 48.
                            if (readLength > 15)  //考虑数组越界
                            {
                                divideNum = 47;
                                string[] names = read[head[14]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = insert.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }

                            // Row-four sub-links use the same pairing with ranks from 56 upward.
                            // This is the last list row taken from the CSV.
                            if (readLength > 17)  //考虑数组越界
                            {
                                divideNum = 56;
                                string[] names = read[head[16]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = insert.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }
                            if (readLength > 19)
                            {
                                // The integer in the status cell is cast to StatusAll; a C# enum
                                // cast accepts any integer, named member or not. Pause is mirrored
                                // into PauseBackup like the other fields.
                                insert.Status = (StatusAll)MyConvert.ToInt(read[head[18]]);
                                insert.Pause = MyConvert.ToBool(read[head[19]]);
                                insert.PauseBackup = insert.Pause;
                                insert.PauseTag = ColumnState.Unchanged;
                            }

                            // The audit failure reason is read only for visible keys; the shadow
                            // branch never sets it.
                            if (readLength > 21)
                            {
                                insert.AuditFailedReason = read[head[21]];
                            }

                            insert.SubchainList = chainList;
                            insert.PicList = picList;
                            insert.DeviceType = (DeviceType)deviceType;

                            // CompleteChainAndPic receives the key with its child lists attached.
                            // The instance it returns is the one queued and inserted.
                            insert = ModelService.CrownCommonKeyValue.CompleteChainAndPic(insert);

                            CommonkeyIdOfUUid.Add(insert.Id, insert.UUID);

                            keysVisible.Add(insert);
                            eIVisible.Add(insert.Id);

                            // Every batchCount visible keys, the list is inserted, the label
                            // advances by batchCount and the list is cleared. With batchCount 5000
                            // and 12001 visible rows, flushes happen at 5000 and 10000, and the
                            // last 2001 are inserted after the loop. batchCount must be nonzero,
                            // since a modulo by zero throws inside the per-row try. If InsertList
                            // throws, the list is not cleared and those keys stay queued.
                            if (++showCount % batchCount == 0)
                            {
                                IoC.Get<ICrownCommonKeyPcBusiness>().InsertList(dbkey, keysVisible);
                                Refreshlabel(SqliteTables.pccrowncommon.ToString(), batchCount, 0);
                                keysVisible.Clear();
                                //为插入数据库操作使用
                            }
                        }
                        else
                        {
                            // The shadow branch parses a row the same way as the visible branch,
                            // with four differences. The key is flagged IsShadow and checked
                            // against eIUnVisible. It is not added to CommonkeyIdOfUUid, and it is
                            // not reported to the progress label.
                            shadow.CreateTime = DateTime.Now;
                            shadow.UpdateTime = DateTime.Now;
                            shadow.Tag = OnlineType.Unchanged;
                            shadow.LocalState = ErrorCode.Commited;
                            shadow.IsNew = 0;
                            shadow.IsShadow = true;

                            if (readLength > 3)
                            {
                                Int64 planPcId = MyConvert.ToLong(read[head[0]]);
                                shadow.CpcPlanId = planPcId;
                                shadow.Planuuid = GetPlanUUid(planPcId, dbkey);
                                Int64 groupId = MyConvert.ToLong(read[head[1]]);
                                shadow.GroupId = groupId;
                                shadow.Groupuuid = GetGroupUUid(groupId, dbkey);
                                shadow.Id = MyConvert.ToLong(read[head[2]]);
                                // The shadow duplicate check uses its own set, so a shadow row is
                                // kept even when a visible row with the same Id was read earlier.
                                if (eIUnVisible.Contains(shadow.Id))
                                    continue;
                                // The shadow gets its own new UUID, so its pictures and sub-links
                                // attach to it and not to a visible key with the same Id.
                                shadow.UUID = BCrownCommonKey.NewUUID(dbkey);
                            }

                            List<CrownCommonKeySubchain> chainList = new List<CrownCommonKeySubchain>();
                            List<CrownCommonKeyPic> picList = new List<CrownCommonKeyPic>();

                            int divideNum = 1;
                            if (readLength > 5)
                            {
                                CrownCommonKeyPic pic = new CrownCommonKeyPic()
                                {
                                    Extraideauuid = shadow.UUID
                                };

                                string cdnUrl = read[head[4]];

                                // As in the visible branch, an empty picture cell leaves PicList
                                // empty and copies no file.
                                if (cdnUrl != string.Empty)
                                {
                                    pic.PicCdnUrl = cdnUrl;

                                    string tempUrl = MyPicUtils.ChangeCdn2Local(csvlocalPath, cdnUrl);
                                    string name = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                    string localPath = accountBusiness.GetLocalPath(dbkey, name);
                                    MyPicUtils.CopyPic(tempUrl, localPath);

                                    pic.Pic = name;
                                    pic.PicBackup = pic.Pic;
                                    pic.PicTag = ColumnState.Unchanged;

                                    pic.PicUrl = read[head[5]];
                                    pic.PicUrlBackup = pic.PicUrl;
                                    pic.PicUrlTag = ColumnState.Unchanged;

                                    picList.Add(pic);
                                }
                            }

                            if (readLength > 6)
                            {

                                string subChainString = read[head[6]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadow.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row1Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }

                            if (readLength > 7)
                            {

                                string subChainString = read[head[7]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadow.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row2Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }


                            if (readLength > 8)
                            {

                                string subChainString = read[head[8]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadow.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row3Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }


                            if (readLength > 9)
                            {

                                string subChainString = read[head[9]];
                                CrownCommonKeySubchain subChain = new CrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadow.UUID,
                                    Rank = CrownCommonKeySubchainRank.Row4Name,
                                    Name = subChainString,
                                    NameBackup = subChainString,
                                    NameTag = ColumnState.Unchanged,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.Unchanged,
                                };
                                chainList.Add(subChain);
                            }


                            // Shadow sub-link ranks start at 29, 38, 47 and 56, exactly as for
                            // visible keys. A URL cell with fewer pieces than its name cell drops
                            // the row here too.
                            if (readLength > 11)   //考虑数组越界
                            {
                                divideNum = 29;
                                string[] names = read[head[10]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = shadow.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }

                            if (readLength > 13)  //考虑数组越界
                            {
                                divideNum = 38;
                                string[] names = read[head[12]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = shadow.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }

                            if (readLength > 15)  //考虑数组越界
                            {
                                divideNum = 47;
                                string[] names = read[head[14]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = shadow.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }

                            if (readLength > 17)  //考虑数组越界
                            {
                                divideNum = 56;
                                string[] names = read[head[16]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = read[head[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int j = 0; j < names.Length; j++)
                                {
                                    var sub = new CrownCommonKeySubchain();
                                    sub.Extraideauuid = shadow.UUID;
                                    sub.Rank = (CrownCommonKeySubchainRank)(divideNum++);
                                    sub.Name = names[j];
                                    sub.NameBackup = sub.Name;
                                    sub.NameTag = ColumnState.Unchanged;

                                    sub.Url = urls[j];
                                    sub.UrlBackup = sub.Url;
                                    sub.UrlTag = ColumnState.Unchanged;
                                    chainList.Add(sub);
                                }
                            }
                            // Status and Pause are filled as for visible keys; for shadows, no
                            // audit-reason step follows.
                            if (readLength > 19)
                            {
                                shadow.Status = (StatusAll)MyConvert.ToInt(read[head[18]]);
                                shadow.Pause = MyConvert.ToBool(read[head[19]]);
                                shadow.PauseBackup = shadow.Pause;
                                shadow.PauseTag = ColumnState.Unchanged;
                            }

                            shadow.SubchainList = chainList;
                            shadow.PicList = picList;
                            shadow.DeviceType = (DeviceType)deviceType;

                            // The instance returned by CompleteChainAndPic is the one queued and
                            // later inserted.
                            shadow = ModelService.CrownCommonKeyValue.CompleteChainAndPic(shadow);

                            keysUnvisible.Add(shadow);
                            eIUnVisible.Add(shadow.Id);

                            // Shadow batches use the same batchCount and InsertList call as
                            // visible ones, but the progress label is not refreshed.
                            if (++unvisibleCount % batchCount == 0)
                            {
                                IoC.Get<ICrownCommonKeyPcBusiness>().InsertList(dbkey, keysUnvisible);
                                keysUnvisible.Clear();
                                //为插入数据库操作使用
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // The row is lost but parsing goes on. A counter that was already
                        // incremented before the throw keeps its value, so a row that fails during
                        // a batch insert is still counted.
                        _log.Error("Parse CrownCommonKey Errors: ", e);
                    }

                }
                #region 插入数据库

                // The remaining visible keys are inserted here. This runs even when the list is
                // empty, for example when showCount is an exact multiple of batchCount.
                IoC.Get<ICrownCommonKeyPcBusiness>().InsertList(dbkey, keysVisible);
                // Only the remainder is added here. With 12001 rows and a batch of 5000, the
                // in-loop refreshes add 10000 and this one adds 2001, so the label total equals
                // showCount.
                Refreshlabel(SqliteTables.pccrowncommon.ToString(), showCount % batchCount, 0);    //刷新
                //使用showCount%BatchCount代替
                keysVisible.Clear();

                // The remaining shadow keys are inserted after the visible ones, through the same
                // business object.
                IoC.Get<ICrownCommonKeyPcBusiness>().InsertList(dbkey, keysUnvisible);
                keysUnvisible.Clear();
                keysUnvisible = null;

                keysVisible.Clear();
                keysVisible = null;

                eIVisible.Clear();
                eIVisible = null;
                head = null;
                read = null;

                #endregion 插入数据库
            }

            // Index 0 holds the visible count and index 1 the shadow count. Duplicate Ids, and
            // rows that threw before being counted, are in neither.
            int[] result = new int[2];
            result[0] = showCount;
            result[1] = unvisibleCount;
            return result;
        }

        /// <summary>
        /// 保存 超级皇冠 关键词
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public int SaveMOBILE_CROWN_COMMON_KEY(SGmodel model, DBKey dbkey)
        {
            try
            {
                // The stopwatch covers only the parse-and-insert call. Its elapsed milliseconds
                // are logged together with the count.
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                // Parsing is handed to GetMobileCrownCommonkeys with the class's aEnCoding, the
                // MOBILE device type and a fixed batch size of 5000. Only the first element of its
                // result is logged and returned, so any second count is ignored.
                int[] insertId = GetMobileCrownCommonkeys(model, dbkey, aEnCoding, (Int32)DeviceType.MOBILE, 5000);
                sw.Stop();
                _log.Info(string.Format("获取并插入移动超级皇冠关键词：{0}个,{1}毫秒", insertId[0], sw.ElapsedMilliseconds));
                return insertId[0];
            }
            catch (Exception e)
            {
                _log.Error("获取并插入移动超级皇冠关键词异常:", e);
                // The full exception is logged, then replaced by a new exception carrying a
                // user-facing message. The original is not attached as InnerException, so callers
                // see only that message. A message containing "disk is full" maps to the
                // disk-space text.
                if (e.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                // Every other failure, from parsing or inserting, maps to the same generic
                // download-failure message.
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

    }

}
