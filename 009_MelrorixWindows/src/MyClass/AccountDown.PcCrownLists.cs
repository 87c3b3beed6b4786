/*
 * Reads a CSV export of PC crown lists into the local SQLite store, and wraps the keyword import
 * in a timed, error-translating call. GetPcCrownLists reads the file line by line. The first
 * non-blank line is the header, which maps header names to column positions. Every later row
 * becomes either an original record or a shadow record, depending on the row's own flag. Each
 * record gets list-style sub-items, is completed by ModelService, deduplicated by its ID within
 * the file and buffered. Buffers are flushed through BCrownList.Insert every batchCount rows and
 * once more at the end. Progress goes to Refreshlabel. SaveCPC is independent: it reads the
 * class's aEnCoding field, times GetKeywords and turns any failure into one of two fixed messages.
 */
using log4net;
using Newtonsoft.Json;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {

        /// <summary>
        /// Returns how many non-shadow rows were parsed and queued for insert; shadow rows are
        /// inserted but not counted. batchCount must be positive, because each row does a modulo by
        /// it; with zero the modulo throws inside the row's try, so the row is logged and dropped.
        /// The csv path comes from model and the text encoding from the caller.
        /// </summary>
        private int GetPcCrownLists(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            // Running count of accepted original rows; it drives both the batch flush and the
            // return value.
            int cpccrownlistCount = 0;
            // Separate running count for shadow rows, used only to decide when the shadow buffer
            // is flushed.
            int extracpccrownlistCount = 0;

            #region 新方案

            // The reader is disposed when the block ends, after the final flush below, so every
            // insert happens while the file is still open.
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                CrownListAndShadowsStruct crownListAndShadowsStruct = new CrownListAndShadowsStruct();
                crownListAndShadowsStruct.extraideas = new List<MCrownList>();
                crownListAndShadowsStruct.shadows = new List<MCrownList>();

                List<MCrownList> parsedCrownLists = new List<MCrownList>();
                List<MCrownList> parsedShadows = new List<MCrownList>();
             
                // Dedup sets keyed by the ID from slot 2, one per kind. The same ID may therefore
                // appear once as an original and once as a shadow, but a second occurrence of the
                // same kind is skipped.
                HashSet<long> existedExtraideaIds = new HashSet<long>();
                HashSet<long> existedShadowIds = new HashSet<long>();
                InsertAsyncCallbackEventResult asyncResult = new InsertAsyncCallbackEventResult();

                // True until the first non-blank line has been handled; that line is always
                // consumed as the header, whatever the file type.
                bool bfirst = true;
                // Maps each known field to its column position. Slots 0–19 follow the header cases
                // below; a header that is absent leaves its slot at 0, so that field is read from
                // the first column.
                int[] fieldIndexes = new int[20];

                string line = string.Empty;
                string[] cells = null;
                int currLength = 0;

                // One CSV record per physical line; the reader does no joining of lines, so a
                // quoted value spanning lines is split across iterations.
                while ((line = sr.ReadLine()) != null)
                {
                    // ReadCSVBase.GetReadLine turns the raw line into cells; a null or empty
                    // result is treated as a blank line and skipped without touching bfirst.
                    cells = ReadCSVBase.GetReadLine(line);
                    if ((cells == null) || (cells.Length == 0))
                    {
                        continue;
                    }

                    // Header handling runs exactly once; all later rows go to the else branch.
                    if (bfirst)
                    {

                        // Only file type 9 fills the index table; for any other type every slot
                        // stays 0 and each field reads column 0.
                        if (model.filetype == 9)
                        {
                            for (int column = 0; column < cells.Length; column++)
                            {
                                // Matching is exact and case-sensitive against the header text.
                                // Unknown headers are ignored, and if a header name repeats, the
                                // last column with that name wins.
                                switch (cells[column])
                                {
                                    // Slots 0–3 hold the plan ID, group ID, the crown list ID and
                                    // its encrypted ID; slot 3 is mapped but not read by the row
                                    // parsing below.
                                    case "推广计划ID":
                                        fieldIndexes[0] = column;
                                        break;
                                    case "推广组ID":
                                        fieldIndexes[1] = column;
                                        break;
                                    case "计算机皇冠列表ID":
                                        fieldIndexes[2] = column;
                                        break;
                                    case "计算机皇冠列表加密ID":
                                        fieldIndexes[3] = column;
                                        break;
                                    // Slots 4–15 are six name/URL pairs, one pair per list style
                                    // column; even slots hold names and odd slots hold URLs.
                                    case "列表样式列1":
                                        fieldIndexes[4] = column;
                                        break;
                                    case "列表样式列1URL":
                                        fieldIndexes[5] = column;
                                        break;
                                    case "列表样式列2":
                                        fieldIndexes[6] = column;
                                        break;
                                    case "列表样式列2URL":
                                        fieldIndexes[7] = column;
                                        break;
                                    case "列表样式列3":
                                        fieldIndexes[8] = column;
                                        break;
                                    case "列表样式列3URL":
                                        fieldIndexes[9] = column;
                                        break;
                                    case "列表样式列4":
                                        fieldIndexes[10] = column;
                                        break;
                                    case "列表样式列4URL":
                                        fieldIndexes[11] = column;
                                        break;
                                    case "列表样式列5":
                                        fieldIndexes[12] = column;
                                        break;
                                    case "列表样式列5URL":
                                        fieldIndexes[13] = column;
                                        break;
                                    case "列表样式列6":
                                        fieldIndexes[14] = column;
                                        break;
                                    case "列表样式列6URL":
                                        fieldIndexes[15] = column;
                                        break;
                                    // Slots 16–19 are status, paused flag, the shadow flag and the
                                    // audit-failure reason, read by the later guards at 17, 18 and
                                    // 19 cells.
                                    case "皇冠列表状态":
                                        fieldIndexes[16] = column;
                                        break;
                                    case "取消暂停/暂停":
                                        fieldIndexes[17] = column;
                                        break;
                                    case "是否为修改未生效物料":
                                        fieldIndexes[18] = column;
                                        break;
                                    case "审核不通过原因":
                                        fieldIndexes[19] = column;
                                        break;
                                }
                            }
                        }

                        // Cleared even when no header case matched, so a file without the expected
                        // headers still treats its first line as a header.
                        bfirst = false;
                    }
                    else
                    {
                        try
                        {
                            // Every guard below tests this cell count against a fixed threshold,
                            // not against the mapped index. A mapped index beyond the row's length
                            // throws IndexOutOfRangeException, which the catch logs, and the row
                            // is lost.
                            currLength = cells.Length;                        
                            bool isShadow = false;
                            // Rows with 18 or fewer cells are always treated as originals; with
                            // more cells the flag in slot 18 decides.
                            if (currLength > 18)
                            {
                               // MyConvert.ToBool parses the flag cell; true routes the row to the
                               // shadow branch below.
                               isShadow= MyConvert.ToBool(cells[fieldIndexes[18]]);
                            }
                            // Both objects are built up front; which one is filled and stored
                            // depends on isShadow.
                            MCrownList crownList = new MCrownList();
                            MCrownList shadow = new MCrownList();

                            //非修改未生效物料
                            if (!isShadow)
                            {
                                // Fresh local bookkeeping for a downloaded original: marked as
                                // origin, OK state and not new, with both timestamps set to the
                                // parse moment.
                                crownList.CreateTime = DateTime.Now;
                                crownList.UpdateTime = DateTime.Now;
                                crownList.Tag = MelrorixEnum.OnlineType.Origin;
                                crownList.LocalState = MelrorixEnum.ErrorCode.OK;
                                crownList.IsNew = 0;
                                shadow.IsShadow = false;

                                #region 通用属性
                                // With 3 or fewer cells no IDs are read, so ExtraideaId keeps its
                                // default and no UUID is assigned; such rows skip the dedup check
                                // and still continue.
                                if (currLength > 3)
                                {
                                    //***物料参数***
                                    long cpcPlanId = MyConvert.ToLong(cells[fieldIndexes[0]]);
                                    crownList.CpcPlanId = cpcPlanId;
                                    // Plan and group UUIDs are looked up through dbkey, so plans
                                    // and groups must already be in the store before crown lists
                                    // are parsed.
                                    crownList.Planuuid = GetPlanUUid(cpcPlanId, dbkey);
                                    long cpcGrpId = MyConvert.ToLong(cells[fieldIndexes[1]]);
                                    crownList.GroupId = cpcGrpId;
                                    crownList.Groupuuid = GetGroupUUid(cpcGrpId, dbkey);
                                    crownList.ExtraideaId = MyConvert.ToLong(cells[fieldIndexes[2]]);

                                    // `continue` inside the try moves on to the next line of the
                                    // file; the duplicate row never reaches the buffer or the
                                    // counter.
                                    if (existedExtraideaIds.Contains(crownList.ExtraideaId))
                                    {
                                        continue;
                                    }

                                    // The new UUID is generated only after the dedup check, so
                                    // skipped duplicates do not consume one. Every sub-item below
                                    // copies it as its parent link.
                                    crownList.Extraideauuid = BCrownList.NewUUID(dbkey);
                                    /*-----------------------赋值----------------------------*/
                                }
                                #endregion
                                //***物料通用参数***

                                List<MCrownListSubchain> newsubchain = new List<MCrownListSubchain>();
                                // Rank counter; each style column resets it to its own block start
                                // (1, 7, 13, 19, 25, 31), giving six ranks per column.
                                int count = 1;
                                #region 列表样式
                                // Column 1 needs at least 6 cells. An empty cell still splits into
                                // one empty string, so one sub-item with an empty name is created.
                                if (currLength > 5)
                                {
                                    count = 1;
                                    // Names and URLs within one cell are separated by the literal
                                    // delimiter; StringSplitOptions.None keeps empty pieces, so
                                    // positions in the name and URL arrays stay aligned.
                                    string[] colstrName = cells[fieldIndexes[4]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    string[] colstrUrl = cells[fieldIndexes[5]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < colstrName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = crownList.Extraideauuid;
                                        // The rank is the integer block position cast to the enum.
                                        // For example, three names in column 1 get ranks 1, 2 and
                                        // 3; a seventh name would get rank 7, the same as the
                                        // first item of column 2.
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = colstrName[k];
                                        // The backup copies and Origin tags record the downloaded
                                        // value, so later local edits can be compared against it.
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;

                                        // Names drive the loop. When a cell has fewer URLs than
                                        // names, the extra sub-items keep an unset Url and
                                        // UrlBackup, but UrlTag is still set to Origin.
                                        if (k < colstrUrl.Length)
                                        {
                                            sub.Url = colstrUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }

                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Column 2 starts at rank 7. For example, "a", "b" and "c" in this
                                // cell become ranks 7, 8 and 9.
                                if (currLength > 7)
                                {
                                    count = 7;
                                    string[] col2strName = cells[fieldIndexes[6]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col2strUrl = cells[fieldIndexes[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col2strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = crownList.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col2strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col2strUrl.Length)
                                        {
                                            sub.Url = col2strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }

                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Column 3 occupies ranks 13 to 18 and needs more than 9 cells.
                                if (currLength > 9)
                                {
                                    count = 13;
                                    string[] col3strName = cells[fieldIndexes[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col3strUrl = cells[fieldIndexes[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col3strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = crownList.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col3strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col3strUrl.Length)
                                        {
                                            sub.Url = col3strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Column 4 occupies ranks 19 to 24 and needs more than 11 cells.
                                if (currLength > 11)
                                {
                                    count = 19;
                                    string[] col4strName = cells[fieldIndexes[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col4strUrl = cells[fieldIndexes[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col4strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = crownList.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col4strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col4strUrl.Length)
                                        {
                                            sub.Url = col4strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Column 5 occupies ranks 25 to 30 and needs more than 13 cells.
                                if (currLength > 13)
                                {
                                    count = 25;
                                    string[] col5strName = cells[fieldIndexes[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col5strUrl = cells[fieldIndexes[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col5strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = crownList.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col5strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col5strUrl.Length)
                                        {
                                            sub.Url = col5strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Column 6 occupies ranks 31 to 36 and needs more than 15 cells.
                                if (currLength > 15)
                                {
                                    count = 31;
                                    string[] col6strName = cells[fieldIndexes[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col6strUrl = cells[fieldIndexes[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col6strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = crownList.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col6strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col6strUrl.Length)
                                        {
                                            sub.Url = col6strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Status and pause are read only when the row has 18 or more
                                // cells; otherwise they keep the defaults of a new MCrownList.
                                if (currLength > 17)
                                {
                                    // The parsed integer is cast directly to StatusAll, so any
                                    // number in the cell is accepted, including one with no named
                                    // member.
                                    crownList.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[fieldIndexes[16]]);
                                    crownList.Pause = MyConvert.ToBool(cells[fieldIndexes[17]]);
                                    crownList.PauseBackup = crownList.Pause;
                                    crownList.PauseTag = MelrorixEnum.ColumnState.Origin;
                                }
                                #endregion
                                #region 附加字段
                                // The audit-failure reason is taken only for original rows with at
                                // least 20 cells; the shadow branch never reads slot 19.
                                if (currLength > 19)
                                {
                                    crownList.AuditFailedReason = cells[fieldIndexes[19]];
                                }
                                #endregion
                                //物料明细表
                                crownList.SubchainList = newsubchain;
                                // DeviceType 1 is fixed for every row of this import, originals
                                // and shadows alike.
                                crownList.DeviceType = 1;
                                // CompleteChain returns the record that is stored; the reference
                                // is replaced, so whatever it returns is what is buffered.
                                crownList = ModelService.PcCrownListValue.CompleteChain(crownList);
                                // The ID is recorded only after the record is fully built. A row
                                // that throws earlier is not marked as seen, so a later row with
                                // the same ID can still be accepted.
                                parsedCrownLists.Add(crownList);
                                existedExtraideaIds.Add(crownList.ExtraideaId);
                                #region 批量插入数据库
                                // The counter is incremented before the modulo. With batchCount 5,
                                // rows 5, 10, 15 and so on trigger a flush of exactly five
                                // buffered records.
                                if (++cpccrownlistCount % batchCount == 0)
                                {
                                    // Flushes the buffer, reports one full batch to the progress
                                    // label, then clears the buffer so the next batch starts
                                    // empty.
                                    BCrownList.Insert(dbkey, parsedCrownLists, null);
                                    Refreshlabel("pccrownlist", batchCount, 0);
                                    parsedCrownLists.Clear();
                                }
                                #endregion
                            }
                            //修改未生效物料
                            else
                            {
                                // The shadow branch mirrors the original one, but stores rows
                                // flagged as pending modifications with IsShadow set to true.
                                shadow.CreateTime = System.DateTime.Now;
                                shadow.UpdateTime = System.DateTime.Now;
                                shadow.Tag = MelrorixEnum.OnlineType.Origin;
                                shadow.LocalState = MelrorixEnum.ErrorCode.OK;
                                shadow.IsNew = 0;
                                shadow.IsShadow = true;

                                #region 通用属性
                                // Same cell-count rule as for originals: with 3 or fewer cells no
                                // IDs, no UUID and no dedup check.
                                if (currLength > 3)
                                {
                                    //***物料参数***
                                    long cpcPlanId = MyConvert.ToLong(cells[fieldIndexes[0]]);
                                    shadow.CpcPlanId = cpcPlanId;
                                    shadow.Planuuid = GetPlanUUid(cpcPlanId, dbkey);
                                    long cpcGrpId = MyConvert.ToLong(cells[fieldIndexes[1]]);
                                    shadow.GroupId = cpcGrpId;
                                    shadow.Groupuuid = GetGroupUUid(cpcGrpId, dbkey);
                                    shadow.ExtraideaId = MyConvert.ToLong(cells[fieldIndexes[2]]);

                                    // Shadow duplicates are checked only against earlier shadows,
                                    // not against originals with the same ID.
                                    if (existedShadowIds.Contains(shadow.ExtraideaId))
                                    {
                                        continue;
                                    }

                                    // UUIDs come from the same BCrownList source as originals, so
                                    // shadows and originals get distinct UUIDs even when their IDs
                                    // match.
                                    shadow.Extraideauuid = BCrownList.NewUUID(dbkey);
                                    /*-----------------------赋值----------------------------*/
                                }
                                #endregion
                                //***物料通用参数***

                                List<MCrownListSubchain> newsubchain = new List<MCrownListSubchain>();
                                // Ranks follow the same six blocks as originals, so an original
                                // and its shadow number their sub-items the same way.
                                int count = 1;
                                #region 列表样式
                                // First style column for the shadow, ranks 1 to 6.
                                if (currLength > 5)
                                {
                                    count = 1;
                                    string[] colstrName = cells[fieldIndexes[4]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    string[] colstrUrl = cells[fieldIndexes[5]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < colstrName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = shadow.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = colstrName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;

                                        if (k < colstrUrl.Length)
                                        {
                                            sub.Url = colstrUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }

                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Second column, ranks from 7.
                                if (currLength > 7)
                                {
                                    count = 7;
                                    string[] col2strName = cells[fieldIndexes[6]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col2strUrl = cells[fieldIndexes[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col2strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = shadow.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col2strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col2strUrl.Length)
                                        {
                                            sub.Url = col2strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }

                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Third column, ranks from 13.
                                if (currLength > 9)
                                {
                                    count = 13;
                                    string[] col3strName = cells[fieldIndexes[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col3strUrl = cells[fieldIndexes[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col3strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = shadow.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col3strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col3strUrl.Length)
                                        {
                                            sub.Url = col3strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Fourth column, ranks from 19.
                                if (currLength > 11)
                                {
                                    count = 19;
                                    string[] col4strName = cells[fieldIndexes[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col4strUrl = cells[fieldIndexes[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col4strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = shadow.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col4strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col4strUrl.Length)
                                        {
                                            sub.Url = col4strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Fifth column, ranks from 25.
                                if (currLength > 13)
                                {
                                    count = 25;
                                    string[] col5strName = cells[fieldIndexes[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col5strUrl = cells[fieldIndexes[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col5strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = shadow.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col5strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col5strUrl.Length)
                                        {
                                            sub.Url = col5strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Sixth column, ranks from 31.
                                if (currLength > 15)
                                {
                                    count = 31;
                                    string[] col6strName = cells[fieldIndexes[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] col6strUrl = cells[fieldIndexes[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int k = 0; k < col6strName.Length; k++)
                                    {
                                        MCrownListSubchain sub = new MCrownListSubchain();
                                        sub.Extraideauuid = shadow.Extraideauuid;
                                        sub.Rank = (CrownListSubchainRank)(count++);
                                        sub.Name = col6strName[k];
                                        sub.NameBackup = sub.Name;
                                        sub.NameTag = MelrorixEnum.ColumnState.Origin;
                                        if (k < col6strUrl.Length)
                                        {
                                            sub.Url = col6strUrl[k];
                                            sub.UrlBackup = sub.Url;
                                        }
                                        sub.UrlTag = MelrorixEnum.ColumnState.Origin;
                                        newsubchain.Add(sub);
                                    }
                                }

                                // Status and pause come from slots 16 and 17, exactly as for
                                // originals.
                                if (currLength > 17)
                                {
                                    shadow.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[fieldIndexes[16]]);
                                    shadow.Pause = MyConvert.ToBool(cells[fieldIndexes[17]]);
                                    shadow.PauseBackup = shadow.Pause;
                                    shadow.PauseTag = MelrorixEnum.ColumnState.Origin;
                                }
                                #endregion


                                //物料明细表

                                shadow.SubchainList = newsubchain;
                                // Shadows share DeviceType 1 and go through the same CompleteChain
                                // step before buffering.
                                shadow.DeviceType = 1;
                                shadow = ModelService.PcCrownListValue.CompleteChain(shadow);
                                parsedShadows.Add(shadow);
                                // Marked as seen only after a complete build, matching the
                                // original branch.
                                existedShadowIds.Add(shadow.ExtraideaId);
                                #region 批量插入数据库
                                // Shadow batches are flushed on their own count; they are not
                                // reported to Refreshlabel, so progress reflects originals only.
                                if (++extracpccrownlistCount % batchCount == 0)
                                {
                                    BCrownList.Insert(dbkey, parsedShadows, null);
                                    parsedShadows.Clear();
                                }
                                #endregion

                            }
                        }
                        catch (Exception ee)
                        {
                            // Any per-row failure is logged with the exception, and parsing
                            // carries on with the next line.
                            MyLog.Bll.Print.Error("Parse CrownList Errors: ", ee);
                            // Database and disk-full errors escape the loop and end the import,
                            // because later inserts would fail too. Every other error costs only
                            // the current row.
                            if (ee is SQLiteException || ee.Message.Contains("disk is full"))
                            {
                                throw;
                            }
                        }
                    }
                }
                // Final flush of whatever remains below a full batch; it runs even when the buffer
                // is empty, for example when the count is an exact multiple of batchCount.
                BCrownList.Insert(dbkey, parsedCrownLists, null);
                parsedCrownLists.Clear();
                BCrownList.Insert(dbkey, parsedShadows, null);
                // Reports only the leftover originals. With 12 originals and batchCount 5, two
                // flushes reported 5 each and this call reports 2, totalling 12.
                Refreshlabel("pccrownlist", cpccrownlistCount % batchCount, 0);
                parsedShadows.Clear();
                // Clears the buffers and drops references before the method returns.
                parsedShadows = null;
                parsedCrownLists.Clear();
                parsedCrownLists = null;
                existedExtraideaIds.Clear();
                existedExtraideaIds = null;
                fieldIndexes = null;
                cells = null;
            }
            #endregion
            // The return value excludes shadows and duplicates; it is the number of original rows
            // that reached the buffer.
            return cpccrownlistCount;
        }


        /// <summary>
        /// Imports keywords from the same csv path with a fixed batch size of 5000 and returns how
        /// many were inserted. clickValueDic is passed straight through to GetKeywords.
        /// </summary>
        public int SaveCPC(SGmodel model, DBKey dbkey,  Dictionary<long, int> clickValueDic)
        {
            try
            {
                

                // The stopwatch measures only the GetKeywords call, so the logged time covers
                // parsing plus insertion of keywords.
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();

                //第一次测量Stopwatch开始
                watch.Reset();
                watch.Start();

                // Uses the class's aEnCoding field rather than a parameter, so that field must be
                // set before this call.
                int keywordCount = GetKeywords(dbkey, model.csvPath, this.aEnCoding, 5000, clickValueDic);
                watch.Stop();
                // A timing entry with the keyword count and elapsed milliseconds goes to the time
                // log.
                MyLog.TimeLog.Print.Info(string.Format("14.获取并插入关键词：{0}个,{1}毫秒", keywordCount, watch.ElapsedMilliseconds));
                return keywordCount;
            }
            catch (Exception ee)
            {
                // Only the message of the caught exception is logged; its stack trace is not
                // passed along.
                MyLog.APIMelrorix.Print.Error("获取并插入关键词异常:" + ee.Message);
                // The choice between the two replacement messages rests solely on the English text
                // "disk is full" appearing in the original message.
                if (ee.Message.ToString().Contains("disk is full"))               
                {
                    // A disk-full failure becomes a message asking the user to free disk space and
                    // retry; the original exception is not attached as an inner exception.
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    // Every other failure becomes a generic download-failed message asking the
                    // user to retry later.
                    throw new Exception("下载物料失败，请稍后重试!");
                }
                
            }

        }
    }
}
