/*
 * Reads a CSV download of crown common keys one line at a time and turns each data row into an
 * MCrownCommonKey with its sub-chain and picture children, which are written to the account
 * database in batches. The first non-empty row is the header; for mobile downloads its column
 * titles are mapped into iArray, and later rows read their cells through those positions. A row
 * whose "modified but not yet effective" column is true becomes a shadow record, and any other row
 * becomes a main record. Each kind has its own pending list, duplicate set and counter. Rows whose
 * plan or group ID is not in DicPlans or DicGroups are dropped. Main batches raise progress
 * callbacks, leftovers are inserted after the last line, and the method returns the running main
 * count and the shadow count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data.SQLite;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.API.Melrorix;
using Melrorix.Language;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace RENNOTIA.Bll
{
    public partial class BAccountDown
    {
        /// <summary>
        /// 解析移动设备皇冠通用词下载文件，分批插入通用词及其影子数据。
        /// </summary>
        private int[] GetMobileCrownCommonkeys(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastCrownCommonkeyCount)
        {
            //为批量插入推广图片服务
            string dbPath = aPath.Substring(0, aPath.LastIndexOf("\\"));

            // Starts from the count left by an earlier call, so batch boundaries and reported
            // progress carry on across calls. With lastCrownCommonkeyCount 150 and batchCount 100,
            // the 50th main row here brings the counter to 200 and writes a batch of 50.
            int crownCommonkeyNumber = lastCrownCommonkeyCount;
            // Shadow rows are counted from zero on every call, so their batch boundaries do not
            // line up with the main counter.
            int crownCommonkeyShadowNumber = 0;

            // Element 0 gets the cumulative main count and element 1 gets this call's shadow
            // count.
            int[] myBatchNumber = new int[2];

            // The reader stays open until the leftover inserts and the final progress report below
            // have run.
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                // ReadCSV splits one text line into fields. A line that yields null or no fields
                // is skipped below.
                ReadCSV rc = new ReadCSV();
                // Maps each accepted main record's file ID to the UUID generated for it.
                Dictionary<long, string> DicExtraideas = new Dictionary<long, string>();

                // Main records waiting to be written; the list is emptied after each batch insert.
                List<MCrownCommonKey> lsExtraideaRB = new List<MCrownCommonKey>();

                // Shadow records waiting to be written; this list is flushed on its own schedule,
                // apart from the main list.
                List<MCrownCommonKey> lsExtraideaRBShadow = new List<MCrownCommonKey>();

                // IDs of main rows already accepted, used to keep only the first occurrence of a
                // repeated ID.
                HashSet<long> hsExtraidea = new HashSet<long>();
                // Shadow IDs are tracked in a separate set, so one ID can be kept once as a main
                // record and once as a shadow.
                HashSet<long> hsExtraideaShadow = new HashSet<long>();

                // One result object is reused for every progress report, with State and
                // CurrentNumber overwritten before each callback.
                InsertAsyncCallbackEventResult _asRunResult = new InsertAsyncCallbackEventResult();

                CrownCommonkeyAndShadowsStruct ccs = new CrownCommonkeyAndShadowsStruct();
                ccs.extraideas = new List<MCrownCommonKey>();
                ccs.shadows = new List<MCrownCommonKey>();

                // Stays true until the first line that parses to at least one field has been
                // handled as the header.
                bool isFistLine = true;

                // Slots 0 to 22 follow the order of the header titles in the switch below, and
                // each slot holds the column position of one title.
                int[] iArray = new int[23];
                string line = string.Empty;
                string[] arrLine = null;
                int arr_length = 0;

                // Lines are read until end of file. Each row is built, added to a pending list and
                // written once its batch fills.
                while ((line = sr.ReadLine()) != null)
                {
                    arrLine = rc.GetReadLine(line);

                    // Blank or unparsable lines are skipped before the header flag is checked, so
                    // they never count as the header.
                    if (arrLine == null || arrLine.Length == 0)
                    {
                        continue;
                    }

                    if (isFistLine)
                    {
                        // Only mobile downloads map their column titles. In both cases the header
                        // row itself is never parsed as data.
                        if (deviceType == (int)DeviceType.Mobile)
                        {
                            #region

                            // Each header cell is matched exactly against the known titles.
                            // Unknown titles are ignored, and a title that appears twice keeps its
                            // later column.
                            for (int i = 0; i < arrLine.Length; i++)
                            {
                                switch (arrLine[i])
                                {
                                    // Slot 3, the encrypted-ID column, is recorded here, but data
                                    // rows never read it, because a fresh UUID is generated
                                    // instead.
                                    case "推广计划ID":
                                        iArray[0] = i; break;
                                    case "推广组ID":
                                        iArray[1] = i; break;
                                    case "皇冠通用词ID":
                                        iArray[2] = i; break;
                                    case "皇冠通用词加密ID":
                                        iArray[3] = i; break;
                                    case "页签1名称":
                                        iArray[4] = i; break;
                                    case "页签2名称":
                                        iArray[5] = i; break;
                                    case "页签3名称":
                                        iArray[6] = i; break;
                                    case "页签1图片":
                                        iArray[7] = i; break;
                                    case "页签1图片访问URL":
                                        iArray[8] = i; break;
                                    case "页签2图片":
                                        iArray[9] = i; break;
                                    case "页签2图片访问URL":
                                        iArray[10] = i; break;
                                    case "页签3图片":
                                        iArray[11] = i; break;
                                    case "页签3图片访问URL":
                                        iArray[12] = i; break;
                                    case "页签1子链文字":
                                        iArray[13] = i; break;
                                    case "页签1子链URL":
                                        iArray[14] = i; break;
                                    case "页签2子链文字":
                                        iArray[15] = i; break;
                                    case "页签2子链URL":
                                        iArray[16] = i; break;
                                    case "页签3子链文字":
                                        iArray[17] = i; break;
                                    case "页签3子链URL":
                                        iArray[18] = i; break;
                                    case "皇冠通用词状态":
                                        iArray[19] = i; break;
                                    case "取消暂停/暂停":
                                        iArray[20] = i; break;
                                    case "是否为修改未生效物料":
                                        iArray[21] = i; break;
                                    case "审核不通过原因":
                                        iArray[22] = i; break;
                                }
                            }

                            #endregion
                        }

                        isFistLine = false;
                    }
                    else
                    {
                        // Set just before a database insert, so the catch below can tell insert
                        // failures from parse failures. Insert failures are rethrown out of the
                        // method, while parse failures are logged and cost only this row.
                        bool inserting = false;
                        try
                        {
                            // The guards below compare the field count with fixed numbers. A row
                            // must have more than N fields before the cells mapped in slots up to
                            // N are read. For example, it needs more than 8 fields before the tab
                            // 1 picture and its URL in slots 7 and 8 are read.
                            arr_length = arrLine.Length;

                            #region 皇冠通用词 或 影子数据

                            // Defaults to false, so a row with 21 or fewer fields never reaches
                            // the flag column and is treated as a main record.
                            bool isUpdateNotEffect = false;

                            if (arr_length > 21)
                            {
                                isUpdateNotEffect = MyConvert.ToBool(arrLine[iArray[21]]);
                            }

                            // Both objects are created for every row, but only the one matching
                            // the row's kind is filled and kept.
                            MCrownCommonKey extraidea = new MCrownCommonKey();
                            MCrownCommonKey extraideaShadow = new MCrownCommonKey();

                            // A true flag sends the row to the shadow branch. Both branches build
                            // the same record type but use their own lists, sets and counters.
                            if (!isUpdateNotEffect)
                            {
                                #region 非影子

                                // New main records get the current time for creation and update,
                                // no online tag, an OK local state and IsNew 0.
                                extraidea.CreateTime = DateTime.Now;
                                extraidea.UpdateTime = DateTime.Now;
                                extraidea.Tag = OnlineType.None;
                                extraidea.LocalState = ErrorCode.OK;
                                extraidea.IsNew = 0;
                                extraideaShadow.IsShadow = false;

                                // The ID cells need more than three fields. When they are present,
                                // the row's plan and group must already be known locally.
                                if (arr_length > 3)
                                {
                                    //推广计划ID
                                    long _cpcplanId = MyConvert.ToLong(arrLine[iArray[0]]);
                                    string _planuuid = string.Empty;
                                    if (!DicPlans.TryGetValue(_cpcplanId, out _planuuid))
                                    {
                                        // Because this continue is inside the try, it moves
                                        // straight to the next line, so a row with an unknown plan
                                        // is dropped without logging or counting.
                                        continue;
                                    }
                                    extraidea.CpcPlanId = _cpcplanId;
                                    extraidea.Planuuid = _planuuid;

                                    //推广组ID
                                    long _groupId = MyConvert.ToLong(arrLine[iArray[1]]);
                                    string _groupuuid = string.Empty;
                                    // The same rule applies to the group. The stored Planuuid and
                                    // Groupuuid link the record to local parent rows.
                                    if (!DicGroups.TryGetValue(_groupId, out _groupuuid))
                                    {
                                        continue;
                                    }
                                    extraidea.GroupId = _groupId;
                                    extraidea.Groupuuid = _groupuuid;

                                    //皇冠通用词ID
                                    extraidea.ExtraideaId = MyConvert.ToLong(arrLine[iArray[2]]);
                                    // A repeated crown common key ID among main rows keeps only
                                    // its first occurrence. The accepted row then gets a new UUID
                                    // from BMobileCrownCommonKey.NewUUID, and every child built
                                    // below points to it.
                                    if (hsExtraidea.Contains(extraidea.ExtraideaId))
                                    {
                                        continue;
                                    }

                                    //皇冠通用词加密ID
                                    extraidea.Extraideauuid = BMobileCrownCommonKey.NewUUID(aDBKey);
                                }

                                // The children are built after the UUID is set, because each one
                                // copies extraidea.Extraideauuid.
                                List<MCrownCommonKeySubchain> lsChain = new List<MCrownCommonKeySubchain>();
                                List<MCrownCommonKeyPic> lsPic = new List<MCrownCommonKeyPic>();

                                // This starting rank is always replaced before any sub-chain loop
                                // uses iRank.
                                int iRank = (int)CrownCommonKeySubchainRank.Subtitle1;
                                // Tab names 1 to 3 become sub-chain entries with fixed ranks
                                // TitleName1 to TitleName3. Each backup starts equal to its value
                                // and each tag is OK, so the current and backup values match on
                                // download.
                                if (arr_length > 4)
                                {
                                    /////////
                                    //主页签1
                                    /////////
                                    MCrownCommonKeySubchain mccksChain = new MCrownCommonKeySubchain();
                                    mccksChain.Extraideauuid = extraidea.Extraideauuid;
                                    mccksChain.Name = arrLine[iArray[4]];
                                    mccksChain.NameBackup = mccksChain.Name;
                                    mccksChain.NameTag = ColumnState.OK;
                                    mccksChain.Rank = CrownCommonKeySubchainRank.TitleName1;
                                    lsChain.Add(mccksChain);
                                }
                                if (arr_length > 5)
                                {
                                    /////////
                                    //主页签2
                                    /////////
                                    MCrownCommonKeySubchain mccksChain = new MCrownCommonKeySubchain();
                                    mccksChain.Extraideauuid = extraidea.Extraideauuid;
                                    mccksChain.Name = arrLine[iArray[5]];
                                    mccksChain.NameBackup = mccksChain.Name;
                                    mccksChain.NameTag = ColumnState.OK;
                                    mccksChain.Rank = CrownCommonKeySubchainRank.TitleName2;
                                    lsChain.Add(mccksChain);
                                }
                                if (arr_length > 6)
                                {
                                    /////////
                                    //主页签3
                                    /////////
                                    MCrownCommonKeySubchain mccksChain = new MCrownCommonKeySubchain();
                                    mccksChain.Extraideauuid = extraidea.Extraideauuid;
                                    mccksChain.Name = arrLine[iArray[6]];
                                    mccksChain.NameBackup = mccksChain.Name;
                                    mccksChain.NameTag = ColumnState.OK;
                                    mccksChain.Rank = CrownCommonKeySubchainRank.TitleName3;
                                    lsChain.Add(mccksChain);
                                }
                                // A picture entry is added only when the picture cell is
                                // non-empty. An empty cell adds no entry for that tab.
                                if (arr_length > 8)
                                {
                                    /////////
                                    //页签1图片
                                    /////////
                                    MCrownCommonKeyPic picExtraideaPic = new MCrownCommonKeyPic();
                                    picExtraideaPic.Extraideauuid = extraidea.Extraideauuid;
                                    string sTempPic = arrLine[iArray[7]];
                                    if (sTempPic != string.Empty)
                                    {
                                        picExtraideaPic.PicCdnUrl = sTempPic;
                                        
                                        // dbPath is the folder that holds the download file, taken
                                        // as everything before the last backslash of aPath. The
                                        // CDN URL is mapped to a file under that folder and to a
                                        // bare file name, and the name is then mapped to the
                                        // account's local picture path.
                                        string sPicPath = MyPicUtils.ChangeCdn2Local(dbPath, sTempPic);
                                        string picName = MyPicUtils.GetNameFromCdnurl(sTempPic);
                                        string localPic = BAccount.GetLocalPath(aDBKey, picName);

                                        // A picture found next to the download is copied only if
                                        // the local copy is missing, so an existing local file is
                                        // never overwritten. Pic gets the file name whether or not
                                        // a copy took place.
                                        if (File.Exists(sPicPath) && !File.Exists(localPic))
                                        {
                                            //本地有图片，copy过去
                                            MyPicUtils.CopyPic(sPicPath, localPic);
                                        }

                                        //系统内最新图片
                                        picExtraideaPic.Pic = picName;
                                        picExtraideaPic.PicBackup = picExtraideaPic.Pic;
                                        picExtraideaPic.PicTag = ColumnState.OK;

                                        // The access URL comes from the column after the picture
                                        // column, slot 8 for tab 1.
                                        picExtraideaPic.PicUrl = arrLine[iArray[8]];
                                        picExtraideaPic.PicUrlBackup = picExtraideaPic.PicUrl;
                                        picExtraideaPic.PicType = CrownCommonKeyPicType.Subtitle1;
                                        picExtraideaPic.PicUrlTag = ColumnState.OK;

                                        lsPic.Add(picExtraideaPic);
                                    }
                                }
                                // Tabs 2 and 3 repeat these steps with slots 9–10 and 11–12 and
                                // picture types Subtitle2 and Subtitle3.
                                if (arr_length > 10)
                                {
                                    /////////
                                    //页签2图片
                                    /////////
                                    MCrownCommonKeyPic picExtraideaPic = new MCrownCommonKeyPic();
                                    picExtraideaPic.Extraideauuid = extraidea.Extraideauuid;
                                    string sTempPic = arrLine[iArray[9]];
                                    if (sTempPic != string.Empty)
                                    {
                                        picExtraideaPic.PicCdnUrl = sTempPic;
                                        string sPicPath = MyPicUtils.ChangeCdn2Local(dbPath, sTempPic);
                                        string picName = MyPicUtils.GetNameFromCdnurl(sTempPic);
                                        string localPic = BAccount.GetLocalPath(aDBKey, picName);

                                        if (File.Exists(sPicPath) && !File.Exists(localPic))
                                        {
                                            //本地有图片，copy过去
                                            MyPicUtils.CopyPic(sPicPath, localPic);
                                        }

                                        //系统内最新图片
                                        picExtraideaPic.Pic = picName;
                                        picExtraideaPic.PicBackup = picExtraideaPic.Pic;
                                        picExtraideaPic.PicTag = ColumnState.OK;

                                        picExtraideaPic.PicUrl = arrLine[iArray[10]];
                                        picExtraideaPic.PicUrlBackup = picExtraideaPic.PicUrl;
                                        picExtraideaPic.PicType = CrownCommonKeyPicType.Subtitle2;
                                        picExtraideaPic.PicUrlTag = ColumnState.OK;

                                        lsPic.Add(picExtraideaPic);
                                    }
                                }
                                if (arr_length > 12)
                                {
                                    /////////
                                    //页签3图片
                                    /////////
                                    MCrownCommonKeyPic picExtraideaPic = new MCrownCommonKeyPic();
                                    picExtraideaPic.Extraideauuid = extraidea.Extraideauuid;
                                    string sTempPic = arrLine[iArray[11]];
                                    if (sTempPic != string.Empty)
                                    {
                                        picExtraideaPic.PicCdnUrl = sTempPic;
                                        string sPicPath = MyPicUtils.ChangeCdn2Local(dbPath, sTempPic);
                                        string picName = MyPicUtils.GetNameFromCdnurl(sTempPic);
                                        string localPic = BAccount.GetLocalPath(aDBKey, picName);

                                        if (File.Exists(sPicPath) && !File.Exists(localPic))
                                        {
                                            //本地有图片，copy过去
                                            MyPicUtils.CopyPic(sPicPath, localPic);
                                        }

                                        //系统内最新图片
                                        picExtraideaPic.Pic = picName;
                                        picExtraideaPic.PicBackup = picExtraideaPic.Pic;
                                        picExtraideaPic.PicTag = ColumnState.OK;

                                        picExtraideaPic.PicUrl = arrLine[iArray[12]];
                                        picExtraideaPic.PicUrlBackup = picExtraideaPic.PicUrl;
                                        picExtraideaPic.PicType = CrownCommonKeyPicType.Subtitle3;
                                        picExtraideaPic.PicUrlTag = ColumnState.OK;

                                        lsPic.Add(picExtraideaPic);
                                    }
                                }
                                // Tab 1 sub-chains. The text cell and the URL cell each hold
                                // several items joined by the "<分隔>" marker, and the i-th text
                                // pairs with the i-th URL.
                                if (arr_length > 14)
                                {
                                    // Tab 1 sub-chain ranks start at the value 2 and rise by one
                                    // per item, so the third item gets rank value 4.
                                    iRank = 2;

                                    //页签1子链 //页签1子链URL

                                    string[] arrTempChian = arrLine[iArray[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] arrTempUrl = arrLine[iArray[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    // The loop follows the number of text items, so the URL cell
                                    // must split into at least as many items.
                                    for (int i = 0; i < arrTempChian.Length; i++)
                                    {
                                        MCrownCommonKeySubchain m = new MCrownCommonKeySubchain();
                                        m.Extraideauuid = extraidea.Extraideauuid;
                                        //子链从第二项开始
                                        m.Rank = (CrownCommonKeySubchainRank)iRank++;

                                        m.Name = arrTempChian[i];
                                        // The item that lands on rank SubchainContent9 always gets
                                        // the fixed name "更多>>", whatever the file holds, but its
                                        // URL still comes from the file.
                                        if (m.Rank == CrownCommonKeySubchainRank.SubchainContent9)
                                        {
                                            m.Name = "更多>>";
                                        }
                                        m.NameBackup = m.Name;
                                        m.NameTag = ColumnState.OK;
                                        // Text and URL items pair by position, and URL items
                                        // beyond the text count are ignored.
                                        m.Url = arrTempUrl[i];
                                        m.UrlBackup = m.Url;
                                        m.UrlTag = ColumnState.OK;

                                        lsChain.Add(m);
                                    }
                                }
                                // Tab 2 sub-chains read slots 15 and 16 and start at rank
                                // SubchainContent11. The item that reaches SubchainContent18 gets
                                // the fixed "更多>>" name.
                                if (arr_length > 16)
                                {
                                    iRank = (int)CrownCommonKeySubchainRank.SubchainContent11;

                                    //页签2子链 //页签2子链URL

                                    string[] arrTempChian = arrLine[iArray[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] arrTempUrl = arrLine[iArray[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int i = 0; i < arrTempChian.Length; i++)
                                    {
                                        MCrownCommonKeySubchain m = new MCrownCommonKeySubchain();
                                        m.Extraideauuid = extraidea.Extraideauuid;
                                        //子链从第二项开始
                                        m.Rank = (CrownCommonKeySubchainRank)iRank++;

                                        m.Name = arrTempChian[i];
                                        if (m.Rank == CrownCommonKeySubchainRank.SubchainContent18)
                                        {
                                            m.Name = "更多>>";
                                        }
                                        m.NameBackup = m.Name;
                                        m.NameTag = ColumnState.OK;
                                        m.Url = arrTempUrl[i];
                                        m.UrlBackup = m.Url;
                                        m.UrlTag = ColumnState.OK;

                                        lsChain.Add(m);
                                    }

                                }
                                // Tab 3 sub-chains read slots 17 and 18, start at
                                // SubchainContent20, and fix the name at SubchainContent27.
                                if (arr_length > 18)
                                {
                                    iRank = (int)CrownCommonKeySubchainRank.SubchainContent20;

                                    //页签3子链 //页签3子链URL

                                    string[] arrTempChian = arrLine[iArray[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] arrTempUrl = arrLine[iArray[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int i = 0; i < arrTempChian.Length; i++)
                                    {
                                        MCrownCommonKeySubchain m = new MCrownCommonKeySubchain();
                                        m.Extraideauuid = extraidea.Extraideauuid;
                                        //子链从第二项开始
                                        m.Rank = (CrownCommonKeySubchainRank)iRank++;

                                        m.Name = arrTempChian[i];
                                        if (m.Rank == CrownCommonKeySubchainRank.SubchainContent27)
                                        {
                                            m.Name = "更多>>";
                                        }
                                        m.NameBackup = m.Name;
                                        m.NameTag = ColumnState.OK;
                                        m.Url = arrTempUrl[i];
                                        m.UrlBackup = m.Url;
                                        m.UrlTag = ColumnState.OK;

                                        lsChain.Add(m);
                                    }
                                }
                                // The status cell is converted to an int and cast straight to
                                // StatusAll. The pause flag goes through MyConvert.ToBool. Both
                                // need more than 20 fields.
                                if (arr_length > 20)
                                {
                                    extraidea.Status = (StatusAll)MyConvert.ToInt(arrLine[iArray[19]]);

                                    extraidea.Pause = MyConvert.ToBool(arrLine[iArray[20]]);
                                    extraidea.PauseBackup = extraidea.Pause;
                                    extraidea.PauseTag = ColumnState.OK;
                                }
                                // Only main records store the audit failure reason, because the
                                // shadow branch never reads slot 22.
                                if (arr_length > 22)
                                {
                                    extraidea.AuditFailedReason = arrLine[iArray[22]];
                                }

                                // The children are attached and DeviceType is set before
                                // CompleteChainAndPic runs.
                                extraidea.SubchainList = lsChain;
                                extraidea.PicList = lsPic;

                                extraidea.DeviceType = deviceType;
                                // The object returned by CompleteChainAndPic replaces extraidea,
                                // so the map, list and set below hold the completed record.
                                extraidea = MobileCrownCommonKeyValue.CompleteChainAndPic(extraidea);
                                
                                // The ID is registered only after the record is fully built. A row
                                // that throws earlier leaves no entry, so a later row with the
                                // same ID can still be accepted.
                                DicExtraideas.Add(extraidea.ExtraideaId, extraidea.Extraideauuid);

                                lsExtraideaRB.Add(extraidea);
                                hsExtraidea.Add(extraidea.ExtraideaId);

                                #region 通用词分批插入

                                // The counter is incremented before the modulo test, so a batch is
                                // written each time the cumulative count reaches a multiple of
                                // batchCount. With batchCount 100, that happens at 100, 200 and so
                                // on.
                                if (++crownCommonkeyNumber % batchCount == 0)
                                {
                                    // From this point on, any failure in the insert or in the
                                    // progress callbacks leaves the method instead of being logged
                                    // as a parse error.
                                    inserting = true;
                                    // The whole pending list is written. Progress is then reported
                                    // twice: once to InsertAsyncCallbackMobileCommonKey with a
                                    // Busy state and once to AsyncDownCallbackMethod as running
                                    // progress.
                                    BMobileCrownCommonKey.Insert(aDBKey, lsExtraideaRB);

                                    //异步委托线程之间更新数据并通知UI
                                    _asRunResult.State = MyAsyncCallbackModel.StateType.Busy;
                                    _asRunResult.CurrentNumber = crownCommonkeyNumber;

                                    InsertAsyncCallbackMobileCommonKey(new MyAsyncResult(_asRunResult));
                                    // Only the pending list is emptied. The duplicate set and
                                    // DicExtraideas keep growing for the whole file, so repeated
                                    // IDs are caught across batches.
                                    lsExtraideaRB.Clear();

                                    //异步委托线程之间更新数据并通知UI
                                    AsyncDownCallbackMethod(null, EnumState.Running, EnumProgressType.创意, crownCommonkeyNumber);
                                }
                                #endregion

                                #endregion
                            }
                            else
                            {
                                #region 影子
                                // Shadow records are filled field by field as in the main branch,
                                // but with IsShadow set to true.
                                extraideaShadow.CreateTime = DateTime.Now;
                                extraideaShadow.UpdateTime = DateTime.Now;
                                extraideaShadow.Tag = OnlineType.None;
                                extraideaShadow.LocalState = ErrorCode.OK;
                                extraideaShadow.IsShadow = true;
                                extraideaShadow.IsNew = 0;

                                // Plan, group and ID rules match the main branch, and an unknown
                                // plan or group drops the row.
                                if (arr_length > 3)
                                {
                                    //推广计划ID
                                    long _cpcplanId = MyConvert.ToLong(arrLine[iArray[0]]);
                                    string _planuuid = string.Empty;
                                    if (!DicPlans.TryGetValue(_cpcplanId, out _planuuid))
                                    {
                                        continue;
                                    }
                                    extraideaShadow.CpcPlanId = _cpcplanId;
                                    extraideaShadow.Planuuid = _planuuid;

                                    //推广组ID
                                    long _groupId = MyConvert.ToLong(arrLine[iArray[1]]);
                                    string _groupuuid = string.Empty;
                                    if (!DicGroups.TryGetValue(_groupId, out _groupuuid))
                                    {
                                        continue;
                                    }
                                    extraideaShadow.GroupId = _groupId;
                                    extraideaShadow.Groupuuid = _groupuuid;

                                    //皇冠通用词ID
                                    extraideaShadow.ExtraideaId = MyConvert.ToLong(arrLine[iArray[2]]);
                                    // Shadow duplicates are checked only against other shadow
                                    // rows.
                                    if (hsExtraideaShadow.Contains(extraideaShadow.ExtraideaId))
                                    {
                                        continue;
                                    }

                                    //皇冠通用词加密ID
                                    extraideaShadow.Extraideauuid = BMobileCrownCommonKey.NewUUID(aDBKey);
                                }

                                List<MCrownCommonKeySubchain> lsChain = new List<MCrownCommonKeySubchain>();
                                List<MCrownCommonKeyPic> lsPic = new List<MCrownCommonKeyPic>();

                                int iRank = (int)CrownCommonKeySubchainRank.Subtitle1;

                                // Tab names and pictures are built as in the main branch and point
                                // to the shadow's own new UUID.
                                if (arr_length > 4)
                                {
                                    /////////
                                    //主页签1
                                    /////////
                                    MCrownCommonKeySubchain m = new MCrownCommonKeySubchain();
                                    m.Extraideauuid = extraideaShadow.Extraideauuid;
                                    m.Name = arrLine[iArray[4]];
                                    m.Rank = CrownCommonKeySubchainRank.TitleName1;
                                    m.NameBackup = m.Name;
                                    m.NameTag = ColumnState.OK;
                                    lsChain.Add(m);
                                }
                                if (arr_length > 5)
                                {
                                    /////////
                                    //主页签2
                                    /////////
                                    MCrownCommonKeySubchain m = new MCrownCommonKeySubchain();
                                    m.Extraideauuid = extraideaShadow.Extraideauuid;
                                    m.Name = arrLine[iArray[5]];
                                    m.Rank = CrownCommonKeySubchainRank.TitleName2;
                                    m.NameBackup = m.Name;
                                    m.NameTag = ColumnState.OK;
                                    lsChain.Add(m);
                                }
                                if (arr_length > 6)
                                {
                                    /////////
                                    //主页签3
                                    /////////
                                    MCrownCommonKeySubchain m = new MCrownCommonKeySubchain();
                                    m.Extraideauuid = extraideaShadow.Extraideauuid;
                                    m.Name = arrLine[iArray[6]];
                                    m.Rank = CrownCommonKeySubchainRank.TitleName3;
                                    m.NameBackup = m.Name;
                                    m.NameTag = ColumnState.OK;
                                    lsChain.Add(m);
                                }
                                if (arr_length > 8)
                                {
                                    /////////
                                    //页签1图片
                                    /////////
                                    MCrownCommonKeyPic picExtraideaPicShadow = new MCrownCommonKeyPic();
                                    picExtraideaPicShadow.Extraideauuid = extraideaShadow.Extraideauuid;
                                    string sTempPic = arrLine[iArray[7]];
                                    if (sTempPic != string.Empty)
                                    {
                                        picExtraideaPicShadow.PicCdnUrl = sTempPic;
                                        string sPicPath = MyPicUtils.ChangeCdn2Local(dbPath, sTempPic);
                                        string picName = MyPicUtils.GetNameFromCdnurl(sTempPic);
                                        string localPic = BAccount.GetLocalPath(aDBKey, picName);

                                        if (File.Exists(sPicPath) && !File.Exists(localPic))
                                        {
                                            //本地有图片，copy过去
                                            MyPicUtils.CopyPic(sPicPath, localPic);
                                        }

                                        //系统内最新图片
                                        picExtraideaPicShadow.Pic = picName;
                                        picExtraideaPicShadow.PicBackup = picExtraideaPicShadow.Pic;
                                        picExtraideaPicShadow.PicTag = ColumnState.OK;

                                        picExtraideaPicShadow.PicUrl = arrLine[iArray[8]];
                                        picExtraideaPicShadow.PicUrlBackup = picExtraideaPicShadow.PicUrl;
                                        picExtraideaPicShadow.PicType = CrownCommonKeyPicType.Subtitle1;
                                        picExtraideaPicShadow.PicUrlTag = ColumnState.OK;
                                        lsPic.Add(picExtraideaPicShadow);
                                    }
                                }
                                if (arr_length > 10)
                                {
                                    /////////
                                    //页签2图片
                                    /////////
                                    MCrownCommonKeyPic picExtraideaPicShadow = new MCrownCommonKeyPic();
                                    picExtraideaPicShadow.Extraideauuid = extraideaShadow.Extraideauuid;
                                    string sTempPic = arrLine[iArray[9]];
                                    if (sTempPic != string.Empty)
                                    {
                                        picExtraideaPicShadow.PicCdnUrl = sTempPic;
                                        string sPicPath = MyPicUtils.ChangeCdn2Local(dbPath, sTempPic);
                                        string picName = MyPicUtils.GetNameFromCdnurl(sTempPic);
                                        string localPic = BAccount.GetLocalPath(aDBKey, picName);

                                        if (File.Exists(sPicPath) && !File.Exists(localPic))
                                        {
                                            //本地有图片，copy过去
                                            MyPicUtils.CopyPic(sPicPath, localPic);
                                        }

                                        //系统内最新图片
                                        picExtraideaPicShadow.Pic = picName;
                                        picExtraideaPicShadow.PicBackup = picExtraideaPicShadow.Pic;
                                        picExtraideaPicShadow.PicTag = ColumnState.OK;

                                        picExtraideaPicShadow.PicUrl = arrLine[iArray[10]];
                                        picExtraideaPicShadow.PicUrlBackup = picExtraideaPicShadow.PicUrl;
                                        picExtraideaPicShadow.PicType = CrownCommonKeyPicType.Subtitle2;
                                        picExtraideaPicShadow.PicUrlTag = ColumnState.OK;
                                        lsPic.Add(picExtraideaPicShadow);
                                    }
                                }
                                if (arr_length > 12)
                                {
                                    /////////
                                    //页签3图片
                                    /////////
                                    MCrownCommonKeyPic picExtraideaPicShadow = new MCrownCommonKeyPic();
                                    picExtraideaPicShadow.Extraideauuid = extraideaShadow.Extraideauuid;
                                    string sTempPic = arrLine[iArray[11]];
                                    if (sTempPic != string.Empty)
                                    {
                                        picExtraideaPicShadow.PicCdnUrl = sTempPic;
                                        string sPicPath = MyPicUtils.ChangeCdn2Local(dbPath, sTempPic);
                                        string picName = MyPicUtils.GetNameFromCdnurl(sTempPic);
                                        string localPic = BAccount.GetLocalPath(aDBKey, picName);

                                        if (File.Exists(sPicPath) && !File.Exists(localPic))
                                        {
                                            //本地有图片，copy过去
                                            MyPicUtils.CopyPic(sPicPath, localPic);
                                        }

                                        //系统内最新图片
                                        picExtraideaPicShadow.Pic = picName;
                                        picExtraideaPicShadow.PicBackup = picExtraideaPicShadow.Pic;
                                        picExtraideaPicShadow.PicTag = ColumnState.OK;

                                        picExtraideaPicShadow.PicUrl = arrLine[iArray[12]];
                                        picExtraideaPicShadow.PicUrlBackup = picExtraideaPicShadow.PicUrl;
                                        picExtraideaPicShadow.PicType = CrownCommonKeyPicType.Subtitle3;
                                        picExtraideaPicShadow.PicUrlTag = ColumnState.OK;
                                        lsPic.Add(picExtraideaPicShadow);
                                    }
                                }
                                // Shadow sub-chains use the same slots and starting ranks as the
                                // main branch, but no item is renamed to "更多>>"; every name is
                                // kept as read.
                                if (arr_length > 14)
                                {
                                    iRank = 2;

                                    //页签1子链
                                    //页签1子链URL
                                    string[] arrTempChian = arrLine[iArray[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] arrTempUrl = arrLine[iArray[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int i = 0; i < arrTempChian.Length; i++)
                                    {
                                        MCrownCommonKeySubchain m1 = new MCrownCommonKeySubchain();
                                        m1.Extraideauuid = extraideaShadow.Extraideauuid;

                                        //子链从第二项开始
                                        m1.Rank = (CrownCommonKeySubchainRank)iRank++;

                                        m1.Name = arrTempChian[i];
                                        m1.NameBackup = m1.Name;
                                        m1.NameTag = ColumnState.OK;
                                        m1.Url = arrTempUrl[i];
                                        m1.UrlBackup = m1.Url;
                                        m1.UrlTag = ColumnState.OK;
                                        lsChain.Add(m1);
                                    }
                                }
                                if (arr_length > 16)
                                {
                                    iRank = (int)CrownCommonKeySubchainRank.SubchainContent11;

                                    //页签2子链 //页签2子链URL

                                    string[] arrTempChian = arrLine[iArray[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] arrTempUrl = arrLine[iArray[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int i = 0; i < arrTempChian.Length; i++)
                                    {
                                        MCrownCommonKeySubchain m1 = new MCrownCommonKeySubchain();
                                        m1.Extraideauuid = extraideaShadow.Extraideauuid;

                                        //子链从第二项开始
                                        m1.Rank = (CrownCommonKeySubchainRank)iRank++;

                                        m1.Name = arrTempChian[i];
                                        m1.NameBackup = m1.Name;
                                        m1.NameTag = ColumnState.OK;
                                        m1.Url = arrTempUrl[i];
                                        m1.UrlBackup = m1.Url;
                                        m1.UrlTag = ColumnState.OK;
                                        lsChain.Add(m1);
                                    }
                                }
                                if (arr_length > 18)
                                {
                                    iRank = (int)CrownCommonKeySubchainRank.SubchainContent20;

                                    //页签3子链 //页签3子链URL

                                    string[] arrTempChian = arrLine[iArray[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] arrTempUrl = arrLine[iArray[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);

                                    for (int i = 0; i < arrTempChian.Length; i++)
                                    {
                                        MCrownCommonKeySubchain m1 = new MCrownCommonKeySubchain();
                                        m1.Extraideauuid = extraideaShadow.Extraideauuid;

                                        //子链从第二项开始
                                        m1.Rank = (CrownCommonKeySubchainRank)iRank++;

                                        m1.Name = arrTempChian[i];
                                        m1.NameBackup = m1.Name;
                                        m1.NameTag = ColumnState.OK;
                                        m1.Url = arrTempUrl[i];
                                        m1.UrlBackup = m1.Url;
                                        m1.UrlTag = ColumnState.OK;
                                        lsChain.Add(m1);
                                    }
                                }
                                // Status and pause are read as for main records, but shadows get
                                // no audit failure reason.
                                if (arr_length > 20)
                                {
                                    //皇冠通用词状态
                                    extraideaShadow.Status = (StatusAll)MyConvert.ToInt(arrLine[iArray[19]]);

                                    //取消暂停/暂停
                                    extraideaShadow.Pause =MyConvert.ToBool( arrLine[iArray[20]]);
                                    extraideaShadow.PauseBackup = extraideaShadow.Pause;
                                    extraideaShadow.PauseTag = ColumnState.OK;
                                }

                                extraideaShadow.SubchainList = lsChain;
                                extraideaShadow.PicList = lsPic;

                                extraideaShadow.DeviceType = deviceType;
                                // As in the main branch, the completed object returned here
                                // replaces the one that was built.
                                extraideaShadow = MobileCrownCommonKeyValue.CompleteChainAndPic(extraideaShadow);

                                // Shadows go only to their own list and set. They are not added to
                                // DicExtraideas.
                                lsExtraideaRBShadow.Add(extraideaShadow);
                                hsExtraideaShadow.Add(extraideaShadow.ExtraideaId);

                                #region 通用词分批插入

                                // Shadow batches use the same batchCount but a counter that starts
                                // at zero, and a shadow batch insert raises no progress callback.
                                if (++crownCommonkeyShadowNumber % batchCount == 0)
                                {
                                    // A failed shadow insert leaves the method, just like a failed
                                    // main insert.
                                    inserting = true;
                                    BMobileCrownCommonKey.Insert(aDBKey, lsExtraideaRBShadow);
                                    lsExtraideaRBShadow.Clear();
                                }
                                #endregion
                                #endregion
                            }
                            #endregion

                        }
                        catch (Exception ex)
                        {
                            // Only failures outside an insert are swallowed. The row is logged and
                            // skipped, and reading goes on with the next line.
                            if (inserting) throw;
                            MyLog.Bll.Print.Error("Parse CrownCommonKey Errors: ", ex);
                        }
                    }
                }

                #region 插入剩余的通用词

                //剩余插入
                AsyncDownCallbackMethod(null, EnumState.Running, EnumProgressType.创意, crownCommonkeyNumber);
                // Progress with the final count is reported just before this insert. The leftover
                // main list is written whether or not it holds records; 250 main rows with
                // batchCount 100 leave 50 here.
                BMobileCrownCommonKey.Insert(aDBKey, lsExtraideaRB);

                //异步委托线程之间更新数据并通知UI
                _asRunResult.State = MyAsyncCallbackModel.StateType.Busy;
                // A Busy state is reported after the leftover main insert, because the shadow
                // leftovers are still to be written.
                _asRunResult.CurrentNumber = crownCommonkeyNumber;

                InsertAsyncCallbackMobileCommonKey(new MyAsyncResult(_asRunResult));
                lsExtraideaRB.Clear();
                #endregion

                #region 插入影子剩余

                // Leftover shadow records are written last. The single Completed report that
                // follows carries the main count, not the shadow count.
                BMobileCrownCommonKey.Insert(aDBKey, lsExtraideaRBShadow);

                //异步委托线程之间更新数据并通知UI
                _asRunResult.State = MyAsyncCallbackModel.StateType.Completed;
                _asRunResult.CurrentNumber = crownCommonkeyNumber;

                InsertAsyncCallbackMobileCommonKey(new MyAsyncResult(_asRunResult));

                #endregion

                #region 释放资源
                // The pending lists, the main ID set and the parse arrays are emptied and released
                // before the reader is disposed.
                lsExtraideaRBShadow.Clear();
                lsExtraideaRBShadow = null;

                lsExtraideaRB.Clear();
                lsExtraideaRB = null;

                hsExtraidea.Clear();
                hsExtraidea = null;

                iArray = null;
                arrLine = null;

                #endregion
            }

            // The first value includes lastCrownCommonkeyCount, so it has the same meaning as that
            // parameter. The second counts only the shadows from this call.
            myBatchNumber[0] = crownCommonkeyNumber;
            myBatchNumber[1] = crownCommonkeyShadowNumber;

            return myBatchNumber;
        }
    }
}
