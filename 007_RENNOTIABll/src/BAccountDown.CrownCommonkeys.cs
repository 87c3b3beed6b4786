/*
 * Reads a downloaded CSV export line by line and turns each data row into an MCrownCommonKey,
 * together with its picture row and its subchain rows, linked to local plan and group uuids. The
 * first non-empty line is the header, which maps column names to positions. Each later row goes
 * into one of two pending lists, formal or shadow, depending on its shadow-flag column. Both lists
 * are written through BCrownCommonKey.Insert every batchCount rows, and whatever is left is
 * written after the file ends. Only the formal path reports progress, through
 * InsertAsyncCallbackPcCommonKey and AsyncDownCallbackMethod. The method returns the running
 * formal count and this call's shadow count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RENNOTIA.API.Melrorix;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 账户下载类
    /// </summary>
    public partial class BAccountDown
    {
        #region 解析皇冠通用词

        /// <summary>
        /// 解析皇冠通用词 
        /// </summary> 
        private int[] GetCrownCommonkeys(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans,
          Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastCrownCommonkeyCount)
        {
            // Folder that holds the CSV file. It is combined later with each picture's CDN url to
            // find the picture file that came with the download. aPath must contain a backslash,
            // because otherwise LastIndexOf returns -1 and Substring(0, -1) throws before the file
            // is even opened.
            string aFolder = aPath.Substring(0, aPath.LastIndexOf("\\"));
            
            // The formal counter starts from lastCrownCommonkeyCount rather than 0, so batch
            // boundaries and reported progress carry on from earlier calls. Example: with
            // lastCrownCommonkeyCount 95 and batchCount 10, the first flush happens at this file's
            // 5th accepted formal row, when the counter reaches 100.
            int totalCount = lastCrownCommonkeyCount;
            // Shadow rows are counted from 0 on every call. Their batch boundaries do not depend
            // on the formal counter.
            int shadowCount = 0;
            //分表
            int[] resultCount = new int[2];
            // All parsing, batching and final flushing happen inside this block, so the file stays
            // open until the last insert and the last callback have run.
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                // ReadCSV turns one line returned by ReadLine into an array of cells. Each
                // physical line is parsed on its own.
                ReadCSV aReadCSV = new ReadCSV();
                CrownCommonkeyAndShadowsStruct aCrownCommonkeyAndShadowsStruct = new CrownCommonkeyAndShadowsStruct();
                aCrownCommonkeyAndShadowsStruct.extraideas = new List<MCrownCommonKey>();
                aCrownCommonkeyAndShadowsStruct.shadows = new List<MCrownCommonKey>();

                // Maps each accepted formal row's server ExtraideaId to the local uuid generated
                // for it. Shadow rows are never added here.
                Dictionary<long, string> DicExtraideaAndExtraideaUUID = new Dictionary<long, string>();
                // Formal rows waiting to be written. The list is emptied after each batch insert
                // and again after the final flush.
                List<MCrownCommonKey> aList = new List<MCrownCommonKey>();
                // Shadow rows waiting to be written. This list is flushed separately from the
                // formal one.
                List<MCrownCommonKey> aShadowList = new List<MCrownCommonKey>();
                // ExtraideaIds already accepted as formal rows. A later formal row with the same
                // id is skipped, so the first occurrence in the file wins.
                HashSet<long> HashSetExtraideaIds = new HashSet<long>();
                // The same duplicate guard, for shadow rows only. Because the two sets are
                // separate, one server id can be stored once as formal and once as shadow.
                HashSet<long> HashSetExtraideaIds2 = new HashSet<long>();

                // A single progress object is reused for every UI report. Only State and
                // CurrentNumber are changed before each call.
                InsertAsyncCallbackEventResult InsertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();

                // The first non-empty parsed line is treated as the header whatever it contains.
                // After that, every line is treated as data.
                bool IsFirstLine = true;
                // Column position for each field, in the order of the header cases below: 0 plan
                // id, 1 group id, 2 key id, 4 picture, 5 picture url, 6–9 line names, 10–17
                // subchain text/url pairs, 18 status, 19 pause, 20 shadow flag, 21 audit reason. A
                // header that is not found leaves its slot at 0, so that field reads the first
                // column.
                int[] indexs = new int[22];
                string line = string.Empty;
                string[] a;

                // ReadLine returns null at end of file, which ends the loop. Each iteration
                // handles one line, either the header or one data row.
                while ((line = sr.ReadLine()) != null)
                {
                    //解析每行数据
                    a = aReadCSV.GetReadLine(line);
                    // Empty results are skipped and do not use up the header slot. A blank first
                    // line therefore does not stop the next line from being read as the header.
                    if (a == null || a.Length == 0)
                    {
                        continue;
                    }


                    //如果是第一行 确定各字段的索引
                    if (IsFirstLine)
                    {
                        #region 第一行
                        // Header names are mapped only when deviceType is PC. For any other
                        // deviceType the header row is still consumed, but every index stays 0.
                        if (deviceType == (int)DeviceType.PC)
                        {
                            // Each header cell must match one of these names exactly. If a name
                            // appears twice, the later position overwrites the earlier one, and
                            // unknown columns are ignored.
                            for (int j = 0; j < a.Length; j++)
                            {
                                switch (a[j])
                                {
                                    case "推广计划ID": ;
                                        indexs[0] = j;
                                        break;
                                    case "推广组ID":
                                        indexs[1] = j;
                                        break;
                                    case "皇冠通用词ID":
                                        indexs[2] = j;
                                        break;
                                    case "皇冠通用词加密ID":
                                        indexs[3] = j;
                                        break;
                                    case "图片":
                                        indexs[4] = j;
                                        break;
                                    case "图片访问URL":
                                        indexs[5] = j;
                                        break;
                                    case "列表第一行名称":
                                        indexs[6] = j;
                                        break;
                                    case "列表第二行名称":
                                        indexs[7] = j;
                                        break;
                                    case "列表第三行名称":
                                        indexs[8] = j;
                                        break;
                                    case "列表第四行名称":
                                        indexs[9] = j;
                                        break;
                                    case "列表第一行子链文字":
                                        indexs[10] = j;
                                        break;
                                    case "列表第一行子链URL":
                                        indexs[11] = j;
                                        break;
                                    case "列表第二行子链文字":
                                        indexs[12] = j;
                                        break;
                                    case "列表第二行子链URL":
                                        indexs[13] = j;
                                        break;
                                    case "列表第三行子链文字":
                                        indexs[14] = j;
                                        break;
                                    case "列表第三行子链URL":
                                        indexs[15] = j;
                                        break;
                                    case "列表第四行子链文字":
                                        indexs[16] = j;
                                        break;
                                    case "列表第四行子链URL":
                                        indexs[17] = j;
                                        break;
                                    case "皇冠通用词状态":
                                        indexs[18] = j;
                                        break;
                                    case "取消暂停/暂停":
                                        indexs[19] = j;
                                        break;
                                    case "是否为修改未生效物料":
                                        indexs[20] = j;
                                        break;
                                    case "审核不通过原因":
                                        indexs[21] = j;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            
                        }

                        // Set once the header line has been handled, whatever the device type, so
                        // every later non-empty line goes down the data path.
                        IsFirstLine = false;

                        #endregion
                    }
                    else
                    {
                        // An exception while building a row, such as a short cell array, a bad
                        // index or a duplicate dictionary key, is caught below and logged. Reading
                        // then resumes with the next line, and the failed row is not retried.
                        try
                        {
                            // The sections below are gated on how many cells this row has, not on
                            // where the header put each column. A field is read only when the row
                            // has more cells than the gate value, and the gates rise in step with
                            // the index order listed above.
                            int columnCount = a.Length;

                            #region 获取数据

                            // The shadow flag is read only when the row has at least 21 cells.
                            // Shorter rows are always handled as formal rows.
                            bool isShadow = false;
                            if (columnCount > 20)
                            {
                                isShadow = MyConvert.ToBool(a[indexs[20]]);
                            }

                            // Both objects are created for every row, but only the one chosen by
                            // isShadow is filled and queued. The other is discarded.
                            MCrownCommonKey aMCrownCommonKey = new MCrownCommonKey();
                            MCrownCommonKey aShadowCrownCommonKey = new MCrownCommonKey();

                            if (!isShadow)//正式皇冠通用词
                            {
                                #region

                                // Timestamps come from the local clock at parse time, not from the
                                // file. LocalCreated, NoError and IsNew 0 mark the key as a local
                                // record with no pending error.
                                aMCrownCommonKey.CreateTime = System.DateTime.Now;
                                aMCrownCommonKey.UpdateTime = System.DateTime.Now;
                                aMCrownCommonKey.Tag = OnlineType.LocalCreated;
                                aMCrownCommonKey.LocalState = ErrorCode.NoError;
                                aMCrownCommonKey.IsNew = 0;
                                aShadowCrownCommonKey.IsShadow = false;

                                // The identity fields need at least 4 cells. With fewer, plan,
                                // group, id and uuid keep their default values, and the row is
                                // still built and queued.
                                if (columnCount > 3)
                                {
                                    long aCpcPlanId = MyConvert.ToLong(a[indexs[0]]);
                                    string aPlanuuid = string.Empty;
                                    // A row whose plan id has no local uuid in DicPlans is
                                    // dropped. Here, continue jumps straight to the next line
                                    // without logging anything.
                                    if (!DicPlans.TryGetValue(aCpcPlanId, out aPlanuuid))
                                    {
                                        continue;
                                    }
                                    
                                    aMCrownCommonKey.CpcPlanId = aCpcPlanId;
                                    aMCrownCommonKey.Planuuid = aPlanuuid;


                                    long aGroupId = MyConvert.ToLong(a[indexs[1]]);
                                    string aGroupuuid = string.Empty;
                                    // In the same way, the group must be known in DicGroups. Rows
                                    // for groups missing from the dictionary are skipped silently.
                                    if (!DicGroups.TryGetValue(aGroupId, out aGroupuuid))
                                    {
                                        continue;
                                    }
                                    
                                    aMCrownCommonKey.GroupId = aGroupId;
                                    aMCrownCommonKey.Groupuuid = aGroupuuid;


                                    aMCrownCommonKey.ExtraideaId = MyConvert.ToLong(a[indexs[2]]);
                                    // Duplicate formal ids are rejected before a uuid is
                                    // generated, so no uuid is spent on a row that will be
                                    // skipped.
                                    if (HashSetExtraideaIds.Contains(aMCrownCommonKey.ExtraideaId))
                                    {
                                        continue;
                                    }

                                    // Each accepted row gets a newly generated local uuid. The
                                    // picture and subchain rows built below copy it as their link
                                    // to this key.
                                    aMCrownCommonKey.Extraideauuid = BCrownCommonKey.NewUUID(aDBKey);
                                }

                                List<MCrownCommonKeySubchain> aMCrownCommonKeySubchains = new List<MCrownCommonKeySubchain>();
                                List<MCrownCommonKeyPic> aMCrownCommonKeyPics = new List<MCrownCommonKeyPic>();

                                // org holds the rank enum value to assign next. It starts at the
                                // first-line text rank and is advanced by the four line-name
                                // blocks below.
                                int org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank1FirstLineText;
                                // At most one picture is stored per key, and only when the row has
                                // at least 6 cells and the picture cell is not empty.
                                if (columnCount > 5)
                                {
                                    #region 图片
                                    MCrownCommonKeyPic aMCrownCommonKeyPic = new MCrownCommonKeyPic
                                    {
                                        Extraideauuid = aMCrownCommonKey.Extraideauuid,
                                    };

                                    string cdnurl = a[indexs[4]];

                                    if (cdnurl != string.Empty)
                                    {
                                        #region 图片拷贝

                                        aMCrownCommonKeyPic.PicCdnUrl = cdnurl;

                                        // The picture that came with the download is located under
                                        // aFolder using the CDN url. Its target is the account's
                                        // local picture location, under a file name taken from the
                                        // url.
                                        string bigpicpath = MyPicUtils.ChangeCdn2Local(aFolder, cdnurl);
                                        string picname = MyPicUtils.GetNameFromCdnurl(cdnurl);
                                        string picpath = BAccount.GetLocalPath(aDBKey, picname);
                                        // The copy happens only when the source exists and the
                                        // target does not, so an existing local picture is kept as
                                        // it is and a missing source is skipped silently. The
                                        // picture name is recorded either way.
                                        if (File.Exists(bigpicpath) && !File.Exists(picpath))
                                        {
                                            MyPicUtils.CopyPic(bigpicpath, picpath);
                                        }

                                        //拷贝图片到本地
                                        aMCrownCommonKeyPic.Pic = picname;
                                        // Each value is stored with an identical Backup copy and a
                                        // Sync tag, marking the column as matching the downloaded
                                        // state. Names, urls and pause below follow the same
                                        // pattern.
                                        aMCrownCommonKeyPic.PicBackup = aMCrownCommonKeyPic.Pic;
                                        aMCrownCommonKeyPic.PicTag = ColumnState.Sync;
                                        aMCrownCommonKeyPic.PicUrl = a[indexs[5]];
                                        aMCrownCommonKeyPic.PicUrlBackup = aMCrownCommonKeyPic.PicUrl;
                                        aMCrownCommonKeyPic.PicUrlTag = ColumnState.Sync;

                                        #endregion

                                        aMCrownCommonKeyPics.Add(aMCrownCommonKeyPic);
                                    }
                                    #endregion
                                }

                                // Each of the four list-line names becomes a subchain row with an
                                // empty url. The first line adds 27 to org and each following line
                                // adds 9. If the start rank has value n, the lines get n+27, n+36,
                                // n+45 and n+54.
                                if (columnCount > 6)
                                {
                                    #region 皇冠通用词-第1行

                                    string aName = a[indexs[6]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aMCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 27),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };

                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                // Second line: org moves on by another 9. Because the cell gates
                                // rise (>6, >7, >8, >9), this block only runs after the first-line
                                // block has already advanced org.
                                if (columnCount > 7)
                                {
                                    #region 皇冠通用词-第2行

                                    string aName = a[indexs[7]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aMCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 9),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };

                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                // Third line, ranked 9 above the second. Its rank depends on both
                                // earlier increments having run.
                                if (columnCount > 8)
                                {

                                    #region 皇冠通用词-第3行

                                    string aName = a[indexs[8]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aMCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 9),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };


                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                // Fourth line, ranked 9 above the third. A row with more than 9
                                // cells has passed all the lower gates, so the rank is always n+54
                                // here.
                                if (columnCount > 9)
                                {
                                    #region 皇冠通用词-第4行

                                    string aName = a[indexs[9]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aMCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 9),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };


                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                // From here on, org is set to a fixed starting rank for each
                                // subchain line instead of continuing from the name ranks.
                                // Example: a names cell "a<分隔>b" gives two items, ranked at the
                                // Rank29 value and that value plus 1.
                                if (columnCount > 11)
                                {
                                    #region 皇冠通用词-第1行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank29FirstLineSubChainText;
                                    // StringSplitOptions.None keeps empty pieces. An empty cell
                                    // still produces one subchain with an empty name, and "a<分隔>"
                                    // produces two subchains.
                                    string[] names = a[indexs[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    // The loop is driven by names. The urls array must have at
                                    // least as many pieces, or urls[i] throws and the catch below
                                    // drops the whole row; extra url pieces are ignored.
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aMCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }

                                    #endregion
                                }

                                // Second-line subchains restart at the Rank38 value. A third name
                                // on this line would get that value plus 2.
                                if (columnCount > 13)
                                {
                                    #region 皇冠通用词-第2行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank38SecondLineSubChainText;
                                    string[] names = a[indexs[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aMCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }
                                    #endregion
                                }

                                // Third-line subchains restart at the Rank47 value, using the same
                                // split and pairing rules.
                                if (columnCount > 15)
                                {
                                    #region 皇冠通用词-第3行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank47ThirdLineSubChainText;
                                    string[] names = a[indexs[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aMCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }

                                    #endregion
                                }

                                // Fourth-line subchains restart at the Rank56 value, using the
                                // same split and pairing rules.
                                if (columnCount > 17)
                                {
                                    #region 皇冠通用词-第4行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank56FourthLineSubChainText;
                                    string[] names = a[indexs[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aMCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }
                                    #endregion
                                }

                                // Status and pause need at least 20 cells. Status is a plain int
                                // cast to StatusAll, so a number with no matching enum member is
                                // kept unchanged.
                                if (columnCount > 19)
                                {
                                    #region 状态
                                    aMCrownCommonKey.Status = (StatusAll)MyConvert.ToInt(a[indexs[18]]);

                                    aMCrownCommonKey.Pause = MyConvert.ToBool(a[indexs[19]]);
                                    aMCrownCommonKey.PauseBackup = aMCrownCommonKey.Pause;
                                    aMCrownCommonKey.PauseTag = ColumnState.Sync;

                                    #endregion
                                }

                                // The audit failure reason is stored only for formal rows. The
                                // shadow branch never reads index 21.
                                if (columnCount > 21)
                                {
                                    #region 审核不通过原因

                                    aMCrownCommonKey.AuditFailedReason = a[indexs[21]];


                                    #endregion
                                }

                                // The lists are attached after every section has run, so they hold
                                // whatever the cell gates allowed, which may be nothing.
                                aMCrownCommonKey.SubchainList = aMCrownCommonKeySubchains;
                                aMCrownCommonKey.PicList = aMCrownCommonKeyPics;
                                aMCrownCommonKey.DeviceType = deviceType;

                                // The returned object replaces the local one, so the dictionary,
                                // the pending list and the insert all use what CompleteChainAndPic
                                // returns.
                                aMCrownCommonKey = CrownCommonKeyValue.CompleteChainAndPic(aMCrownCommonKey);//下载的都是自包含图片和链条 所以此处不用完整性检查

                                // Dictionary.Add throws on a repeated key. That can happen when
                                // two rows are too short for the duplicate check and both keep
                                // ExtraideaId 0; the catch then logs and drops the second row.
                                DicExtraideaAndExtraideaUUID.Add(aMCrownCommonKey.ExtraideaId, aMCrownCommonKey.Extraideauuid);

                                aList.Add(aMCrownCommonKey);

                                // The id is marked as seen only after the row has been queued, so
                                // a row skipped earlier for an unknown plan or group does not
                                // block a later row with the same id.
                                HashSetExtraideaIds.Add(aMCrownCommonKey.ExtraideaId);

                                //批量插入
                                if ((totalCount += 1) % batchCount == 0)
                                {
                                    // The batch is written first, then progress is reported, and
                                    // only then is the list emptied for the next batch.
                                    BCrownCommonKey.Insert(aDBKey, aList, null);

                                    //回调到界面提示该进度
                                    InsertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.ing;
                                    // CurrentNumber carries the running total, including rows
                                    // counted by earlier calls, not just the rows from this file.
                                    InsertAsyncCallbackEventResult.CurrentNumber = totalCount;

                                    InsertAsyncCallbackPcCommonKey(new RENNOTIA.Model.Common.MyAsyncResult(InsertAsyncCallbackEventResult));

                                    aList.Clear();

                                    // A second, general download-progress callback follows, with
                                    // the same total.
                                    AsyncDownCallbackMethod(null, EnumState.Processing, EnumProgressType.DownloadCrownCommonKey, totalCount);
                                }
                                #endregion
                            }
                            else
                            {
                                #region 备份皇冠通用词
                                // Built the same way as a formal row, but flagged IsShadow and
                                // tracked by its own duplicate set and its own counter.
                                aShadowCrownCommonKey.CreateTime = System.DateTime.Now;
                                aShadowCrownCommonKey.UpdateTime = System.DateTime.Now;
                                aShadowCrownCommonKey.Tag = OnlineType.LocalCreated;
                                aShadowCrownCommonKey.LocalState = ErrorCode.NoError;
                                aShadowCrownCommonKey.IsNew = 0;

                                aShadowCrownCommonKey.IsShadow = true;

                                if (columnCount > 3)
                                {
                                    long aCpcPlanId = MyConvert.ToLong(a[indexs[0]]);
                                    string aPlanuuid = string.Empty;
                                    if (!DicPlans.TryGetValue(aCpcPlanId, out aPlanuuid))
                                    {
                                        // As for formal rows, an unknown plan or group drops the
                                        // row without any log entry.
                                        continue;
                                    }

                                    aShadowCrownCommonKey.CpcPlanId = aCpcPlanId;
                                    aShadowCrownCommonKey.Planuuid = aPlanuuid;


                                    long aGroupId = MyConvert.ToLong(a[indexs[1]]);
                                    string aGroupuuid = string.Empty;
                                    if (!DicGroups.TryGetValue(aGroupId, out aGroupuuid))
                                    {
                                        continue;
                                    }

                                    aShadowCrownCommonKey.GroupId = aGroupId;
                                    aShadowCrownCommonKey.Groupuuid = aGroupuuid;


                                    aShadowCrownCommonKey.ExtraideaId = MyConvert.ToLong(a[indexs[2]]);
                                    // Checked against the shadow set only, so a shadow row is kept
                                    // even when its id has already been stored as formal.
                                    if (HashSetExtraideaIds2.Contains(aShadowCrownCommonKey.ExtraideaId))
                                    {
                                        continue;
                                    }

                                    // A fresh uuid, separate from the one given to any formal row
                                    // with the same server id.
                                    aShadowCrownCommonKey.Extraideauuid = BCrownCommonKey.NewUUID(aDBKey);
                                }

                                List<MCrownCommonKeySubchain> aMCrownCommonKeySubchains = new List<MCrownCommonKeySubchain>();
                                List<MCrownCommonKeyPic> aMCrownCommonKeyPics = new List<MCrownCommonKeyPic>();

                                // Rank assignment restarts here, so shadow rows get the same rank
                                // layout as formal ones.
                                int org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank1FirstLineText;
                                if (columnCount > 5)
                                {
                                    #region 图片
                                    MCrownCommonKeyPic aMCrownCommonKeyPic = new MCrownCommonKeyPic
                                    {
                                        Extraideauuid = aShadowCrownCommonKey.Extraideauuid,
                                    };

                                    string cdnurl = a[indexs[4]];

                                    if (cdnurl != string.Empty)
                                    {
                                        #region 图片拷贝

                                        aMCrownCommonKeyPic.PicCdnUrl = cdnurl;

                                        string bigpicpath = MyPicUtils.ChangeCdn2Local(aFolder, cdnurl);
                                        string picname = MyPicUtils.GetNameFromCdnurl(cdnurl);
                                        string picpath = BAccount.GetLocalPath(aDBKey, picname);
                                        // If an earlier row, formal or shadow, already produced a
                                        // file at picpath, that file is kept and no copy is made.
                                        if (File.Exists(bigpicpath) && !File.Exists(picpath))
                                        {
                                            MyPicUtils.CopyPic(bigpicpath, picpath);
                                        }

                                        //拷贝图片到本地
                                        aMCrownCommonKeyPic.Pic = picname;
                                        aMCrownCommonKeyPic.PicBackup = aMCrownCommonKeyPic.Pic;
                                        aMCrownCommonKeyPic.PicTag = ColumnState.Sync;
                                        aMCrownCommonKeyPic.PicUrl = a[indexs[5]];
                                        aMCrownCommonKeyPic.PicUrlBackup = aMCrownCommonKeyPic.PicUrl;
                                        aMCrownCommonKeyPic.PicUrlTag = ColumnState.Sync;

                                        #endregion

                                        aMCrownCommonKeyPics.Add(aMCrownCommonKeyPic);
                                    }
                                    #endregion
                                }

                                // Line names get the same ranks as in the formal branch: n+27
                                // first, then 9 more for each later line.
                                if (columnCount > 6)
                                {
                                    #region 皇冠通用词-第1行

                                    string aName = a[indexs[6]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aShadowCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 27),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };

                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                if (columnCount > 7)
                                {
                                    #region 皇冠通用词-第2行

                                    string aName = a[indexs[7]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aShadowCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 9),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };

                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                if (columnCount > 8)
                                {

                                    #region 皇冠通用词-第3行

                                    string aName = a[indexs[8]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aShadowCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 9),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };


                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                if (columnCount > 9)
                                {
                                    #region 皇冠通用词-第4行

                                    string aName = a[indexs[9]];

                                    MCrownCommonKeySubchain aMCrownCommonKeySubchain = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = aShadowCrownCommonKey.Extraideauuid,
                                        Rank = (CrownCommonKeySubchainRank)(org += 9),
                                        Name = aName,
                                        NameBackup = aName,
                                        NameTag = ColumnState.Sync,
                                        Url = string.Empty,
                                        UrlBackup = string.Empty,
                                        UrlTag = ColumnState.Sync,
                                    };


                                    aMCrownCommonKeySubchains.Add(aMCrownCommonKeySubchain);

                                    #endregion
                                }

                                if (columnCount > 11)
                                {
                                    #region 皇冠通用词-第1行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank29FirstLineSubChainText;
                                    // Same split rules as for formal rows: empty pieces are kept,
                                    // and urls needs at least as many pieces as names.
                                    string[] names = a[indexs[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aShadowCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }

                                    #endregion
                                }

                                if (columnCount > 13)
                                {
                                    #region 皇冠通用词-第2行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank38SecondLineSubChainText;
                                    string[] names = a[indexs[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aShadowCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }
                                    #endregion
                                }

                                if (columnCount > 15)
                                {
                                    #region 皇冠通用词-第3行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank47ThirdLineSubChainText;
                                    string[] names = a[indexs[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aShadowCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }

                                    #endregion
                                }

                                if (columnCount > 17)
                                {
                                    #region 皇冠通用词-第4行子链

                                    org = (int)CrownCommonKeySubchainRank.CrownCommonKeySubchainRank56FourthLineSubChainText;
                                    string[] names = a[indexs[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] urls = a[indexs[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < names.Length; i++)
                                    {
                                        var item = new MCrownCommonKeySubchain();
                                        item.Extraideauuid = aShadowCrownCommonKey.Extraideauuid;
                                        item.Rank = (CrownCommonKeySubchainRank)(org++);
                                        item.Name = names[i];
                                        item.NameBackup = item.Name;
                                        item.NameTag = ColumnState.Sync;
                                        item.Url = urls[i];
                                        item.UrlBackup = item.Url;
                                        item.UrlTag = ColumnState.Sync;
                                        aMCrownCommonKeySubchains.Add(item);
                                    }
                                    #endregion
                                }

                                // Status and pause are set as for formal rows. After this block
                                // the shadow key is completed without reading an audit reason.
                                if (columnCount > 19)
                                {
                                    #region 状态
                                    aShadowCrownCommonKey.Status = (StatusAll)MyConvert.ToInt(a[indexs[18]]);

                                    aShadowCrownCommonKey.Pause = MyConvert.ToBool(a[indexs[19]]);
                                    aShadowCrownCommonKey.PauseBackup = aShadowCrownCommonKey.Pause;
                                    aShadowCrownCommonKey.PauseTag = ColumnState.Sync;

                                    #endregion
                                }

                                aShadowCrownCommonKey.SubchainList = aMCrownCommonKeySubchains;
                                aShadowCrownCommonKey.PicList = aMCrownCommonKeyPics;
                                aShadowCrownCommonKey.DeviceType = deviceType;

                                // As in the formal branch, the returned object is the one that
                                // gets queued.
                                aShadowCrownCommonKey = CrownCommonKeyValue.CompleteChainAndPic(aShadowCrownCommonKey);//下载的都是自包含图片和链条 所以此处不用完整性检查

                                aShadowList.Add(aShadowCrownCommonKey);

                                // Marked as seen only after queuing, so skipped rows do not
                                // reserve their id.
                                HashSetExtraideaIds2.Add(aShadowCrownCommonKey.ExtraideaId);

                                //批量插入
                                if ((shadowCount += 1) % batchCount == 0)
                                {
                                    BCrownCommonKey.Insert(aDBKey, aShadowList, null);

                                    aShadowList.Clear();
                                }
                                #endregion
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // The row is logged and abandoned, and the loop moves on to the next
                            // line.
                            MyLog.Bll.Print.Error("Parse CrownCommonKey Errors: ", ex);
                        }
                    }
                }

                // Reports the final formal total once the whole file has been read, before the
                // remaining rows are written.
                AsyncDownCallbackMethod(null, EnumState.Processing, EnumProgressType.DownloadCrownCommonKey, totalCount);

                //最后剩下的数据插入
                BCrownCommonKey.Insert(aDBKey, aList, null);
                //回调到界面提示该进度
                InsertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.ing;
                // The remaining formal rows, fewer than a full batch and possibly none, were
                // inserted just above. This report still uses state ing because the shadow flush
                // has not happened yet.
                InsertAsyncCallbackEventResult.CurrentNumber = totalCount;
                InsertAsyncCallbackPcCommonKey(new RENNOTIA.Model.Common.MyAsyncResult(InsertAsyncCallbackEventResult));
                aList.Clear();

                // Leftover shadow rows are written last. The end state is reported only after
                // this, so the UI sees completion once both lists have been stored.
                BCrownCommonKey.Insert(aDBKey, aShadowList, null);
                //回调到界面提示该进度
                InsertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.end;
                // The number sent with the end state is the formal total; shadow rows are not
                // included in it.
                InsertAsyncCallbackEventResult.CurrentNumber = totalCount;
                InsertAsyncCallbackPcCommonKey(new RENNOTIA.Model.Common.MyAsyncResult(InsertAsyncCallbackEventResult));
                aShadowList.Clear();

                // The collections and arrays are released once their contents have been stored.
                aShadowList = null;
                aList.Clear();
                aList = null;
                HashSetExtraideaIds.Clear();
                HashSetExtraideaIds = null;
                indexs = null;
                a = null;
            }

            // Index 0 is the cumulative formal count, which includes lastCrownCommonkeyCount.
            // Index 1 is only the number of shadow rows accepted in this call.
            resultCount[0] = totalCount;
            resultCount[1] = shadowCount;

            return resultCount;
        }

        #endregion

    }
}
