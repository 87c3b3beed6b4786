/*
 * Imports one CSV export of mobile super crown ideas into the account's local database. The file
 * is read line by line, the first non-empty line is mapped to column slots, and each later line
 * becomes an MSuperCrownidea carrying its picture and subchain lists. A flag column splits rows
 * into ordinary and shadow ideas, and each kind has its own buffer, duplicate-ID set and counter.
 * Rows whose plan or group ID is missing from DicPlans or DicGroups are dropped, and images found
 * next to the CSV are copied into the account's picture store. Buffers are written through
 * BSuperCrownidea.Insert every batchCount rows and once more at the end, and a two-slot array of
 * row counts is returned.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SQLite;
using RENNOTIA.API.Melrorix;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
    public partial class BAccountDown
    {

        /// <summary>
        /// 统一访问批量下载移动版超级皇冠创意和基本的预处理
        /// </summary>
        /// <param name="aPath"></param>
        /// <param name="aEncoding"></param>
        /// <param name="DicPlans"></param>
        /// <param name="DicGroups"></param>
        /// <param name="deviceType"></param>
        /// <param name="batchCount"></param>
        /// <param name="lastSuperCrownideaCount"></param>
        /// <returns></returns>
        int[] GetMobileSuperCrownideas(string aPath, Encoding aEncoding, Dictionary<Int64, string> DicPlans, Dictionary<Int64, string> DicGroups, int deviceType, int batchCount, int lastSuperCrownideaCount)
        {
            // dir is the folder holding the CSV, which ChangeCdn2Local uses below to find images
            // stored beside the file. aPath must contain a backslash: with none, LastIndexOf
            // returns -1 and Substring(0, -1) throws ArgumentOutOfRangeException before the file
            // is opened.
            string dir = aPath.Substring(0, aPath.LastIndexOf("\\"));//用于复制图片
            // The ordinary counter continues from the caller's running total, so batch boundaries
            // and reported CurrentNumber values are cumulative across calls. With
            // lastSuperCrownideaCount 250 and batchCount 100, the first flush comes after only 50
            // rows, when the counter reaches 300.
            int SuperCrownideaNumber = lastSuperCrownideaCount;
            // The shadow counter starts at zero on every call, so shadow batch boundaries are
            // counted only within this file and do not continue across calls.
            int SuperCrownideaShadowNumber = 0;
            // Slot 0 receives the cumulative ordinary count and slot 1 the shadow count for this
            // file, filled after the reader is closed.
            int[] returnArray = new int[2];
            // The using block also covers the final inserts and callbacks, so the file stays open
            // until every buffered row has been written.
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                // Each physical line from ReadLine is handed to GetReadLine separately, and its
                // returned array of fields is what every slot lookup below indexes into.
                ReadCSV aReadCSV = new ReadCSV();
                // Buffers hold built rows until the next batch insert. They are cleared after each
                // flush, so each Insert call gets at most batchCount rows.
                List<MSuperCrownidea> mSuperCrownideaList = new List<MSuperCrownidea>();
                List<MSuperCrownidea> mSuperCrownideaShadowList = new List<MSuperCrownidea>();
                // The ID sets live for the whole file and are never cleared at a flush. A repeated
                // ExtraideaId later in the file is skipped even after its first copy was inserted.
                // The two sets are separate, so one ID can be accepted once as ordinary and once
                // as shadow.
                HashSet<Int64> SuperCrownideaIdList = new HashSet<Int64>();
                HashSet<Int64> SuperCrownideaShadowIdList = new HashSet<Int64>();
                // One result object is reused for every insert callback. Each report mutates State
                // and CurrentNumber and then wraps the same instance in a new MyAsyncResult.
                InsertAsyncCallbackEventResult myInsertAsyncResult = new InsertAsyncCallbackEventResult();
                // Stays true until the first non-empty parsed line, which is then taken as the
                // header row and never as data.
                bool IsTitle = true;
                // Maps a fixed slot number to the column position found for that header. The
                // switch fills slots 0 to 24, and any header not found leaves its slot at 0, so
                // that field is read from the first column.
                int[] titleIndexArray = new int[29];
                string lineTmpString = string.Empty;
                string[] itemArray = null;
                int itemLenght = 0;
                while (true)
                {
                    // ReadLine returns null only at the end of the stream, and that is the only
                    // way out of this loop.
                    lineTmpString = sr.ReadLine();
                    if (lineTmpString == null)
                    {
                        break;
                    }
                    // itemArray is reassigned for every line, so the lookups below always see only
                    // the current row's fields.
                    itemArray = aReadCSV.GetReadLine(lineTmpString);
                    // Null or empty field arrays are skipped before and after the header, so they
                    // neither become the header nor count toward batches.
                    if (itemArray == null || itemArray.Length == 0)
                    {
                        continue;
                    }
                    if (IsTitle)
                    {
                        // Header mapping runs only for the Mobile device type. For any other
                        // deviceType the header line is still consumed, but every slot stays 0 and
                        // each field below reads column 0.
                        if (deviceType == (int)MelrorixEnum.DeviceType.Mobile)
                        {
                            for (int i = 0; i < itemArray.Length; i++)
                            {
                                // Headers are matched by exact string equality, so a header with
                                // extra spaces or other wording is ignored. If the same header
                                // appears twice, the later column overwrites the slot.
                                switch (itemArray[i])
                                {
                                    case "推广计划ID":
                                        titleIndexArray[0] = i;
                                        break;
                                    case "推广组ID":
                                        titleIndexArray[1] = i;
                                        break;
                                    case "超级皇冠创意ID":
                                        titleIndexArray[2] = i;
                                        break;
                                    case "超级皇冠创意加密ID":
                                        titleIndexArray[3] = i;
                                        break;
                                    case "主图":
                                        titleIndexArray[4] = i;
                                        break;
                                    case "主图访问URL":
                                        titleIndexArray[5] = i;
                                        break;
                                    case "活动1图片":
                                        titleIndexArray[6] = i;
                                        break;
                                    case "活动1图片访问URL":
                                        titleIndexArray[7] = i;
                                        break;
                                    case "活动1描述":
                                        titleIndexArray[8] = i;
                                        break;
                                    case "活动1URL":
                                        titleIndexArray[9] = i;
                                        break;
                                    case "活动1子链":
                                        titleIndexArray[10] = i;
                                        break;
                                    case "活动1子链URL":
                                        titleIndexArray[11] = i;
                                        break;
                                    case "活动2图片":
                                        titleIndexArray[12] = i;
                                        break;
                                    case "活动2图片访问URL":
                                        titleIndexArray[13] = i;
                                        break;
                                    case "活动2描述":
                                        titleIndexArray[14] = i;
                                        break;
                                    case "活动2URL":
                                        titleIndexArray[15] = i;
                                        break;
                                    case "活动2子链":
                                        titleIndexArray[16] = i;
                                        break;
                                    case "活动2子链URL":
                                        titleIndexArray[17] = i;
                                        break;
                                    case "子链":
                                        titleIndexArray[18] = i;
                                        break;
                                    case "子链URL":
                                        titleIndexArray[19] = i;
                                        break;
                                    case "超级皇冠创意状态":
                                        titleIndexArray[20] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        titleIndexArray[21] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        titleIndexArray[22] = i;
                                        break;
                                    case "样式":
                                        titleIndexArray[23] = i;
                                        break;
                                    case "审核不通过原因":
                                        titleIndexArray[24] = i;
                                        break;
                                }
                            }
                        }
                        // Clearing the flag after the first non-empty line means exactly one
                        // header row is recognised, whatever its content.
                        IsTitle = false;
                    }
                    else
                    {
                        // Set to true just before a batch Insert. The catch then rethrows database
                        // and callback failures instead of logging them as row parse errors.
                        bool inserting = false;
                        try
                        {
                            #region value
                            // itemLenght is this row's field count. The "> n" guards below compare
                            // it with slot numbers, not with mapped column positions, so they
                            // protect the indexing only when the columns appear roughly in slot
                            // order.
                            itemLenght = itemArray.Length;
                            bool IsShadow = false;
                            // Rows with 22 or fewer fields are treated as ordinary ideas without
                            // reading the flag.
                            if (itemLenght > 22)
                            {
                                // The flag is parsed with MyConvert.ToBool from the column mapped
                                // to slot 22, and true routes the row to the shadow branch.
                                IsShadow = MyConvert.ToBool(itemArray[titleIndexArray[22]]);
                            }
                            // Both branches build the same shape of entity but use separate
                            // buffers, ID sets and counters. The shadow branch also sets IsShadow
                            // and does not read the audit reason.
                            if (!IsShadow)
                            {
                                #region extraidea
                                MSuperCrownidea aMSuperCrownidea = new MSuperCrownidea();
                                // These defaults are the same for every imported row; only IDs,
                                // pictures, subchains, Status, Pause, Style and the audit reason
                                // come from the file.
                                aMSuperCrownidea.CreateTime = DateTime.Now;
                                aMSuperCrownidea.UpdateTime = DateTime.Now;
                                aMSuperCrownidea.Tag = MelrorixEnum.OnlineType.New;
                                aMSuperCrownidea.LocalState = MelrorixEnum.ErrorCode.LocalCanVisit;
                                aMSuperCrownidea.IsNew = (short)SupercrownideaIsNew.Old;
                                // With 3 or fewer fields the plan, group and ID lookups are
                                // skipped entirely. The row is still built and buffered, with
                                // unset IDs and no Extraideauuid, which its pictures and subchains
                                // then copy.
                                if (itemLenght > 3)
                                {
                                    Int64 aCpcPlanId = MyConvert.ToLong(itemArray[titleIndexArray[0]]);
                                    string aPlaninstance = string.Empty;
                                    // DicPlans maps a plan ID to its local uuid string. An unknown
                                    // plan ID ends this row with continue, which leaves the try
                                    // without logging, counting or buffering anything.
                                    if (DicPlans.TryGetValue(aCpcPlanId, out aPlaninstance))
                                    {
                                        aMSuperCrownidea.CpcPlanId = aCpcPlanId;
                                        aMSuperCrownidea.Planuuid = aPlaninstance;
                                        Int64 aGroupID = MyConvert.ToLong(itemArray[titleIndexArray[1]]);
                                        string aGroupuuid = string.Empty;
                                        // An unknown group ID also drops the row. The group is
                                        // looked up only by its own ID and is not checked against
                                        // the plan just found.
                                        if (DicGroups.TryGetValue(aGroupID, out aGroupuuid))
                                        {
                                            aMSuperCrownidea.GroupId = aGroupID;
                                            aMSuperCrownidea.Groupuuid = aGroupuuid;
                                            aMSuperCrownidea.ExtraideaId = MyConvert.ToLong(itemArray[titleIndexArray[2]]);
                                            // The duplicate check runs before a uuid is generated,
                                            // so a skipped duplicate consumes none. The ID is
                                            // added to the set only after the row is fully built,
                                            // so a row that failed to parse does not block a later
                                            // row with the same ID.
                                            if (SuperCrownideaIdList.Contains(aMSuperCrownidea.ExtraideaId))
                                            {
                                                continue;
                                            }
                                            // Every accepted row gets a fresh local uuid. Each
                                            // picture and subchain built below copies it as
                                            // Extraideauuid, which is their only link back to this
                                            // idea.
                                            aMSuperCrownidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                // Per-row lists are created new each time, so pictures and
                                // subchains from one row never carry into the next.
                                List<MSuperCrownideaSubchain> aMSuperCrownideaSubchainList = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> aMSuperCrownideaPicList = new List<MSuperCrownideaPic>();
                                // Reset for each row; every chained-subchain block below reassigns
                                // it to its own starting rank before use.
                                int sortnumber = 1;
                                // An empty CDN cell produces no picture record at all, so PicList
                                // holds zero to three entries depending on which image cells are
                                // filled.
                                if (itemLenght > 5)
                                {//主图
                                    MSuperCrownideaPic aMSuperCrownideaPic = new MSuperCrownideaPic();
                                    aMSuperCrownideaPic.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                    string value = itemArray[titleIndexArray[4]];
                                    if (value != string.Empty)
                                    {
                                        aMSuperCrownideaPic.PicCdnUrl = value;
                                        // ChangeCdn2Local gives where the downloaded image is
                                        // expected under dir. GetLocalPath builds the account's
                                        // own storage path from the file name taken out of the
                                        // same CDN value.
                                        string localPath = MyPicUtils.ChangeCdn2Local(dir, value);
                                        string name = MyPicUtils.GetNameFromCdnurl(value);
                                        string path = BAccount.GetLocalPath(aDBKey, name);
                                        // The copy runs only when the source exists and the target
                                        // does not. Stored images are never overwritten, and a
                                        // missing source is passed over silently while the record
                                        // still stores the name.
                                        if (File.Exists(localPath) && !File.Exists(path))
                                        {
                                            MyPicUtils.CopyPic(localPath, path);
                                        }
                                        // Each value and its Backup field start equal, with the
                                        // matching Tag set to Normal; the same pattern is used for
                                        // every copied column below.
                                        aMSuperCrownideaPic.Pic = name;
                                        aMSuperCrownideaPic.PicBackup = aMSuperCrownideaPic.Pic;
                                        aMSuperCrownideaPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        // PicUrl comes from the access-URL column in slot 5, kept
                                        // apart from the CDN value in slot 4 that is stored as
                                        // PicCdnUrl.
                                        aMSuperCrownideaPic.PicUrl = itemArray[titleIndexArray[5]];
                                        aMSuperCrownideaPic.PicUrlBackup = aMSuperCrownideaPic.PicUrl;
                                        aMSuperCrownideaPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPic.PicType = (int)SupercrownideaPicPictype.Pic; ;
                                        aMSuperCrownideaPicList.Add(aMSuperCrownideaPic);
                                    }
                                }
                                // Same steps as the main picture, using slots 6 and 7 and PicType
                                // ActivityOne.
                                if (itemLenght > 7)
                                {//活动一
                                    MSuperCrownideaPic aMSuperCrownideaPic = new MSuperCrownideaPic();
                                    aMSuperCrownideaPic.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                    string value = itemArray[titleIndexArray[6]];
                                    if (value != string.Empty)
                                    {
                                        aMSuperCrownideaPic.PicCdnUrl = value;
                                        string localPath = MyPicUtils.ChangeCdn2Local(dir, value);
                                        string name = MyPicUtils.GetNameFromCdnurl(value);
                                        string path = BAccount.GetLocalPath(aDBKey, name);
                                        if (File.Exists(localPath) && !File.Exists(path))
                                        {
                                            MyPicUtils.CopyPic(localPath, path);
                                        }
                                        aMSuperCrownideaPic.Pic = name;
                                        aMSuperCrownideaPic.PicBackup = aMSuperCrownideaPic.Pic;
                                        aMSuperCrownideaPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPic.PicUrl = itemArray[titleIndexArray[7]];
                                        aMSuperCrownideaPic.PicUrlBackup = aMSuperCrownideaPic.PicUrl;
                                        aMSuperCrownideaPic.PicType = (int)SupercrownideaPicPictype.ActivityOne; ;
                                        aMSuperCrownideaPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicList.Add(aMSuperCrownideaPic);
                                    }
                                }
                                // The description record is added whenever the row is long enough,
                                // even when its name and URL cells are empty, always with the
                                // fixed rank ActivityOne.
                                if (itemLenght > 9)
                                {//活动一描述
                                    MSuperCrownideaSubchain aMSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                    aMSuperCrownideaSubchain.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                    aMSuperCrownideaSubchain.Rank = SupercrownideaSubchainRank.ActivityOne;
                                    aMSuperCrownideaSubchain.Name = itemArray[titleIndexArray[8]];
                                    aMSuperCrownideaSubchain.NameBackup = aMSuperCrownideaSubchain.Name;
                                    aMSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchain.Url = itemArray[titleIndexArray[9]];
                                    aMSuperCrownideaSubchain.UrlBackup = aMSuperCrownideaSubchain.Url;
                                    aMSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchainList.Add(aMSuperCrownideaSubchain);
                                }
                                if (itemLenght > 11)
                                {//活动一子链及其url
                                    sortnumber = (int)SupercrownideaSubchainRank.ActivityOneChainOne;
                                    // The split uses the literal "<分隔>" with
                                    // StringSplitOptions.None. An empty cell gives one empty
                                    // element and so one subchain with empty name and URL, and
                                    // adjacent separators also yield empty entries.
                                    string[] chainNames = itemArray[titleIndexArray[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] chainUrls = itemArray[titleIndexArray[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    // chainUrls[j] needs at least as many URLs as names. Fewer
                                    // URLs throw IndexOutOfRangeException, which the catch logs
                                    // before dropping the row, while any extra URLs are ignored.
                                    for (int j = 0; j < chainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain aMSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        aMSuperCrownideaSubchain.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                        // Ranks rise by one from ActivityOneChainOne: names
                                        // "A<分隔>B<分隔>C" get ActivityOneChainOne,
                                        // ActivityOneChainOne+1 and ActivityOneChainOne+2. The
                                        // cast does not check that the result is a defined enum
                                        // member.
                                        aMSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)sortnumber++;
                                        aMSuperCrownideaSubchain.Name = chainNames[j];
                                        aMSuperCrownideaSubchain.NameBackup = aMSuperCrownideaSubchain.Name;
                                        aMSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchain.Url = chainUrls[j];
                                        aMSuperCrownideaSubchain.UrlBackup = aMSuperCrownideaSubchain.Url;
                                        aMSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainList.Add(aMSuperCrownideaSubchain);
                                    }
                                }
                                // Same steps as the main picture, using slots 12 and 13 and
                                // PicType ActivityTwo.
                                if (itemLenght > 13)
                                {//活动二
                                    MSuperCrownideaPic aMSuperCrownideaPic = new MSuperCrownideaPic();
                                    aMSuperCrownideaPic.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                    string value = itemArray[titleIndexArray[12]];
                                    if (value != string.Empty)
                                    {
                                        aMSuperCrownideaPic.PicCdnUrl = value;
                                        string localPath = MyPicUtils.ChangeCdn2Local(dir, value);
                                        string name = MyPicUtils.GetNameFromCdnurl(value);
                                        string path = BAccount.GetLocalPath(aDBKey, name);
                                        if (File.Exists(localPath) && !File.Exists(path))
                                        {
                                            MyPicUtils.CopyPic(localPath, path);
                                        }
                                        aMSuperCrownideaPic.Pic = name;
                                        aMSuperCrownideaPic.PicBackup = aMSuperCrownideaPic.Pic;
                                        aMSuperCrownideaPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPic.PicUrl = itemArray[titleIndexArray[13]];
                                        aMSuperCrownideaPic.PicUrlBackup = aMSuperCrownideaPic.PicUrl;
                                        aMSuperCrownideaPic.PicType = (int)SupercrownideaPicPictype.ActivityTwo; ;
                                        aMSuperCrownideaPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicList.Add(aMSuperCrownideaPic);
                                    }
                                }
                                // Built like the activity-one description, from slots 14 and 15
                                // with the fixed rank ActivityTwo.
                                if (itemLenght > 15)
                                {//活动二描述
                                    MSuperCrownideaSubchain aMSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                    aMSuperCrownideaSubchain.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                    aMSuperCrownideaSubchain.Rank = SupercrownideaSubchainRank.ActivityTwo;
                                    aMSuperCrownideaSubchain.Name = itemArray[titleIndexArray[14]];
                                    aMSuperCrownideaSubchain.NameBackup = aMSuperCrownideaSubchain.Name;
                                    aMSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchain.Url = itemArray[titleIndexArray[15]];
                                    aMSuperCrownideaSubchain.UrlBackup = aMSuperCrownideaSubchain.Url;
                                    aMSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchainList.Add(aMSuperCrownideaSubchain);
                                }
                                if (itemLenght > 17)
                                {//活动二子链及其url
                                    // Numbering restarts at ActivityTwoChainOne, independent of
                                    // how many activity-one chains were added, with the same split
                                    // and URL-count rules.
                                    sortnumber = (int)SupercrownideaSubchainRank.ActivityTwoChainOne;
                                    string[] chainNames = itemArray[titleIndexArray[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] chainUrls = itemArray[titleIndexArray[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int j = 0; j < chainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain aMSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        aMSuperCrownideaSubchain.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                        aMSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)sortnumber++;
                                        aMSuperCrownideaSubchain.Name = chainNames[j];
                                        aMSuperCrownideaSubchain.NameBackup = aMSuperCrownideaSubchain.Name;
                                        aMSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchain.Url = chainUrls[j];
                                        aMSuperCrownideaSubchain.UrlBackup = aMSuperCrownideaSubchain.Url;
                                        aMSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainList.Add(aMSuperCrownideaSubchain);
                                    }
                                }
                                if (itemLenght > 19)
                                {//子链及其url
                                    // General subchains restart at Chain1 and read slots 18 and
                                    // 19, following the same split, count and rank rules as the
                                    // activity chains.
                                    sortnumber = (int)SupercrownideaSubchainRank.Chain1;
                                    string[] chainNames = itemArray[titleIndexArray[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] chainUrls = itemArray[titleIndexArray[19]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int j = 0; j < chainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain aMSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        aMSuperCrownideaSubchain.Extraideauuid = aMSuperCrownidea.Extraideauuid;
                                        aMSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)sortnumber++;
                                        aMSuperCrownideaSubchain.Name = chainNames[j];
                                        aMSuperCrownideaSubchain.NameBackup = aMSuperCrownideaSubchain.Name;
                                        aMSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchain.Url = chainUrls[j];
                                        aMSuperCrownideaSubchain.UrlBackup = aMSuperCrownideaSubchain.Url;
                                        aMSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainList.Add(aMSuperCrownideaSubchain);
                                    }
                                }
                                if (itemLenght > 21)
                                {//审核状态 
                                    // The integer from slot 20 is cast straight to StatusAll with
                                    // no range check. Pause comes from slot 21 and, like the
                                    // pictures, starts equal to its backup with a Normal tag.
                                    aMSuperCrownidea.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(itemArray[titleIndexArray[20]]);
                                    aMSuperCrownidea.Pause = MyConvert.ToBool(itemArray[titleIndexArray[21]]);
                                    aMSuperCrownidea.PauseBackup = aMSuperCrownidea.Pause;
                                    aMSuperCrownidea.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }
                                if (itemLenght > 23)
                                {//style
                                    // Slot 23 holds the style, read only when the row has more
                                    // than 23 fields and cast to SuperCrownideaStyle without a
                                    // range check.
                                    aMSuperCrownidea.Style = (SuperCrownideaStyle)MyConvert.ToInt(itemArray[titleIndexArray[23]]);
                                }
                                if (itemLenght > 24)
                                {//auditReason
                                    // Only ordinary rows keep the text from slot 24; the shadow
                                    // branch never reads it.
                                    aMSuperCrownidea.AuditFailedReason = itemArray[titleIndexArray[24]];
                                }
                                aMSuperCrownidea.SubchainList = aMSuperCrownideaSubchainList;
                                aMSuperCrownidea.PicList = aMSuperCrownideaPicList;
                                aMSuperCrownidea.DeviceType = deviceType;
                                // The returned instance replaces the local one, so the buffered
                                // object is whatever CompleteChainAndPic hands back.
                                aMSuperCrownidea = SuperCrownideaValue.CompleteChainAndPic(aMSuperCrownidea);
                                mSuperCrownideaList.Add(aMSuperCrownidea);
                                // The ID is recorded only once the row is buffered, and from then
                                // on any later row with this ExtraideaId is skipped.
                                SuperCrownideaIdList.Add(aMSuperCrownidea.ExtraideaId);
                                #endregion extraidea
                                // The counter rises for every buffered ordinary row, and a flush
                                // runs when it reaches a multiple of batchCount. If batchCount is
                                // 0, % throws DivideByZeroException while inserting is still
                                // false, so the catch logs it as a parse error after the row was
                                // already buffered.
                                if (++SuperCrownideaNumber % batchCount == 0)
                                {
                                    inserting = true;
                                    // The buffer itself is handed to Insert, so it is cleared only
                                    // after Insert and the callback have returned.
                                    BSuperCrownidea.Insert(aDBKey, mSuperCrownideaList, null);
                                    myInsertAsyncResult.State = MyAsyncCallbackModel.StateType.PartSuccess;
                                    myInsertAsyncResult.CurrentNumber = SuperCrownideaNumber;
                                    // Batch flushes report through
                                    // InsertAsyncCallbackSuperCrownidea, while the two end-of-file
                                    // reports below use InsertAsyncCallbackMobileSuperCrownidea.
                                    InsertAsyncCallbackSuperCrownidea(new MyAsyncResult(myInsertAsyncResult));
                                    mSuperCrownideaList.Clear();
                                    // After every flush, progress is reported with the cumulative
                                    // ordinary count under doing30_1.
                                    AsyncDownCallbackMethod(null, EnumState.MiddleState, EnumProgressType.doing30_1, SuperCrownideaNumber);
                                }
                            }
                            else
                            {
                                #region extraideaShadow
                                MSuperCrownidea aMSuperCrownideaShadow = new MSuperCrownidea();
                                aMSuperCrownideaShadow.CreateTime = DateTime.Now;
                                aMSuperCrownideaShadow.UpdateTime = DateTime.Now;
                                aMSuperCrownideaShadow.Tag = MelrorixEnum.OnlineType.New;
                                aMSuperCrownideaShadow.LocalState = MelrorixEnum.ErrorCode.LocalCanVisit;
                                aMSuperCrownideaShadow.IsNew = (short)SupercrownideaIsNew.Old;
                                // The only default that differs from the ordinary branch; it marks
                                // the record as shadow for the insert.
                                aMSuperCrownideaShadow.IsShadow = (short)EIsShadow.Yes;
                                if (itemLenght > 3)
                                {
                                    Int64 aCpcPlanId = MyConvert.ToLong(itemArray[titleIndexArray[0]]);
                                    string aPlaninstance = string.Empty;
                                    if (DicPlans.TryGetValue(aCpcPlanId, out aPlaninstance))
                                    {
                                        aMSuperCrownideaShadow.CpcPlanId = aCpcPlanId;
                                        aMSuperCrownideaShadow.Planuuid = aPlaninstance;
                                        Int64 aGroupID = MyConvert.ToLong(itemArray[titleIndexArray[1]]);
                                        string aGroupuuid = string.Empty;
                                        if (DicGroups.TryGetValue(aGroupID, out aGroupuuid))
                                        {
                                            aMSuperCrownideaShadow.GroupId = aGroupID;
                                            aMSuperCrownideaShadow.Groupuuid = aGroupuuid;
                                            aMSuperCrownideaShadow.ExtraideaId = MyConvert.ToLong(itemArray[titleIndexArray[2]]);
                                            // Shadow duplicates are checked only against earlier
                                            // shadow rows, using the separate set, so an ordinary
                                            // row with the same ID does not block it.
                                            if (SuperCrownideaShadowIdList.Contains(aMSuperCrownideaShadow.ExtraideaId))
                                            {
                                                continue;
                                            }
                                            aMSuperCrownideaShadow.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                List<MSuperCrownideaSubchain> aMSuperCrownideaSubchainShadowList = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> aMSuperCrownideaPicShadowList = new List<MSuperCrownideaPic>();
                                int sortnumber = 1;
                                // Picture, description and chain handling for shadow rows repeats
                                // the ordinary branch slot for slot, including the image copy and
                                // the URL-count rule.
                                if (itemLenght > 5)
                                {//主图
                                    MSuperCrownideaPic aMSuperCrownideaPicShadow = new MSuperCrownideaPic();
                                    aMSuperCrownideaPicShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                    string value = itemArray[titleIndexArray[4]];
                                    if (value != string.Empty)
                                    {
                                        aMSuperCrownideaPicShadow.PicCdnUrl = value;
                                        string localPath = MyPicUtils.ChangeCdn2Local(dir, value);
                                        string name = MyPicUtils.GetNameFromCdnurl(value);
                                        string path = BAccount.GetLocalPath(aDBKey, name);
                                        if (File.Exists(localPath) && !File.Exists(path))
                                        {
                                            MyPicUtils.CopyPic(localPath, path);
                                        }
                                        aMSuperCrownideaPicShadow.Pic = name;
                                        aMSuperCrownideaPicShadow.PicBackup = aMSuperCrownideaPicShadow.Pic;
                                        aMSuperCrownideaPicShadow.PicTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicShadow.PicUrl = itemArray[titleIndexArray[5]];
                                        aMSuperCrownideaPicShadow.PicUrlBackup = aMSuperCrownideaPicShadow.PicUrl;
                                        aMSuperCrownideaPicShadow.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicShadow.PicType = (int)SupercrownideaPicPictype.Pic; ;
                                        aMSuperCrownideaPicShadowList.Add(aMSuperCrownideaPicShadow);
                                    }
                                }
                                if (itemLenght > 7)
                                {//活动一
                                    MSuperCrownideaPic aMSuperCrownideaPicShadow = new MSuperCrownideaPic();
                                    aMSuperCrownideaPicShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                    string value = itemArray[titleIndexArray[6]];
                                    if (value != string.Empty)
                                    {
                                        aMSuperCrownideaPicShadow.PicCdnUrl = value;
                                        string localPath = MyPicUtils.ChangeCdn2Local(dir, value);
                                        string name = MyPicUtils.GetNameFromCdnurl(value);
                                        string path = BAccount.GetLocalPath(aDBKey, name);
                                        if (File.Exists(localPath) && !File.Exists(path))
                                        {
                                            MyPicUtils.CopyPic(localPath, path);
                                        }
                                        aMSuperCrownideaPicShadow.Pic = name;
                                        aMSuperCrownideaPicShadow.PicBackup = aMSuperCrownideaPicShadow.Pic;
                                        aMSuperCrownideaPicShadow.PicTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicShadow.PicUrl = itemArray[titleIndexArray[7]];
                                        aMSuperCrownideaPicShadow.PicUrlBackup = aMSuperCrownideaPicShadow.PicUrl;
                                        aMSuperCrownideaPicShadow.PicType = (int)SupercrownideaPicPictype.ActivityOne; ;
                                        aMSuperCrownideaPicShadow.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicShadowList.Add(aMSuperCrownideaPicShadow);
                                    }
                                }
                                if (itemLenght > 9)
                                {//活动一描述
                                    MSuperCrownideaSubchain aMSuperCrownideaSubchainShadow = new MSuperCrownideaSubchain();
                                    aMSuperCrownideaSubchainShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                    aMSuperCrownideaSubchainShadow.Rank = SupercrownideaSubchainRank.ActivityOne;
                                    aMSuperCrownideaSubchainShadow.Name = itemArray[titleIndexArray[8]];
                                    aMSuperCrownideaSubchainShadow.NameBackup = aMSuperCrownideaSubchainShadow.Name;
                                    aMSuperCrownideaSubchainShadow.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchainShadow.Url = itemArray[titleIndexArray[9]];
                                    aMSuperCrownideaSubchainShadow.UrlBackup = aMSuperCrownideaSubchainShadow.Url;
                                    aMSuperCrownideaSubchainShadow.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchainShadowList.Add(aMSuperCrownideaSubchainShadow);
                                }
                                if (itemLenght > 11)
                                {//活动一子链及其url
                                    sortnumber = (int)SupercrownideaSubchainRank.ActivityOneChainOne;
                                    string[] chainNames = itemArray[titleIndexArray[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] chainUrls = itemArray[titleIndexArray[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int j = 0; j < chainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain aMSuperCrownideaSubchainShadow = new MSuperCrownideaSubchain();
                                        aMSuperCrownideaSubchainShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                        aMSuperCrownideaSubchainShadow.Rank = (SupercrownideaSubchainRank)sortnumber++;
                                        aMSuperCrownideaSubchainShadow.Name = chainNames[j];
                                        aMSuperCrownideaSubchainShadow.NameBackup = aMSuperCrownideaSubchainShadow.Name;
                                        aMSuperCrownideaSubchainShadow.NameTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainShadow.Url = chainUrls[j];
                                        aMSuperCrownideaSubchainShadow.UrlBackup = aMSuperCrownideaSubchainShadow.Url;
                                        aMSuperCrownideaSubchainShadow.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainShadowList.Add(aMSuperCrownideaSubchainShadow);
                                    }
                                }
                                if (itemLenght > 13)
                                {//活动二
                                    MSuperCrownideaPic aMSuperCrownideaPicShadow = new MSuperCrownideaPic();
                                    aMSuperCrownideaPicShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                    string value = itemArray[titleIndexArray[12]];
                                    if (value != string.Empty)
                                    {
                                        aMSuperCrownideaPicShadow.PicCdnUrl = value;
                                        string localPath = MyPicUtils.ChangeCdn2Local(dir, value);
                                        string name = MyPicUtils.GetNameFromCdnurl(value);
                                        string path = BAccount.GetLocalPath(aDBKey, name);
                                        if (File.Exists(localPath) && !File.Exists(path))
                                        {
                                            MyPicUtils.CopyPic(localPath, path);
                                        }
                                        aMSuperCrownideaPicShadow.Pic = name;
                                        aMSuperCrownideaPicShadow.PicBackup = aMSuperCrownideaPicShadow.Pic;
                                        aMSuperCrownideaPicShadow.PicTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicShadow.PicUrl = itemArray[titleIndexArray[13]];
                                        aMSuperCrownideaPicShadow.PicUrlBackup = aMSuperCrownideaPicShadow.PicUrl;
                                        aMSuperCrownideaPicShadow.PicType = (int)SupercrownideaPicPictype.ActivityTwo; ;
                                        aMSuperCrownideaPicShadow.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaPicShadowList.Add(aMSuperCrownideaPicShadow);
                                    }
                                }
                                if (itemLenght > 15)
                                {//活动二描述
                                    MSuperCrownideaSubchain aMSuperCrownideaSubchainShadow = new MSuperCrownideaSubchain();
                                    aMSuperCrownideaSubchainShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                    aMSuperCrownideaSubchainShadow.Rank = SupercrownideaSubchainRank.ActivityTwo;
                                    aMSuperCrownideaSubchainShadow.Name = itemArray[titleIndexArray[14]];
                                    aMSuperCrownideaSubchainShadow.NameBackup = aMSuperCrownideaSubchainShadow.Name;
                                    aMSuperCrownideaSubchainShadow.NameTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchainShadow.Url = itemArray[titleIndexArray[15]];
                                    aMSuperCrownideaSubchainShadow.UrlBackup = aMSuperCrownideaSubchainShadow.Url;
                                    aMSuperCrownideaSubchainShadow.UrlTag = MelrorixEnum.ColumnState.Normal;
                                    aMSuperCrownideaSubchainShadowList.Add(aMSuperCrownideaSubchainShadow);
                                }
                                if (itemLenght > 17)
                                {//活动二子链及其url
                                    sortnumber = (int)SupercrownideaSubchainRank.ActivityTwoChainOne;
                                    string[] chainNames = itemArray[titleIndexArray[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] chainUrls = itemArray[titleIndexArray[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int j = 0; j < chainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain aMSuperCrownideaSubchainShadow = new MSuperCrownideaSubchain();
                                        aMSuperCrownideaSubchainShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                        aMSuperCrownideaSubchainShadow.Rank = (SupercrownideaSubchainRank)sortnumber++;
                                        aMSuperCrownideaSubchainShadow.Name = chainNames[j];
                                        aMSuperCrownideaSubchainShadow.NameBackup = aMSuperCrownideaSubchainShadow.Name;
                                        aMSuperCrownideaSubchainShadow.NameTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainShadow.Url = chainUrls[j];
                                        aMSuperCrownideaSubchainShadow.UrlBackup = aMSuperCrownideaSubchainShadow.Url;
                                        aMSuperCrownideaSubchainShadow.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainShadowList.Add(aMSuperCrownideaSubchainShadow);
                                    }
                                }
                                if (itemLenght > 19)
                                {//子链及其url
                                    // Shadow general subchains also restart at Chain1, so ranks
                                    // match between a shadow row and an ordinary row with the same
                                    // cells.
                                    sortnumber = (int)SupercrownideaSubchainRank.Chain1;
                                    string[] chainNames = itemArray[titleIndexArray[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] chainUrls = itemArray[titleIndexArray[19]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int j = 0; j < chainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain aMSuperCrownideaSubchainShadow = new MSuperCrownideaSubchain();
                                        aMSuperCrownideaSubchainShadow.Extraideauuid = aMSuperCrownideaShadow.Extraideauuid;
                                        aMSuperCrownideaSubchainShadow.Rank = (SupercrownideaSubchainRank)sortnumber++;
                                        aMSuperCrownideaSubchainShadow.Name = chainNames[j];
                                        aMSuperCrownideaSubchainShadow.NameBackup = aMSuperCrownideaSubchainShadow.Name;
                                        aMSuperCrownideaSubchainShadow.NameTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainShadow.Url = chainUrls[j];
                                        aMSuperCrownideaSubchainShadow.UrlBackup = aMSuperCrownideaSubchainShadow.Url;
                                        aMSuperCrownideaSubchainShadow.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        aMSuperCrownideaSubchainShadowList.Add(aMSuperCrownideaSubchainShadow);
                                    }
                                }
                                // Status and Pause are read from slots 20 and 21 exactly as for
                                // ordinary rows.
                                if (itemLenght > 21)
                                {//审核状态 
                                    aMSuperCrownideaShadow.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(itemArray[titleIndexArray[20]]);
                                    aMSuperCrownideaShadow.Pause = MyConvert.ToBool(itemArray[titleIndexArray[21]]);
                                    aMSuperCrownideaShadow.PauseBackup = aMSuperCrownideaShadow.Pause;
                                    aMSuperCrownideaShadow.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }
                                if (itemLenght > 23)
                                {//style 
                                    // Shadow rows take the style from slot 23 but leave
                                    // AuditFailedReason unset.
                                    aMSuperCrownideaShadow.Style = (SuperCrownideaStyle)MyConvert.ToInt(itemArray[titleIndexArray[23]]);
                                }
                                aMSuperCrownideaShadow.SubchainList = aMSuperCrownideaSubchainShadowList;
                                aMSuperCrownideaShadow.PicList = aMSuperCrownideaPicShadowList;
                                aMSuperCrownideaShadow.DeviceType = deviceType;
                                aMSuperCrownideaShadow = SuperCrownideaValue.CompleteChainAndPic(aMSuperCrownideaShadow);
                                mSuperCrownideaShadowList.Add(aMSuperCrownideaShadow);
                                // The shadow ID is recorded only after the entity is buffered,
                                // mirroring the ordinary rule.
                                SuperCrownideaShadowIdList.Add(aMSuperCrownideaShadow.ExtraideaId);
                                #endregion extraideaShadow
                                // Shadow flushes only insert and clear. They send no insert
                                // callback and no progress report, and the shadow count stays out
                                // of every CurrentNumber.
                                if (++SuperCrownideaShadowNumber % batchCount == 0)
                                {
                                    inserting = true;
                                    BSuperCrownidea.Insert(aDBKey, mSuperCrownideaShadowList, null);
                                    mSuperCrownideaShadowList.Clear();
                                }
                            }
                            #endregion value
                        }
                        catch (Exception exception)
                        {
                            // A failure during a batch Insert or its callbacks stops the whole
                            // import, and throw; keeps the original stack trace.
                            if (inserting) throw;
                            // Parse failures are logged and the loop moves on to the next line. A
                            // row that failed before being buffered is discarded and does not
                            // count toward any batch.
                            MyLog.Bll.Print.Error("Parse Extraidea Errors: ", exception);
                        }
                    }
                }
                //剩余的batchCount插入数据库
                AsyncDownCallbackMethod(null, EnumState.MiddleState, EnumProgressType.doing30_1, SuperCrownideaNumber);
                // Leftover ordinary rows are inserted unconditionally, even when the buffer is
                // empty because the last row landed exactly on a batch boundary.
                BSuperCrownidea.Insert(aDBKey, mSuperCrownideaList, null);
                myInsertAsyncResult.State = MyAsyncCallbackModel.StateType.PartSuccess;
                myInsertAsyncResult.CurrentNumber = SuperCrownideaNumber;
                // The leftover ordinary insert is reported as PartSuccess; Success is reported
                // only after the shadow buffer is also written.
                InsertAsyncCallbackMobileSuperCrownidea(new MyAsyncResult(myInsertAsyncResult));
                mSuperCrownideaList.Clear();
                // Leftover shadow rows are written after the ordinary rows, so in each file shadow
                // entries reach the database after their ordinary counterparts' final batch.
                BSuperCrownidea.Insert(aDBKey, mSuperCrownideaShadowList, null);
                myInsertAsyncResult.State = MyAsyncCallbackModel.StateType.Success;
                // The Success report also carries the cumulative ordinary count; shadow rows are
                // never included in CurrentNumber.
                myInsertAsyncResult.CurrentNumber = SuperCrownideaNumber;
                InsertAsyncCallbackMobileSuperCrownidea(new MyAsyncResult(myInsertAsyncResult));
                mSuperCrownideaShadowList.Clear();
                // Buffers, the ordinary ID set and the header map are cleared and released once
                // all inserts have returned.
                mSuperCrownideaShadowList = null;
                mSuperCrownideaList.Clear();
                mSuperCrownideaList = null;
                SuperCrownideaIdList.Clear();
                SuperCrownideaIdList = null;
                titleIndexArray = null;
                itemArray = null;
            }
            // Slot 0 includes the starting lastSuperCrownideaCount, so passing it back for the
            // next file continues the batch numbering. Slot 1 counts only this file's shadow rows.
            returnArray[0] = SuperCrownideaNumber;
            returnArray[1] = SuperCrownideaShadowNumber;
            return returnArray;
        }
    }
}
