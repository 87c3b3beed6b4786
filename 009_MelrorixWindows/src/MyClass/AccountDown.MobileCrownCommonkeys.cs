/*
 * Imports mobile crown common-word records from a CSV export into the account's local store, and
 * runs a timed load of mobile crown lists. GetMobileCrownCommonkeys reads the file line by line.
 * The first non-empty row supplies column positions. Each later row becomes a normal record, or a
 * shadow record when its 是否为修改未生效物料 cell parses as true, and carries tab subchains and up to three
 * pictures copied into the account's local folder. Records of each kind are deduplicated by ID,
 * buffered, written through BMobileCrownCommonKey.Insert every batchCount accepted rows, and
 * flushed once more after the last line. SaveMOBILE_CROWN_LIST times and logs a separate list load
 * and turns any failure into one of two user-facing messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {
        #region 插入皇冠通用词移动功能词


        /// <summary>
        /// Parses the CSV at model.csvPath with aEncoding and inserts its records for the account
        /// identified by aDBKey. Progress labels advance for normal records only. It returns a
        /// two-element array: slot 0 holds the number of normal records accepted and slot 1 the
        /// number of shadow records accepted. Rows that fail to parse, or that repeat an already
        /// accepted ID of the same kind, are not counted. batchCount must be nonzero, because every
        /// accepted row and the final progress update take a remainder by it.
        /// </summary>
        private int[] GetMobileCrownCommonkeys(SGmodel model, DBKey aDBKey, Encoding aEncoding, int deviceType, int batchCount)
        {
            // Pictures named in the CSV are resolved relative to this folder, which is the CSV's
            // own directory. The path must contain a backslash: with none, LastIndexOf returns -1
            // and Substring(0, -1) throws ArgumentOutOfRangeException before any reading starts.
            string sfilepath = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));//图片父目录
            // Each counter is incremented only after a record of its kind has been fully built and
            // buffered. The counters drive batch flushing and form the return value.
            int totalProgressCrownCommonKey = 0;//计数
            int totalProgressCrownCommonKeyShadow = 0;//计数影子
            // The using block disposes the reader even when a failed batch insert is rethrown out
            // of the loop.
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                CrownCommonkeyAndShadowsStruct CrownCommonkeyAndShadows = default(CrownCommonkeyAndShadowsStruct);
                CrownCommonkeyAndShadows.extraideas = new List<MCrownCommonKey>();
                CrownCommonkeyAndShadows.shadows = new List<MCrownCommonKey>();
                // Only the normal branch fills this map, one entry per accepted record. Shadow
                // records are never added.
                Dictionary<long, string> dict = new Dictionary<long, string>();//皇冠通用词Id, UUid
                // Buffers for normal and shadow records waiting to be inserted. Each is cleared
                // right after a batch insert, so a record is written once.
                List<MCrownCommonKey> mlistPC = new List<MCrownCommonKey>();
                List<MCrownCommonKey> mlistPCShadow = new List<MCrownCommonKey>();
                // Normal and shadow IDs are deduplicated in separate sets, so the same ID can be
                // accepted once as a normal record and once as a shadow.
                HashSet<long> hashSetExtraidea = new HashSet<long>();
                HashSet<long> hashSetExtraideaShadow = new HashSet<long>();
                InsertAsyncCallbackEventResult resultCrownCommonKeyArg = new InsertAsyncCallbackEventResult();
                bool first = true;//是否第一行
                // There is one slot per known header, in the order of the switch below. A header
                // that is missing from the file leaves its slot at 0, so that field is read from
                // column 0.
                int[] aCrownCommonKey_Index = new int[23];
                string sLineCrownCommonKey = string.Empty;//读取的一行
                string[] items = null;
                int istrLength = 0;
                while ((sLineCrownCommonKey = sr.ReadLine()) != null)
                {
                    // Null or empty parses are skipped before the header check, so blank lines
                    // ahead of the header do not count as the header.
                    items = ReadCSVBase.GetReadLine(sLineCrownCommonKey);//将读取的一行转化为字符串数组
                    if ((items == null) || (items.Length == 0))
                    {
                        continue;
                    }
                    // Whatever the first non-empty row contains is treated as the header. No
                    // record is ever built from it.
                    if (first)
                    {
                        //获取表头相应的下标
                        if (deviceType == 2)
                        {
                            // Header positions are mapped only when deviceType is 2. For any other
                            // value every slot stays 0, and every field below reads the row's
                            // first cell.
                            for (int i = 0; i < items.Length; i++)
                            {
                                // Matching is exact string equality. If a header name appears
                                // twice, the later column wins because its assignment overwrites
                                // the earlier one.
                                switch (items[i])
                                {
                                    case "推广计划ID": aCrownCommonKey_Index[0] = i; break;//1
                                    case "推广组ID": aCrownCommonKey_Index[1] = i; break;
                                    case "皇冠通用词ID": aCrownCommonKey_Index[2] = i; break;
                                    case "皇冠通用词加密ID": aCrownCommonKey_Index[3] = i; break;
                                    case "页签1名称": aCrownCommonKey_Index[4] = i; break;
                                    case "页签2名称": aCrownCommonKey_Index[5] = i; break;
                                    case "页签3名称": aCrownCommonKey_Index[6] = i; break;
                                    case "页签1图片": aCrownCommonKey_Index[7] = i; break;
                                    case "页签1图片访问URL": aCrownCommonKey_Index[8] = i; break;
                                    case "页签2图片": aCrownCommonKey_Index[9] = i; break;
                                    case "页签2图片访问URL": aCrownCommonKey_Index[10] = i; break;
                                    case "页签3图片": aCrownCommonKey_Index[11] = i; break;
                                    case "页签3图片访问URL": aCrownCommonKey_Index[12] = i; break;
                                    case "页签1子链文字": aCrownCommonKey_Index[13] = i; break;
                                    case "页签1子链URL": aCrownCommonKey_Index[14] = i; break;
                                    case "页签2子链文字": aCrownCommonKey_Index[15] = i; break;
                                    case "页签2子链URL": aCrownCommonKey_Index[16] = i; break;
                                    case "页签3子链文字": aCrownCommonKey_Index[17] = i; break;
                                    case "页签3子链URL": aCrownCommonKey_Index[18] = i; break;
                                    case "皇冠通用词状态": aCrownCommonKey_Index[19] = i; break;//20
                                    case "取消暂停/暂停": aCrownCommonKey_Index[20] = i; break;//21
                                    case "是否为修改未生效物料": aCrownCommonKey_Index[21] = i; break;//22
                                    case "审核不通过原因": aCrownCommonKey_Index[22] = i; break;//23
                                    default: break;
                                }
                            }
                        }
                        // Clearing the flag after the header makes every following non-empty line
                        // a data row.
                        first = false;
                    }
                    else
                    {
                        // A failure in any one row is logged and that row is dropped. Reading then
                        // goes on with the next line, so one bad row does not abort the import. A
                        // failed batch insert is rethrown and ends it.
                        bool batchInserting = false;
                        try
                        {
                            // The length guards below compare the row's total cell count with
                            // fixed thresholds, not with the mapped column positions. For example,
                            // a row of 4 cells passes "> 3" and reads slots 0 to 2, but if slot 2
                            // maps to column 7 the access throws IndexOutOfRangeException. The
                            // catch then logs the error and drops the row.
                            istrLength = items.Length;
                            bool mbool = false;
                            // Rows with 21 cells or fewer never read the flag, so they are treated
                            // as normal records.
                            if (istrLength > 21)
                            {
                                mbool = MyConvert.ToBool(items[aCrownCommonKey_Index[21]]);
                            }
                            // Both objects are created for every row, but only the one matching
                            // the flag is filled and stored.
                            MCrownCommonKey mCrownCommonKey = new MCrownCommonKey();
                            MCrownCommonKey mCrownCommonKeyShadow = new MCrownCommonKey();
                            // A false flag builds a normal record, which also gets an
                            // audit-failure reason and progress updates. A true flag builds the
                            // shadow record in the else branch.
                            if (!mbool)
                            {
                                mCrownCommonKey.CreateTime = DateTime.Now;
                                mCrownCommonKey.UpdateTime = DateTime.Now;
                                mCrownCommonKey.Tag = MelrorixEnum.OnlineType.NoMarked;
                                mCrownCommonKey.LocalState = MelrorixEnum.ErrorCode.Normal;
                                mCrownCommonKey.IsNew = 0;
                                mCrownCommonKeyShadow.IsShadow = false;
                                // With 3 cells or fewer, no plan, group or record ID is set, and
                                // the duplicate check is skipped, so the record keeps the ID its
                                // constructor gives it.
                                if (istrLength > 3)
                                {
                                    //推广计划ID
                                    long cpcPlanId = MyConvert.ToLong(items[aCrownCommonKey_Index[0]]);
                                    mCrownCommonKey.CpcPlanId = cpcPlanId;

                                    // The plan and group UUIDs are looked up separately for each
                                    // row from the IDs in the file.
                                    mCrownCommonKey.Planuuid = GetPlanUUid(cpcPlanId, aDBKey);

                                    //推广组ID
                                    long GroupId = MyConvert.ToLong(items[aCrownCommonKey_Index[1]]);
                                    mCrownCommonKey.GroupId = GroupId;

                                    mCrownCommonKey.Groupuuid = GetGroupUUid(GroupId, aDBKey);

                                    // The ID is read before the duplicate check so that a repeat
                                    // can be rejected before any UUID is allocated or any picture
                                    // is copied.
                                    mCrownCommonKey.ExtraideaId = MyConvert.ToLong(items[aCrownCommonKey_Index[2]]);//global
                                    //跳过存在的
                                    if (hashSetExtraidea.Contains(mCrownCommonKey.ExtraideaId))
                                    {
                                        // continue inside the try moves to the next CSV line. The
                                        // repeated row is neither built nor counted.
                                        continue;
                                    }
                                    // The fresh UUID is stamped on every subchain and picture
                                    // created below, which ties them to this record.
                                    mCrownCommonKey.Extraideauuid = BMobileCrownCommonKey.NewUUID(aDBKey);
                                }
                                List<MCrownCommonKeySubchain> mCrownCommonKeySubchainlist = new List<MCrownCommonKeySubchain>();
                                List<MCrownCommonKeyPic> mCrownCommonKeyPiclist = new List<MCrownCommonKeyPic>();
                                // rank is reset here, but each sublink block below sets its own
                                // starting value before using it.
                                int rank = 1;
                                // The three tab titles use the fixed ranks 首, 次 and 匪. Their names
                                // and backups start equal, with a Normal tag.
                                if (istrLength > 4)
                                {
                                    //页签1文字
                                    MCrownCommonKeySubchain mCrownCommonKeySubchain1 = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = mCrownCommonKey.Extraideauuid,
                                        Name = items[aCrownCommonKey_Index[4]],
                                        NameBackup = items[aCrownCommonKey_Index[4]],
                                        NameTag = MelrorixEnum.ColumnState.Normal,
                                        Rank = CrownCommonKeySubchainRank.首,
                                    };
                                    mCrownCommonKeySubchainlist.Add(mCrownCommonKeySubchain1);
                                }

                                if (istrLength > 5)
                                {
                                    //页签2文字
                                    MCrownCommonKeySubchain mCrownCommonKeySubchain2 = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = mCrownCommonKey.Extraideauuid,
                                        Name = items[aCrownCommonKey_Index[5]],
                                        NameBackup = items[aCrownCommonKey_Index[5]],
                                        NameTag = MelrorixEnum.ColumnState.Normal,
                                        Rank = CrownCommonKeySubchainRank.次,
                                    };
                                    mCrownCommonKeySubchainlist.Add(mCrownCommonKeySubchain2);
                                }

                                if (istrLength > 6)
                                {
                                    //页签3文字
                                    MCrownCommonKeySubchain mCrownCommonKeySubchain3 = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = mCrownCommonKey.Extraideauuid,
                                        Name = items[aCrownCommonKey_Index[6]],
                                        NameBackup = items[aCrownCommonKey_Index[6]],
                                        NameTag = MelrorixEnum.ColumnState.Normal,
                                        Rank = CrownCommonKeySubchainRank.匪,
                                    };
                                    mCrownCommonKeySubchainlist.Add(mCrownCommonKeySubchain3);
                                }

                                // The picture block needs more than 8 cells because it reads slot
                                // 8, the access URL, as well as slot 7. An empty picture cell adds
                                // no picture entry for that tab.
                                if (istrLength > 8)
                                {
                                    //页签1图片
                                    MCrownCommonKeyPic mCrownCommonKeypic = new MCrownCommonKeyPic()
                                    {
                                        Extraideauuid = mCrownCommonKey.Extraideauuid
                                    }; //定义一个实例
                                    // The cell holds a CDN-style link. ChangeCdn2Local maps it to
                                    // a file under the CSV folder, GetNameFromCdnurl gives the
                                    // local file name, GetLocalPath gives the destination inside
                                    // the account's storage, and CopyPic copies the file there. An
                                    // exception from any of these drops the whole row.
                                    string sreadpic1CrownCommonKeypic = items[aCrownCommonKey_Index[7]];//物料中的图片cdn链接
                                    if (sreadpic1CrownCommonKeypic != string.Empty)
                                    {
                                        mCrownCommonKeypic.PicCdnUrl = sreadpic1CrownCommonKeypic;
                                        string sReadGuangGao = MyPicUtils.ChangeCdn2Local(sfilepath, sreadpic1CrownCommonKeypic);//读取对应的文件
                                        string sSavePic = MyPicUtils.GetNameFromCdnurl(sreadpic1CrownCommonKeypic);//保存在本地的名字
                                        string sSaveCrownCommonKeyPath = BAccount.GetLocalPath(aDBKey, sSavePic);//保存的位置
                                        MyPicUtils.CopyPic(sReadGuangGao, sSaveCrownCommonKeyPath);//保存的资源复制过去
                                        // Only the file name is stored, not the full destination
                                        // path. The backup fields start equal to the current
                                        // values, with Normal tags.
                                        mCrownCommonKeypic.Pic = sSavePic;
                                        mCrownCommonKeypic.PicBackup = mCrownCommonKeypic.Pic;
                                        mCrownCommonKeypic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeypic.PicUrl = items[aCrownCommonKey_Index[8]];
                                        mCrownCommonKeypic.PicUrlBackup = mCrownCommonKeypic.PicUrl;
                                        mCrownCommonKeypic.PicType = CrownCommonKeyPicType.页签1;
                                        mCrownCommonKeypic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeyPiclist.Add(mCrownCommonKeypic);
                                    }
                                }

                                // Tab 2's picture follows the same steps as tab 1, using slots 9
                                // and 10.
                                if (istrLength > 10)
                                {
                                    //页签2图片
                                    MCrownCommonKeyPic mCrownCommonKeypic1 = new MCrownCommonKeyPic()
                                    {
                                        Extraideauuid = mCrownCommonKey.Extraideauuid
                                    }; //定义一个实例
                                    string sreadpic2CrownCommonKeypic = items[aCrownCommonKey_Index[9]];//物料中的图片cdn链接
                                    if (sreadpic2CrownCommonKeypic != string.Empty)
                                    {
                                        mCrownCommonKeypic1.PicCdnUrl = sreadpic2CrownCommonKeypic;
                                        string sReadGuangGao = MyPicUtils.ChangeCdn2Local(sfilepath, sreadpic2CrownCommonKeypic);//读取对应的文件
                                        string sSavePic = MyPicUtils.GetNameFromCdnurl(sreadpic2CrownCommonKeypic);//保存在本地的名字
                                        string sSaveCrownCommonKeyPath = BAccount.GetLocalPath(aDBKey, sSavePic);//保存的位置
                                        MyPicUtils.CopyPic(sReadGuangGao, sSaveCrownCommonKeyPath);//保存的资源复制过去

                                        mCrownCommonKeypic1.Pic = sSavePic;
                                        mCrownCommonKeypic1.PicBackup = mCrownCommonKeypic1.Pic;
                                        mCrownCommonKeypic1.PicTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeypic1.PicUrl = items[aCrownCommonKey_Index[10]];
                                        mCrownCommonKeypic1.PicUrlBackup = mCrownCommonKeypic1.PicUrl;
                                        mCrownCommonKeypic1.PicType = CrownCommonKeyPicType.页签2;
                                        mCrownCommonKeypic1.PicUrlTag = MelrorixEnum.ColumnState.Normal;

                                        mCrownCommonKeyPiclist.Add(mCrownCommonKeypic1);
                                    }
                                }

                                // Tab 3's picture follows the same steps, using slots 11 and 12.
                                if (istrLength > 12)
                                {
                                    //页签3图片
                                    MCrownCommonKeyPic mCrownCommonKeypic2 = new MCrownCommonKeyPic()
                                    {
                                        Extraideauuid = mCrownCommonKey.Extraideauuid
                                    }; //定义一个实例
                                    string sreadpic3CrownCommonKeypic = items[aCrownCommonKey_Index[11]];
                                    if (sreadpic3CrownCommonKeypic != string.Empty)
                                    {
                                        mCrownCommonKeypic2.PicCdnUrl = sreadpic3CrownCommonKeypic;
                                        string sReadGuangGao = MyPicUtils.ChangeCdn2Local(sfilepath, sreadpic3CrownCommonKeypic);//读取对应的文件
                                        string sSavePic = MyPicUtils.GetNameFromCdnurl(sreadpic3CrownCommonKeypic);//保存在本地的名字
                                        string sSaveCrownCommonKeyPath = BAccount.GetLocalPath(aDBKey, sSavePic);//保存的位置
                                        MyPicUtils.CopyPic(sReadGuangGao, sSaveCrownCommonKeyPath);//保存的资源复制过去

                                        mCrownCommonKeypic2.Pic = sSavePic;
                                        mCrownCommonKeypic2.PicBackup = mCrownCommonKeypic2.Pic;
                                        mCrownCommonKeypic2.PicTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeypic2.PicUrl = items[aCrownCommonKey_Index[12]];
                                        mCrownCommonKeypic2.PicUrlBackup = mCrownCommonKeypic2.PicUrl;
                                        mCrownCommonKeypic2.PicType = CrownCommonKeyPicType.页签3;
                                        mCrownCommonKeypic2.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeyPiclist.Add(mCrownCommonKeypic2);
                                    }
                                }

                                // Sublink texts and URLs are split on the literal "<分隔>" marker
                                // with StringSplitOptions.None, so empty pieces are kept and stay
                                // aligned by position. For example, "A<分隔><分隔>C" gives three
                                // texts. If the URL cell yields fewer pieces than the text cell,
                                // indexing throws and the row is dropped. Extra URL pieces are
                                // ignored.
                                if (istrLength > 14)
                                {
                                    // Tab 1 sublinks take consecutive ranks cast from 2 upward.
                                    // Three texts get ranks 2, 3 and 4. Tab 2 starts at 11 and tab
                                    // 3 at 20, so each tab has its own range of rank values.
                                    rank = 2;
                                    string[] sreadtext1CrownCommonKey = items[aCrownCommonKey_Index[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] sreadzilink1CrownCommonKey = items[aCrownCommonKey_Index[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < sreadtext1CrownCommonKey.Length; i++)
                                    {
                                        MCrownCommonKeySubchain mCrownCommonKeySubcail1 = new MCrownCommonKeySubchain
                                        {
                                            Extraideauuid = mCrownCommonKey.Extraideauuid,
                                            Rank = (CrownCommonKeySubchainRank)rank++,
                                            Name = sreadtext1CrownCommonKey[i]
                                        };

                                        // The sublink whose rank equals 右 always gets the name
                                        // "更多>>", whatever the cell held. Its URL is kept from the
                                        // file.
                                        if (mCrownCommonKeySubcail1.Rank == CrownCommonKeySubchainRank.右)
                                        { mCrownCommonKeySubcail1.Name = "更多>>"; }

                                        mCrownCommonKeySubcail1.NameBackup = mCrownCommonKeySubcail1.Name;
                                        mCrownCommonKeySubcail1.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeySubcail1.Url = sreadzilink1CrownCommonKey[i];
                                        mCrownCommonKeySubcail1.UrlBackup = mCrownCommonKeySubcail1.Url;
                                        mCrownCommonKeySubcail1.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        mCrownCommonKeySubchainlist.Add(mCrownCommonKeySubcail1);
                                    }
                                }

                                if (istrLength > 16)
                                {
                                    // Tab 2 sublinks are paired the same way and take consecutive
                                    // ranks from 11.
                                    rank = 11;
                                    string[] sreadtext2CrownCommonKey = items[aCrownCommonKey_Index[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] sreadzilink2CrownCommonKey = items[aCrownCommonKey_Index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < sreadtext2CrownCommonKey.Length; i++)
                                    {
                                        MCrownCommonKeySubchain mCrownCommonKeySubcail2 = new MCrownCommonKeySubchain
                                        {
                                            Extraideauuid = mCrownCommonKey.Extraideauuid,
                                            Rank = (CrownCommonKeySubchainRank)rank++,
                                            Name = sreadtext2CrownCommonKey[i]
                                        };
                                        // In tab 2 the sublink ranked 右2 has its name replaced
                                        // with "更多>>".
                                        if (mCrownCommonKeySubcail2.Rank == CrownCommonKeySubchainRank.右2)
                                        {
                                            mCrownCommonKeySubcail2.Name = "更多>>";
                                        }
                                        mCrownCommonKeySubcail2.NameBackup = mCrownCommonKeySubcail2.Name;
                                        mCrownCommonKeySubcail2.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeySubcail2.Url = sreadzilink2CrownCommonKey[i];
                                        mCrownCommonKeySubcail2.UrlBackup = mCrownCommonKeySubcail2.Url;
                                        mCrownCommonKeySubcail2.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        mCrownCommonKeySubchainlist.Add(mCrownCommonKeySubcail2);
                                    }
                                }

                                if (istrLength > 18)
                                {
                                    // Tab 3 sublinks are paired the same way and take consecutive
                                    // ranks from 20.
                                    rank = 20;
                                    string[] sreadtext3CrownCommonKey = items[aCrownCommonKey_Index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] sreadzilink3CrownCommonKey = items[aCrownCommonKey_Index[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < sreadtext3CrownCommonKey.Length; i++)
                                    {
                                        MCrownCommonKeySubchain mCrownCommonKeySubcail3 = new MCrownCommonKeySubchain
                                        {
                                            Extraideauuid = mCrownCommonKey.Extraideauuid,
                                            Rank = (CrownCommonKeySubchainRank)rank++,
                                            Name = sreadtext3CrownCommonKey[i]
                                        };
                                        // In tab 3 the sublink ranked 右3 has its name replaced
                                        // with "更多>>".
                                        if (mCrownCommonKeySubcail3.Rank == CrownCommonKeySubchainRank.右3)
                                        {
                                            mCrownCommonKeySubcail3.Name = "更多>>";
                                        }
                                        mCrownCommonKeySubcail3.NameBackup = mCrownCommonKeySubcail3.Name;
                                        mCrownCommonKeySubcail3.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mCrownCommonKeySubcail3.Url = sreadzilink3CrownCommonKey[i];
                                        mCrownCommonKeySubcail3.UrlBackup = mCrownCommonKeySubcail3.Url;
                                        mCrownCommonKeySubcail3.UrlTag = MelrorixEnum.ColumnState.Normal;

                                        mCrownCommonKeySubchainlist.Add(mCrownCommonKeySubcail3);
                                    }
                                }

                                // Status is cast straight from the parsed integer. A C# enum cast
                                // accepts any integer, including values that match no named
                                // member.
                                if (istrLength > 20)
                                {
                                    //皇冠通用词状态
                                    mCrownCommonKey.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(items[aCrownCommonKey_Index[19]]);
                                    // The pause flag also seeds its backup, with a Normal tag,
                                    // like the other editable fields.
                                    mCrownCommonKey.Pause = MyConvert.ToBool(items[aCrownCommonKey_Index[20]]);
                                    mCrownCommonKey.PauseBackup = mCrownCommonKey.Pause;
                                    mCrownCommonKey.PauseTag = MelrorixEnum.ColumnState.Normal;

                                }

                                // The audit-failure reason needs all 23 columns. Only normal
                                // records receive it.
                                if (istrLength > 22)
                                {
                                    mCrownCommonKey.AuditFailedReason = items[aCrownCommonKey_Index[22]];
                                }

                                // The lists are attached before CompleteChainAndPic runs, and the
                                // object that call returns replaces the one built here before it
                                // is stored.
                                mCrownCommonKey.SubchainList = mCrownCommonKeySubchainlist;
                                mCrownCommonKey.PicList = mCrownCommonKeyPiclist;
                                mCrownCommonKey.DeviceType = deviceType;

                                //完整结构数据
                                mCrownCommonKey = MobileCrownCommonKeyValue.CompleteChainAndPic(mCrownCommonKey);

                                // Dictionary.Add throws ArgumentException on a repeated key. For
                                // rows with more than 3 cells the hash-set check above rejects a
                                // repeated ID first. For shorter rows, a second record with the
                                // same constructor-given ID throws here, and the catch drops it.
                                dict.Add(mCrownCommonKey.ExtraideaId, mCrownCommonKey.Extraideauuid);//对应表添加皇冠通用词Id和UUId
                                mlistPC.Add(mCrownCommonKey);//实例保存到list中
                                // The ID is recorded only after the record is buffered, so a row
                                // that fails earlier does not block a later row with the same ID.
                                hashSetExtraidea.Add(mCrownCommonKey.ExtraideaId);
                                //count到一定量时插入
                                if (++totalProgressCrownCommonKey % batchCount == 0)
                                {
                                    // The counter is incremented before the remainder test. With
                                    // batchCount 5000, inserts fire on the 5000th, 10000th and
                                    // later multiples. The flag is set just around Insert, so only
                                    // an insert failure escapes the catch. A zero batchCount
                                    // throws DivideByZeroException before the flag is set, and
                                    // that exception is only logged.
                                    batchInserting = true;
                                    BMobileCrownCommonKey.Insert(aDBKey, mlistPC, null);
                                    batchInserting = false;
                                    // Each full batch advances the progress label by exactly
                                    // batchCount.
                                    Refreshlabel("mobilecrowncommon", batchCount, 0);
                                    mlistPC.Clear();//清理
                                }
                            }
                            else
                            {
                                //影子皇冠通用词
                                mCrownCommonKeyShadow.CreateTime = DateTime.Now;
                                mCrownCommonKeyShadow.UpdateTime = DateTime.Now;
                                mCrownCommonKeyShadow.Tag = MelrorixEnum.OnlineType.NoMarked;
                                mCrownCommonKeyShadow.LocalState = MelrorixEnum.ErrorCode.Normal;
                                mCrownCommonKeyShadow.IsNew = 0;
                                mCrownCommonKeyShadow.IsShadow = true;  //影子关键词，一个临时的，只用来编辑修改的
                                // The shadow branch repeats the normal parse, but uses its own ID
                                // set and counter, skips the audit reason and the map entry, and
                                // adds no progress update.
                                if (istrLength > 3)
                                {
                                    //推广计划ID
                                    long cpcPlanId = MyConvert.ToLong(items[aCrownCommonKey_Index[0]]);
                                    mCrownCommonKeyShadow.CpcPlanId = cpcPlanId;

                                    mCrownCommonKeyShadow.Planuuid = GetPlanUUid(cpcPlanId, aDBKey);

                                    //推广组ID
                                    long GroupId = MyConvert.ToLong(items[aCrownCommonKey_Index[1]]);
                                    mCrownCommonKeyShadow.GroupId = GroupId;

                                    mCrownCommonKeyShadow.Groupuuid = GetGroupUUid(GroupId, aDBKey);

                                    mCrownCommonKeyShadow.ExtraideaId = MyConvert.ToLong(items[aCrownCommonKey_Index[2]]);//global
                                    //跳过存在的
                                    if (hashSetExtraideaShadow.Contains(mCrownCommonKeyShadow.ExtraideaId))
                                    {
                                        // A repeated shadow ID skips the rest of the row in the
                                        // same way as the normal branch.
                                        continue;
                                    }
                                    // The shadow record gets its own new UUID, separate from any
                                    // normal record that has the same ID.
                                    mCrownCommonKeyShadow.Extraideauuid = BMobileCrownCommonKey.NewUUID(aDBKey);
                                }
                                List<MCrownCommonKeySubchain> pcAllChainShadow = new List<MCrownCommonKeySubchain>();
                                List<MCrownCommonKeyPic> pcAllPicShadow = new List<MCrownCommonKeyPic>();
                                int rank = 1;
                                if (istrLength > 4)
                                {
                                    //页签1文字
                                    MCrownCommonKeySubchain pcChain1Shadow = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = mCrownCommonKeyShadow.Extraideauuid,
                                        Name = items[aCrownCommonKey_Index[4]],
                                        Rank = CrownCommonKeySubchainRank.首,
                                        NameBackup = items[aCrownCommonKey_Index[4]],
                                        NameTag = MelrorixEnum.ColumnState.Normal
                                    };
                                    pcAllChainShadow.Add(pcChain1Shadow);
                                }

                                if (istrLength > 5)
                                {
                                    //页签2文字
                                    MCrownCommonKeySubchain pcChain2Shadow = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = mCrownCommonKeyShadow.Extraideauuid,
                                        Name = items[aCrownCommonKey_Index[5]],
                                        Rank = CrownCommonKeySubchainRank.次,
                                        NameBackup = items[aCrownCommonKey_Index[5]],
                                        NameTag = MelrorixEnum.ColumnState.Normal
                                    };
                                    pcAllChainShadow.Add(pcChain2Shadow);
                                }

                                if (istrLength > 6)
                                {
                                    //页签3文字
                                    MCrownCommonKeySubchain pcChain3Shadow = new MCrownCommonKeySubchain
                                    {
                                        Extraideauuid = mCrownCommonKeyShadow.Extraideauuid,
                                        Name = items[aCrownCommonKey_Index[6]],
                                        Rank = CrownCommonKeySubchainRank.匪,
                                        NameBackup = items[aCrownCommonKey_Index[6]],
                                        NameTag = MelrorixEnum.ColumnState.Normal
                                    };
                                    pcAllChainShadow.Add(pcChain3Shadow);
                                }

                                if (istrLength > 8)
                                {
                                    //页签1图片
                                    var pcShadowPic = new MCrownCommonKeyPic()
                                    {
                                        Extraideauuid = mCrownCommonKeyShadow.Extraideauuid
                                    };
                                    string sreadpicCrownCommonKey = items[aCrownCommonKey_Index[7]];//物料中的图片url
                                    if (sreadpicCrownCommonKey != string.Empty)
                                    {
                                        pcShadowPic.PicCdnUrl = sreadpicCrownCommonKey;
                                        string sReadGuangGao = MyPicUtils.ChangeCdn2Local(sfilepath, sreadpicCrownCommonKey);//读取对应的文件
                                        string sSavePic = MyPicUtils.GetNameFromCdnurl(sreadpicCrownCommonKey);//保存在本地的名字
                                        string sSaveCrownCommonKeyPath = BAccount.GetLocalPath(aDBKey, sSavePic);//保存的位置
                                        MyPicUtils.CopyPic(sReadGuangGao, sSaveCrownCommonKeyPath);//保存的资源复制过去

                                        pcShadowPic.Pic = sSavePic;
                                        pcShadowPic.PicBackup = pcShadowPic.Pic;
                                        pcShadowPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        pcShadowPic.PicUrl = items[aCrownCommonKey_Index[8]];
                                        pcShadowPic.PicUrlBackup = pcShadowPic.PicUrl;
                                        pcShadowPic.PicType = CrownCommonKeyPicType.页签1;
                                        pcShadowPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        pcAllPicShadow.Add(pcShadowPic);
                                    }
                                }

                                if (istrLength > 10)
                                {
                                    //页签2图片
                                    var pcShadowPic2 = new MCrownCommonKeyPic()
                                    {
                                        Extraideauuid = mCrownCommonKeyShadow.Extraideauuid
                                    };
                                    string sreadpic2CrownCommonKey = items[aCrownCommonKey_Index[9]];//物料中的图片url
                                    if (sreadpic2CrownCommonKey != string.Empty)
                                    {
                                        pcShadowPic2.PicCdnUrl = sreadpic2CrownCommonKey;
                                        string sReadGuangGao = MyPicUtils.ChangeCdn2Local(sfilepath, sreadpic2CrownCommonKey);//读取对应的文件
                                        string sSavePic = MyPicUtils.GetNameFromCdnurl(sreadpic2CrownCommonKey);//保存在本地的名字
                                        string sSaveCrownCommonKeyPath = BAccount.GetLocalPath(aDBKey, sSavePic);//保存的位置
                                        MyPicUtils.CopyPic(sReadGuangGao, sSaveCrownCommonKeyPath);//保存的资源复制过去

                                        pcShadowPic2.Pic = sSavePic;
                                        pcShadowPic2.PicBackup = pcShadowPic2.Pic;
                                        pcShadowPic2.PicTag = MelrorixEnum.ColumnState.Normal;
                                        pcShadowPic2.PicUrl = items[aCrownCommonKey_Index[10]];
                                        pcShadowPic2.PicUrlBackup = pcShadowPic2.PicUrl;
                                        pcShadowPic2.PicType = CrownCommonKeyPicType.页签2;
                                        pcShadowPic2.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        pcAllPicShadow.Add(pcShadowPic2);
                                    }
                                }

                                if (istrLength > 12)
                                {
                                    //页签3图片
                                    var pcShadowPic3 = new MCrownCommonKeyPic()
                                    {
                                        Extraideauuid = mCrownCommonKeyShadow.Extraideauuid
                                    };
                                    string sreadpic3CrownCommonKey = items[aCrownCommonKey_Index[11]];//物料中的图片url
                                    if (sreadpic3CrownCommonKey != string.Empty)
                                    {
                                        pcShadowPic3.PicCdnUrl = sreadpic3CrownCommonKey;
                                        string sReadGuangGao = MyPicUtils.ChangeCdn2Local(sfilepath, sreadpic3CrownCommonKey);//读取对应的文件
                                        string sSavePic = MyPicUtils.GetNameFromCdnurl(sreadpic3CrownCommonKey);//保存在本地的名字
                                        string sSaveCrownCommonKeyPath = BAccount.GetLocalPath(aDBKey, sSavePic);//保存的位置
                                        MyPicUtils.CopyPic(sReadGuangGao, sSaveCrownCommonKeyPath);//保存的资源复制过去

                                        pcShadowPic3.Pic = sSavePic;
                                        pcShadowPic3.PicBackup = pcShadowPic3.Pic;
                                        pcShadowPic3.PicTag = MelrorixEnum.ColumnState.Normal;
                                        pcShadowPic3.PicUrl = items[aCrownCommonKey_Index[12]];
                                        pcShadowPic3.PicUrlBackup = pcShadowPic3.PicUrl;
                                        pcShadowPic3.PicType = CrownCommonKeyPicType.页签3;
                                        pcShadowPic3.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        pcAllPicShadow.Add(pcShadowPic3);
                                    }
                                }

                                if (istrLength > 14)
                                {
                                    rank = 2;
                                    // Shadow sublinks use the same rank starts of 2, 11 and 20.
                                    // Unlike the normal branch, no rank is renamed to "更多>>", so
                                    // the file's text is kept.
                                    string[] sreadtext1CrownCommonKey = items[aCrownCommonKey_Index[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] sreadzilink1CrownCommonKey = items[aCrownCommonKey_Index[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < sreadtext1CrownCommonKey.Length; i++)
                                    {
                                        var pcShadowChain = new MCrownCommonKeySubchain()
                                        {
                                            Extraideauuid = mCrownCommonKeyShadow.Extraideauuid,
                                            Rank = (CrownCommonKeySubchainRank)rank++,
                                            Name = sreadtext1CrownCommonKey[i]
                                        };

                                        pcShadowChain.NameBackup = pcShadowChain.Name;
                                        pcShadowChain.NameTag = MelrorixEnum.ColumnState.Normal;

                                        pcShadowChain.Url = sreadzilink1CrownCommonKey[i];
                                        pcShadowChain.UrlBackup = pcShadowChain.Url;
                                        pcShadowChain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        pcAllChainShadow.Add(pcShadowChain);
                                    }
                                }

                                if (istrLength > 16)
                                {
                                    rank = 11;
                                    string[] sreadtext2CrownCommonKey = items[aCrownCommonKey_Index[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] sreadzilink2CrownCommonKey = items[aCrownCommonKey_Index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < sreadtext2CrownCommonKey.Length; i++)
                                    {
                                        var pcShadowChain = new MCrownCommonKeySubchain()
                                        {
                                            Extraideauuid = mCrownCommonKeyShadow.Extraideauuid,
                                            Rank = (CrownCommonKeySubchainRank)rank++,
                                            Name = sreadtext2CrownCommonKey[i]
                                        };

                                        pcShadowChain.NameBackup = pcShadowChain.Name;
                                        pcShadowChain.NameTag = MelrorixEnum.ColumnState.Normal;

                                        pcShadowChain.Url = sreadzilink2CrownCommonKey[i];
                                        pcShadowChain.UrlBackup = pcShadowChain.Url;
                                        pcShadowChain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        pcAllChainShadow.Add(pcShadowChain);
                                    }
                                }

                                if (istrLength > 18)
                                {
                                    rank = 20;
                                    string[] sreadtext3CrownCommonKey = items[aCrownCommonKey_Index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] sreadzilink3CrownCommonKey = items[aCrownCommonKey_Index[18]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < sreadtext3CrownCommonKey.Length; i++)
                                    {
                                        var pcShadowChain = new MCrownCommonKeySubchain()
                                        {
                                            Extraideauuid = mCrownCommonKeyShadow.Extraideauuid,
                                            Rank = (CrownCommonKeySubchainRank)rank++,
                                            Name = sreadtext3CrownCommonKey[i]
                                        };

                                        pcShadowChain.NameBackup = pcShadowChain.Name;
                                        pcShadowChain.NameTag = MelrorixEnum.ColumnState.Normal;

                                        pcShadowChain.Url = sreadzilink3CrownCommonKey[i];
                                        pcShadowChain.UrlBackup = pcShadowChain.Url;
                                        pcShadowChain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        pcAllChainShadow.Add(pcShadowChain);
                                    }
                                }

                                // Shadow records take status and pause from the file but get no
                                // audit-failure reason.
                                if (istrLength > 20)
                                {
                                    //皇冠通用词状态
                                    mCrownCommonKeyShadow.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(items[aCrownCommonKey_Index[19]]);
                                    mCrownCommonKeyShadow.Pause = MyConvert.ToBool(items[aCrownCommonKey_Index[20]]);
                                    mCrownCommonKeyShadow.PauseBackup = mCrownCommonKeyShadow.Pause;
                                    mCrownCommonKeyShadow.PauseTag = MelrorixEnum.ColumnState.Normal;

                                }

                                mCrownCommonKeyShadow.SubchainList = pcAllChainShadow;
                                mCrownCommonKeyShadow.PicList = pcAllPicShadow;
                                mCrownCommonKeyShadow.DeviceType = deviceType;

                                //完整结构数据
                                mCrownCommonKeyShadow = MobileCrownCommonKeyValue.CompleteChainAndPic(mCrownCommonKeyShadow);

                                // Shadow records are buffered and de-duplicated but are not added
                                // to the ID-to-UUID map.
                                mlistPCShadow.Add(mCrownCommonKeyShadow);//实例保存到list中
                                hashSetExtraideaShadow.Add(mCrownCommonKeyShadow.ExtraideaId);
                                //count到一定量时插入
                                if (++totalProgressCrownCommonKeyShadow % batchCount == 0)
                                {
                                    // Shadow batches are inserted with the same batchCount rule
                                    // but do not move the progress label.
                                    batchInserting = true;
                                    BMobileCrownCommonKey.Insert(aDBKey, mlistPCShadow, null);
                                    batchInserting = false;
                                    mlistPCShadow.Clear();//清理
                                }
                            }

                        }
                        catch (Exception ee)
                        {
                            // A failed batch insert is rethrown with its original stack. Rows
                            // still buffered in either list are then never inserted.
                            if (batchInserting)
                            {
                                throw;
                            }
                            // Any other failure, such as a short URL list, a missing picture or a
                            // bad column index, is logged, and the row is neither buffered nor
                            // counted.
                            MyLog.Bll.Print.Error("Parse CrownCommonKey Errors: ", ee);
                        }
                    }
                }

                // Inserts whatever is left in the normal buffer after the loop, which is fewer
                // than batchCount records. This runs only if the loop finished without a rethrow.
                BMobileCrownCommonKey.Insert(aDBKey, mlistPC, null);
                // The label is advanced by the remainder, so the total shown matches the count.
                // For example, 12,345 records with batchCount 5000 give two batch updates of 5000
                // and a final update of 2345.
                Refreshlabel("mobilecrowncommon", totalProgressCrownCommonKey % batchCount, 0);
                // Shadow records left over from the last partial batch are inserted here.
                BMobileCrownCommonKey.Insert(aDBKey, mlistPCShadow, null);
                mlistPCShadow.Clear();//清理
                mlistPCShadow = null;
                mlistPC.Clear();
                mlistPC = null;
                hashSetExtraidea.Clear();
                hashSetExtraidea = null;
                aCrownCommonKey_Index = null;
                items = null;
            }
            // Slot 0 is the number of normal records and slot 1 the number of shadow records.
            // Header lines, blank lines, skipped repeats and failed rows are not included.
            return new int[2] { totalProgressCrownCommonKey, totalProgressCrownCommonKeyShadow };

        }

        /// <summary>
        /// Runs the mobile crown list load with the class's aEnCoding and a batch size of 5000,
        /// logs how long it took, and returns the count the load reports. Any exception is logged
        /// and replaced by one of two fixed messages.
        /// </summary>
        public int SaveMOBILE_CROWN_LIST(SGmodel model, DBKey dbkey)
        {
            try
            {
                // The stopwatch covers only the load call, not the logging that follows it.
                Stopwatch timeSpan = new Stopwatch();
                timeSpan.Reset();
                timeSpan.Start();
                // The returned number is both the value of this method and the count written into
                // the timing log.
                int ReadCrownLine = GetMobileCrownLists(model, dbkey, aEnCoding, 5000);

                timeSpan.Stop();
                // The log entry records the count and the elapsed milliseconds.
                MyLog.TimeLog.Print.Info(string.Format("16.获取并插入移动皇冠列表：原{0}个,{1}毫秒", ReadCrownLine, timeSpan.ElapsedMilliseconds));

                return ReadCrownLine;
            }
            catch (Exception ee)
            {
                // The original exception is logged here because the exception thrown below carries
                // only a new message, with no inner exception.
                MyLog.APIMelrorix.Print.Error("获取并插入移动皇冠列表异常:", ee);
                // The "disk is full" check is a plain substring match on the original message. A
                // match produces the message asking the user to free system disk space, and
                // anything else produces the generic download-failed message.
                if (ee.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理系统盘空间后重试!");
                }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }
        #endregion
    }
}
