/*
 * Imports CSV exports of single-image material, generic material styles and common-key components
 * into the local database, and wraps the list-component import with timing, logging and
 * error-message mapping. Each import method reads the CSV at model.csvPath line by line and treats
 * the first non-empty parsed line as a header that fixes ten column positions. Each later row
 * becomes an entity, and its Id is checked against one set for normal rows and another for shadow
 * rows, so each Id is kept once per kind. The targets in the binding column are resolved to
 * account, plan or group UUIDs. Normal and shadow entities are collected in separate lists,
 * inserted every batchCount rows, and the remainder is flushed after the loop. The two counts come
 * back as [normal, shadow].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity.MaterialStyleContent;
using RENNOTIA.Model.Entity;
using System.IO;
using Melrorix.Windows.MyClass;
using System.Text;
using System.Diagnostics;
using RENNOTIA.Model.Model;
using Melrorix.StartUp.Core.Transfer.Download;
using Melrorix.Framework;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Transfer    
{
    public partial class AccountDown
    {
        #region 下载单图物料组件（IMPORT_SINGLE_IMAGE）

        /// <summary>
        /// 获取并插入单图物料组件
        /// </summary>
        private int[] GetSingleImageLists(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            Stopwatch sw = new Stopwatch();
            // n counts the normal rows and sn counts the shadow rows that were accepted after
            // de-duplication; they drive the batch flushes and are returned as ret[0] and ret[1].
            int n = 0;
            int sn = 0;
            int[] ret = new int[2];
            // Keeps the folder part of the CSV path, where downloaded images go; for
            // "D:\exp\single.csv" this gives "D:\exp". A path with no backslash makes LastIndexOf
            // return -1, and Substring(0, -1) then throws ArgumentOutOfRangeException.
            string localpath = model.csvPath.Substring(0, model.csvPath.LastIndexOf(@"\"));
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                List<SingleImageEntity> entitylist = new List<SingleImageEntity>();
                List<SingleImageEntity> sentitylist = new List<SingleImageEntity>();
                // idarray de-duplicates normal rows and ididarray de-duplicates shadow rows, so
                // the same Id can be kept once as a normal row and once as a shadow row.
                HashSet<long> idarray = new HashSet<long>();
                HashSet<long> ididarray = new HashSet<long>();

                bool isFirstLine = true;
                // Slots stay 0 until a header name matches, so a column missing from the header is
                // read from column 0 of every row.
                int[] indexs = new int[10];//记录物料ID、类型、内容、投放设备、绑定关系、TargetIds、取消暂停/暂停、审核状态、失败原因和是否为修改未生效物料10个属性的列坐标
                string[] aReadLine = null;
                while (!(sr.EndOfStream))
                {
                    // Rows that GetReadLine turns into null or into no fields are skipped before
                    // the header check, so blank leading lines do not count as the header.
                    aReadLine = ReadCSVBase.GetReadLine(sr.ReadLine());
                    if (null == aReadLine || 0 == aReadLine.Length)
                    {
                        continue;
                    }
                    // Only the first usable line is taken as the header; it produces no entity,
                    // and every later line is read as data through indexs.
                    if (isFirstLine)
                    {
                        //取出列坐标
                        for (int j = 0; j < aReadLine.Length; j++)
                        {
                            // Exact-match lookup of the header text. Unknown columns are ignored,
                            // and if a name appears twice the later column wins because the slot
                            // is overwritten.
                            switch (aReadLine[j])
                            {
                                //for控制文件
                                case "物料ID":
                                    indexs[0] = j;
                                    break;
                                case "物料类型":
                                    indexs[1] = j;
                                    break;
                                case "物料内容":
                                    indexs[2] = j;
                                    break;
                                case "投放设备":
                                    indexs[3] = j;
                                    break;
                                case "绑定关系":
                                    indexs[4] = j;
                                    break;
                                case "TargetIds":
                                    indexs[5] = j;
                                    break;
                                case "取消暂停/暂停":
                                    indexs[6] = j;
                                    break;
                                case "审核状态":
                                    indexs[7] = j;
                                    break;
                                case "审核失败原因":
                                    indexs[8] = j;
                                    break;
                                case "是否为修改未生效物料":
                                    indexs[9] = j;
                                    break;
                                default:
                                    break;
                            }
                        }
                        isFirstLine = false;
                    }
                    else
                    {
                        try
                        {
                            // The shadow flag is read first because it decides which
                            // de-duplication set and which batch list the row goes to.
                            bool isShadow = aReadLine[indexs[9]].ToBool();
                            SingleImageEntity entity = new SingleImageEntity();
                            // Both timestamps are set to the import moment, and the row is marked
                            // as a local, error-free record.
                            entity.CreateTime = DateTime.Now;
                            entity.UpdateTime = DateTime.Now;
                            entity.Tag = OnlineType.Local;
                            entity.LocalState = ErrorCode.None;
                            entity.Id = aReadLine[indexs[0]].ToLong();
                            // If the Id has been seen before for the same kind of row, the row is
                            // skipped. Only the first occurrence in the file is kept, because
                            // later duplicates are dropped before any further parsing.
                            if (!isShadow)
                            {
                                if (idarray.Contains(entity.Id))
                                {
                                    // Because this continue is inside the while loop, it leaves
                                    // the try block and goes straight to the next CSV line.
                                    continue;
                                }
                                else
                                {
                                    idarray.Add(entity.Id);
                                }
                            }
                            else
                            {
                                if (ididarray.Contains(entity.Id))
                                {
                                    continue;
                                }
                                else
                                {
                                    ididarray.Add(entity.Id);
                                }
                            }
                            // Single-image rows map the raw type number through
                            // MaterialTypeConverter, while the generic importer below casts the
                            // number directly to MaterialType.
                            entity.MaterialType = MaterialTypeConverter.ConvertMaterialStyleTypeIntToMaterialType(aReadLine[indexs[1]].ToInt());
                            entity.DeviceType = (DeviceType)(aReadLine[indexs[3]].ToInt());
                            entity.Pause = aReadLine[indexs[6]].ToBool();
                            // The backup starts equal to the loaded pause flag and the tag is set
                            // to Origin, so the record starts out unchanged from the downloaded
                            // state.
                            entity.PauseBackup = entity.Pause;
                            entity.PauseTag = ColumnState.Origin;
                            entity.Status = (StatusAll)(aReadLine[indexs[7]].ToInt());
                            entity.AuditFailedReason = aReadLine[indexs[8]];
                            entity.IsShadow = isShadow;
                            entity.Content = aReadLine[indexs[2]];
                            // TransFromContent must run after Content is set and before BigPicUrl
                            // is read, because the picture URL used next is read from the entity
                            // after this call.
                            entity.TransFromContent();
                            //下载单图素材的图片
                            string bigPicUrl = entity.BigPicUrl;
                            // An image is fetched only when a big-picture URL exists; otherwise
                            // BigPic and BigPicTag keep the values they have after
                            // TransFromContent.
                            if (!string.IsNullOrEmpty(bigPicUrl))
                            {
                                // The image is stored under the CSV's folder, and the returned
                                // name is what the entity keeps as BigPic.
                                string picname = DownloadImgFromCdn(dbkey, localpath, bigPicUrl);
                                entity.BigPic = picname;
                                entity.BigPicTag = ColumnState.Origin;
                            }
                            MaterialStyleGrpLevel level = (MaterialStyleGrpLevel)(aReadLine[indexs[4]].ToInt());
                            // Splits the comma-separated target ids and keeps only values greater
                            // than zero; for "12,-3,34" the array becomes [12, 34]. An empty cell
                            // gives no binders.
                            long[] targetarr = aReadLine[indexs[5]].Split(',').Select(t => t.ToLong()).Where(m => m > 0).ToArray();
                            List<BinderModel> bmc = new List<BinderModel>();
                            foreach (long materialstyleid in targetarr)
                            {
                                // Stays empty when the level is not Account, Plan or Group, so
                                // such binders carry an empty UUID.
                                string levelTargetUUId = "";
                                if (level == MaterialStyleGrpLevel.Account)
                                {
                                    // Account-level bindings all point at the current account,
                                    // whatever id the CSV gives.
                                    levelTargetUUId = BAccount.CurrentAccount.Accountuuid;
                                }
                                else if (level == MaterialStyleGrpLevel.Plan)
                                {
                                    // Plan and group targets are resolved per id through dbkey, so
                                    // each target id costs one lookup.
                                    levelTargetUUId = GetPlanUUid(materialstyleid, dbkey);
                                }
                                else if (level == MaterialStyleGrpLevel.Group)
                                {
                                    levelTargetUUId = GetGroupUUid(materialstyleid, dbkey);
                                }
                                bmc.Add(new BinderModel { Level = level, Id = materialstyleid, UUID = levelTargetUUId });
                            }
                            // The entity builds its own material-style group list from the
                            // binders, after Id and type are set.
                            entity.GetMaterialStyleGrpList(bmc);
                            if (!isShadow)
                            {
                                entitylist.Add(entity);
                                // Pre-increment counts this row first; with batchCount 5000, the
                                // 5000th, 10000th and later multiples trigger an insert of the
                                // whole list, which is then cleared.
                                if (++n % batchCount == 0)
                                {
                                    IoC.Get<ISingleImageBusiness>().InsertList(dbkey, entitylist, true);
                                    // Progress is reported only for normal rows, by exactly
                                    // batchCount per full batch; shadow batches are inserted
                                    // without updating the label.
                                    Refreshlabel("singleImage", batchCount, 0);
                                    entitylist.Clear();
                                }
                            }
                            else
                            {
                                sentitylist.Add(entity);
                                if (++sn % batchCount == 0)
                                {
                                    // Shadow rows go through the same business call as normal
                                    // rows, in their own batches counted by sn.
                                    IoC.Get<ISingleImageBusiness>().InsertList(dbkey, sentitylist, true);
                                    sentitylist.Clear();
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The error is logged and rethrown, so one bad row stops the whole
                            // import; batches already flushed have been passed to InsertList by
                            // then.
                            _log.Error("Parse SingleImage Errors: ", e);
                            throw e;
                        }
                    }
                }
                // Flushes the last partial batch, which may be empty. For n = 12345 and batchCount
                // 5000, two full batches were inserted and this call inserts the remaining 2345.
                IoC.Get<ISingleImageBusiness>().InsertList(dbkey, entitylist, true);
                sw.Stop();
                // Reports the remainder, so the label totals add up to n; when n is an exact
                // multiple of batchCount this reports 0.
                Refreshlabel("singleImage", n % batchCount, 0);
                entitylist.Clear();
                entitylist = null;
                // Shadow rows left over after the last full batch are inserted here, after the
                // normal remainder.
                IoC.Get<ISingleImageBusiness>().InsertList(dbkey, sentitylist, true);
                sentitylist.Clear();
                sentitylist = null;
                indexs = null;
                aReadLine = null;
            }
            // The caller receives the normal count first and the shadow count second.
            ret[0] = n;
            ret[1] = sn;
            return ret;
        }

        #endregion

        #region 下载物料组件（包括单图、上下文、轮播图、组合创意等,都需要先下载素材后下载组件）

        /// <summary>
        /// Generic form of the single-image importer for any MaterialStyleEntity type. The caller
        /// supplies the business object that inserts batches, the label name used for progress and
        /// error logs, and a delegate that parses Content into type-specific fields. The header,
        /// de-duplication, binding and batching steps match the single-image path, but no image is
        /// downloaded here and the type number is cast directly.
        /// </summary>
        private int[] GetMaterialStyleLists<T>(string refreshlLabel,
                                           IMaterialBusiness business,
                                           Action<T> transFromContent,
                                           SGmodel model,
                                           DBKey dbkey,
                                           Encoding aEncoding, int batchCount) where T : MaterialStyleEntity
        {
                Stopwatch sw = new Stopwatch();
                int n = 0;
                int sn = 0;
                int[] ret = new int[2];
                // The whole file is read in one pass; n and sn are only complete after the using
                // block, which is why ret is filled after it.
                using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
                {
                    List<T> entitylist = new List<T>();
                    List<T> sentitylist = new List<T>();
                    HashSet<long> idarray = new HashSet<long>();
                    HashSet<long> ididarray = new HashSet<long>();

                    bool isFirstLine = true;
                    // Unmatched header names leave their slot at 0, so those fields are read from
                    // the first column.
                    int[] indexs = new int[10];//记录物料ID、类型、内容、投放设备、绑定关系、TargetIds、取消暂停/暂停、审核状态、失败原因和是否为修改未生效物料10个属性的列坐标
                    string[] aReadLine = null;
                    while (!(sr.EndOfStream))
                    {
                        aReadLine = ReadCSVBase.GetReadLine(sr.ReadLine());
                        if (null == aReadLine || 0 == aReadLine.Length)
                        {
                            continue;
                        }
                        if (isFirstLine)
                        {
                            //取出列坐标
                            for (int j = 0; j < aReadLine.Length; j++)
                            {
                                switch (aReadLine[j])
                                {
                                    //for控制文件
                                    case "物料ID":
                                        indexs[0] = j;
                                        break;
                                    case "物料类型":
                                        indexs[1] = j;
                                        break;
                                    case "物料内容":
                                        indexs[2] = j;
                                        break;
                                    case "投放设备":
                                        indexs[3] = j;
                                        break;
                                    case "绑定关系":
                                        indexs[4] = j;
                                        break;
                                    case "TargetIds":
                                        indexs[5] = j;
                                        break;
                                    case "取消暂停/暂停":
                                        indexs[6] = j;
                                        break;
                                    case "审核状态":
                                        indexs[7] = j;
                                        break;
                                    case "审核失败原因":
                                        indexs[8] = j;
                                        break;
                                    case "是否为修改未生效物料":
                                        indexs[9] = j;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            isFirstLine = false;
                        }
                        else
                        {
                            try
                            {
                                bool isShadow = aReadLine[indexs[9]].ToBool();
                                // A fresh T is built per row through Activator. T therefore needs
                                // a public parameterless constructor; without one, this throws at
                                // runtime and the error is rethrown.
                                T entity = Activator.CreateInstance<T>();
                                entity.CreateTime = DateTime.Now;
                                entity.UpdateTime = DateTime.Now;
                                entity.Tag = OnlineType.Local;
                                entity.LocalState = ErrorCode.None;
                                entity.Id = aReadLine[indexs[0]].ToLong();
                                //顺便对TRADE_LEAGUE_MATERIAL_STYLE去重
                                if (!isShadow)
                                {
                                    // Normal and shadow Ids are tracked separately, so a shadow
                                    // copy of an already imported normal Id is still accepted.
                                    if (idarray.Contains(entity.Id))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        idarray.Add(entity.Id);
                                    }
                                }
                                else
                                {
                                    if (ididarray.Contains(entity.Id))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        ididarray.Add(entity.Id);
                                    }
                                }
                                // The raw type number is cast straight to MaterialType with no
                                // conversion table, unlike the single-image path.
                                entity.MaterialType = (MaterialType)(aReadLine[indexs[1]].ToInt());
                                entity.DeviceType = (DeviceType)(aReadLine[indexs[3]].ToInt());
                                entity.Pause = aReadLine[indexs[6]].ToBool();
                                entity.PauseBackup = entity.Pause;
                                entity.PauseTag = ColumnState.Origin;
                                entity.Status = (StatusAll)(aReadLine[indexs[7]].ToInt());
                                entity.AuditFailedReason = aReadLine[indexs[8]];
                                entity.IsShadow = isShadow;
                                entity.Content = aReadLine[indexs[2]];
                                // Content must be assigned before the delegate runs, because the
                                // delegate reads it to fill the type-specific fields of the
                                // entity.
                                transFromContent(entity);
                                MaterialStyleGrpLevel level = (MaterialStyleGrpLevel)(aReadLine[indexs[4]].ToInt());
                                // Only positive ids survive; "5,0,7" yields [5, 7], and each one
                                // becomes one binder.
                                long[] targetarr = aReadLine[indexs[5]].Split(',').Select(t => t.ToLong()).Where(m => m > 0).ToArray();
                                List<BinderModel> bmc = new List<BinderModel>();
                                foreach (long materialstyleid in targetarr)
                                {
                                    string levelTargetUUId = "";
                                    // The binder UUID depends only on the row's level, so every
                                    // target in one row is resolved the same way.
                                    if (level == MaterialStyleGrpLevel.Account)
                                    {
                                        levelTargetUUId = BAccount.CurrentAccount.Accountuuid;
                                    }
                                    else if (level == MaterialStyleGrpLevel.Plan)
                                    {
                                        levelTargetUUId = GetPlanUUid(materialstyleid, dbkey);
                                    }
                                    else if (level == MaterialStyleGrpLevel.Group)
                                    {
                                        levelTargetUUId = GetGroupUUid(materialstyleid, dbkey);
                                    }
                                    bmc.Add(new BinderModel { Level = level, Id = materialstyleid, UUID = levelTargetUUId });
                                }
                                entity.GetMaterialStyleGrpList(bmc);
                                if (!isShadow)
                                {
                                    entitylist.Add(entity);
                                    if (++n % batchCount == 0)
                                    {
                                        // Every batch, normal or shadow, goes to the
                                        // caller-supplied business object, and the label given by
                                        // the caller is advanced by batchCount.
                                        business.InsertList(dbkey, entitylist);
                                        Refreshlabel(refreshlLabel, batchCount, 0);
                                        entitylist.Clear();
                                    }
                                }
                                else
                                {
                                    sentitylist.Add(entity);
                                    if (++sn % batchCount == 0)
                                    {
                                        business.InsertList(dbkey, sentitylist);
                                        sentitylist.Clear();
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // The label name is reused in the log text, so log entries show
                                // which material kind failed; the exception then aborts the
                                // import.
                                _log.Error("Parse "+refreshlLabel+" Errors: ", e);
                                throw e;
                            }
                        }
                    }
                    // Final partial normal batch, possibly empty, followed by a label update for
                    // the n % batchCount rows it held.
                    business.InsertList(dbkey, entitylist);
                    sw.Stop();
                    Refreshlabel(refreshlLabel, n % batchCount, 0);
                    entitylist.Clear();
                    entitylist = null;
                    // Remaining shadow entities are inserted last; sn is returned as the second
                    // element.
                    business.InsertList(dbkey, sentitylist);
                    sentitylist.Clear();
                    sentitylist = null;
                    indexs = null;
                    aReadLine = null;
                }
                ret[0] = n;
                ret[1] = sn;
                return ret;
        }

        #endregion

        #region 下载通用词组件（CROWNCOMMONKEY）

        /// <summary>
        /// 获取并插入通用词组件关键词
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public int Save_COMMON_KEY(SGmodel model, DBKey dbkey)
        {
            // Imports the common-key component CSV with a fixed batch size of 5000 and the
            // device-type flag 2, which turns on header parsing in GetCommonkeys. It logs the
            // normal and shadow counts with the elapsed time and returns only the normal count. On
            // failure it logs the exception and throws a new exception that carries only a
            // user-facing message.
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                // deviceType 2 is the only value for which GetCommonkeys reads column positions
                // from the header; any other value leaves every index at 0.
                int[] ret = GetCommonkeys(model, dbkey, aEnCoding, 2, 5000);
                sw.Stop();
                _log.Info(string.Format("获取并插入通用词组件关键词：原{0}个，影子{1}个，{2}毫秒", ret[0], ret[1], sw.ElapsedMilliseconds));
                // Shadow rows are logged but not included in the returned count.
                return ret[0];
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入通用词组件关键词异常:", ex);
                // The message text decides which user message is thrown: a "disk is full" message
                // becomes the disk-space prompt, and anything else becomes the generic
                // download-failure prompt. The original exception is not attached and is kept only
                // in the log.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// Reads the common-key CSV, rebuilds each key's concept rows, links and pictures from the
        /// JSON content column, and copies the pictures into the account's local picture store.
        /// Rows are batched into normal and shadow lists. Unlike the other importers, a row that
        /// fails to parse is logged and skipped instead of stopping the import.
        /// </summary>
        private int[] GetCommonkeys(SGmodel model,
                                                    DBKey dbkey,
                                                    Encoding aEncoding, int deviceType, int batchCount)
        {
            // Folder of the CSV; the CDN picture URLs in the content are mapped to files under
            // this folder before they are copied.
            string localpath = model.csvPath.Substring(0, model.csvPath.LastIndexOf(@"\"));
            int n = 0;
            int sn = 0;
            int[] ret = new int[2];
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                CrownCommonkeyAndShadowsStruct entitylistset;
                entitylistset.extraideas = new List<CrownCommonKey>();
                entitylistset.shadows = new List<CrownCommonKey>();
                List<CrownCommonKey> entitylist = new List<CrownCommonKey>();
                List<CrownCommonKey> sentitylist = new List<CrownCommonKey>();
                HashSet<long> idarray = new HashSet<long>();
                HashSet<long> ididarray = new HashSet<long>();
                InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();

                bool isFirstLine = true;
                int[] indexs = new int[10];//记录物料ID、类型、内容、投放设备、绑定关系、TargetIds、取消暂停/暂停、审核状态、失败原因和是否为修改未生效物料10个属性的列坐标
                string temp = string.Empty;
                string[] aReadLine = null;
                // Reads until ReadLine returns null, which also handles a final line with no
                // trailing newline.
                while (null != (temp = sr.ReadLine()))
                {
                    aReadLine = ReadCSVBase.GetReadLine(temp);
                    if (null == aReadLine)
                    {
                        continue;
                    }
                    else if (0 == aReadLine.Length)
                    {
                        continue;
                    }
                    if (isFirstLine)
                    {
                        //取出列坐标
                        if (2 == deviceType)
                        {
                            // Column positions are taken from the header only when deviceType is
                            // 2.
                            for (int j = 0; j < aReadLine.Length; j++)
                            {
                                switch (aReadLine[j])
                                {
                                    //for控制文件
                                    case "物料ID":
                                        indexs[0] = j;
                                        break;
                                    case "物料类型":
                                        indexs[1] = j;
                                        break;
                                    case "物料内容":
                                        indexs[2] = j;
                                        break;
                                    case "投放设备":
                                        indexs[3] = j;
                                        break;
                                    case "绑定关系":
                                        indexs[4] = j;
                                        break;
                                    case "TargetIds":
                                        indexs[5] = j;
                                        break;
                                    case "取消暂停/暂停":
                                        indexs[6] = j;
                                        break;
                                    case "审核状态":
                                        indexs[7] = j;
                                        break;
                                    case "审核失败原因":
                                        indexs[8] = j;
                                        break;
                                    case "是否为修改未生效物料":
                                        indexs[9] = j;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // The first usable line is consumed as the header even when deviceType is
                        // not 2; data starts on the next line in both cases.
                        isFirstLine = false;
                    }
                    else
                    {
                        try
                        {
                            // As in the other importers, the shadow flag chooses the
                            // de-duplication set and the batch list for the row.
                            bool isShadow = aReadLine[indexs[9]].ToBool();
                            CrownCommonKey entity = new CrownCommonKey();
                            entity.CreateTime = DateTime.Now;
                            entity.UpdateTime = DateTime.Now;
                            entity.Tag = OnlineType.Local;
                            entity.LocalState = ErrorCode.None;
                            // IsNew is set to 0 for every downloaded key, alongside the local tag
                            // and empty error state.
                            entity.IsNew = 0;
                            entity.Id = aReadLine[indexs[0]].ToLong();
                            //顺便对TRADE_LEAGUE_MATERIAL_STYLE去重
                            if (!isShadow)
                            {
                                // A duplicate Id of the same kind is skipped before any JSON is
                                // parsed or any picture is copied.
                                if (idarray.Contains(entity.Id))
                                {
                                    continue;
                                }
                                else
                                {
                                    idarray.Add(entity.Id);
                                }
                            }
                            else
                            {
                                if (ididarray.Contains(entity.Id))
                                {
                                    continue;
                                }
                                else
                                {
                                    ididarray.Add(entity.Id);
                                }
                            }
                            // A local UUID is generated for each accepted row before any child is
                            // built, because every subchain, picture and binding below copies
                            // entity.UUID.
                            entity.UUID = BMobileCrownCommonKey.NewUUID(dbkey);
                            entity.DeviceType = (DeviceType)(aReadLine[indexs[3]].ToInt());
                            entity.Pause = aReadLine[indexs[6]].ToBool();
                            entity.PauseBackup = entity.Pause;
                            entity.PauseTag = ColumnState.Origin;
                            entity.Status = (StatusAll)(aReadLine[indexs[7]].ToInt());
                            entity.AuditFailedReason = aReadLine[indexs[8]];
                            entity.IsShadow = isShadow;

                            // The content cell holds JSON; a malformed cell throws here, and the
                            // catch at the end skips the row.
                            CommonKeyContent content = JsonUtils.Deserialize<CommonKeyContent>(aReadLine[indexs[2]]);
                            List<CrownCommonKeySubchain> entityIdeaSubchainList = new List<CrownCommonKeySubchain>();
                            List<CrownCommonKeyPic> entityIdeaPicList = new List<CrownCommonKeyPic>();
                            // Each JSON row is one concept line; its index decides its rank block
                            // and picture type.
                            CommonKeyItem[] rowlist = content.ComponentRowList.ToArray();
                            for (int i = 0; i < rowlist.Length; i++)//3行
                            {
                                CommonKeyItem row = rowlist[i];
                                int subchainRank = 1;
                                int defaultSubchainRank = 2;
                                int picType = 0;

                                // Row 0 uses ranks 1–9 and picture type 0, row 1 uses ranks 10–18
                                // and type 1, and row 2 uses ranks 19–27 and type 2. Each row
                                // takes a block of nine consecutive ranks. A fourth or later row
                                // matches no case and keeps the initial values, rank 1 and type 0.
                                switch (i)
                                {
                                    case 0:
                                        subchainRank = 1;
                                        defaultSubchainRank = 2;
                                        picType = 0;
                                        break;
                                    case 1:
                                        subchainRank = 10;
                                        defaultSubchainRank = 11;
                                        picType = 1;
                                        break;
                                    case 2:
                                        subchainRank = 19;
                                        defaultSubchainRank = 20;
                                        picType = 2;
                                        break;
                                }

                                // A row without a title adds neither subchains nor a picture, so
                                // its nine ranks stay unused.
                                if (!string.IsNullOrEmpty(row.Title))//每行的概念词不为空
                                {
                                    // The title takes the first rank of the row's block; for row 1
                                    // that is 10.
                                    CrownCommonKeySubchain s1 = this.GetCrownCommonKeySubchain(entity, subchainRank, row.Title, null);//下标为0
                                    entityIdeaSubchainList.Add(s1);

                                    CrownCommonKeyPic p1 = new CrownCommonKeyPic()
                                    {
                                        Extraideauuid = entity.UUID
                                    };
                                    // A picture is added only when the row has a CDN URL; a row
                                    // with a title but no picture still gets all nine subchains.
                                    string piccdnurl = row.PicUrl;
                                    if (!string.IsNullOrEmpty(piccdnurl))
                                    {
                                        p1.PicCdnUrl = piccdnurl;
                                        //cdn图片先转换成本地路径
                                        string _path = MyPicUtils.ChangeCdn2Local(localpath, piccdnurl);
                                        // The picture name comes from the CDN URL and is used
                                        // twice: to ask the account store for a target path, and
                                        // as the stored Pic value.
                                        string picname = MyPicUtils.GetNameFromCdnurl(piccdnurl);
                                        var _picLocalPath = accountBusiness.GetLocalPath(dbkey, picname);
                                        //复制本地图片至指定路径                                    
                                        MyPicUtils.CopyPic(_path, _picLocalPath);
                                        // Backup and tag mirror the loaded value, marking the
                                        // picture as unchanged.
                                        p1.Pic = picname;
                                        p1.PicBackup = p1.Pic;
                                        p1.PicTag = ColumnState.Origin;

                                        // PicUrl holds the visit link from the row, while
                                        // PicCdnUrl above keeps the CDN address used to locate the
                                        // file.
                                        p1.PicUrl = row.PicVisitUrl;
                                        p1.PicUrlBackup = p1.PicUrl;
                                        // The picture type follows the row index chosen above, so
                                        // row 2's picture is stored as type 2.
                                        p1.PicType = (CrownCommonKeyPicType)picType;
                                        p1.PicUrlTag = ColumnState.Origin;
                                        entityIdeaPicList.Add(p1);
                                    }

                                    // Columns 1–7 take the next seven ranks in order; for row 0
                                    // these are ranks 2 to 8.
                                    CrownCommonKeySubchain s2 = this.GetCrownCommonKeySubchain(entity, subchainRank + 1, row.Col1Name, row.Col1Url);//下标为1
                                    entityIdeaSubchainList.Add(s2);

                                    CrownCommonKeySubchain s3 = this.GetCrownCommonKeySubchain(entity, subchainRank + 2, row.Col2Name, row.Col2Url);//下标为2
                                    entityIdeaSubchainList.Add(s3);

                                    CrownCommonKeySubchain s4 = this.GetCrownCommonKeySubchain(entity, subchainRank + 3, row.Col3Name, row.Col3Url);//下标为3
                                    entityIdeaSubchainList.Add(s4);

                                    CrownCommonKeySubchain s5 = this.GetCrownCommonKeySubchain(entity, subchainRank + 4, row.Col4Name, row.Col4Url);//下标为4
                                    entityIdeaSubchainList.Add(s5);

                                    CrownCommonKeySubchain s6 = this.GetCrownCommonKeySubchain(entity, subchainRank + 5, row.Col5Name, row.Col5Url);//下标为5
                                    entityIdeaSubchainList.Add(s6);

                                    CrownCommonKeySubchain s7 = this.GetCrownCommonKeySubchain(entity, subchainRank + 6, row.Col6Name, row.Col6Url);//下标为6
                                    entityIdeaSubchainList.Add(s7);

                                    CrownCommonKeySubchain s8 = this.GetCrownCommonKeySubchain(entity, subchainRank + 7, row.Col7Name, row.Col7Url);//下标为7
                                    entityIdeaSubchainList.Add(s8);

                                    // The ninth entry uses the fixed text "更多>>" as its name and
                                    // only Col8Url from the row; for row 2 it gets rank 27.
                                    CrownCommonKeySubchain s9 = this.GetCrownCommonKeySubchain(entity, subchainRank + 8, "更多>>", row.Col8Url);//下标为8
                                    entityIdeaSubchainList.Add(s9);
                                }
                                else
                                {
                                    // This continue moves to the next JSON row, not the next CSV
                                    // line.
                                    continue;
                                }
                            }
                            // Subchains and pictures are attached before CompleteChainAndPic runs,
                            // and its return value replaces entity, so later steps use the
                            // completed object.
                            entity.SubchainList = entityIdeaSubchainList;
                            entity.PicList = entityIdeaPicList;
                            entity = MobileCrownCommonKeyValue.CompleteChainAndPic(entity);

                            MaterialStyleGrpLevel level = (MaterialStyleGrpLevel)(aReadLine[indexs[4]].ToInt());
                            // Targets are parsed as in the other importers; only ids greater than
                            // zero become bindings.
                            long[] targetarr = aReadLine[indexs[5]].Split(',').Select(t => t.ToLong()).Where(m => m > 0).ToArray();
                            List<BinderModel> bmc = new List<BinderModel>();

                            foreach (long materialstyleid in targetarr)
                            {
                                string levelTargetUUId = "";
                                if (level == MaterialStyleGrpLevel.Account)
                                {
                                    levelTargetUUId = BAccount.CurrentAccount.Accountuuid;
                                }
                                else if (level == MaterialStyleGrpLevel.Plan)
                                {
                                    levelTargetUUId = GetPlanUUid(materialstyleid, dbkey);
                                }
                                else if (level == MaterialStyleGrpLevel.Group)
                                {
                                    levelTargetUUId = GetGroupUUid(materialstyleid, dbkey);
                                }
                                bmc.Add(new BinderModel { Level = level, Id = materialstyleid, UUID = levelTargetUUId });
                            }
                            // Select runs lazily. The group records are built when InsertList or
                            // another consumer enumerates them, and they copy the entity's UUID,
                            // device type, material type, create time and tag at that moment. Each
                            // new enumeration creates new objects.
                            entity.MaterialStyleGrpList = bmc.Select(binder => new MaterialStyleGrp
                            {
                                Level = binder.Level,
                                TargetId = binder.Id,
                                TargetUUID = binder.UUID,
                                MaterialUUID = entity.UUID,
                                DeviceType = entity.DeviceType,
                                MaterialType = entity.MaterialType,
                                CreateTime = entity.CreateTime,
                                Tag = entity.Tag
                            });

                            // Normal and shadow keys are batched separately, each flushed when its
                            // counter reaches a multiple of batchCount.
                            if (!isShadow)
                            {
                                entitylist.Add(entity);
                                idarray.Add(entity.Id);
                                if (++n % batchCount == 0)
                                {
                                    IoC.Get<ICrownCommonKeyMobileBusiness>().InsertList(dbkey, entitylist);
                                    // Only normal batches move the "commonkey" progress label.
                                    Refreshlabel("commonkey", batchCount, 0);
                                    entitylist.Clear();
                                }
                            }
                            else
                            {
                                sentitylist.Add(entity);
                                ididarray.Add(entity.Id);
                                if (++sn % batchCount == 0)
                                {
                                    // Full shadow batches are inserted through
                                    // ICrownListMobileBusiness, while the shadow remainder after
                                    // the loop goes through ICrownCommonKeyMobileBusiness.
                                    IoC.Get<ICrownListMobileBusiness>().InsertList<CrownCommonKey>(dbkey, sentitylist);
                                    sentitylist.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is only logged, so the row is dropped and reading
                            // continues. Its Id is already in the de-duplication set, so a later
                            // row with the same Id and kind is still skipped.
                            _log.Error("Parse CrownCommonKey Errors: ", ex);
                        }
                    }
                }
                // Final partial batch of normal keys, possibly empty; the label then advances by n
                // % batchCount, so its total matches n.
                IoC.Get<ICrownCommonKeyMobileBusiness>().InsertList(dbkey, entitylist);
                Refreshlabel("commonkey", n % batchCount, 0);
                entitylist.Clear();
                entitylist = null;
                idarray.Clear();
                idarray = null;
                // Remaining shadow keys are inserted after the normal remainder.
                IoC.Get<ICrownCommonKeyMobileBusiness>().InsertList(dbkey, sentitylist);
                sentitylist.Clear();
                sentitylist = null;
                ididarray.Clear();
                ididarray = null;
                indexs = null;
                aReadLine = null;
            }
            // Counts include only rows that parsed without error, because a failed row never
            // reaches the increments.
            ret[0] = n;
            ret[1] = sn;
            return ret;
        }
        /// <summary>
        /// 获取CrownCommonKeySubchain
        /// </summary>
        /// <param name="entity">CrownCommonKey实体</param>
        /// <param name="rank">概念词行</param>
        /// <param name="name">概念词名称</param>
        /// <param name="url">概念词链接</param>
        /// <returns></returns>
        private CrownCommonKeySubchain GetCrownCommonKeySubchain(CrownCommonKey entity, int rank, string name, string url)
        {
            // Builds one subchain entry owned by the common key through its UUID. Name and URL are
            // copied into their backup fields and marked Origin, so the entry starts unchanged.
            // The integer rank is cast to CrownCommonKeySubchainRank, so rank 10 becomes the enum
            // member whose value is 10.
            CrownCommonKeySubchain item = new CrownCommonKeySubchain()
            {
                Extraideauuid = entity.UUID,
                Name = name
            };
            item.NameBackup = item.Name;
            item.NameTag = ColumnState.Origin;
            item.Url = url;
            item.UrlBackup = item.Url;
            item.UrlTag = ColumnState.Origin;
            item.Rank = (CrownCommonKeySubchainRank)rank;
            return item;
        }

        #endregion

        #region 获取并插入列表组件数据

        /// <summary>
        /// 插入板块推广内容
        /// </summary>
        /// <returns></returns>
        public int Save_ListComponent(SGmodel model, DBKey dbkey)
        {
            // Imports list-component data through GetListComponents with a batch size of 5000. It
            // logs the normal and shadow counts with the elapsed time and returns only the normal
            // count. On failure it logs the exception and rethrows a new one with only a
            // user-facing message.
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                // aEnCoding is the shared encoding field, passed as in the common-key import.
                int[] ret = GetListComponents(model, dbkey, aEnCoding, 5000);
                sw.Stop();
                _log.Info("16.获取并插入列表组件：原" + ret[0] + "个，影子" + ret[1] + "，" + sw.ElapsedMilliseconds + "毫秒");
                return ret[0];
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入列表组件异常:", ex);
                // A "disk is full" message maps to the prompt about clearing system-disk space;
                // every other failure maps to the generic download-failure prompt, and the
                // original exception stays only in the log.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理系统盘空间后重试!");
                }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        #endregion
    }
}
