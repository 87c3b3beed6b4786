/*
 * Reads a CSV-style export file line by line and writes PC crown-list rows to the database in
 * batches, and also wraps the mobile crown-list import in timing and error handling.
 * GetPcCrownLists reads the header once to map column names to positions. It then turns each later
 * row into a CrownList with up to six groups of CrownListSubchain entries, routing it to a normal
 * list or a shadow list by the revision flag column. Each list goes through
 * ICrownListPcBusiness.InsertList whenever its own counter reaches a multiple of batchCount, and
 * once more after the last line. Refreshlabel gets progress only for normal records, and only
 * their count is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using Caliburn.Micro;
using Melrorix.Windows.MyClass;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;

namespace Melrorix.StartUp.Core.Transfer
{
    /// <summary>
    /// 下载管理
    /// </summary>
    public partial class AccountDown
    {
        /// <summary>
        /// 计算机皇冠列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private int GetPcCrownLists(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            // Counts rows without the revision flag that are accepted into crownLists. It drives
            // the normal batch flushes and the progress reports, and it is the method's return
            // value.
            int pcCouwUpperCount = 0;
            // Counts rows with the revision flag set. It only drives the shadow batch flushes and
            // is never returned or reported.
            int pcCouwShadowLowerCount = 0;
            // The file is opened read-only. Stream and reader are disposed when the block ends,
            // including when a flush or the final refresh after the loop throws.
            using (Stream stream = new FileStream(model.csvPath, FileMode.Open, FileAccess.Read))
            using (StreamReader sr = new StreamReader(stream, aEncoding))
            {
                CrownListAndShadowsStruct crownRecords = default(CrownListAndShadowsStruct);
                crownRecords.extraideas = new List<CrownList>();
                crownRecords.shadows = new List<CrownList>();
                List<CrownList> crownLists = new List<CrownList>();
                List<CrownList> shadowLists = new List<CrownList>();

                // Duplicate guards keyed by the Id column, one per record kind. The same Id can
                // appear once as a normal record and once as a shadow record. A repeated Id within
                // one kind is dropped, so the first occurrence wins.
                HashSet<long> hashSetCrown = new HashSet<long>();
                HashSet<long> hashSetShadow = new HashSet<long>();

                InsertAsyncCallbackEventResult callback = new InsertAsyncCallbackEventResult();

                // The first non-empty parsed line is treated as the header whatever its content.
                // Blank or unparsable lines before it leave this flag untouched.
                bool isFirst = true;
                // Holds the column position of each of the twenty known header names. A name that
                // is missing from the header leaves its slot at 0, so that field is then read from
                // the first column.
                int[] fildNum = new int[20];
                string line = string.Empty;
                string[] arrline = null;
                int len;

                // Each physical line is parsed on its own, so a single field value cannot span two
                // lines of the file.
                while ((line = sr.ReadLine()) != null)
                {
                    // A null or empty result from GetReadLine is skipped below before the header
                    // flag, counters or lists are touched.
                    arrline = ReadCSVBase.GetReadLine(line);

                    if (arrline == null || arrline.Length == 0)
                    {
                        continue;
                    }
                    if (isFirst)
                    {
                        // Only filetype 9 has its header mapped. For any other type the header
                        // line is consumed and every fildNum entry stays 0.
                        if (model.filetype == 9)
                        {
                            #region 取得计算机皇冠列表字段名称位置
                            //我们是计算机皇冠列表
                            for (int j = 0; j < arrline.Length; j++)
                            {
                                // Header cells are matched by exact string equality, so a label
                                // with extra spaces or different wording stays unmapped. If a
                                // label appears twice, the later column wins because the loop runs
                                // left to right.
                                if (arrline[j] == "推广计划ID")
                                    fildNum[0] = j;
                                else if (arrline[j] == "推广组ID")
                                    fildNum[1] = j;
                                else if (arrline[j] == "计算机皇冠列表ID")
                                    fildNum[2] = j;
                                else if (arrline[j] == "计算机皇冠列表加密ID")
                                    fildNum[3] = j;
                                else if (arrline[j] == "列表样式列1")
                                    fildNum[4] = j;
                                else if (arrline[j] == "列表样式列1URL")
                                    fildNum[5] = j;
                                else if (arrline[j] == "列表样式列2")
                                    fildNum[6] = j;
                                else if (arrline[j] == "列表样式列2URL")
                                    fildNum[7] = j;
                                else if (arrline[j] == "列表样式列3")
                                    fildNum[8] = j;
                                else if (arrline[j] == "列表样式列3URL")
                                    fildNum[9] = j;
                                else if (arrline[j] == "列表样式列4")
                                    fildNum[10] = j;
                                else if (arrline[j] == "列表样式列4URL")
                                    fildNum[11] = j;
                                else if (arrline[j] == "列表样式列5")
                                    fildNum[12] = j;
                                else if (arrline[j] == "列表样式列5URL")
                                    fildNum[13] = j;
                                else if (arrline[j] == "列表样式列6")
                                    fildNum[14] = j;
                                else if (arrline[j] == "列表样式列6URL")
                                    fildNum[15] = j;
                                else if (arrline[j] == "皇冠列表状态")
                                    fildNum[16] = j;
                                else if (arrline[j] == "取消暂停/暂停")
                                    fildNum[17] = j;
                                else if (arrline[j] == "是否为修改未生效物料")
                                    fildNum[18] = j;
                                else if (arrline[j] == "审核不通过原因")
                                    fildNum[19] = j;
                            }
                            #endregion
                        }
                        else
                        {
                            isFirst = false;
                            continue;
                        }
                        // Cleared after mapping so that every following line is handled as a data
                        // row.
                        isFirst = false;
                    }
                    else
                    {
                        // An exception raised while building or flushing a row is logged and
                        // swallowed. One bad row, such as one shorter than a mapped index, only
                        // loses that row, and reading continues with the next line.
                        try
                        {
                            len = arrline.Length;
                            bool isRevise = false;
                            // The length guards test how many cells the row has, not the mapped
                            // index itself. For example, a row of 19 cells with fildNum[18] equal
                            // to 19 throws on indexing, and the catch below drops the row.
                            if (len > 18)
                            {
                                // Rows with 18 or fewer cells never read the flag and are handled
                                // as normal records.
                                isRevise = MyConvert.ToBool(arrline[fildNum[18]]);
                            }

                            #region 皇冠列表推广用法
                            // A false or unread revision flag builds a normal record for
                            // crownLists and hashSetCrown. The else branch builds a record of the
                            // same shape for the shadow list.
                            if (!isRevise)
                            {
                                CrownList pcCrown = new CrownList();
                                CrownList pcShadow = new CrownList();
                                pcCrown.CreateTime =
                                pcCrown.UpdateTime = DateTime.Now;
                                pcCrown.Tag = OnlineType.Online;
                                pcCrown.LocalState = ErrorCode.EC_NONE;
                                pcCrown.IsNew = (short)0;

                                pcShadow.IsShadow = false;

                                // Plan and group ids are converted, then resolved to local UUIDs
                                // through GetPlanUUid and GetGroupUUid with the same dbkey. These
                                // lookups happen once per row.
                                if (len > 3)
                                {
                                    long temp = MyConvert.ToLong(arrline[fildNum[0]]);
                                    pcCrown.CpcPlanId = temp;
                                    pcCrown.Planuuid = GetPlanUUid(temp, dbkey);

                                    temp = MyConvert.ToLong(arrline[fildNum[1]]);
                                    pcCrown.GroupId = temp;
                                    pcCrown.Groupuuid = GetGroupUUid(temp, dbkey);

                                    pcCrown.Id = MyConvert.ToLong(arrline[fildNum[2]]);
                                    // continue skips the rest of the row, including the counter
                                    // and the batch check, so a duplicate never adds to
                                    // pcCouwUpperCount.
                                    if (hashSetCrown.Contains(pcCrown.Id))
                                        continue;
                                    // The UUID is allocated only after the duplicate check, so
                                    // skipped rows use none. Every subchain below copies it into
                                    // Extraideauuid, so it must be set before the subchain loops
                                    // run.
                                    pcCrown.UUID = BCrownList.NewUUID(dbkey);
                                }
                                #region - 初始化list值 -

                                // Collects subchains from up to six name/URL column pairs. Each
                                // pair starts its rank at a fixed enum value and counts up by one
                                // per item.
                                List<CrownListSubchain> listStyle = new List<CrownListSubchain>();
                                int i = 1;
                                if (len > 5)
                                {
                                    #region 创意样式列
                                    // i is reset at the start of every pair, so a pair never
                                    // continues the numbering of the pair before it.
                                    i = (int)CrownListSubchainRank.One;

                                    // A cell holds several items joined by the literal "<分隔>"
                                    // marker. With StringSplitOptions.None an empty cell still
                                    // yields one empty string, so it produces one subchain with an
                                    // empty name.
                                    string[] match = arrline[fildNum[4]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] idea = arrline[fildNum[5]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    // The name array sets the item count. For example, names
                                    // "a<分隔>b<分隔>c" with URLs "x<分隔>y" give three subchains ranked
                                    // One, One+1 and One+2, and the third gets no Url or
                                    // UrlBackup. Extra URLs beyond the name count are ignored.
                                    for (int j = 0; j < match.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcCrown.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = match[j];
                                        // Each name is mirrored into NameBackup and tagged
                                        // CS_ORIGIN, the same pattern used for URL and Pause
                                        // below.
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < idea.Length)
                                        {
                                            cst.Url = idea[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        // UrlTag is set to CS_ORIGIN even when no URL was paired
                                        // with the name.
                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }

                                // The second pair uses slots 6 and 7 and is numbered from Seven.
                                // It runs only when the row has more than 7 cells.
                                if (len > 7)
                                {
                                    #region 创意标题列
                                    i = (int)CrownListSubchainRank.Seven;

                                    string[] title = arrline[fildNum[6]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcCrown.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }

                                // The third pair uses slots 8 and 9 and is numbered from Thirteen.
                                // It needs more than 9 cells.
                                if (len > 9)
                                {
                                    #region 创意列表列3

                                    i = (int)CrownListSubchainRank.Thirteen;

                                    string[] title = arrline[fildNum[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcCrown.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }

                                // The fourth pair uses slots 10 and 11 and is numbered from
                                // Nineteen. It needs more than 11 cells.
                                if (len > 11)
                                {
                                    i = (int)CrownListSubchainRank.Nineteen;

                                    string[] title = arrline[fildNum[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcCrown.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }
                                }

                                // The fifth pair uses slots 12 and 13 and is numbered from
                                // TwentyFive. It needs more than 13 cells.
                                if (len > 13)
                                {
                                    #region 创意列表列5
                                    i = (int)CrownListSubchainRank.TwentyFive;

                                    string[] title = arrline[fildNum[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcCrown.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }
                                    #endregion
                                }

                                // The sixth pair uses slots 14 and 15 and is numbered from
                                // ThirtyOne. It needs more than 15 cells.
                                if (len > 15)
                                {
                                    #region 创意列表列6
                                    i = (int)CrownListSubchainRank.ThirtyOne;

                                    string[] title = arrline[fildNum[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcCrown.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }


                                // The status cell is parsed as an int and cast to StatusAll
                                // without a range check, so a number outside the named values is
                                // stored as is. Pause is mirrored into PauseBackup with the
                                // CS_ORIGIN tag.
                                if (len > 17)
                                {
                                    pcCrown.Status = (StatusAll)MyConvert.ToInt(arrline[fildNum[16]]);
                                    pcCrown.Pause = MyConvert.ToBool(arrline[fildNum[17]]);

                                    pcCrown.PauseBackup = pcCrown.Pause;
                                    pcCrown.PauseTag = ColumnState.CS_ORIGIN;
                                }

                                // The audit-failure reason is read only for normal records, and
                                // only when the row has at least 20 cells.
                                if (len > 19)
                                {
                                    pcCrown.AuditFailedReason = arrline[fildNum[19]];
                                }

                                pcCrown.SubchainList = listStyle;

                                #endregion

                                // DeviceType is set before CompleteChain runs. The object that
                                // CompleteChain returns replaces pcCrown, so that returned object
                                // is what gets listed and stored.
                                pcCrown.DeviceType = DeviceType.PC;
                                //默认初始化执行一次
                                pcCrown = PcCrownListValue.CompleteChain(pcCrown);

                                // The Id is registered only after the record is fully built. A row
                                // that throws earlier leaves its Id free for a later row with the
                                // same Id.
                                crownLists.Add(pcCrown);
                                hashSetCrown.Add(pcCrown.Id);

                                // Because of the pre-increment, the flush fires on the
                                // batchCount-th record. With batchCount 5000, inserts happen after
                                // records 5000, 10000 and so on. batchCount must be positive,
                                // because zero makes the modulo throw.
                                if (++pcCouwUpperCount % batchCount == 0)
                                {
                                    IoC.Get<ICrownListPcBusiness>().InsertList(dbkey, crownLists);
                                    // Reports one full batch of batchCount items under the
                                    // "pccrownlist" key. The third argument is 0 here and in the
                                    // final report.
                                    Refreshlabel.Invoke("pccrownlist", batchCount, 0);
                                    // The list is reused after each insert, so it holds at most
                                    // one batch of records between flushes.
                                    crownLists.Clear();
                                }
                            }
                            else
                            {
                                // This branch mirrors the normal branch field by field, with these
                                // differences. The record is flagged IsShadow, goes to shadowLists
                                // and hashSetShadow, never receives AuditFailedReason, and is not
                                // reported through Refreshlabel.
                                CrownList pcCrown = new CrownList();
                                CrownList pcShadow = new CrownList();
                                pcShadow.CreateTime =
                                pcShadow.UpdateTime = DateTime.Now;
                                pcShadow.Tag = OnlineType.Online;
                                pcShadow.LocalState = ErrorCode.EC_NONE;
                                pcShadow.IsNew = (short)0;

                                pcShadow.IsShadow = true;

                                if (len > 3)
                                {
                                    long temp = MyConvert.ToLong(arrline[fildNum[0]]);
                                    pcShadow.CpcPlanId = temp;
                                    pcShadow.Planuuid = GetPlanUUid(temp, dbkey);

                                    temp = MyConvert.ToLong(arrline[fildNum[1]]);
                                    pcShadow.GroupId = temp;
                                    pcShadow.Groupuuid = GetGroupUUid(temp, dbkey);

                                    pcShadow.Id = MyConvert.ToLong(arrline[fildNum[2]]);
                                    // A shadow Id is checked only against earlier shadow rows, so
                                    // a normal record with the same Id does not block it.
                                    if (hashSetShadow.Contains(pcShadow.Id))
                                        continue;
                                    pcShadow.UUID = BCrownList.NewUUID(dbkey);
                                }
                                #region - 初始化list值 -

                                List<CrownListSubchain> listStyle = new List<CrownListSubchain>();
                                int i = 1;
                                // Subchain columns, rank starting points and split rules here
                                // match the normal branch. A change to how one branch reads
                                // columns has to be repeated in the other to keep both record
                                // kinds consistent.
                                if (len > 5)
                                {
                                    #region 创意样式列
                                    i = (int)CrownListSubchainRank.One;

                                    string[] match = arrline[fildNum[4]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] idea = arrline[fildNum[5]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < match.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcShadow.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = match[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < idea.Length)
                                        {
                                            cst.Url = idea[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }

                                if (len > 7)
                                {
                                    #region 创意标题列
                                    i = (int)CrownListSubchainRank.Seven;

                                    string[] title = arrline[fildNum[6]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcShadow.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }

                                if (len > 9)
                                {
                                    #region 创意列表列3

                                    i = (int)CrownListSubchainRank.Thirteen;

                                    string[] title = arrline[fildNum[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcShadow.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }

                                if (len > 11)
                                {
                                    i = (int)CrownListSubchainRank.Nineteen;

                                    string[] title = arrline[fildNum[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcShadow.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }
                                }

                                if (len > 13)
                                {
                                    #region 创意列表列5
                                    i = (int)CrownListSubchainRank.TwentyFive;

                                    string[] title = arrline[fildNum[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcShadow.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }
                                    #endregion
                                }

                                if (len > 15)
                                {
                                    #region 创意列表列6
                                    i = (int)CrownListSubchainRank.ThirtyOne;

                                    string[] title = arrline[fildNum[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] url = arrline[fildNum[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    CrownListSubchain cst;
                                    for (int j = 0; j < title.Length; j++)
                                    {
                                        cst = new CrownListSubchain();
                                        cst.Extraideauuid = pcShadow.UUID;
                                        cst.Rank = (CrownListSubchainRank)i++;
                                        cst.Name = title[j];
                                        cst.NameBackup = cst.Name;
                                        cst.NameTag = ColumnState.CS_ORIGIN;
                                        if (j < url.Length)
                                        {
                                            cst.Url = url[j];
                                            cst.UrlBackup = cst.Url;
                                        }

                                        cst.UrlTag = ColumnState.CS_ORIGIN;
                                        listStyle.Add(cst);
                                    }

                                    #endregion
                                }

                                // Unlike the normal branch, no audit-reason step follows, so
                                // shadow rows with 20 or more cells still get no AuditFailedReason
                                // from the row.
                                if (len > 17)
                                {
                                    pcShadow.Status = (StatusAll)MyConvert.ToInt(arrline[fildNum[16]]);
                                    pcShadow.Pause = MyConvert.ToBool(arrline[fildNum[17]]);

                                    pcShadow.PauseBackup = pcShadow.Pause;
                                    pcShadow.PauseTag = ColumnState.CS_ORIGIN;
                                }

                                pcShadow.SubchainList = listStyle;
                                #endregion

                                pcShadow.DeviceType = DeviceType.PC;
                                //默认初始化执行一次
                                pcShadow = PcCrownListValue.CompleteChain(pcShadow);

                                shadowLists.Add(pcShadow);
                                hashSetShadow.Add(pcShadow.Id);

                                // Shadow flushes follow the same batch rule on their own counter,
                                // so the two lists can flush at different rows. No progress is
                                // reported for shadow flushes.
                                if (++pcCouwShadowLowerCount % batchCount == 0)
                                {
                                    IoC.Get<ICrownListPcBusiness>().InsertList(dbkey, shadowLists);
                                    shadowLists.Clear();
                                }

                            }
                            #endregion
                        }
                        catch (Exception e)
                        {
                            // Logs the failure with its exception and moves on to the next line.
                            // The failing row's partly built record is not kept.
                            _log.Error("Parse CrownList Errors: ", e);
                        }
                    }
                }
                // Final flush after the last line. The remaining normal records are inserted even
                // when the list is empty, which happens when the count is an exact multiple of
                // batchCount.
                IoC.Get<ICrownListPcBusiness>().InsertList(dbkey, crownLists);
                crownLists.Clear();
                // Shadow leftovers are flushed right after. Both final calls run outside the
                // per-row try, so an exception here leaves the method and reaches the caller.
                IoC.Get<ICrownListPcBusiness>().InsertList(dbkey, shadowLists);
                // Reports the last partial batch. For example, 12345 normal records with
                // batchCount 5000 give reports of 5000, 5000 and 2345, which add up to the
                // returned count.
                Refreshlabel.Invoke("pccrownlist", pcCouwUpperCount % batchCount, 0);
                shadowLists.Clear();
                // The lists, the normal-record hash set and the buffers are cleared and dropped
                // before the reader is disposed.
                shadowLists = null;
                crownLists.Clear();
                crownLists = null;
                hashSetCrown.Clear();
                hashSetCrown = null;
                fildNum = null;
                arrline = null;
            }
            // Only normal records are counted. Shadow rows, duplicates and rows that failed are
            // not included.
            return pcCouwUpperCount;
        }

        #region 读取皇冠列表
        /// <summary>
        /// 处理皇冠列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int SaveMOBILE_CROWN_LIST(SGmodel model, DBKey dbkey)
        {
            // Any exception from the import is logged in full, then replaced by a new exception
            // that carries a user-facing message.
            try
            {
                // The stopwatch wraps only the GetMobileCrownLists call, so the logged time leaves
                // out the setup around it.
                System.Diagnostics.Stopwatch PcCss_Stopwatch = new System.Diagnostics.Stopwatch();
                PcCss_Stopwatch.Reset();
                PcCss_Stopwatch.Start();
                // Passes the class-level aEnCoding for decoding the file and a fixed batch size of
                // 5000 records.
                int count = GetMobileCrownLists(model, dbkey, aEnCoding, 5000);
                PcCss_Stopwatch.Stop();
                // The log line records the returned count and the elapsed milliseconds. The
                // leading "16." is part of the message text.
                _log.Info(String.Format("16.获取并插入移动皇冠列表：原{0}个,{1}毫秒", count, PcCss_Stopwatch.ElapsedMilliseconds));
                return count;
            }
            catch (Exception e)
            {
                _log.Error("获取并插入移动皇冠列表异常:", e);
                // An original message containing "disk is full" maps to the disk-space message.
                // The match is ordinal and case-sensitive. Every other failure gets the generic
                // retry message.
                if (e.Message.ToString().Contains("disk is full"))
                {
                    // The new exception carries no inner exception, so callers see only this
                    // message. The original details exist only in the log entry written above.
                    throw new Exception("磁盘空间已满,请清理系统盘空间后重试!");
                }
                else
                    throw new Exception("下载物料失败，请稍后重试!");
            }
        }
        #endregion
    }
}
