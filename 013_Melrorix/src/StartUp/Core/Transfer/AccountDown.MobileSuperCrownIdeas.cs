/*
 * Imports a CSV export of mobile super crown ideas into the local account database and copies each
 * row's referenced images into the account's picture store. GetMobileSuperCrownideas reads the
 * file line by line and maps the header row to column positions. For each data row it builds a
 * SuperCrownidea entity with its picture and subchain children, then inserts the entities in
 * batches through ISuperCrownideaMobileBusiness. Rows flagged as shadow go into their own list,
 * duplicate-ID set and counter. SaveMOBILE_SUPER_CROWN_KEY runs a matching keyword import with
 * fixed arguments, timing and logging it and turning any failure into a user-facing exception.
 * Both use the class's _log, aEnCoding, accountBusiness and Refreshlabel members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Caliburn.Micro;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;
using Melrorix.Windows.MyClass;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Core.Transfer
{
    public partial class AccountDown
    {
        #region 通用

        #region GetSuperCrownideas复用方法
        /// <summary>
        /// Parses model.csvPath with aEncoding and returns a two-element array: [0] is the number
        /// of normal ideas accepted and [1] the number of shadow ideas accepted. Rows are stored
        /// through InsertList every batchCount accepted rows and once more at the end for the
        /// remainder. batchCount must be greater than zero because it is used as a divisor both
        /// inside the loop and after it. deviceType is stored on each entity, and only the value 2
        /// triggers the header mapping below.
        /// </summary>
        private int[] GetMobileSuperCrownideas(SGmodel model, DBKey aDBKey, Encoding aEncoding, int deviceType, int batchCount)
        {
            //获取图片文件夹路径
            string baseImagefolder = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));

            // Counts normal rows accepted so far; it drives both the batch trigger and the
            // progress figure reported after the loop.
            int counter = 0;
            // Shadow rows are counted separately so their batches fill independently of the normal
            // ones.
            int shadowCounter = 0;
            int[] results = new int[2];
            using (StreamReader csvFile = new StreamReader(model.csvPath, aEncoding))
            {
                //记录原有的物料
                List<SuperCrownidea> superCrownideaList = new List<SuperCrownidea>();
                //记录账户状态不一致的影子物料
                List<SuperCrownidea> shadowSuperCrownideaList = new List<SuperCrownidea>();
                //存储原有物料ID 
                HashSet<long> extraideaIds = new HashSet<long>();
                //存储影子物料
                HashSet<long> shadowExtraideaIds = new HashSet<long>();

                InsertAsyncCallbackEventResult iRs = new InsertAsyncCallbackEventResult();

                //是否是第一行标题的标记位
                bool flagT = true;
                // Slot k holds the column position of the k-th known header; only slots 0 to 24
                // are ever assigned, and any slot whose header is absent stays 0, so it reads the
                // first column.
                int[] nameIndex = new int[29];
                string readLine = string.Empty;
                string[] lines = null;
                int lengthPerLine = 0;
                // The first non-empty parsed line is treated as the header and every later one as
                // a data row.
                while ((readLine = csvFile.ReadLine()) != null)
                {
                    // Each raw line is split into fields by ReadCSVBase.GetReadLine, and the rest
                    // of the loop works only on that array.
                    lines = ReadCSVBase.GetReadLine(readLine);
                    // Lines that parse to nothing are skipped without being counted, and they do
                    // not consume the header flag.
                    if (lines == null || lines.Length == 0)
                    {
                        continue;
                    }
                    #region 获取导入数据的列的下标，只处理第一行数据
                    //第一行标题转换成下标
                    if (flagT)
                    {
                        // Only device type 2 has a header mapping; for any other value every
                        // nameIndex slot stays 0, so each lookup below reads column 0.
                        if (deviceType == 2)
                        {
                            for (int j = 0; j < lines.Length; j++)
                            {
                                // Header text must match exactly. Unknown headers are ignored, and
                                // if a header repeats, the later column wins because its index is
                                // written last.
                                switch (lines[j])
                                {
                                    case "推广计划ID":
                                        nameIndex[0] = j;
                                        break;
                                    case "推广组ID":
                                        nameIndex[1] = j;
                                        break;
                                    case "超级皇冠创意ID":
                                        nameIndex[2] = j;
                                        break;
                                    case "超级皇冠创意加密ID":
                                        nameIndex[3] = j;
                                        break;
                                    case "主图":
                                        nameIndex[4] = j;
                                        break;
                                    case "主图访问URL":
                                        nameIndex[5] = j;
                                        break;
                                    case "活动1图片":
                                        nameIndex[6] = j;
                                        break;
                                    case "活动1图片访问URL":
                                        nameIndex[7] = j;
                                        break;
                                    case "活动1描述":
                                        nameIndex[8] = j;
                                        break;
                                    case "活动1URL":
                                        nameIndex[9] = j;
                                        break;
                                    case "活动1子链":
                                        nameIndex[10] = j;
                                        break;
                                    case "活动1子链URL":
                                        nameIndex[11] = j;
                                        break;
                                    case "活动2图片":
                                        nameIndex[12] = j;
                                        break;
                                    case "活动2图片访问URL":
                                        nameIndex[13] = j;
                                        break;
                                    case "活动2描述":
                                        nameIndex[14] = j;
                                        break;
                                    case "活动2URL":
                                        nameIndex[15] = j;
                                        break;
                                    case "活动2子链":
                                        nameIndex[16] = j;
                                        break;
                                    case "活动2子链URL":
                                        nameIndex[17] = j;
                                        break;
                                    case "子链":
                                        nameIndex[18] = j;
                                        break;
                                    case "子链URL":
                                        nameIndex[19] = j;
                                        break;
                                    case "超级皇冠创意状态":
                                        nameIndex[20] = j;
                                        break;
                                    case "取消暂停/暂停":
                                        nameIndex[21] = j;
                                        break;
                                    case "是否为修改未生效物料":
                                        nameIndex[22] = j;
                                        break;
                                    case "样式":
                                        nameIndex[23] = j;
                                        break;
                                    case "审核不通过原因":
                                        nameIndex[24] = j;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // Clearing the flag means only this single line is used for the mapping,
                        // and continue keeps it from being parsed as data.
                        flagT = false;
                        continue;
                    }
                    #endregion
                    #region 逐条处理解析出来的内容
                    // Reset for every row so the catch block can tell a failed database insert
                    // from a failed parse of this row.
                    bool inserting = false;
                    try
                    {
                        // The length checks below compare the row's field count with the slot
                        // number, not with the mapped column position. For example, a row of 23
                        // fields passes the "> 22" check and reads whatever column was mapped to
                        // slot 22.
                        lengthPerLine = lines.Length;
                        //获取该物料是否是影子物料
                        bool isShadow = false;
                        if (lengthPerLine > 22)
                        {
                            // A row with 22 or fewer fields is always treated as a normal,
                            // non-shadow idea.
                            isShadow = MyConvert.ToBool(lines[nameIndex[22]]);
                        }



                        //生成一条物料实体
                        SuperCrownidea entity = new SuperCrownidea();
                        //生成影子物料实体
                        SuperCrownidea shadowEntity = new SuperCrownidea();
                        // Both entity and shadowEntity are created for every row, but only the one
                        // matching isShadow is filled and stored.
                        if (!isShadow)//原有物料
                        {
                            // Normal rows start with the same local defaults: both timestamps set
                            // to now, Normal tag and state, and IsNew 0.
                            entity.CreateTime = DateTime.Now;
                            entity.UpdateTime = DateTime.Now;
                            entity.Tag = OnlineType.Normal;
                            entity.LocalState = ErrorCode.Normal;
                            entity.IsNew = 0;

                            shadowEntity.IsShadow = false;
                            // With 3 or fewer fields the plan, group and idea IDs keep their
                            // defaults and no uuid is generated, yet the row is still built and
                            // stored.
                            if (lengthPerLine > 3)
                            {
                                long cpcPlanId = MyConvert.ToLong(lines[nameIndex[0]]);
                                entity.CpcPlanId = cpcPlanId;
                                // The plan and group IDs from the file are resolved to local uuids
                                // through the class's lookups with the same DBKey.
                                entity.Planuuid = GetPlanUUid(cpcPlanId, aDBKey);
                                long groupId = MyConvert.ToLong(lines[nameIndex[1]]);
                                entity.GroupId = groupId;
                                entity.Groupuuid = GetGroupUUid(groupId, aDBKey);
                                entity.ExtraideaId = MyConvert.ToLong(lines[nameIndex[2]]);
                                // Repeated idea IDs within one file are dropped, so the first
                                // occurrence wins. continue inside the try jumps straight to the
                                // next CSV line without logging.
                                if (extraideaIds.Contains(entity.ExtraideaId))
                                {
                                    continue;
                                }
                                // Must be set before any child is built, because every picture and
                                // subchain below copies this uuid as its parent link.
                                entity.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                            }
                            // Children are gathered per row and attached to the entity only after
                            // every column group has been read.
                            List<SuperCrownideaSubchain> subchainList = new List<SuperCrownideaSubchain>();
                            List<SuperCrownideaPic> picList = new List<SuperCrownideaPic>();
                            int subchainRank = 1;
                            #region 主图
                            // Main picture: the URL in slot 4 and the access URL in slot 5.
                            if (lengthPerLine > 5)
                            {
                                SuperCrownideaPic aPicEntity = new SuperCrownideaPic() { Extraideauuid = entity.Extraideauuid };
                                string picUrl = lines[nameIndex[4]];
                                // An empty cell means the idea has no picture of this kind, so
                                // nothing is added and no file is copied.
                                if (picUrl != string.Empty)
                                {
                                    aPicEntity.PicCdnUrl = picUrl;
                                    // The local source file is derived from the CDN URL under the
                                    // CSV's folder. It is copied to the account's own path under
                                    // the name taken from the URL, and that name is also what Pic
                                    // stores. A failure here is caught below and drops the whole
                                    // row.
                                    string localImgToCopy = MyPicUtils.ChangeCdn2Local(baseImagefolder, picUrl);
                                    string nameOfPicUrl = MyPicUtils.GetNameFromCdnurl(picUrl);
                                    string localImgTarget = accountBusiness.GetLocalPath(aDBKey, nameOfPicUrl);
                                    MyPicUtils.CopyPic(localImgToCopy, localImgTarget);
                                    aPicEntity.Pic = nameOfPicUrl;
                                    // Each editable value is paired with a Backup copy equal to it
                                    // and a Tag of ColumnState.Normal; subchains and Pause follow
                                    // the same pattern.
                                    aPicEntity.PicBackup = aPicEntity.Pic;
                                    aPicEntity.PicTag = ColumnState.Normal;
                                    aPicEntity.PicUrl = lines[nameIndex[5]];
                                    aPicEntity.PicUrlBackup = aPicEntity.PicUrl;
                                    aPicEntity.PicUrlTag = ColumnState.Normal;
                                    // PicType separates the three picture kinds of one idea: 0 for
                                    // the main picture, 1 for the activity 1 picture and 2 for the
                                    // activity 2 picture.
                                    aPicEntity.PicType = 0;
                                    picList.Add(aPicEntity);
                                }
                            }
                            #endregion
                            #region 活动1图片
                            // Activity 1 picture: the URL in slot 6 and the access URL in slot 7,
                            // stored with PicType 1.
                            if (lengthPerLine > 7)
                            {
                                SuperCrownideaPic aPicEntity = new SuperCrownideaPic() { Extraideauuid = entity.Extraideauuid };
                                string picUrl = lines[nameIndex[6]];
                                if (picUrl != string.Empty)
                                {
                                    aPicEntity.PicCdnUrl = picUrl;
                                    string localImgToCopy = MyPicUtils.ChangeCdn2Local(baseImagefolder, picUrl);
                                    string nameOfPicUrl = MyPicUtils.GetNameFromCdnurl(picUrl);
                                    string localImgTarget = accountBusiness.GetLocalPath(aDBKey, nameOfPicUrl);
                                    MyPicUtils.CopyPic(localImgToCopy, localImgTarget);
                                    aPicEntity.Pic = nameOfPicUrl;
                                    aPicEntity.PicBackup = aPicEntity.Pic;
                                    aPicEntity.PicTag = ColumnState.Normal;
                                    aPicEntity.PicUrl = lines[nameIndex[7]];
                                    aPicEntity.PicUrlBackup = aPicEntity.PicUrl;
                                    aPicEntity.PicType = 1;
                                    aPicEntity.PicUrlTag = ColumnState.Normal;
                                    picList.Add(aPicEntity);
                                }
                            }
                            #endregion
                            #region 活动1描述 URL
                            // The activity 1 description and its URL become a single subchain with
                            // the fixed rank Rank5.
                            if (lengthPerLine > 9)
                            {
                                SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                aChainEntity.Extraideauuid = entity.Extraideauuid;
                                aChainEntity.Rank = SupercrownideaSubchainRank.Rank5;
                                aChainEntity.Name = lines[nameIndex[8]];
                                aChainEntity.NameBackup = aChainEntity.Name;
                                aChainEntity.NameTag = ColumnState.Normal;
                                aChainEntity.Url = lines[nameIndex[9]];
                                aChainEntity.UrlBackup = aChainEntity.Url;
                                aChainEntity.UrlTag = ColumnState.Normal;
                                subchainList.Add(aChainEntity);
                            }
                            #endregion
                            #region 活动1子链&子链URL

                            // Activity 1 subchains are numbered from rank 28 upward, so a cell
                            // holding two pieces yields ranks 28 and 29.
                            if (lengthPerLine > 11)
                            {
                                subchainRank = 28;
                                // Names and URLs are split on the same literal separator token.
                                // StringSplitOptions.None keeps empty pieces, so an empty names
                                // cell still produces one subchain with an empty name.
                                string[] subchainNames = lines[nameIndex[10]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] subchainUrls = lines[nameIndex[11]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                // The loop length comes from the names and URLs are read at the
                                // same position. If the URL cell has fewer pieces, the
                                // IndexOutOfRangeException is caught below and the row is logged
                                // and skipped; extra URL pieces are ignored.
                                for (int jj = 0; jj < subchainNames.Length; jj++)
                                {
                                    SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                    aChainEntity.Extraideauuid = entity.Extraideauuid;
                                    // The running integer is cast to the rank enum one step per
                                    // piece; the cast itself does not check that the value is a
                                    // defined member.
                                    aChainEntity.Rank = (SupercrownideaSubchainRank)subchainRank++;
                                    aChainEntity.Name = subchainNames[jj];
                                    aChainEntity.NameBackup = aChainEntity.Name;
                                    aChainEntity.NameTag = ColumnState.Normal;
                                    aChainEntity.Url = subchainUrls[jj];
                                    aChainEntity.UrlBackup = aChainEntity.Url;
                                    aChainEntity.UrlTag = ColumnState.Normal;
                                    subchainList.Add(aChainEntity);
                                }
                            }
                            #endregion
                            #region 活动2图片
                            // Activity 2 picture: the URL in slot 12 and the access URL in slot
                            // 13, stored with PicType 2.
                            if (lengthPerLine > 13)
                            {
                                SuperCrownideaPic aPicEntity = new SuperCrownideaPic() { Extraideauuid = entity.Extraideauuid };
                                string picUrl = lines[nameIndex[12]];
                                if (picUrl != string.Empty)
                                {
                                    aPicEntity.PicCdnUrl = picUrl;
                                    string localImgToCopy = MyPicUtils.ChangeCdn2Local(baseImagefolder, picUrl);
                                    string nameOfPicUrl = MyPicUtils.GetNameFromCdnurl(picUrl);
                                    string localImgTarget = accountBusiness.GetLocalPath(aDBKey, nameOfPicUrl);
                                    MyPicUtils.CopyPic(localImgToCopy, localImgTarget);
                                    aPicEntity.Pic = nameOfPicUrl;
                                    aPicEntity.PicBackup = aPicEntity.Pic;
                                    aPicEntity.PicTag = ColumnState.Normal;
                                    aPicEntity.PicUrl = lines[nameIndex[13]];
                                    aPicEntity.PicUrlBackup = aPicEntity.PicUrl;
                                    aPicEntity.PicType = 2;
                                    aPicEntity.PicUrlTag = ColumnState.Normal;
                                    picList.Add(aPicEntity);
                                }
                            }
                            #endregion
                            #region 活动2描述
                            // The activity 2 description and its URL become a single subchain with
                            // the fixed rank Rank6.
                            if (lengthPerLine > 15)
                            {
                                SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                aChainEntity.Extraideauuid = entity.Extraideauuid;
                                aChainEntity.Rank = SupercrownideaSubchainRank.Rank6;
                                aChainEntity.Name = lines[nameIndex[14]];
                                aChainEntity.NameBackup = aChainEntity.Name;
                                aChainEntity.NameTag = ColumnState.Normal;
                                aChainEntity.Url = lines[nameIndex[15]];
                                aChainEntity.UrlBackup = aChainEntity.Url;
                                aChainEntity.UrlTag = ColumnState.Normal;
                                subchainList.Add(aChainEntity);
                            }
                            #endregion
                            #region 活动2子链子链URL

                            // Activity 2 subchains are numbered from 32 upward in the same way,
                            // for example three pieces give 32, 33 and 34.
                            if (lengthPerLine > 17)
                            {
                                subchainRank = 32;
                                string[] subchainNames = lines[nameIndex[16]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] subchainUrls = lines[nameIndex[17]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                for (int jj = 0; jj < subchainNames.Length; jj++)
                                {
                                    SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                    aChainEntity.Extraideauuid = entity.Extraideauuid;
                                    aChainEntity.Rank = (SupercrownideaSubchainRank)subchainRank++;
                                    aChainEntity.Name = subchainNames[jj];
                                    aChainEntity.NameBackup = aChainEntity.Name;
                                    aChainEntity.NameTag = ColumnState.Normal;
                                    aChainEntity.Url = subchainUrls[jj];
                                    aChainEntity.UrlBackup = aChainEntity.Url;
                                    aChainEntity.UrlTag = ColumnState.Normal;
                                    subchainList.Add(aChainEntity);
                                }
                            }
                            #endregion
                            #region 子链  子链URL
                            // Plain subchains restart the counter at 1, so three pieces get ranks
                            // 1, 2 and 3.
                            if (lengthPerLine > 19)
                            {
                                subchainRank = 1;
                                string[] subchainNames = lines[nameIndex[18]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] subchainUrls = lines[nameIndex[19]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < subchainNames.Length; i++)
                                {
                                    SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                    aChainEntity.Extraideauuid = entity.Extraideauuid;
                                    aChainEntity.Rank = (SupercrownideaSubchainRank)subchainRank++;
                                    aChainEntity.Name = subchainNames[i];
                                    aChainEntity.NameBackup = aChainEntity.Name;
                                    aChainEntity.NameTag = ColumnState.Normal;
                                    aChainEntity.Url = subchainUrls[i];
                                    aChainEntity.UrlBackup = aChainEntity.Url;
                                    aChainEntity.UrlTag = ColumnState.Normal;
                                    subchainList.Add(aChainEntity);
                                }
                            }
                            #endregion
                            #region 创意状态 超级皇冠创意状态 取消暂停/暂停
                            // Status and pause are read only when the row is long enough for both.
                            // Status is cast straight from the converted integer, and Pause gets
                            // the same Backup and Tag pairing as the other values.
                            if (lengthPerLine > 21)
                            {
                                entity.Status = (StatusAll)MyConvert.ToInt(lines[nameIndex[20]]);
                                entity.Pause = MyConvert.ToBool(lines[nameIndex[21]]);
                                entity.PauseBackup = entity.Pause;
                                entity.PauseTag = ColumnState.Normal;
                            }
                            #endregion
                            #region 样式
                            // Style is likewise cast from the converted integer without a range
                            // check.
                            if (lengthPerLine > 23)
                            {
                                entity.Style = (SuperCrownideaStyle)MyConvert.ToInt(lines[nameIndex[23]]);
                            }
                            #endregion
                            #region 审核失败原因
                            if (lengthPerLine > 24)
                            {
                                // The audit failure reason is stored as raw text and only for
                                // normal rows; the shadow branch never reads slot 24.
                                entity.AuditFailedReason = lines[nameIndex[24]];
                            }
                            #endregion

                            entity.SubchainList = subchainList;
                            entity.PicList = picList;
                            // The deviceType argument is stored as given, so every entity from one
                            // call has the same device type.
                            entity.DeviceType = (DeviceType)deviceType;
                            #region 补齐链与图片信息
                            // The completed entity returned by CompleteChainAndPic replaces the
                            // local reference, so everything after this line uses what it returns.
                            entity = SuperCrownideaValue.CompleteChainAndPic(entity);
                            #endregion
                            // The ID is recorded only after the entity is fully built. A row that
                            // throws earlier leaves its ID free, and a later row with the same ID
                            // can still be accepted.
                            superCrownideaList.Add(entity);

                            extraideaIds.Add(entity.ExtraideaId);
                            // The counter is incremented before the check, so with batchCount 5000
                            // the 5000th accepted row triggers an insert of all 5000 pending
                            // entities.
                            if (++counter % batchCount == 0)
                            {
                                // Set before the call so that any exception from here on is
                                // rethrown instead of being treated as a bad row.
                                inserting = true;
                                IoC.Get<ISuperCrownideaMobileBusiness>().InsertList(aDBKey, superCrownideaList);
                                // Progress is reported per full normal batch with the batch size;
                                // shadow batches are never reported.
                                Refreshlabel("supermobilecrownidea", batchCount, 0);
                                // Clearing after each insert keeps rows from being written twice
                                // and keeps memory bounded by batchCount.
                                superCrownideaList.Clear();
                            }
                        }
                        else//影子物料
                        {

                            // Shadow rows get the same local defaults as normal ones, plus
                            // IsShadow true, which is the only flag that marks them apart in
                            // storage.
                            shadowEntity.CreateTime = DateTime.Now;
                            shadowEntity.UpdateTime = DateTime.Now;
                            shadowEntity.Tag = OnlineType.Normal;
                            shadowEntity.LocalState = ErrorCode.Normal;
                            shadowEntity.IsNew = 0;

                            shadowEntity.IsShadow = true;

                            // Builds the shadow row's IDs and uuid the same way as a normal row.
                            if (lengthPerLine > 3)
                            {
                                long cpcPlanId = MyConvert.ToLong(lines[nameIndex[0]]);
                                shadowEntity.CpcPlanId = cpcPlanId;
                                shadowEntity.Planuuid = GetPlanUUid(cpcPlanId, aDBKey);
                                long groupId = MyConvert.ToLong(lines[nameIndex[1]]);
                                shadowEntity.GroupId = groupId;
                                shadowEntity.Groupuuid = GetGroupUUid(groupId, aDBKey);
                                shadowEntity.ExtraideaId = MyConvert.ToLong(lines[nameIndex[2]]);
                                // Deduplication uses a separate set, so one idea ID can be
                                // accepted once as normal and once as shadow.
                                if (shadowExtraideaIds.Contains(shadowEntity.ExtraideaId))
                                {
                                    continue;
                                }
                                // As in the normal branch, this uuid must exist before the shadow
                                // children are built.
                                shadowEntity.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                            }
                            List<SuperCrownideaSubchain> shadowSubchainList = new List<SuperCrownideaSubchain>();
                            List<SuperCrownideaPic> shadowPicList = new List<SuperCrownideaPic>();
                            // Shadow rows keep their own rank counter so numbering never carries
                            // over from the normal branch.
                            int shadowSubchainRank = 1;
                            #region 主图
                            // The picture, description and subchain blocks below mirror the normal
                            // branch column for column, but attach to shadowEntity and its own
                            // lists.
                            if (lengthPerLine > 5)
                            {
                                SuperCrownideaPic aPicEntity = new SuperCrownideaPic() { Extraideauuid = shadowEntity.Extraideauuid };
                                string picUrl = lines[nameIndex[4]];
                                if (picUrl != string.Empty)
                                {
                                    aPicEntity.PicCdnUrl = picUrl;
                                    string localImgToCopy = MyPicUtils.ChangeCdn2Local(baseImagefolder, picUrl);
                                    string nameOfPicUrl = MyPicUtils.GetNameFromCdnurl(picUrl);
                                    string localImgTarget = accountBusiness.GetLocalPath(aDBKey, nameOfPicUrl);
                                    MyPicUtils.CopyPic(localImgToCopy, localImgTarget);
                                    aPicEntity.Pic = nameOfPicUrl;
                                    aPicEntity.PicBackup = aPicEntity.Pic;
                                    aPicEntity.PicTag = ColumnState.Normal;
                                    aPicEntity.PicUrl = lines[nameIndex[5]];
                                    aPicEntity.PicUrlBackup = aPicEntity.PicUrl;
                                    aPicEntity.PicUrlTag = ColumnState.Normal;
                                    aPicEntity.PicType = 0;
                                    shadowPicList.Add(aPicEntity);
                                }
                            }
                            #endregion
                            #region 活动1图片
                            // Activity 1 picture for the shadow row, stored with PicType 1.
                            if (lengthPerLine > 7)
                            {
                                SuperCrownideaPic aPicEntity = new SuperCrownideaPic() { Extraideauuid = shadowEntity.Extraideauuid };
                                string picUrl = lines[nameIndex[6]];
                                if (picUrl != string.Empty)
                                {
                                    aPicEntity.PicCdnUrl = picUrl;
                                    string localImgToCopy = MyPicUtils.ChangeCdn2Local(baseImagefolder, picUrl);
                                    string nameOfPicUrl = MyPicUtils.GetNameFromCdnurl(picUrl);
                                    string localImgTarget = accountBusiness.GetLocalPath(aDBKey, nameOfPicUrl);
                                    MyPicUtils.CopyPic(localImgToCopy, localImgTarget);
                                    aPicEntity.Pic = nameOfPicUrl;
                                    aPicEntity.PicBackup = aPicEntity.Pic;
                                    aPicEntity.PicTag = ColumnState.Normal;
                                    aPicEntity.PicUrl = lines[nameIndex[7]];
                                    aPicEntity.PicUrlBackup = aPicEntity.PicUrl;
                                    aPicEntity.PicType = 1;
                                    aPicEntity.PicUrlTag = ColumnState.Normal;
                                    shadowPicList.Add(aPicEntity);
                                }
                            }
                            #endregion
                            #region 活动1描述 URL
                            // Rank5 marks the activity 1 description for shadow rows as well.
                            if (lengthPerLine > 9)
                            {
                                SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                aChainEntity.Extraideauuid = shadowEntity.Extraideauuid;
                                aChainEntity.Rank = SupercrownideaSubchainRank.Rank5;
                                aChainEntity.Name = lines[nameIndex[8]];
                                aChainEntity.NameBackup = aChainEntity.Name;
                                aChainEntity.NameTag = ColumnState.Normal;
                                aChainEntity.Url = lines[nameIndex[9]];
                                aChainEntity.UrlBackup = aChainEntity.Url;
                                aChainEntity.UrlTag = ColumnState.Normal;
                                shadowSubchainList.Add(aChainEntity);
                            }
                            #endregion
                            #region 活动1子链&子链URL

                            // The same rank ranges are used: 28 upward for activity 1 subchains
                            // here, then 32 upward and 1 upward below.
                            if (lengthPerLine > 11)
                            {
                                shadowSubchainRank = 28;
                                string[] subchainNames = lines[nameIndex[10]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] subchainUrls = lines[nameIndex[11]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                for (int jj = 0; jj < subchainNames.Length; jj++)
                                {
                                    SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                    aChainEntity.Extraideauuid = shadowEntity.Extraideauuid;
                                    aChainEntity.Rank = (SupercrownideaSubchainRank)shadowSubchainRank++;
                                    aChainEntity.Name = subchainNames[jj];
                                    aChainEntity.NameBackup = aChainEntity.Name;
                                    aChainEntity.NameTag = ColumnState.Normal;
                                    aChainEntity.Url = subchainUrls[jj];
                                    aChainEntity.UrlBackup = aChainEntity.Url;
                                    aChainEntity.UrlTag = ColumnState.Normal;
                                    shadowSubchainList.Add(aChainEntity);
                                }
                            }
                            #endregion
                            #region 活动2图片
                            // Activity 2 picture for the shadow row, stored with PicType 2.
                            if (lengthPerLine > 13)
                            {
                                SuperCrownideaPic aPicEntity = new SuperCrownideaPic() { Extraideauuid = shadowEntity.Extraideauuid };
                                string picUrl = lines[nameIndex[12]];
                                if (picUrl != string.Empty)
                                {
                                    aPicEntity.PicCdnUrl = picUrl;
                                    string localImgToCopy = MyPicUtils.ChangeCdn2Local(baseImagefolder, picUrl);
                                    string nameOfPicUrl = MyPicUtils.GetNameFromCdnurl(picUrl);
                                    string localImgTarget = accountBusiness.GetLocalPath(aDBKey, nameOfPicUrl);
                                    MyPicUtils.CopyPic(localImgToCopy, localImgTarget);
                                    aPicEntity.Pic = nameOfPicUrl;
                                    aPicEntity.PicBackup = aPicEntity.Pic;
                                    aPicEntity.PicTag = ColumnState.Normal;
                                    aPicEntity.PicUrl = lines[nameIndex[13]];
                                    aPicEntity.PicUrlBackup = aPicEntity.PicUrl;
                                    aPicEntity.PicType = 2;
                                    aPicEntity.PicUrlTag = ColumnState.Normal;
                                    shadowPicList.Add(aPicEntity);
                                }
                            }
                            #endregion
                            #region 活动2描述
                            // Rank6 marks the activity 2 description for shadow rows as well.
                            if (lengthPerLine > 15)
                            {
                                SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                aChainEntity.Extraideauuid = shadowEntity.Extraideauuid;
                                aChainEntity.Rank = SupercrownideaSubchainRank.Rank6;
                                aChainEntity.Name = lines[nameIndex[14]];
                                aChainEntity.NameBackup = aChainEntity.Name;
                                aChainEntity.NameTag = ColumnState.Normal;
                                aChainEntity.Url = lines[nameIndex[15]];
                                aChainEntity.UrlBackup = aChainEntity.Url;
                                aChainEntity.UrlTag = ColumnState.Normal;
                                shadowSubchainList.Add(aChainEntity);
                            }
                            #endregion
                            #region 活动2子链子链URL

                            // Activity 2 subchains of the shadow row are numbered from 32 upward.
                            if (lengthPerLine > 17)
                            {
                                shadowSubchainRank = 32;
                                string[] subchainNames = lines[nameIndex[16]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] subchainUrls = lines[nameIndex[17]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                for (int jj = 0; jj < subchainNames.Length; jj++)
                                {
                                    SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                    aChainEntity.Extraideauuid = shadowEntity.Extraideauuid;
                                    aChainEntity.Rank = (SupercrownideaSubchainRank)shadowSubchainRank++;
                                    aChainEntity.Name = subchainNames[jj];
                                    aChainEntity.NameBackup = aChainEntity.Name;
                                    aChainEntity.NameTag = ColumnState.Normal;
                                    aChainEntity.Url = subchainUrls[jj];
                                    aChainEntity.UrlBackup = aChainEntity.Url;
                                    aChainEntity.UrlTag = ColumnState.Normal;
                                    shadowSubchainList.Add(aChainEntity);
                                }
                            }
                            #endregion
                            #region 子链  子链URL
                            // Plain subchains of the shadow row are numbered from 1 upward.
                            if (lengthPerLine > 19)
                            {
                                shadowSubchainRank = 1;
                                string[] subchainNames = lines[nameIndex[18]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                string[] subchainUrls = lines[nameIndex[19]].Split(new[] { "<分隔>" }, StringSplitOptions.None);
                                for (int i = 0; i < subchainNames.Length; i++)
                                {
                                    SuperCrownideaSubchain aChainEntity = new SuperCrownideaSubchain();
                                    aChainEntity.Extraideauuid = shadowEntity.Extraideauuid;
                                    aChainEntity.Rank = (SupercrownideaSubchainRank)shadowSubchainRank++;
                                    aChainEntity.Name = subchainNames[i];
                                    aChainEntity.NameBackup = aChainEntity.Name;
                                    aChainEntity.NameTag = ColumnState.Normal;
                                    aChainEntity.Url = subchainUrls[i];
                                    aChainEntity.UrlBackup = aChainEntity.Url;
                                    aChainEntity.UrlTag = ColumnState.Normal;
                                    shadowSubchainList.Add(aChainEntity);
                                }
                            }
                            #endregion
                            #region 创意状态 超级皇冠创意状态 取消暂停/暂停
                            // Status and pause for the shadow row, with the same Backup and Tag
                            // pairing as normal rows.
                            if (lengthPerLine > 21)
                            {
                                shadowEntity.Status = (StatusAll)MyConvert.ToInt(lines[nameIndex[20]]);
                                shadowEntity.Pause = MyConvert.ToBool(lines[nameIndex[21]]);
                                shadowEntity.PauseBackup = shadowEntity.Pause;
                                shadowEntity.PauseTag = ColumnState.Normal;
                            }
                            #endregion
                            #region 样式
                            // The shadow branch ends after style and has no audit reason block.
                            if (lengthPerLine > 23)
                            {
                                shadowEntity.Style = (SuperCrownideaStyle)MyConvert.ToInt(lines[nameIndex[23]]);
                            }
                            #endregion

                            shadowEntity.SubchainList = shadowSubchainList;
                            shadowEntity.PicList = shadowPicList;
                            shadowEntity.DeviceType = (DeviceType)deviceType;
                            // The shadow entity is completed the same way before it is queued.
                            shadowEntity = SuperCrownideaValue.CompleteChainAndPic(shadowEntity);
                            shadowSuperCrownideaList.Add(shadowEntity);

                            // As with normal rows, the ID is recorded only after a successful
                            // build.
                            shadowExtraideaIds.Add(shadowEntity.ExtraideaId);
                            // Shadow batches fill on their own counter. For example, 5000 shadow
                            // rows trigger an insert even if no normal batch has filled yet.
                            if (++shadowCounter % batchCount == 0)
                            {
                                inserting = true;
                                IoC.Get<ISuperCrownideaMobileBusiness>().InsertList(aDBKey, shadowSuperCrownideaList);
                                shadowSuperCrownideaList.Clear();
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure during a batch insert aborts the whole import; the using block
                        // still closes the reader as the exception leaves.
                        if (inserting)
                        {
                            throw;
                        }
                        // Any other failure, such as a bad number, a missing image or a short URL
                        // list, costs only this row. The row is logged and dropped, and the
                        // counters are unchanged unless they were already incremented.
                        _log.Error("Parse Extraidea Errors: ", ex);
                        continue;//报错就略过本行
                    }
                    #endregion
                }
                //入库剩余条目（影子物料与正式物料分开）
                IoC.Get<ISuperCrownideaMobileBusiness>().InsertList(aDBKey, superCrownideaList);
                // Reports only the final partial batch, for example 12345 rows with batchCount
                // 5000 reports 2345. An exact multiple reports 0 because every row was already
                // reported.
                Refreshlabel("supermobilecrownidea", (counter % batchCount), 0);
                superCrownideaList.Clear();
                // The remaining shadow entities are flushed without a progress report.
                IoC.Get<ISuperCrownideaMobileBusiness>().InsertList(aDBKey, shadowSuperCrownideaList);
                shadowSuperCrownideaList.Clear();

                #region 释放内存

                // References are dropped inside the using block; the returned counts are plain
                // ints and do not depend on these collections.
                shadowSuperCrownideaList = null;
                superCrownideaList.Clear();
                superCrownideaList = null;
                extraideaIds.Clear();
                extraideaIds = null;
                nameIndex = null;
                lines = null;
                #endregion
            }

            // The result slots are fixed: index 0 holds normal rows and index 1 holds shadow rows.
            results[0] = counter;
            results[1] = shadowCounter;
            return results;
        }
        #endregion
        #endregion


        #region 移动端超级皇冠关键词

        /// <summary>
        /// 获取并插入移动端超级皇冠关键词数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public int SaveMOBILE_SUPER_CROWN_KEY(SGmodel model, DBKey dbkey)
        {
            // Times the full read-and-insert so the log below records the count together with the
            // elapsed milliseconds.
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            try
            {

                watch.Reset();
                watch.Start();
                // The device type is fixed at 2, the batch size at 5000, and the encoding comes
                // from the class's aEnCoding member.
                int count = GetMobileSuperCrownkeywords(model, dbkey, aEnCoding, 2, 5000);
                watch.Stop();
                // The success log line carries the returned count and the stopwatch's elapsed
                // milliseconds.
                _log.Info(String.Format("获取并插入移动超级皇冠关键词：{0}个,{1}毫秒", count, watch.ElapsedMilliseconds));
                return count;
            }
            catch (Exception ex)
            {
                // The original exception, with its stack trace, is kept only in this log entry.
                _log.Error("获取并插入移动超级皇冠关键词异常:", ex);
                // A full disk is recognised only by the substring "disk is full" in the message
                // text, so any other wording falls to the generic branch.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    // The replacement exceptions carry only a user-facing message, asking the user
                    // to free disk space and retry, and do not wrap the original as an inner
                    // exception.
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    // Every other failure is reported as a generic download failure asking the
                    // user to retry later.
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }
        #endregion
    }
}
