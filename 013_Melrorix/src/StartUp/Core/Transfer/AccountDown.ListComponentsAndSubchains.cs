/*
 * Loads CSV exports from an account download into the local store: list components with their
 * subchains, component styles, subchains, and the account row itself. The three row readers open
 * model.csvPath with the GB2312 encoding in aEnCoding. Each reader maps the first non-empty row's
 * headers to fixed column slots and converts each later row into an entity. Entities go to
 * IoC-resolved business services in batches, with one final partial batch, and progress is
 * reported through Refreshlabel. The public Save… wrappers pass a batch size of 5000, time the
 * reader, log its counts, and turn any failure into one generic exception. SaveAccount reads the
 * static args set by the constructor and marks _downloadContext as finished.
 */
using Caliburn.Micro;
using Newtonsoft.Json;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer.Download;
using Melrorix.StartUp.Core.Transfer.Models;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Entity.MaterialStyleContent;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DownLoadInfoEventArgs = Melrorix.StartUp.Core.Transfer.Models.DownLoadInfoEventArgs;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Core.Transfer
{
    /// <summary>
    /// 账户下载
    /// </summary>
    public partial class AccountDown
    {
        /// <summary>
        /// 账户Model
        /// </summary>
        private static DownLoadInfoEventArgs args { get; set; }

        private Dictionary<string, string> headerMap = new Dictionary<string, string>();
        private Dictionary<string, int> headerIndexs = new Dictionary<string, int>();
        /// <summary>
        /// Resolved from the IoC container when the instance is created. SaveAccount uses it to
        /// insert the account once per ad type.
        /// </summary>
        private IAccountBusiness accountBusiness = IoC.Get<IAccountBusiness>();
        /// <summary>
        /// GB2312 encoding that the Save… methods pass to every CSV reader in this file.
        /// </summary>
        Encoding aEnCoding = Encoding.GetEncoding("Gb2312");

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="downargs"></param>
        public AccountDown(DownLoadInfoEventArgs downargs, DownloadContext context)
        {
            // args is static, so each new AccountDown replaces the value seen by every instance,
            // including the args.User that SaveAccount reads.
            args = downargs;
            this._downloadContext = context;
            // Each instance starts with empty plan, group and input lookup dictionaries.
            planDic = new ConcurrentDictionary<long, string>();
            groupDic = new ConcurrentDictionary<long, string>();
            inputDic = new ConcurrentDictionary<long, string>();
            _log = IoC.Get<ILogService>();
        }


        /// <summary>
        /// Reads list-component rows from the CSV and builds one CrownList per unique material Id,
        /// with six subchains per component row and one style-group binding per target id. Live and
        /// shadow rows are buffered separately and inserted in batches of batchCount. Returns the
        /// live and shadow counts.
        /// </summary>
        private int[] GetListComponents(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            int liveCount = 0;
            int shadowCount = 0;
            // irr[0] receives the live count and irr[1] the shadow count.
            int[] irr = new int[2];
            using (StreamReader reader = new StreamReader(model.csvPath, aEncoding))
            {
                // contents/hash hold live rows and the Ids already taken; contents1/hash1 do the
                // same for shadow rows.
                List<CrownList> contents = new List<CrownList>();
                List<CrownList> contents1 = new List<CrownList>();
                HashSet<long> hash = new HashSet<long>();
                HashSet<long> hash1 = new HashSet<long>();
                bool isFirstRow = true;
                // Slots 0–9 hold the column positions of the ten known headers. A header missing
                // from the file leaves its slot at 0, so that field is read from the first column.
                int[] indexs = new int[10];
                string line = string.Empty;
                string[] strs = null;
                while (true)
                {
                    // ReadLine returns null only at end of file, which ends the loop.
                    line = reader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    strs = ReadCSVBase.GetReadLine(line);
                    // Rows that split into nothing are skipped and do not count as the header, so
                    // the header is the first non-empty row.
                    if (strs == null || strs.Length == 0)
                    {
                        continue;
                    }
                    if (isFirstRow)
                    {
                        // Header cells are matched exactly against the known names. Unknown
                        // headers are ignored, and if a name repeats, its last position wins.
                        for (int idx = 0; idx < strs.Length; idx++)
                        {
                            switch (strs[idx])
                            {
                                case "物料ID": indexs[0] = idx; break;
                                case "物料类型": indexs[1] = idx; break;
                                case "物料内容": indexs[2] = idx; break;
                                case "投放设备": indexs[3] = idx; break;
                                case "绑定关系": indexs[4] = idx; break;
                                case "TargetIds": indexs[5] = idx; break;
                                case "取消暂停/暂停": indexs[6] = idx; break;
                                case "审核状态": indexs[7] = idx; break;
                                case "审核失败原因": indexs[8] = idx; break;
                                case "是否为修改未生效物料": indexs[9] = idx; break;
                                default: break;
                            }
                        }
                        isFirstRow = false;
                    }
                    else
                    {
                        try
                        {
                            // The "modified but not yet effective" column decides whether the row
                            // is a shadow copy. That choice picks the buffer, the duplicate set
                            // and the counter the row uses.
                            bool isShadow = MyConvert.ToBool(strs[indexs[9]]);
                            CrownList entity = new CrownList()
                            {
                                CreateTime = DateTime.Now,
                                UpdateTime = DateTime.Now,
                                Tag = OnlineType.None,
                                LocalState = ErrorCode.SUCCESS
                            };
                            entity.IsNew = (short)0;
                            entity.Id = MyConvert.ToLong(strs[indexs[0]]);
                            // Duplicates are checked within each kind only, so one Id can be
                            // stored once as live and once as shadow. A second live row with the
                            // same Id is dropped before any other column is parsed. The continue
                            // inside the try simply moves on to the next line.
                            if (!isShadow)
                            {
                                if (hash.Contains(entity.Id))
                                {
                                    continue;
                                }
                                hash.Add(entity.Id);
                            }
                            else
                            {
                                if (hash1.Contains(entity.Id))
                                {
                                    continue;
                                }
                                hash1.Add(entity.Id);
                            }
                            // A fresh UUID per entity links it to its subchains (Extraideauuid)
                            // and its style groups (MaterialUUID).
                            entity.UUID = BCrownList.NewUUID(dbkey);
                            entity.DeviceType = (DeviceType)MyConvert.ToInt(strs[indexs[3]]);
                            entity.Pause = MyConvert.ToBool(strs[indexs[6]]);
                            entity.PauseBackup = entity.Pause;
                            entity.PauseTag = ColumnState.Unchanged;
                            entity.Status = (StatusAll)MyConvert.ToInt(strs[indexs[7]]);
                            entity.AuditFailedReason = strs[indexs[8]];
                            entity.IsShadow = isShadow;
                            ListComponentContent content = JsonUtils.Deserialize<ListComponentContent>(strs[indexs[2]]);
                            List<CrownListSubchain> subchains = new List<CrownListSubchain>();
                            // Each component row holds six columns, and row r gets ranks 1+6r to
                            // 6+6r. For example, row 2, column 3 gets 13+2 = 15. The switch only
                            // resets the start value; for rows past index 5, rank carries on from
                            // the previous row's increments, which gives the same 1+6r.
                            int rank = 1;
                            ListComponentItem[] rows = content.ComponentRowList.ToArray();
                            for (int row = 0; row < rows.Length; row++)
                            {
                                switch (row)
                                {
                                    case 0: rank = 1; break;
                                    case 1: rank = 7; break;
                                    case 2: rank = 13; break;
                                    case 3: rank = 19; break;
                                    case 4: rank = 25; break;
                                    case 5: rank = 31; break;
                                }
                                ListComponentItem rowItem = rows[row];
                                subchains.Add(GetListSubchain(entity, rank++, rowItem.Col1Name, rowItem.Col1Url));
                                subchains.Add(GetListSubchain(entity, rank++, rowItem.Col2Name, rowItem.Col2Url));
                                subchains.Add(GetListSubchain(entity, rank++, rowItem.Col3Name, rowItem.Col3Url));
                                subchains.Add(GetListSubchain(entity, rank++, rowItem.Col4Name, rowItem.Col4Url));
                                subchains.Add(GetListSubchain(entity, rank++, rowItem.Col5Name, rowItem.Col5Url));
                                subchains.Add(GetListSubchain(entity, rank++, rowItem.Col6Name, rowItem.Col6Url));
                            }
                            entity.SubchainList = subchains;
                            // The object returned by CompleteChain replaces entity, so the later
                            // bindings and the batch buffer use the returned instance.
                            entity = ModelService.CrownListValue.CompleteChain(entity);
                            MaterialStyleGrpLevel level = (MaterialStyleGrpLevel)MyConvert.ToInt(strs[indexs[4]]);
                            // The target-ids cell is split on commas and each part converted to
                            // long. Values that convert to zero or less are dropped, so every
                            // binding has a positive target id.
                            long[] ids = (from t in strs[indexs[5]].Split(',') select MyConvert.ToLong(t) into m where m > 0L select m).ToArray();
                            List<BinderModel> level_ids = new List<BinderModel>();
                            for (int tmpIdx = 0; tmpIdx < ids.Length; tmpIdx++)
                            {
                                // Account level binds to the current account's UUID, while
                                // campaign and ad-group levels look up the local UUID for the id.
                                // Any other level leaves the target UUID empty.
                                string uuid = "";
                                if (level == MaterialStyleGrpLevel.Account)
                                {
                                    uuid = BAccount.CurrentAccount.Accountuuid;
                                }
                                else if (level == MaterialStyleGrpLevel.Campaign)
                                {
                                    uuid = GetPlanUUid(ids[tmpIdx], dbkey);
                                }
                                else if (level == MaterialStyleGrpLevel.Adgroup)
                                {
                                    uuid = GetGroupUUid(ids[tmpIdx], dbkey);
                                }
                                level_ids.Add(new BinderModel { Level = level, Id = ids[tmpIdx], UUID = uuid });
                            }
                            // Each binding becomes a MaterialStyleGrp that copies the parent's
                            // UUID, device type, material type, creation time and tag, with the
                            // target level, id and UUID.
                            entity.MaterialStyleGrpList =
                                from binder in level_ids
                                select new MaterialStyleGrp()
                                {
                                    Level = binder.Level,
                                    TargetId = binder.Id,
                                    TargetUUID = binder.UUID,
                                    MaterialUUID = entity.UUID,
                                    DeviceType = entity.DeviceType,
                                    MaterialType = entity.MaterialType,
                                    CreateTime = entity.CreateTime,
                                    Tag = entity.Tag
                                };
                            if (!isShadow)
                            {
                                contents.Add(entity);
                                hash.Add(entity.Id);
                                // Every batchCount live rows, the progress label is advanced by
                                // batchCount and the batch is inserted, then the buffer is reused.
                                // Shadow batches are inserted without touching the progress label.
                                if ((++liveCount) % batchCount == 0)
                                {
                                    Refreshlabel("list", batchCount, 0);
                                    IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, contents);
                                    contents.Clear();
                                }
                            }
                            else
                            {
                                contents1.Add(entity);
                                hash1.Add(entity.Id);
                                if ((++shadowCount) % batchCount == 0)
                                {
                                    IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, contents1);
                                    contents1.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse CrownList Errors: ", ex);
                            // The row's exception is logged and rethrown with its stack intact, so
                            // one bad row aborts the rest of the file. Batches already passed to
                            // InsertList are not undone here.
                            throw;
                        }
                    }
                }
                // Final flush of the partial batches, which may be empty. For example, 12,345 live
                // rows with a batch of 5000 gives two batches inside the loop and 2,345 here, and
                // the label is advanced by 2,345.
                IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, contents);
                Refreshlabel("list", liveCount % batchCount, 0);
                contents.Clear();
                contents = null;
                IoC.Get<ICrownListMobileBusiness>().InsertList(dbkey, contents1);
                contents1.Clear();
                contents1 = null;
                hash.Clear();
                hash = null;
                hash1.Clear();
                hash1 = null;
                indexs = null;
                strs = null;
            }
            // Counts cover every accepted row, including those inserted in earlier batches;
            // skipped duplicates are not counted.
            irr[0] = liveCount;
            irr[1] = shadowCount;
            return irr;
        }

        /// <summary>
        /// Builds one subchain owned by the component through its UUID. The rank integer is cast
        /// directly to CrownListSubchainRank.
        /// </summary>
        private CrownListSubchain GetListSubchain(CrownList entity, int rank, string name, string url)
        {
            CrownListSubchain crownListSubchain = new CrownListSubchain()
            {
                Extraideauuid = entity.UUID,
                Rank = (CrownListSubchainRank)rank,
                Name = name
            };
            // Backup values start equal to the downloaded name and url, and both tags start as
            // Unchanged.
            crownListSubchain.NameBackup = crownListSubchain.Name;
            crownListSubchain.NameTag = ColumnState.Unchanged;
            crownListSubchain.Url = url;
            crownListSubchain.UrlBackup = crownListSubchain.Url;
            crownListSubchain.UrlTag = ColumnState.Unchanged;
            return crownListSubchain;
        }

        /// <summary>
        /// 单添加组件样式
        /// </summary>
        /// <param name="model"></param>
        public int SaveMaterialStyle(SGmodel model, DBKey dbkey)
        {
            try
            {
                // Times the whole read-and-insert of component styles in batches of 5000 for the
                // log entry.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
                int total = GetMaterialStyle(model, dbkey, aEnCoding, 5000);
                stopwatch.Stop();
                _log.Info(string.Format("18.获取并插入组件样式[filetype:{0}]：原{1}个,{2}毫秒", model.filetype, total, stopwatch.ElapsedMilliseconds));
                return total;
            }
            catch (Exception exception)
            {
                string str = $"获取并插入组件样式[filetype:{model.filetype}]";
                _log.Error(str, exception);
                // The caller receives only a generic "download failed" message; the original
                // exception and the file type appear only in the log.
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// 组件
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        private int GetMaterialStyle(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            Stopwatch watch = new Stopwatch();
            int styleCount = 0;
            // Reads every data row of the CSV into a MaterialStyleEntity and inserts them through
            // ISubchainBusiness in batches of batchCount, with no duplicate check and no
            // live/shadow split.
            using (StreamReader reader = new StreamReader(model.csvPath, aEncoding))
            {
                List<IMaterialStyleEntity> contents = new List<IMaterialStyleEntity>();

                bool isFirstRow = true;
                int[] indexs = new int[10];
                string[] strs = null;
                // The loop ends when EndOfStream reports no more data, rather than on a null line.
                while (reader.EndOfStream == false)
                {
                    strs = ReadCSVBase.GetReadLine(reader.ReadLine());
                    if (strs == null || strs.Length == 0)
                    {
                        continue;
                    }
                    if (isFirstRow)
                    {
                        for (int idx = 0; idx < strs.Length; idx++)
                        {
                            switch (strs[idx])
                            {
                                case "物料ID": indexs[0] = idx; break;
                                case "物料类型": indexs[1] = idx; break;
                                case "物料内容": indexs[2] = idx; break;
                                case "投放设备": indexs[3] = idx; break;
                                case "绑定关系": indexs[4] = idx; break;
                                case "TargetIds": indexs[5] = idx; break;
                                case "取消暂停/暂停": indexs[6] = idx; break;
                                case "审核状态": indexs[7] = idx; break;
                                case "审核失败原因": indexs[8] = idx; break;
                                case "是否为修改未生效物料": indexs[9] = idx; break;
                                default: break;
                            }
                        }
                        isFirstRow = false;
                    }
                    else
                    {
                        try
                        {
                            MaterialStyleEntity item = new MaterialStyleEntity();
                            // AccountId and Id are both taken from the material-ID column.
                            item.AccountId = MyConvert.ToLong(strs[indexs[0]]);
                            item.DeviceType = (DeviceType)MyConvert.ToInt(strs[indexs[3]]);
                            item.Status = (StatusAll)MyConvert.ToInt(strs[indexs[7]]);
                            item.MaterialType = (MaterialType)MyConvert.ToInt(strs[indexs[1]]);
                            item.Content = strs[indexs[2]];
                            item.Id = MyConvert.ToLong(strs[indexs[0]]);
                            // The audit failure reason is read only when the row has more than
                            // eight fields.
                            if (strs.Length > 8)
                            {
                                item.AuditFailedReason = strs[indexs[8]];
                            }
                            item.CreateTime = DateTime.Now;
                            item.UpdateTime = DateTime.Now;
                            item.Tag = OnlineType.None;
                            item.LocalState = ErrorCode.SUCCESS;
                            //下维度
                            MaterialStyleGrpLevel level = (MaterialStyleGrpLevel)MyConvert.ToInt(strs[indexs[6]]);
                            var ids = from a in strs[indexs[7]].Split(',') select MyConvert.ToLong(a);
                            var subchainGrpList = from m in ids select new BinderModel { Level = level, Id = m };
                            contents.Add(item);

                            // Here the batch is inserted before the progress label is advanced,
                            // which is the reverse of the list-component reader.
                            if ((++styleCount) % batchCount == 0)
                            {
                                IoC.Get<ISubchainBusiness>().InsertList(dbkey, contents);
                                Refreshlabel("subchain", batchCount, 0);
                                contents.Clear();
                            }
                        }
                        catch (Exception ex)
                        {
                            // The failing row is logged and its exception rethrown, which ends the
                            // read of the file.
                            _log.Error("Parse Subchain Errors: ", ex);
                            throw ex;
                        }
                    }
                }
                // The remaining rows, fewer than one batch, are written after the loop, and the
                // progress label reports styleCount % batchCount.
                IoC.Get<ISubchainBusiness>().InsertList(dbkey, contents);
                watch.Stop();
                Refreshlabel("subchain", styleCount % batchCount, 0);
                contents.Clear();
                contents = null;
                indexs = null;
                strs = null;
            }
            // Returns the number of rows converted, across all batches.
            return styleCount;
        }

        /// <summary>
        /// 单添加子链样式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int SaveSubchain(SGmodel model, DBKey dbkey)
        {
            try
            {
                // Times the subchain read and insert, in batches of 5000, for the log entry.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
                int[] total = GetSubchainLists(model, dbkey, aEnCoding, 5000);
                stopwatch.Stop();
                _log.Info(string.Format("17.获取并插入子链列表：原{0}个，影子{1}个，{2}毫秒", total[0], total[1], stopwatch.ElapsedMilliseconds));
                // Only the live count is returned; the shadow count is only logged.
                return total[0];
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入子链列表异常:", ex);
                // Any failure is logged and replaced by the generic "download failed" exception.
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// 子链获取
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        private int[] GetSubchainLists(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            // Follows the same header mapping, duplicate rules, target binding and batching as
            // GetListComponents, but builds SubchainEntity objects. It inserts through
            // ISubchainBusiness with the extra true argument.
            Stopwatch watch = new Stopwatch();
            int liveCount = 0;
            int shadowCount = 0;
            int[] irr = new int[2];
            using (StreamReader reader = new StreamReader(model.csvPath, aEncoding))
            {
                List<SubchainEntity> contents = new List<SubchainEntity>();
                List<SubchainEntity> contents1 = new List<SubchainEntity>();
                HashSet<long> hash = new HashSet<long>();
                HashSet<long> hash1 = new HashSet<long>();
                bool isFirstRow = true;
                int[] indexs = new int[10];
                string[] strs = null;
                // The loop ends when EndOfStream reports no more data.
                while (reader.EndOfStream == false)
                {                 
                        strs = ReadCSVBase.GetReadLine(reader.ReadLine());
                        if (strs == null || strs.Length == 0)
                        {
                            continue;
                        }
                        if (isFirstRow)
                        {
                            for (int idx = 0; idx < strs.Length; idx++)
                            {
                                switch (strs[idx])
                                {
                                    case "物料ID": indexs[0] = idx; break;
                                    case "物料类型": indexs[1] = idx; break;
                                    case "物料内容": indexs[2] = idx; break;
                                    case "投放设备": indexs[3] = idx; break;
                                    case "绑定关系": indexs[4] = idx; break;
                                    case "TargetIds": indexs[5] = idx; break;
                                    case "取消暂停/暂停": indexs[6] = idx; break;
                                    case "审核状态": indexs[7] = idx; break;
                                    case "审核失败原因": indexs[8] = idx; break;
                                    case "是否为修改未生效物料": indexs[9] = idx; break;
                                    default: break;
                                }
                            }
                            isFirstRow = false;
                        }
                        else
                        {
                            try
                            {
                                // The shadow flag picks the buffer, duplicate set and counter, as
                                // in the list-component reader.
                                bool isShadow = MyConvert.ToBool(strs[indexs[9]]);
                                SubchainEntity item = new SubchainEntity();
                                item.CreateTime = DateTime.Now;
                                item.UpdateTime = DateTime.Now;
                                item.Tag = OnlineType.None;
                                item.LocalState = ErrorCode.SUCCESS;
                                item.Id = MyConvert.ToLong(strs[indexs[0]]);
                                // A repeated Id of the same kind is skipped before any other
                                // column is read; a live and a shadow row may share an Id.
                                if (!isShadow)
                                {
                                    if (hash.Contains(item.Id))
                                    {
                                        continue;
                                    }
                                    hash.Add(item.Id);
                                }
                                else
                                {
                                    if (hash1.Contains(item.Id))
                                    {
                                        continue;
                                    }
                                    hash1.Add(item.Id);
                                }

                                // The raw material-type number goes through MaterialTypeConverter
                                // rather than a direct enum cast.
                                item.MaterialType = MaterialTypeConverter.ConvertMaterialStyleTypeIntToMaterialType(MyConvert.ToInt(strs[indexs[1]]));
                                item.DeviceType = (DeviceType)MyConvert.ToInt(strs[indexs[3]]);
                                item.Pause = MyConvert.ToBool(strs[indexs[6]]);
                                item.PauseBackup = item.Pause;
                                item.PauseTag = ColumnState.Unchanged;
                                item.Status = (StatusAll)MyConvert.ToInt(strs[indexs[7]]);
                                item.AuditFailedReason = strs[indexs[8]];
                                item.IsShadow = isShadow;
                                item.Content = strs[indexs[2]];
                                // Called only after Content has been assigned from the content
                                // column.
                                item.TransFromContent();

                                // The binding level comes from the binding column and the ids from
                                // TargetIds. Ids that convert to zero or less are dropped.
                                MaterialStyleGrpLevel level = (MaterialStyleGrpLevel)MyConvert.ToInt(strs[indexs[4]]);
                                var ids = (from t in strs[indexs[5]].Split(',') select MyConvert.ToLong(t) into m where m > 0 select m).ToArray();
                                List<BinderModel> level_ids = new List<BinderModel>();
                                for (int tmpIdx = 0; tmpIdx < ids.Length; tmpIdx++)
                                {
                                    // Levels other than account, campaign and ad group leave the
                                    // target UUID empty.
                                    string uuid = "";
                                    if (level == MaterialStyleGrpLevel.Account)
                                    {
                                        uuid = BAccount.CurrentAccount.Accountuuid;
                                    }
                                    else if (level == MaterialStyleGrpLevel.Campaign)
                                    {
                                        uuid = GetPlanUUid(ids[tmpIdx], dbkey);
                                    }
                                    else if (level == MaterialStyleGrpLevel.Adgroup)
                                    {
                                        uuid = GetGroupUUid(ids[tmpIdx], dbkey);
                                    }
                                    level_ids.Add(new BinderModel { Level = level, Id = ids[tmpIdx], UUID = uuid });
                                }

                                // The binder list, with its resolved UUIDs, is handed to the
                                // entity to build its style-group list.
                                item.GetMaterialStyleGrpList(level_ids);
                                if (!isShadow)
                                {
                                    contents.Add(item);
                                    int tmpUpdCnt = ++liveCount;
                                    if (tmpUpdCnt % batchCount == 0)
                                    {                                       
                                        // Every batchCount live rows, the batch is inserted and
                                        // the label advanced by batchCount. Shadow batches do not
                                        // touch the label.
                                        IoC.Get<ISubchainBusiness>().InsertList(dbkey, contents, true);
                                        Refreshlabel("subchain", batchCount, 0);
                                        contents.Clear();
                                    }
                                }
                                else
                                {
                                    contents1.Add(item);
                                    int tmpUpdCnt = ++shadowCount;
                                    if (tmpUpdCnt % batchCount == 0)
                                    {                                        
                                        IoC.Get<ISubchainBusiness>().InsertList(dbkey, contents1, true);                                      
                                        contents1.Clear();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                _log.Error("Parse Subchain Errors: ", ex);
                                throw ex;
                            }
                        }                  
                }
                // Final flush of the remaining live rows, then the label is advanced by the
                // remainder. If liveCount is an exact multiple of batchCount, the list is empty
                // and the label moves by 0.
                IoC.Get<ISubchainBusiness>().InsertList(dbkey, contents, true);
                watch.Stop();               
                Refreshlabel("subchain", liveCount % batchCount, 0);
                contents.Clear();
                contents = null;
                IoC.Get<ISubchainBusiness>().InsertList(dbkey, contents1, true);
                contents1.Clear();
                contents1 = null;
                indexs = null;
                strs = null;
            }
            // irr[0] is the live count and irr[1] the shadow count.
            irr[0] = liveCount;
            irr[1] = shadowCount;
            return irr;
        }

        /// <summary>
        /// 添加账户
        /// </summary>
        /// <param name="model"></param>
        public int SaveAccount(SGmodel model, DBKey dbkey)
        {
            #region MyRegion
            // Reads the account from the CSV and stores it once per ad type, then links the
            // current user to the account's AccountID. Returns 1 on success, or -1 if no account
            // could be read.
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                // Writes this instance's hash code to the console.
                Console.WriteLine(GetHashCode());
                IUserBusiness userBus = IoC.Get<IUserBusiness>();
                // The account is read using the user name from the static args and the CSV path
                // with GB2312 encoding.
                Account account = GetAccounts(args.User.Name, model.csvPath, aEnCoding);
                if (account == null)
                {
                    _log.Info("读取CSV文件 获取账户信息失败 " + model.url);
                    // This return leaves IsAccountDownFinished as it was, unlike the success and
                    // failure paths below.
                    return -1;
                }
                // The stored account takes the downloading user's UUID, and a null or empty
                // company becomes an empty string.
                account.UUID = args.User.Useruuid;
                account.Company = (string.IsNullOrEmpty(args.User.Company) ? "" : args.User.Company);
                // The same Account object is inserted once for each MelrorixAdTypes value. Each
                // insert gets its own DBKey that copies Type and Key, so the caller's dbkey keeps
                // its AdType.
                foreach (var adtype in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    DBKey dbkeyTmp = new DBKey();
                    dbkeyTmp.Type = dbkey.Type;
                    dbkeyTmp.Key = dbkey.Key;
                    dbkeyTmp.AdType = (MelrorixAdTypes)adtype;
                    accountBusiness.Insert(dbkeyTmp, account);
                }
                stopwatch.Stop();
                _log.Info(string.Format("插入账户信息：{0}毫秒", stopwatch.ElapsedMilliseconds));
                stopwatch.Reset();
                stopwatch.Start();
                // The user is found by UUID first, then by AccountID. If both lookups return null,
                // the next line throws and control ends in the catch block.
                User modelByUseruuid = userBus.GetModelByUseruuid(account.UUID);
                if (modelByUseruuid == null)
                {
                    modelByUseruuid = userBus.GetUserByAccountId(account.AccountID);
                }
                modelByUseruuid.AccountID = account.AccountID;
                // The user is linked to the downloaded AccountID and marked as a Sub user before
                // the update.
                modelByUseruuid.Use = UseType.Sub;
                userBus.Update(modelByUseruuid);
                // Marks the account download as finished in the shared download context.
                _downloadContext.IsAccountDownFinished = true;
                stopwatch.Stop();
                _log.Info(string.Format("插入用户信息：{0}毫秒", stopwatch.ElapsedMilliseconds));
                return 1;
            }
            catch (Exception ex)
            {
                // The finished flag is set on failure too, so the context does not stay unfinished
                // after an exception. The caller then receives the generic "download failed"
                // exception.
                _downloadContext.IsAccountDownFinished = true;
                _log.Error("获取账户信息异常:", ex);
                throw new Exception("下载物料失败，请稍后重试!");
            }
            #endregion
        }

    }
}
