/*
 * Imports server-exported CSV files into the local store, one material or plan type per method.
 * The public Save methods time a private reader, log the counts and turn any failure into a
 * generic exception. GetBigImageLists and GetPicSetLists read the header row to find ten named
 * columns, then turn each data row into an entity. They skip repeated Ids, copy the referenced
 * images to a local path and resolve binding UUIDs. Source and shadow rows go to separate lists,
 * each inserted through a business service from IoC every batchCount rows and once more at the
 * end. Progress is reported through the Refreshlabel delegate.
 */
using Caliburn.Micro;
using Newtonsoft.Json;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Transfer.Download;
using Melrorix.StartUp.Core.Transfer.Models;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ReadCSVBase = Melrorix.Windows.MyClass.ReadCSVBase;

namespace Melrorix.StartUp.Core.Transfer
{
    public partial class AccountDown
    {
        /// <summary>
        /// Logger for timings and errors; the Save methods call it with no null check, so it must
        /// be assigned before any of them runs.
        /// </summary>
        private ILogService _log;
        bool isInputDown = false;//是否是关键词搜索的下载

        private Download.DownloadContext _downloadContext = null;

        /// <summary>
        /// Static, so these maps are shared by every AccountDown instance for the life of the
        /// process; ConcurrentDictionary allows access from several threads at once.
        /// </summary>
        public static ConcurrentDictionary<long, string> planDic = new ConcurrentDictionary<long, string>();
        public static ConcurrentDictionary<long, string> groupDic = new ConcurrentDictionary<long, string>();
        public static ConcurrentDictionary<long, string> inputDic = new ConcurrentDictionary<long, string>();

        /// <summary>
        /// Progress callback, called with a category key ("bigImage" or "picSet"), the number of
        /// source rows just inserted, and 0. It is invoked with no null check, so it must be set
        /// before the CSV readers run.
        /// </summary>
        public RefreshLableDelegate Refreshlabel;


        /// <summary>
        ///插入大图列表(服务器返回格式) 
        /// </summary>
        public int SaveBigImage(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey)
        {
            // Imports the big-image CSV in batches of 5000 and returns only the source
            // (non-shadow) count; the shadow count is only logged.
            try
            {
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
                // res[0] is the number of source rows kept and res[1] the number of shadow rows
                // kept.
                var res = GetBigImageLists(model, dbkey, aEnCoding, 5000);
                stopwatch.Stop();
                _log.Info(string.Format("20.获取并插入大图列表：原{0}个，影子{1}个，{2}毫秒", res[0], res[1], stopwatch.ElapsedMilliseconds));
                return res[0];
            }
            catch (Exception ex)
            {
                // The original exception is logged here, and callers get only a generic message of
                // type Exception, whatever the cause.
                _log.Error("获取并插入大图列表异常:", ex);
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// Streams the CSV one line at a time, so memory use is bounded by the two batch lists, not
        /// by the file size. Returns [sourceCount, shadowCount], counting only rows kept after the
        /// duplicate check.
        /// </summary>
        private int[] GetBigImageLists(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            //图片、图片ID、状态、状态原因 暂停'开启状态
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            int totalCount = 0;
            int shadowCount = 0;
            int[] arr = new int[2];

            // Keeps everything before the last backslash, e.g. "C:\d\m.csv" gives "C:\d". Image
            // files are looked up under this folder, and csvPath must contain a backslash or
            // Substring throws.
            string dirName = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            using (var reader = new StreamReader(model.csvPath, aEncoding))
            {
                List<BigImageEntity> oListPause = new List<BigImageEntity>();
                List<BigImageEntity> oListPause2 = new List<BigImageEntity>();
                // One Id set per kind, so an Id may appear once as a source row and once as a
                // shadow row; any later row repeating an Id of the same kind is skipped.
                HashSet<long> hsId = new HashSet<long>();
                HashSet<long> hsId2 = new HashSet<long>();
                bool isFirst = true;
                // Slot k holds the column position of the k-th expected header; a header that is
                // not found leaves its slot at the default 0.
                int[] indexs = new int[10];
                string[] mate = null;
                while (!reader.EndOfStream)
                {
                    mate = ReadCSVBase.GetReadLine(reader.ReadLine());
                    // Blank or unparsable lines are skipped and never taken as the header, so the
                    // header is the first non-empty parsed row.
                    if (mate == null || mate.Length == 0) { continue; }
                    if (isFirst)
                    {
                        #region 确定要获取的列
                        for (int i = 0; i < mate.Length; i++)
                        {
                            switch (mate[i])
                            {
                                case "物料ID"://物料ID
                                    indexs[0] = i;
                                    break;
                                case "物料类型":
                                    indexs[1] = i;
                                    break;
                                case "物料内容":
                                    indexs[2] = i;
                                    break;
                                case "投放设备":
                                    indexs[3] = i;
                                    break;
                                case "绑定关系":
                                    indexs[4] = i;
                                    break;
                                case "TargetIds":
                                    indexs[5] = i;
                                    break;
                                case "取消暂停/暂停":
                                    indexs[6] = i;
                                    break;
                                case "审核状态":
                                    indexs[7] = i;
                                    break;
                                case "审核失败原因":
                                    indexs[8] = i;
                                    break;
                                case "是否为修改未生效物料":
                                    indexs[9] = i;
                                    break;
                                default:
                                    break;
                            }
                        }
                        #endregion
                        isFirst = false;
                    }
                    else
                    {
                        try
                        {
                            // The shadow flag is read first because it chooses both the duplicate
                            // set and the batch list the row goes to.
                            var isShadow = MyConvert.ToBool(mate[indexs[9]]);//是否是影子物料
                            //物料
                            BigImageEntity oPause = new BigImageEntity();
                            oPause.CreateTime = DateTime.Now;
                            oPause.UpdateTime = DateTime.Now;
                            oPause.Tag = OnlineType.N;
                            oPause.LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.Status0;
                            oPause.Id = MyConvert.ToLong(mate[indexs[0]]);
                            if (!isShadow)
                            {
                                if (hsId.Contains(oPause.Id))
                                {
                                    // Duplicates are dropped before any image copying, so a
                                    // repeated Id costs no file work and is not counted.
                                    continue;
                                }
                                hsId.Add(oPause.Id);
                            }
                            else
                            {
                                if (hsId2.Contains(oPause.Id))
                                {
                                    continue;
                                }
                                hsId2.Add(oPause.Id);
                            }
                            oPause.MaterialType = MaterialTypeConverter.ConvertMaterialStyleTypeIntToMaterialType(MyConvert.ToInt(mate[indexs[1]]));
                            oPause.DeviceType = (DeviceType)MyConvert.ToInt(mate[indexs[3]]);
                            oPause.Pause = MyConvert.ToBool(mate[indexs[6]]);
                            oPause.PauseBackup = oPause.Pause;
                            oPause.PauseTag = ColumnState.Status0;
                            oPause.Status = (StatusAll)MyConvert.ToInt(mate[indexs[7]]);
                            oPause.AuditFailedReason = mate[indexs[8]];
                            oPause.IsShadow = isShadow;
                            oPause.Content = mate[indexs[2]];
                            // Content is set just above because this call works from it; PicUrl is
                            // read only after this call.
                            oPause.TransFromContent();

                            #region 图片下载
                            var picUrl = oPause.PicUrl;
                            if (!string.IsNullOrEmpty(picUrl))
                            {
                                // The CDN URL is mapped to a file beside the CSV, then copied to a
                                // local path built for this dbkey from the picture's name; BigPic
                                // stores that local copy.
                                var path = MyPicUtils.ChangeCdn2Local(dirName, picUrl);
                                string picname = MyPicUtils.GetNameFromCdnurl(picUrl);
                                var newPath = accountBusiness.GetLocalPath(dbkey, picname);
                                MyPicUtils.CopyPic(path, newPath);
                                oPause.BigPic = newPath;
                                oPause.BigPicTag = ColumnState.Status0;
                            }
                            #endregion

                            var groupLevel = (MaterialStyleGrpLevel)MyConvert.ToInt(mate[indexs[4]]);
                            // TargetIds holds a comma-separated list; values that convert to 0 or
                            // less are dropped. For example, "12,0,34" gives [12, 34].
                            var ids = mate[indexs[5]].Split(',').Select(t => MyConvert.ToLong(t)).Where(m => m > 0).ToArray();
                            var binderModlList = new List<BinderModel>();
                            for (int i = 0; i < ids.Length; i++)
                            {
                                string uuid = "";
                                // At Account level every id gets the current account's UUID; Plan
                                // and Group ids are looked up per id; any other level leaves the
                                // UUID empty.
                                if (groupLevel == MaterialStyleGrpLevel.Account)
                                {
                                    uuid = BAccount.CurrentAccount.Accountuuid;
                                }
                                else if (groupLevel == MaterialStyleGrpLevel.Plan)
                                {
                                    uuid = GetPlanUUid(ids[i], dbkey);
                                }
                                else if (groupLevel == MaterialStyleGrpLevel.Group)
                                {
                                    uuid = GetGroupUUid(ids[i], dbkey);
                                }
                                binderModlList.Add(new BinderModel { Level = groupLevel, Id = ids[i], UUID = uuid });
                            }
                            // Called even when ids is empty, so a row with no targets still gets
                            // an empty binding list.
                            oPause.GetMaterialStyleGrpList(binderModlList);
                            if (!isShadow)//source物料
                            {
                                oListPause.Add(oPause);
                                // The counter grows only for kept source rows. With batchCount
                                // 5000, rows 5000, 10000 and so on trigger an insert of exactly
                                // 5000 entities, after which the list is cleared and reused.
                                if ((++totalCount) % batchCount == 0)
                                {
                                    IoC.Get<IBigImageBusiness>().InsertList(dbkey, oListPause);

                                    // Progress is reported only for source rows; shadow batches
                                    // are inserted without a callback.
                                    Refreshlabel("bigImage", batchCount, 0);
                                    oListPause.Clear();
                                }
                            }
                            else//shadow物料
                            {
                                oListPause2.Add(oPause);
                                if ((++shadowCount) % batchCount == 0)
                                {
                                    IoC.Get<IBigImageBusiness>().InsertList(dbkey, oListPause2);
                                    oListPause2.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse BigImage Errors: ", ex);
                            // Any bad row logs and rethrows, which stops the whole file; batches
                            // already inserted are not undone by this method.
                            throw ex;
                        }
                    }
                }

                // Final flush of the leftover source rows, done even if the list is empty.
                IoC.Get<IBigImageBusiness>().InsertList(dbkey, oListPause);
                stopwatch.Stop();
                // Reports what the batched callbacks missed; e.g. 12345 rows with batchCount 5000
                // gives two reports of 5000 and then 2345.
                Refreshlabel("bigImage", totalCount % batchCount, 0);
                oListPause.Clear();
                oListPause = null;

                // Shadow rows are flushed after the source rows, so within this method source
                // entities reach the store first.
                IoC.Get<IBigImageBusiness>().InsertList(dbkey, oListPause2);
                oListPause2.Clear();
                oListPause2 = null;
                indexs = null;
                mate = null;
            }
            // These counts exclude skipped duplicates and blank lines.
            arr[0] = totalCount;
            arr[1] = shadowCount;
            return arr;
        }


        /// <summary>
        ///插入图文列表(服务器返回格式)
        /// </summary>
        public int SavePicSet(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey)
        {
            try
            {
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
                // Same flow as SaveBigImage, with batches of 5000 and only the source count
                // returned.
                var res = GetPicSetLists(model, dbkey,aEnCoding, 5000);
                stopwatch.Stop();
                _log.Info(string.Format("17.获取并插入图集列表：原{0}个，影子{1}个，{2}毫秒", res[0], res[1], stopwatch.ElapsedMilliseconds));
                return res[0];
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入图文列表异常:", ex);
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// Follows GetBigImageLists step for step, but builds PicSetEntity rows, inserts through
        /// IPicSetBusiness, reports under "picSet", and handles several images per row.
        /// </summary>
        private int[] GetPicSetLists(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            //图片、图片ID、状态、状态原因 暂停'开启状态
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            int totalCount = 0;
            int shadowCount = 0;
            int[] arr = new int[2];

            // Requires a backslash in csvPath, as in GetBigImageLists; it is the folder that
            // DownloadImgFromCdn resolves CDN files against.
            string dirName = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            using (var reader = new StreamReader(model.csvPath, aEncoding))
            {
                List<PicSetEntity> oListPause = new List<PicSetEntity>();
                List<PicSetEntity> oListPause2 = new List<PicSetEntity>();
                // Separate duplicate sets for source and shadow rows; a repeated Id of the same
                // kind is skipped before any image work.
                HashSet<long> hsId = new HashSet<long>();
                HashSet<long> hsId2 = new HashSet<long>();
                bool isFirst = true;
                int[] indexs = new int[10];
                string[] mate = null;
                while (!reader.EndOfStream)
                {
                    // The header row is the first non-empty parsed line; later lines are data
                    // rows.
                    mate = ReadCSVBase.GetReadLine(reader.ReadLine());
                    if (mate == null || mate.Length == 0) { continue; }
                    if (isFirst)
                    {
                        #region 确定要获取的列
                        for (int i = 0; i < mate.Length; i++)
                        {
                            switch (mate[i])
                            {
                                case "物料ID"://物料ID
                                    indexs[0] = i;
                                    break;
                                case "物料类型":
                                    indexs[1] = i;
                                    break;
                                case "物料内容":
                                    indexs[2] = i;
                                    break;
                                case "投放设备":
                                    indexs[3] = i;
                                    break;
                                case "绑定关系":
                                    indexs[4] = i;
                                    break;
                                case "TargetIds":
                                    indexs[5] = i;
                                    break;
                                case "取消暂停/暂停":
                                    indexs[6] = i;
                                    break;
                                case "审核状态":
                                    indexs[7] = i;
                                    break;
                                case "审核失败原因":
                                    indexs[8] = i;
                                    break;
                                case "是否为修改未生效物料":
                                    indexs[9] = i;
                                    break;
                                default:
                                    break;
                            }
                        }
                        #endregion
                        isFirst = false;
                    }
                    else
                    {
                        try
                        {
                            // Decides the duplicate set and whether the row is a source or a
                            // shadow entity.
                            var isShadow = MyConvert.ToBool(mate[indexs[9]]);//是否是影子物料
                            //物料
                            PicSetEntity oPause = new PicSetEntity();
                            oPause.CreateTime = DateTime.Now;
                            oPause.UpdateTime = DateTime.Now;
                            oPause.Tag = OnlineType.N;
                            oPause.LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.Status0;
                            oPause.Id = MyConvert.ToLong(mate[indexs[0]]);
                            if (!isShadow)
                            {
                                if (hsId.Contains(oPause.Id))
                                {
                                    continue;
                                }
                                hsId.Add(oPause.Id);
                            }
                            else
                            {
                                if (hsId2.Contains(oPause.Id))
                                {
                                    continue;
                                }
                                hsId2.Add(oPause.Id);
                            }
                            oPause.MaterialType = MaterialTypeConverter.ConvertMaterialStyleTypeIntToMaterialType(MyConvert.ToInt(mate[indexs[1]]));
                            oPause.DeviceType = (DeviceType)MyConvert.ToInt(mate[indexs[3]]);
                            oPause.Pause = MyConvert.ToBool(mate[indexs[6]]);
                            oPause.PauseBackup = oPause.Pause;
                            oPause.PauseTag = ColumnState.Status0;
                            oPause.Status = (StatusAll)MyConvert.ToInt(mate[indexs[7]]);
                            oPause.AuditFailedReason = mate[indexs[8]];
                            oPause.IsShadow = isShadow;
                            oPause.Content = mate[indexs[2]];
                            // The picture list inspected below is read only after this call, which
                            // runs once Content is set.
                            oPause.TransFromContent();

                            #region 图文图片下载
                            // Each entry with a URL gets its own local copy; null entries and
                            // entries without a URL are left unchanged.
                            if (oPause.PicArray != null && oPause.PicArray.Any())
                            {
                                foreach (var entry in oPause.PicArray)
                                {
                                    if (entry != null && !string.IsNullOrEmpty(entry.PicUrl))
                                    {
                                        string newPath = DownloadImgFromCdn(dbkey, dirName, entry.PicUrl);
                                        
                                        entry.Pic = newPath;
                                        // The MD5 is computed from the local file just written, so
                                        // the copy must exist when this line runs.
                                        entry.PicMd5 = RENNOTIA.Common.MyPicUtils.GetMD5HashFromFile(newPath);
                                        entry.PicTag = ColumnState.Status0;
                                    }
                                }
                            }
                            #endregion

                            var groupLevel = (MaterialStyleGrpLevel)MyConvert.ToInt(mate[indexs[4]]);
                            // Positive target ids only, e.g. "7,,9" keeps 7 and 9 if the empty
                            // piece converts to 0.
                            var ids = mate[indexs[5]].Split(',').Select(t => MyConvert.ToLong(t)).Where(m => m > 0).ToArray();
                            var binderModlList = new List<BinderModel>();
                            for (int i = 0; i < ids.Length; i++)
                            {
                                string uuid = "";
                                // UUIDs are resolved the same way as for big images: the account
                                // UUID, or a per-id lookup for plans and groups.
                                if (groupLevel == MaterialStyleGrpLevel.Account)
                                {
                                    uuid = BAccount.CurrentAccount.Accountuuid;
                                }
                                else if (groupLevel == MaterialStyleGrpLevel.Plan)
                                {
                                    uuid = GetPlanUUid(ids[i], dbkey);
                                }
                                else if (groupLevel == MaterialStyleGrpLevel.Group)
                                {
                                    uuid = GetGroupUUid(ids[i], dbkey);
                                }
                                binderModlList.Add(new BinderModel { Level = groupLevel, Id = ids[i], UUID = uuid });
                            }
                            oPause.GetMaterialStyleGrpList(binderModlList);
                            if (!isShadow)//source物料
                            {
                                oListPause.Add(oPause);
                                // Every batchCount kept source rows are inserted and reported,
                                // then the list is reused.
                                if ((++totalCount) % batchCount == 0)
                                {
                                    IoC.Get<IPicSetBusiness>().InsertList(dbkey, oListPause);
                                    Refreshlabel("picSet", batchCount, 0);
                                    oListPause.Clear();
                                }
                            }
                            else//shadow物料
                            {
                                oListPause2.Add(oPause);
                                // Shadow rows are batched separately, with no progress callback.
                                if ((++shadowCount) % batchCount == 0)
                                {
                                    IoC.Get<IPicSetBusiness>().InsertList(dbkey, oListPause2);
                                    oListPause2.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse PicSet Errors: ", ex);
                            // Rethrown so SavePicSet logs it again and replaces it with its
                            // generic message.
                            throw ex;
                        }
                    }
                }

                // Flushes the remaining source rows and reports totalCount % batchCount, so the
                // reported values add up to totalCount.
                IoC.Get<IPicSetBusiness>().InsertList(dbkey, oListPause);
                stopwatch.Stop();
                Refreshlabel("picSet", totalCount % batchCount, 0);
                oListPause.Clear();
                oListPause = null;

                // The final shadow flush runs after the source flush.
                IoC.Get<IPicSetBusiness>().InsertList(dbkey, oListPause2);
                oListPause2.Clear();
                oListPause2 = null;
                indexs = null;
                mate = null;
            }
            arr[0] = totalCount;
            arr[1] = shadowCount;
            return arr;
        }



        /// <summary>
        ///插入推广计划(服务器返回的格式)
        /// </summary>
        public int SavePlan(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey)
        {
            // Declared outside the try, but only read inside it for the log line.
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            try
            {
                stopwatch.Reset();
                stopwatch.Start();
                // Passes the account ID and user UUID from args.User, the CSV path, the encoding
                // and a batch size of 5000; the returned plan count is both logged and returned.
                int oCount = GetPlans(args.User.AccountID, args.User.Useruuid, model.csvPath, dbkey, aEnCoding, 5000);
                stopwatch.Stop();
                _log.Info(string.Format("获取并插入推广计划：{0}个,{1}毫秒", oCount, stopwatch.ElapsedMilliseconds));
                return oCount;
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入推广计划异常:", ex);
                // A message containing "disk is full" is turned into a request to free disk space
                // and try again; every other failure gets the same generic download message as the
                // other Save methods.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }
    }
}
