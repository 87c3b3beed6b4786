/*
 * Reads a keyword CSV export line by line, turns each data row into a record with its picture and
 * link rows, and writes the records to the database in batches. The header row is matched by
 * column name into a 22-slot position table, and every later row uses that table to find its
 * cells. A flag column sends each data row to one of two streams, live or shadow. Each stream has
 * its own duplicate set, pending list and running count, so the two never share a batch. Records
 * are built in full, passed through CrownCommonKeyValue.CompleteChainAndPic, queued, and flushed
 * each time a stream's count reaches a multiple of batchCount, with a final flush after the last
 * line; the method returns both counts, live first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;
using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;

namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {
        //解析皇冠词csv文件内容，插入数据库
        private int[] GetCrownCommonkeys(SGmodel model, DBKey dbkey, Encoding aEncoding
           , int deviceType

           //每批插入数据库数量
           , int batchCount            )
        {
            // Pictures referenced by CDN URL are looked up later under the CSV's own directory.
            // The path must contain a backslash: with none, LastIndexOf returns -1 and Substring
            // throws before the reader opens, outside the per-row try. Example: "D:\data\x.csv"
            // gives "D:\data".
            string folder = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            // Counts live records queued so far, including those already flushed. It decides when
            // a live batch is written and is returned as counts[0].
            int localcrowncommonkeycount = 0;//已存储的单元数量
            // The shadow counterpart, returned as counts[1]. Because each stream keeps its own
            // count, a live flush never empties the shadow list and a shadow flush never empties
            // the live list.
            int localcrowncommonkeycount_shadow = 0;//已存储的单元数量
            // Slot 0 receives the live count and slot 1 the shadow count at the end.
            int[] counts = new int[2];

            // The using block disposes the reader when parsing ends, or when an exception escapes
            // from code outside the per-row try, such as the final flushes.
            using (StreamReader csvlogreader = new StreamReader(model.csvPath, aEncoding))   
            {
                // Maps each accepted live external ID to the uuid generated for it. Dictionary.Add
                // throws on a repeated key; the live ID set is updated for the same record and
                // checked first, so a repeat is skipped before it gets here.
                Dictionary<long, string> alreadyexitsid = new Dictionary<long, string>();
                // Live records waiting for the next batch insert. The list is cleared after each
                // flush so the next batch starts empty.
                List<MCrownCommonKey> lcrowncommonkeys = new List<MCrownCommonKey>();
                List<MCrownCommonKey> lcrowncommonkeys_shadow = new List<MCrownCommonKey>();
                // External IDs already accepted as live. A later live row with the same ID is
                // skipped, so the first occurrence in the file wins.
                HashSet<long> hashSetExtraideaIds = new HashSet<long>();
                // Shadow IDs are kept apart from live ones, so the same ID can be accepted once in
                // each stream.
                HashSet<long> hashSetExtraideaIds_shadow = new HashSet<long>();
                bool isFirstLine = true;
                // Slot k holds the column position of the k-th known header and is filled from the
                // header row. A slot whose header never appears keeps its default of 0 and reads
                // the first column.
                int[] index = new int[22];
                string oneLine = String.Empty;
                string[] cells = null;
                // Cell count of the current row. Each optional block below runs only when the row
                // has more cells than that block's threshold, so short rows simply leave later
                // fields unset.
                int csvcolumncount = 0;
                // ReadLine returns null at end of stream, which ends the loop. Each physical line
                // is handed to the cell splitter on its own.
                while ((oneLine = csvlogreader.ReadLine()) != null)
                {
                    // ReadCSVBase.GetReadLine turns one line into cells. A null or empty result
                    // counts as a blank line and is skipped before the header flag is checked, so
                    // blank lines before the header do not use it up.
                    cells = ReadCSVBase.GetReadLine(oneLine);
                    //空行不读
                    if (cells == null || cells.Length == 0)
                        continue;

                    // The first non-blank line is taken as the header and never produces a record.
                    if (isFirstLine)
                    {
                        // Header names are mapped only for device type 1. For any other value
                        // every slot stays 0, so each field below is read from the first column.
                        if (deviceType == 1)
                        {
                            // Every header cell is tested, so the columns may appear in any order
                            // in the file.
                            for (int i = 0; i < cells.Length; i++)
                            {
                                // Headers are matched by exact text, and one that matches no case
                                // is ignored. If a name appears twice, the later column wins.
                                // Slots 0–2 feed the plan, group and extra-idea IDs, 4–5 the
                                // picture, 6–9 the four row names, 10–17 four name/URL pairs,
                                // 18–19 status and pause, 20 the shadow flag and 21 the
                                // audit-failure reason.
                                switch (cells[i])
                                {
                                    case "推广计划ID":
                                        index[0] = i;
                                        break;
                                    case "推广组ID":
                                        index[1] = i;
                                        break;
                                    case "皇冠通用词ID":
                                        index[2] = i;
                                        break;
                                    case "皇冠通用词加密ID":
                                        index[3] = i;
                                        break;
                                    case "图片":
                                        index[4] = i;
                                        break;
                                    case "图片访问URL":
                                        index[5] = i;
                                        break;
                                    case "列表第一行名称":
                                        index[6] = i;
                                        break;
                                    case "列表第二行名称":
                                        index[7] = i;
                                        break;
                                    case "列表第三行名称":
                                        index[8] = i;
                                        break;
                                    case "列表第四行名称":
                                        index[9] = i;
                                        break;
                                    case "列表第一行子链文字":
                                        index[10] = i;
                                        break;
                                    case "列表第一行子链URL":
                                        index[11] = i;
                                        break;
                                    case "列表第二行子链文字":
                                        index[12] = i;
                                        break;
                                    case "列表第二行子链URL":
                                        index[13] = i;
                                        break;
                                    case "列表第三行子链文字":
                                        index[14] = i;
                                        break;
                                    case "列表第三行子链URL":
                                        index[15] = i;
                                        break;
                                    case "列表第四行子链文字":
                                        index[16] = i;
                                        break;
                                    case "列表第四行子链URL":
                                        index[17] = i;
                                        break;
                                    case "皇冠通用词状态":
                                        index[18] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        index[19] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        index[20] = i;
                                        break;
                                    case "审核不通过原因":
                                        index[21] = i;
                                        break;
                                }
                            }
                        }
                        // Clearing the flag and continuing keeps the header row itself out of the
                        // record parsing below.
                        isFirstLine = false;
                        continue;
                    }
                    // Any exception while building or queuing one row is caught below and logged.
                    // The row is dropped and parsing goes on with the next line.
                    try
                    {
                        // Every threshold test below compares against this count, not against the
                        // mapped slot positions.
                        csvcolumncount = cells.Length;
                        bool isShadow = false;
                        // The shadow flag is read only from rows with more than 20 cells; shorter
                        // rows are always treated as live.
                        if (csvcolumncount > 20)
                            isShadow = cells[index[20]].ToBool();

                        // Both objects are created for every row, but only the one chosen by
                        // isShadow is filled and queued.
                        MCrownCommonKey liveModel = new MCrownCommonKey();
                        MCrownCommonKey shadowModel = new MCrownCommonKey();
                        // Live rows go through this branch and shadow rows through the else
                        // branch. Both build the record the same way but keep their own duplicate
                        // set, pending list and count.
                        if (!isShadow)
                        {
                            // The two timestamps come from separate DateTime.Now calls, so they
                            // can differ by a few ticks.
                            liveModel.CreateTime = DateTime.Now;
                            liveModel.UpdateTime = DateTime.Now;
                            liveModel.Tag = 0;
                            liveModel.LocalState = 0;
                            liveModel.IsNew = 0;

                            shadowModel.IsShadow = false;

                            // The ID block needs at least four cells, and it is also where the
                            // uuid is generated. A row with three or fewer cells keeps the model's
                            // default Extraideauuid, and every child row built below carries that
                            // same value.
                            if (csvcolumncount > 3)
                            {
                                // The plan and group IDs are stored both raw and as the uuids
                                // returned by lookups against dbkey.
                                long cpcPlanId = cells[index[0]].ToLong();
                                liveModel.CpcPlanId = cpcPlanId;
                                liveModel.Planuuid = GetPlanUUid(cpcPlanId, dbkey);
                                long groupId = cells[index[1]].ToLong();
                                liveModel.GroupId = groupId;
                                liveModel.Groupuuid = GetGroupUUid(groupId, dbkey);
                                liveModel.ExtraideaId = cells[index[2]].ToLong();
                                // A repeated live ID skips the row. This continue leaves the try
                                // and moves to the next line, so nothing from the repeat is built,
                                // counted or flushed.
                                if (hashSetExtraideaIds.Contains(liveModel.ExtraideaId))
                                    continue;
                                // Each accepted record gets a fresh uuid here. Every picture and
                                // link row below copies it as its parent key, so this step must
                                // come before any of them are built.
                                liveModel.Extraideauuid = BCrownCommonKey.NewUUID(dbkey);
                            }
                            //分行
                            List<MCrownCommonKeySubchain> subchains = new List<MCrownCommonKeySubchain>();
                            //图片
                            List<MCrownCommonKeyPic> pics = new List<MCrownCommonKeyPic>();
                            #region 
                            // Each name/URL block below sets rank to its own starting value before
                            // numbering its entries.
                            int rank = 1;
                            // A picture needs more than five cells, and it is added only when the
                            // picture cell is non-empty. An empty cell leaves PicList empty.
                            if (csvcolumncount > 5)
                            {
                                MCrownCommonKeyPic pic = new MCrownCommonKeyPic();
                                pic.Extraideauuid = liveModel.Extraideauuid;
                                string cdnUrl = cells[index[4]];
                                if (cdnUrl != string.Empty)
                                {
                                    pic.PicCdnUrl = cdnUrl;
                                    // The CDN URL is turned into a file path under the CSV's
                                    // folder, and that file is copied into the account's local
                                    // store under the name taken from the URL. Only the name, not
                                    // the full path, is stored on the record.
                                    string backupPath = MyPicUtils.ChangeCdn2Local(folder, cdnUrl);
                                    string picName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                    string newLinkfullname = BAccount.GetLocalPath(dbkey, picName);
                                    MyPicUtils.CopyPic(backupPath, newLinkfullname);
                                    // Each loaded value is copied into its Backup field and tagged
                                    // NOCHANGE, which records the state as loaded. Every name, URL
                                    // and pause value in this method follows the same pattern.
                                    pic.Pic = picName;
                                    pic.PicBackup = pic.Pic;
                                    pic.PicTag = ColumnState.NOCHANGE;

                                    // The picture's access URL is read only inside the non-empty
                                    // check; its own cell is never tested.
                                    pic.PicUrl = cells[index[5]];
                                    pic.PicUrlBackup = pic.PicUrl;
                                    pic.PicUrlTag = ColumnState.NOCHANGE;

                                    pics.Add(pic);
                                }
                            }
                            //第一行
                            if (csvcolumncount > 6)
                            {
                                // The four fixed rows need more than 6, 7, 8 and 9 cells in turn.
                                // A row is added even when its name cell is empty, and it always
                                // gets an empty URL.
                                string rowshowname = cells[index[6]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = liveModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.First,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }
                            //第二行
                            if (csvcolumncount > 7)
                            {
                                string rowshowname = cells[index[7]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = liveModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.Second,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }
                            //第三行
                            if (csvcolumncount > 8)
                            {
                                string rowshowname = cells[index[8]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = liveModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.Third,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }
                            //第四行
                            if (csvcolumncount > 9)
                            {
                                string rowshowname = cells[index[9]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = liveModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.Fourth,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }

                            // Each name/URL pair of cells holds several entries joined by the
                            // literal separator "<分隔>". Pieces are paired by position and numbered
                            // upward from the block's first rank. Example: names "A<分隔>B" and URLs
                            // "u1<分隔>u2" give two link rows, A/u1 at SubchainFirst1 and B/u2 at
                            // the next value.
                            if (csvcolumncount > 11)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainFirst1;
                                // StringSplitOptions.None keeps empty pieces. An empty cell still
                                // yields one entry with an empty name, and a trailing separator
                                // adds an empty entry.
                                string[] names = cells[index[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                // The loop runs once per name piece. If the URL cell splits into
                                // fewer pieces, urls[i] throws IndexOutOfRangeException, the catch
                                // logs it and the whole row is dropped. Extra URL pieces are
                                // ignored.
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = liveModel.Extraideauuid;
                                    // The post-increment casts the current value and then advances
                                    // it, so successive entries in one block take consecutive enum
                                    // values.
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }
                            // Second name/URL pair, needing more than 13 cells and numbered from
                            // SubchainSecond1 by the same pairing rule.
                            if (csvcolumncount > 13)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainSecond1;
                                string[] names = cells[index[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = liveModel.Extraideauuid;
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }
                            // Third pair, needing more than 15 cells and numbered from
                            // SubchainThird1.
                            if (csvcolumncount > 15)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainThird1;
                                string[] names = cells[index[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = liveModel.Extraideauuid;
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }
                            // Fourth pair, needing more than 17 cells and numbered from
                            // SubchainFourth1.
                            if (csvcolumncount > 17)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainFourth1;
                                string[] names = cells[index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = liveModel.Extraideauuid;
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }

                            // Status and pause need more than 19 cells. The status number is cast
                            // straight to StatusAll, and the cast does not check that it names a
                            // defined member.
                            if (csvcolumncount > 19)
                            {
                                liveModel.Status = (StatusAll)cells[index[18]].ToInt();
                                liveModel.Pause = cells[index[19]].ToBool();
                                liveModel.PauseBackup = liveModel.Pause;
                                liveModel.PauseTag = ColumnState.NOCHANGE;
                            }
                            // The audit-failure reason is read only for live rows with more than
                            // 21 cells; the shadow branch never sets it.
                            if (csvcolumncount > 21)
                            {
                                liveModel.AuditFailedReason = cells[index[21]];
                            }
                            #endregion
                            // Children, pictures and device type are attached before
                            // CompleteChainAndPic, so that call sees the whole record.
                            liveModel.SubchainList = subchains;
                            liveModel.PicList = pics;
                            liveModel.DeviceType = deviceType;
                            // The record returned here replaces liveModel. Everything stored and
                            // counted after this point uses the returned object.
                            liveModel = CrownCommonKeyValue.CompleteChainAndPic(liveModel);
                            // Records the accepted ID with its uuid. The ID set updated just after
                            // is what the duplicate check reads.
                            alreadyexitsid.Add(liveModel.ExtraideaId, liveModel.Extraideauuid);
                            lcrowncommonkeys.Add(liveModel);
                            hashSetExtraideaIds.Add(liveModel.ExtraideaId);

                            // The pre-increment counts this record before the test, so a flush
                            // happens when the list holds exactly batchCount records. Example:
                            // with batchCount 500 and 1,203 live rows, flushes happen at 500 and
                            // 1,000, leaving 203 for the final flush. batchCount must be positive,
                            // because zero makes the modulo throw on every row.
                            if (++localcrowncommonkeycount % batchCount == 0)
                            {
                                BCrownCommonKey.Insert(dbkey, lcrowncommonkeys);
                                // The progress label moves by one full batch here; the remainder
                                // is reported after the loop.
                                Refreshlabel("pccrowncommon", batchCount, 0);
                                // Clearing after the insert keeps the next batch from holding
                                // these records again.
                                lcrowncommonkeys.Clear();
                            }                                           
                        }
                        else                        
                        {
                            // Fills shadowModel the same way as the live branch, but marks it
                            // IsShadow and uses the shadow ID set, list and count.
                            shadowModel.CreateTime = DateTime.Now;
                            shadowModel.UpdateTime = DateTime.Now;
                            shadowModel.Tag = 0;
                            shadowModel.LocalState = 0;
                            shadowModel.IsNew = 0;
                            shadowModel.IsShadow = true;

                            if (csvcolumncount > 3)
                            {
                                long cpcPlanId = cells[index[0]].ToLong();
                                shadowModel.CpcPlanId = cpcPlanId;
                                shadowModel.Planuuid = GetPlanUUid(cpcPlanId, dbkey);
                                long groupId = cells[index[1]].ToLong();
                                shadowModel.GroupId = groupId;
                                shadowModel.Groupuuid = GetGroupUUid(groupId, dbkey);
                                shadowModel.ExtraideaId = cells[index[2]].ToLong();
                                // Duplicates are tracked per stream, so an ID already accepted as
                                // live is still accepted once here.
                                if (hashSetExtraideaIds_shadow.Contains(shadowModel.ExtraideaId))
                                    continue;
                                // Shadow records get their own new uuid, even when the same
                                // external ID already has a live uuid.
                                shadowModel.Extraideauuid = BCrownCommonKey.NewUUID(dbkey);
                            }
                            //分行
                            List<MCrownCommonKeySubchain> subchains = new List<MCrownCommonKeySubchain>();
                            //图片
                            List<MCrownCommonKeyPic> pics = new List<MCrownCommonKeyPic>();
                            #region 
                            int rank = 1;
                            // The picture, fixed-row and pair blocks below use the same cell
                            // thresholds and pairing rules as the live branch.
                            if (csvcolumncount > 5)
                            {
                                MCrownCommonKeyPic pic = new MCrownCommonKeyPic();
                                pic.Extraideauuid = shadowModel.Extraideauuid;
                                string cdnUrl = cells[index[4]];
                                if (cdnUrl != string.Empty)
                                {
                                    pic.PicCdnUrl = cdnUrl;
                                    string backupPath = MyPicUtils.ChangeCdn2Local(folder, cdnUrl);
                                    string picName = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                    string newLinkfullname = BAccount.GetLocalPath(dbkey, picName);
                                    MyPicUtils.CopyPic(backupPath, newLinkfullname);
                                    pic.Pic = picName;
                                    pic.PicBackup = pic.Pic;
                                    pic.PicTag = ColumnState.NOCHANGE;

                                    pic.PicUrl = cells[index[5]];
                                    pic.PicUrlBackup = pic.PicUrl;
                                    pic.PicUrlTag = ColumnState.NOCHANGE;

                                    pics.Add(pic);
                                }
                            }
                            //第一行
                            if (csvcolumncount > 6)
                            {
                                string rowshowname = cells[index[6]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadowModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.First,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }
                            //第二行
                            if (csvcolumncount > 7)
                            {
                                string rowshowname = cells[index[7]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadowModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.Second,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }
                            //第三行
                            if (csvcolumncount > 8)
                            {
                                string rowshowname = cells[index[8]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadowModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.Third,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }
                            //第四行
                            if (csvcolumncount > 9)
                            {
                                string rowshowname = cells[index[9]];
                                MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                                {
                                    Extraideauuid = shadowModel.Extraideauuid,
                                    Rank = CrownCommonKeySubchainRank.Fourth,
                                    Name = rowshowname,
                                    NameBackup = rowshowname,
                                    NameTag = ColumnState.NOCHANGE,
                                    Url = string.Empty,
                                    UrlBackup = string.Empty,
                                    UrlTag = ColumnState.NOCHANGE
                                };
                                subchains.Add(subchain);
                            }

                            // As in the live branch, fewer URL pieces than name pieces throws, and
                            // the row is logged and dropped.
                            if (csvcolumncount > 11)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainFirst1;
                                string[] names = cells[index[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = shadowModel.Extraideauuid;
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }
                            if (csvcolumncount > 13)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainSecond1;
                                string[] names = cells[index[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = shadowModel.Extraideauuid;
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }
                            if (csvcolumncount > 15)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainThird1;
                                string[] names = cells[index[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = shadowModel.Extraideauuid;
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }
                            if (csvcolumncount > 17)
                            {
                                rank = (int)CrownCommonKeySubchainRank.SubchainFourth1;
                                string[] names = cells[index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                string[] urls = cells[index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < names.Length; i++)
                                {
                                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                                    subchain.Extraideauuid = shadowModel.Extraideauuid;
                                    subchain.Rank = (CrownCommonKeySubchainRank)rank++;
                                    subchain.Name = names[i];
                                    subchain.NameBackup = subchain.Name;
                                    subchain.NameTag = ColumnState.NOCHANGE;
                                    subchain.Url = urls[i];
                                    subchain.UrlBackup = subchain.Url;
                                    subchain.UrlTag = ColumnState.NOCHANGE;
                                    subchains.Add(subchain);
                                }
                            }
                            // Status and pause are read as in the live branch. No audit-failure
                            // reason is read for shadow rows.
                            if (csvcolumncount > 19)
                            {
                                shadowModel.Status = (StatusAll)cells[index[18]].ToInt();
                                shadowModel.Pause = cells[index[19]].ToBool();
                                shadowModel.PauseBackup = shadowModel.Pause;
                                shadowModel.PauseTag = ColumnState.NOCHANGE;
                            }

                            #endregion
                            shadowModel.SubchainList = subchains;
                            shadowModel.PicList = pics;
                            shadowModel.DeviceType = deviceType;
                            shadowModel = CrownCommonKeyValue.CompleteChainAndPic(shadowModel);
                            
                            // Shadow records are added only to the shadow list and ID set; the
                            // ID-to-uuid map holds live records only.
                            lcrowncommonkeys_shadow.Add(shadowModel);
                            hashSetExtraideaIds_shadow.Add(shadowModel.ExtraideaId);

                            // Shadow flushes follow their own count and do not move the progress
                            // label.
                            if (++localcrowncommonkeycount_shadow % batchCount == 0)
                            {
                                BCrownCommonKey.Insert(dbkey, lcrowncommonkeys_shadow);
                                lcrowncommonkeys_shadow.Clear();
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // Records queued before the failure stay queued. If a batch insert throws,
                        // its list is not cleared, and those records are still in the list at the
                        // next flush.
                        MyLog.Bll.Print.Error("Parse CrownCommonKey Errors: ", ex);
                        continue;
                    }
                }

                // Final flush of the live remainder, called even when the list is empty. An
                // exception here is outside the per-row try and leaves the method.
                BCrownCommonKey.Insert(dbkey, lcrowncommonkeys);
                // The remainder is count modulo batchCount. With 1,203 rows and batch 500 the
                // label moves by 203, and with exactly 1,000 rows it moves by 0. Together with the
                // in-loop calls, the label moves by the total live count.
                Refreshlabel("pccrowncommon", localcrowncommonkeycount % batchCount, 0);
                lcrowncommonkeys.Clear();

                // The shadow remainder is flushed the same way, with no label update.
                BCrownCommonKey.Insert(dbkey, lcrowncommonkeys_shadow);
                lcrowncommonkeys_shadow.Clear();

                // The working collections and arrays are released before the reader is disposed at
                // the end of the using block.
                lcrowncommonkeys_shadow = null;
                lcrowncommonkeys = null;
                hashSetExtraideaIds.Clear();
                hashSetExtraideaIds = null;
                index = null;
                cells = null;
            }

            // The counts cover accepted records, not lines read. Header, blank and duplicate rows
            // are excluded, as are rows that throw before their count is incremented.
            counts[0] = localcrowncommonkeycount;
            counts[1] = localcrowncommonkeycount_shadow;
            return counts;
        }      

    }
}
