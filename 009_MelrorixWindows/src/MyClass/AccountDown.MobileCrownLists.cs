/*
 * Loads crown-list rows from a CSV export into the local database in batches, sorting each row
 * into a main record or a shadow record according to a flag column. GetMobileCrownLists reads the
 * header row once to learn which column holds each field. It then turns every later row into an
 * MCrownList that carries a list of MCrownListSubchain children, built from four name/URL column
 * pairs. Main and shadow records go to separate pending lists and separate duplicate-ID sets. Each
 * list is written through BCrownList.Insert whenever its own counter reaches a multiple of
 * batchCount, and whatever is left is written after the last line. SavePC_CROWN_LIST times
 * GetPcCrownLists with a batch size of 5000, logs the result, and turns any failure into one of
 * two user-facing messages.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Bll.ModelService;
using System.Diagnostics;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// 帐户下载类
    /// </summary>
    public partial class AccountDown
    {
        #region 皇冠列表

        /// <summary>
        /// 读取移动PC通用皇冠列表csv数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <param name="aEncoding"></param>
        /// <param name="batchCount"></param>
        /// <returns></returns>
        private int GetMobileCrownLists(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey, System.Text.Encoding aEncoding, int batchCount)
        {
            //设备维度
            int insertCountMobile = 0;//插入条数
            // The method returns only the count of accepted main rows. Shadow rows are counted
            // here for their own batching and are not reported to the caller. Both counters pass
            // through a modulo with batchCount, so batchCount must be nonzero: the final modulo
            // after the loop is outside any try block and would throw.
            int insertCountPc = 0;

            // The file is read line by line inside this using block. The final batch inserts run
            // before the reader is disposed, so the file stays open through every database write.
            using (StreamReader readerLog = new StreamReader(model.csvPath, aEncoding))
            {
                CrownListAndShadowsStruct cLStruct = new CrownListAndShadowsStruct();
                cLStruct.extraideas = new List<MCrownList>();
                cLStruct.shadows = new List<MCrownList>();

                // These lists hold rows waiting for the next batch insert. Each list is cleared
                // after a successful Insert, so it normally holds fewer than batchCount records.
                List<MCrownList> extraideas = new List<MCrownList>();
                List<MCrownList> shadows = new List<MCrownList>();
                // These sets hold the IDs already accepted from this file. They live for the whole
                // run rather than one batch, so a repeated ID is dropped even after its first copy
                // has been written. The two sets are independent: a main row and a shadow row with
                // the same ID are both kept.
                HashSet<long> extraideaIdSet = new HashSet<long>();
                HashSet<long> shadowIdSet = new HashSet<long>();

                // Only the first row that parses to at least one cell is treated as the header.
                // Blank rows before it are skipped by the check below and do not clear this flag.
                bool IsTitle = true;

                //0:推广计划ID,1:推广组ID,2:移动皇冠列表ID,3:移动皇冠列表加密ID
                //4:列表样式列1,5:列表样式列1URL,6:列表样式列2,7:列表样式列2URL 8:列表样式列3,9:列表样式列3URL,10:列表样式列4,11:列表样式列4URL
                //12:皇冠列表状态,13:是否暂停,14:是否为修改未生效物料，15:审核不通过原因
                int[] setValue = new int[16];
                string line = string.Empty;
                string[] cells = null;
                int strLen = 0;
                //读取csv的每一行数据存放在line字符串中
                while ((line = readerLog.ReadLine()) != null)
                {
                    // ReadCSVBase.GetReadLine splits one physical line into cells. A line that
                    // yields null or no cells is skipped without touching the header flag, the
                    // counters or the pending lists.
                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0)
                    {
                        continue;
                    }
                    if (IsTitle)
                    {
                        // Header titles are matched exactly and their positions stored in
                        // setValue, so columns may appear in any order. The mapping is filled only
                        // for the mobile crown-list file type; for any other type the header row
                        // is just consumed and setValue keeps its initial zeros. A title that is
                        // absent also leaves its slot at zero, so that field is read from the
                        // first column.
                        if (model.filetype == (int)DalFileType.fileMobileCrownList)//	移动皇冠列表
                        {
                            for (int i = 0; i < cells.Length; i++)
                            {
                                switch (cells[i])
                                {
                                    case "推广计划ID":
                                        setValue[0] = i;
                                        break;
                                    case "推广组ID":
                                        setValue[1] = i;
                                        break;
                                    case "移动皇冠列表ID":
                                        setValue[2] = i;
                                        break;
                                    case "移动皇冠列表加密ID":
                                        setValue[3] = i;
                                        break;
                                    case "列表样式列1":
                                        setValue[4] = i;
                                        break;
                                    case "列表样式列1URL":
                                        setValue[5] = i;
                                        break;
                                    case "列表样式列2":
                                        setValue[6] = i;
                                        break;
                                    case "列表样式列2URL":
                                        setValue[7] = i;
                                        break;
                                    case "列表样式列3":
                                        setValue[8] = i;
                                        break;
                                    case "列表样式列3URL":
                                        setValue[9] = i;
                                        break;
                                    case "列表样式列4":
                                        setValue[10] = i;
                                        break;
                                    case "列表样式列4URL":
                                        setValue[11] = i;
                                        break;
                                    case "皇冠列表状态":
                                        setValue[12] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        setValue[13] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        setValue[14] = i;
                                        break;
                                    case "审核不通过原因":
                                        setValue[15] = i;
                                        break;
                                }
                            }
                        }
                        // From here on, every parsed line is treated as a data row.
                        IsTitle = false;
                    }
                    else
                    {
                        // Any exception while parsing or inserting a row is logged, and reading
                        // continues with the next line. If a batch Insert throws, the counter has
                        // already been incremented and the pending list is not cleared, so its
                        // rows go out again with the next insert.
                        try
                        {
                            // The guards below compare the row's cell count with fixed numbers,
                            // not with the mapped indices in setValue. For example, a row with 10
                            // cells passes the checks for more than 5, 7 and 9 cells, so it reads
                            // the first three name/URL pairs, but it skips the fourth pair and the
                            // status and pause fields.
                            strLen = cells.Length;
                            bool isShadow = false;
                            // The shadow flag is read only from rows with at least 15 cells.
                            // Shorter rows always take the main-row branch.
                            if (strLen > 14)
                            {
                                isShadow = MyConvert.ToBool(cells[setValue[14]]);
                            }
                            MCrownList mCL = new MCrownList();
                            MCrownList sCL = new MCrownList();
                            if (!isShadow)
                            {
                                // Each new main record gets its timestamps set to the current
                                // local time and its state, online tag and new-flag set to their
                                // Default enum values.
                                mCL.CreateTime = DateTime.Now;
                                mCL.UpdateTime = DateTime.Now;
                                mCL.Tag = MelrorixEnum.OnlineType.Default;
                                mCL.LocalState = MelrorixEnum.ErrorCode.Default;
                                mCL.IsNew = (short)MelrorixEnum.IsNew.Default;
                                sCL.IsShadow = false;

                                // In this branch the plan and group columns are read without a
                                // length guard, and their local uuids are looked up through
                                // GetPlanUUid and GetGroupUUid against the same dbkey.
                                long cpcPlanId = MyConvert.ToLong(cells[setValue[0]]);
                                mCL.CpcPlanId = cpcPlanId;
                                mCL.Planuuid = GetPlanUUid(cpcPlanId, dbkey);


                                long groupId = MyConvert.ToLong(cells[setValue[1]]);
                                mCL.GroupId = groupId;
                                mCL.Groupuuid = GetGroupUUid(groupId, dbkey);

                                // When the row has 3 or fewer cells, ExtraideaId and Extraideauuid
                                // stay unset and the duplicate check is skipped.
                                if (strLen > 3)
                                {
                                    mCL.ExtraideaId = MyConvert.ToLong(cells[setValue[2]]);
                                    //补充逻辑
                                    if (extraideaIdSet.Contains(mCL.ExtraideaId))
                                    {
                                        // This skip happens before the uuid, the counter and the
                                        // batch logic, so a repeated ID consumes nothing, and the
                                        // first row carrying that ID wins.
                                        continue;
                                    }
                                    // Each accepted crown list gets a fresh local uuid. All of its
                                    // subchains copy that uuid below, which links them back to
                                    // this record.
                                    mCL.Extraideauuid = BCrownList.NewUUID(dbkey);
                                }

                                List<MCrownListSubchain> mCrownListSubchain = new List<MCrownListSubchain>();
                                // Each of the four column pairs starts at a fixed rank: 1, 7, 13
                                // or 19. Its parts take consecutive ranks from there, giving each
                                // column a block of six. For example, column 1 "A<分隔>B" and column
                                // 2 "C" give A rank 1, B rank 2 and C rank 7.
                                int subchainRank = 1;
                                //有1列.那么条子所属的栏位从1开始
                                if (strLen > 5)
                                {
                                    subchainRank = 1;
                                    // Names and URLs are split on the literal separator and paired
                                    // by position. StringSplitOptions.None keeps empty parts, and
                                    // even an empty cell splits into one empty string. As a
                                    // result, every column pair the row reaches adds at least one
                                    // subchain.
                                    string[] mCrownListSubchainNames = cells[setValue[4]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[5]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    // The loop runs over the names. When there are fewer URLs than
                                    // names, the extra subchains keep Url and UrlBackup unset;
                                    // URLs beyond the last name are ignored.
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = mCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        // Each loaded value is copied into its Backup field, and
                                        // its tag starts at Default, so the value and its backup
                                        // begin identical.
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 7)
                                {
                                    // The second pair goes through the same steps as the first,
                                    // starting at rank 7. The four blocks differ only in the
                                    // setValue slots they read and their starting rank.
                                    subchainRank = 7;
                                    string[] mCrownListSubchainNames = cells[setValue[6]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = mCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 9)
                                {
                                    // The third pair is read only when the row has more than 9
                                    // cells, with ranks starting at 13.
                                    subchainRank = 13;
                                    string[] mCrownListSubchainNames = cells[setValue[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = mCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 11)
                                {
                                    // The fourth pair needs more than 11 cells, with ranks
                                    // starting at 19.
                                    subchainRank = 19;
                                    string[] mCrownListSubchainNames = cells[setValue[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = mCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 13)
                                {
                                    // Status is an integer cast straight to StatusAll, so any
                                    // number is accepted, including one with no named member.
                                    // Pause is read from the column mapped to the pause header and
                                    // copied into PauseBackup.
                                    mCL.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[setValue[12]]);
                                    mCL.Pause = MyConvert.ToBool(cells[setValue[13]]);
                                    mCL.PauseBackup = mCL.Pause;
                                    mCL.PauseTag = MelrorixEnum.ColumnState.Default;
                                }
                                if (strLen > 15)
                                {
                                    // Only main rows carry the audit-failure reason, and it is
                                    // read only when the row has at least 16 cells.
                                    mCL.AuditFailedReason = cells[setValue[15]];
                                }
                                mCL.SubchainList = mCrownListSubchain;
                                // The device type follows the file type: Mobile for the mobile
                                // crown-list file and Pc for any other type.
                                mCL.DeviceType = model.filetype == (int)DalFileType.fileMobileCrownList ? (int)DeviceType.Mobile : (int)DeviceType.Pc;
                                // The object returned by CompleteChain replaces mCL, and that
                                // returned object is the one queued for insert and whose
                                // ExtraideaId is recorded.
                                mCL = CrownListValue.CompleteChain(mCL);
                                extraideas.Add(mCL);
                                extraideaIdSet.Add(mCL.ExtraideaId);

                                // The pre-increment counts this row before the test. With
                                // batchCount 5000, the insert fires on the 5000th, 10000th and
                                // every later multiple of accepted main rows. The label is
                                // advanced by the full batch size just before each insert.
                                if (++insertCountMobile % batchCount == 0)
                                {
                                    this.Refreshlabel("mobilecrownlist", batchCount, 0);
                                    BCrownList.Insert(dbkey, extraideas);
                                    extraideas.Clear();
                                }
                            }
                            else
                            {
                                // Shadow rows are parsed like main rows, with these differences:
                                // duplicates are checked against shadowIdSet, the audit reason is
                                // not read, the device type is always Mobile, and batches are
                                // inserted without refreshing the label.
                                sCL.CreateTime = DateTime.Now;
                                sCL.UpdateTime = DateTime.Now;
                                sCL.Tag = MelrorixEnum.OnlineType.Default;
                                sCL.LocalState = MelrorixEnum.ErrorCode.Default;
                                sCL.IsNew = (short)MelrorixEnum.IsNew.Default;
                                sCL.IsShadow = true;
                                // A row reaches this branch only with more than 14 cells, so this
                                // guard and every cell-count guard up to 13 below always pass for
                                // shadows. Every shadow row therefore reads all four name/URL
                                // pairs, status and pause.
                                if (strLen > 3)
                                {
                                    long cpcPlanId = MyConvert.ToLong(cells[setValue[0]]);
                                    sCL.CpcPlanId = cpcPlanId;
                                    sCL.Planuuid = GetPlanUUid(cpcPlanId, dbkey);

                                    long groupId = MyConvert.ToLong(cells[setValue[1]]);
                                    sCL.GroupId = groupId;
                                    sCL.Groupuuid = GetGroupUUid(groupId, dbkey);

                                    sCL.ExtraideaId = MyConvert.ToLong(cells[setValue[2]]);
                                    if (shadowIdSet.Contains(sCL.ExtraideaId))
                                    {
                                        // The duplicate skip runs before the uuid is created and
                                        // before counting, so a repeated shadow ID is dropped
                                        // entirely.
                                        continue;
                                    }
                                    sCL.Extraideauuid = BCrownList.NewUUID(dbkey);
                                }

                                List<MCrownListSubchain> mCrownListSubchain = new List<MCrownListSubchain>();
                                int subchainRank = 1;
                                //有1列.那么条子所属的栏位从1开始
                                if (strLen > 5)
                                {
                                    subchainRank = 1;
                                    string[] mCrownListSubchainNames = cells[setValue[4]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[5]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = sCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 7)
                                {
                                    subchainRank = 7;
                                    string[] mCrownListSubchainNames = cells[setValue[6]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = sCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 9)
                                {
                                    subchainRank = 13;
                                    string[] mCrownListSubchainNames = cells[setValue[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = sCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 11)
                                {
                                    subchainRank = 19;
                                    string[] mCrownListSubchainNames = cells[setValue[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] mCrownListSubchainUrls = cells[setValue[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < mCrownListSubchainNames.Length; i++)
                                    {
                                        MCrownListSubchain subchain = new MCrownListSubchain();
                                        //1.填入uuid
                                        subchain.Extraideauuid = sCL.Extraideauuid;
                                        //2.添加Rank
                                        subchain.Rank = (CrownListSubchainRank)subchainRank++;//命名规范
                                        //3.添加内容,添加备份
                                        subchain.Name = mCrownListSubchainNames[i];
                                        subchain.NameBackup = subchain.Name;
                                        subchain.NameTag = MelrorixEnum.ColumnState.Default;
                                        if (i < mCrownListSubchainUrls.Length)
                                        {
                                            subchain.Url = mCrownListSubchainUrls[i];
                                            subchain.UrlBackup = subchain.Url;
                                        }
                                        subchain.UrlTag = MelrorixEnum.ColumnState.Default;
                                        mCrownListSubchain.Add(subchain);
                                    }
                                }
                                if (strLen > 13)
                                {
                                    sCL.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(cells[setValue[12]]);
                                    sCL.Pause = MyConvert.ToBool(cells[setValue[13]]);
                                    sCL.PauseBackup = sCL.Pause;
                                    sCL.PauseTag = MelrorixEnum.ColumnState.Default;
                                }
                                sCL.SubchainList = mCrownListSubchain;
                                // The device type is fixed here, whatever the file type, unlike
                                // main rows.
                                sCL.DeviceType = (int)DeviceType.Mobile;
                                sCL = CrownListValue.CompleteChain(sCL);
                                shadows.Add(sCL);
                                //补充逻辑
                                shadowIdSet.Add(sCL.ExtraideaId);
                                // insertCountPc counts accepted shadow rows only. It shares
                                // batchCount with main rows, but its batches fire independently of
                                // theirs.
                                if (++insertCountPc % batchCount == 0)
                                {
                                    BCrownList.Insert(dbkey, shadows);
                                    shadows.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ((MyLogParent)MyLog.Bll).Print.Error("Parse CrownList Errors: ", ex);
                        }
                    }
                }
                // After the last line, the remaining main rows are inserted, and the label is
                // advanced by the remainder. For example, 12345 accepted rows with batchCount 5000
                // leave 2345 here, while an exact multiple leaves 0. Insert is called even when
                // the list is empty.
                BCrownList.Insert(dbkey, extraideas);
                this.Refreshlabel("mobilecrownlist", insertCountMobile % batchCount, 0);
                extraideas.Clear();
                // Leftover shadow rows are written after the main rows, so at the end of the file
                // main records always reach the database first.
                BCrownList.Insert(dbkey, shadows);
                shadows.Clear();
                shadows = null;
                extraideas.Clear();
                extraideas = null;
                extraideaIdSet.Clear();
                extraideaIdSet = null;
                setValue = null;
                cells = null;
            }
            //导入数据库后打印导入条数
            return insertCountMobile;
        }

        /// <summary>
        /// 插入PC端皇冠列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public int SavePC_CROWN_LIST(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey)
        {
            try
            {
                // The stopwatch covers only the read-and-insert call. The batch size is fixed at
                // 5000, and the encoding comes from the aEnCoding field.
                Stopwatch watchON = new Stopwatch();
                watchON.Reset();
                watchON.Start();
                // The count reported by GetPcCrownLists is both logged with the elapsed
                // milliseconds and returned unchanged.
                int a = GetPcCrownLists(model, dbkey, aEnCoding, 5000);
                watchON.Stop();
                ((MyLogParent)MyLog.TimeLog).Print.Info(string.Format("16.获取并插入计算机皇冠列表：原{0}个,{1}毫秒", a, watchON.ElapsedMilliseconds));
                return a;
            }
            catch (Exception ex)
            {
                ((MyLogParent)MyLog.APIMelrorix).Print.Error("获取并插入计算机皇冠列表异常:", ex);
                // The original exception is written to the log first. The caller then receives a
                // new exception with one of two fixed messages, chosen by a case-sensitive
                // substring test for "disk is full" on the original message. The original is not
                // attached as an inner exception.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }


        #endregion
    }
}
