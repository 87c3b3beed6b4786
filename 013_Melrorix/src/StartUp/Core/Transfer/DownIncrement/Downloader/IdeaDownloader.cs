/*
 * Imports a downloaded idea CSV file into the local database in batches. DoSave reads lines,
 * treats the first non-empty one as the header (InitHeaderMap), and sorts each later row into one
 * of four lists in an IdeaDownloaderContext: delete ids, full updates, shadow records, or
 * backup-only updates. TransDtoItem chooses the list from the delete flag, the shadow flag and the
 * idea's current local tag. Every BATCH_COUNT rows, and once more for any remainder,
 * InsertIncrementList writes the lists through IIdeaBusiness and IIdeaShadowBusiness, clears them,
 * and reports progress. ideaIdDic lives on the downloader across batches, so shadow rows can be
 * linked to the UUID of an idea row read earlier.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Transfer.Download;
using System.IO;
using System.Linq;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Entity;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader
{
    public class IdeaDownloader : BaseDownloader, IDownloader
    {
        #region 生命周期
        /// <summary>
        /// Rows are flushed and reported in groups of this size. For example, 12,345 data rows give
        /// flushes at 5,000 and 10,000, then a final flush of 2,345.
        /// </summary>
        const int BATCH_COUNT = 5000;//批处理的条目数量，主要是为了进度条的显示和内存的回收
        private string _resultLblTextTemplate { get; set; }
        /// <summary>
        /// Holds the rows parsed since the last flush. InsertIncrementList empties all four lists
        /// after writing them, so memory is bounded by one batch.
        /// </summary>
        public class IdeaDownloaderContext : BaseDownloaderContext
        {
            public List<Idea> Updates = new List<Idea>();
            public List<ShadowIdea> Shadows = new List<ShadowIdea>();
            public List<Idea> UpdateBackups = new List<Idea>();
            public List<long> DeleteIds = new List<long>();
        }

        /// <summary>
        /// Sets the download type, the display text and the result-label template, and keeps the
        /// shared DownloadContext for plan, group and click lookups.
        /// </summary>
        public IdeaDownloader(DownloadContext context)
        {
            DownType = DownType.idea;
            //下载类型的显示
            DownloadTypeDisplay = "创意";
            //下载的结果字符模板
            _resultLblTextTemplate = "更新创意 数量:  {0}/{1}";

            DownloadContext = context;
        }
        #endregion

        #region 保存下载的数据 到本地数据库
        public string GetResultLblText()
        {
            // Caps the shown count at Total. For example, SuccessCount 12,345 with Total 12,000
            // renders "12000/12000".
            return string.Format(_resultLblTextTemplate, SuccessCount > Total ? Total : SuccessCount, Total);
        }

        /// <summary>
        /// Maps idea Id to the UUID generated for its row. It is filled only from non-shadow rows
        /// and never cleared here. A second row with the same Id throws ArgumentException on Add.
        /// </summary>
        private Dictionary<long, string> ideaIdDic = new Dictionary<long, string>();

        /// <summary>
        /// Returns the number of data rows read, excluding the header and empty lines. Delete,
        /// update and shadow rows all count toward readCount and SuccessCount.
        /// </summary>
        public override int DoSave(string aPath, DownloadSaveCallback callback)
        {
            bool isFirstLine = true;
            int readCount = 0;

            IdeaDownloaderContext downloadData = new IdeaDownloaderContext();


            using (StreamReader SR = new StreamReader(aPath, EnCoding))
            {
                while (!SR.EndOfStream)
                {
                    string[] item = ReadCSVBase.GetReadLine(SR.ReadLine());
                    // Lines that parse to null or to no cells are skipped and are neither taken as
                    // the header nor counted.
                    if (CheckItem(item))
                    {
                        continue;
                    }
                    if (isFirstLine)
                    {
                        // The header must be mapped before any data row, because every cell read
                        // goes through the header maps.
                        InitHeaderMap(downloadData, item);
                        isFirstLine = false;
                        continue;
                    }
                    TransDtoItem(downloadData, item);

                    //批处理：增加了进度条的显示
                    if (++readCount % BATCH_COUNT == 0)
                    {
                        InsertIncrementList(downloadData);

                        SuccessCount += BATCH_COUNT;
                        callback?.Invoke(this, BATCH_COUNT);
                    }
                }
                //当未使用数量进行分页时，执行以下语句
                if (readCount % BATCH_COUNT > 0)
                {
                    // Flushes the partial last batch. When readCount is an exact multiple of
                    // BATCH_COUNT (e.g. 10,000), the remainder is 0 and nothing more is written or
                    // reported.
                    InsertIncrementList(downloadData);

                    SuccessCount += readCount % BATCH_COUNT;
                    callback?.Invoke(this, readCount % BATCH_COUNT);
                }
            }
            return readCount;
        }

        /// <summary>
        /// True means skip the line.
        /// </summary>
        private bool CheckItem(string[] item)
        {
            if (item == null || item.Length == 0)
            {
                return true;
            }
            return false;
        }

        private void TransDtoItem(IdeaDownloaderContext downloadData, string[] item)
        {
            long id = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.Id));
            // Looks up the idea's current local tag one row at a time, so it reflects the database
            // before this batch's pending writes. Null means no local record was found.
            OnlineType? existTag = IoC.Get<IIdeaBusiness>().GetTagById(CurrentDBKey, id);

            bool isDelete = downloadData.CheckIsDeleteOpt(item);
            bool isShadow = downloadData.CheckIsShadow(item);
            // Delete rows are only queued by Id; no entity is built, and the shadow flag is
            // ignored.
            if (isDelete)
            {
                downloadData.DeleteIds.Add(id);
                return;
            }
            if (!isShadow)
            {
                var idea = TransToEntity(downloadData, item);
                // When the idea is online or not yet local, the row replaces the record. Any other
                // tag sends the row to UpdateBackups, where only the backup columns are written.
                if (existTag == OnlineType.online || existTag == null)
                {
                    downloadData.Updates.Add(idea);
                }
                else
                {
                    //备份
                    downloadData.UpdateBackups.Add(idea);
                }
                // Records the Id-to-UUID pair for later shadow rows. This happens for backup rows
                // too.
                this.ideaIdDic.Add(idea.Id, idea.UUID);
            }
            else
            {
                // Shadow rows never enter ideaIdDic and never change the Updates lists.
                var ideaShadow = TransToShadowEntity(downloadData, item);
                downloadData.Shadows.Add(ideaShadow);
            }
        }

        /// <summary>
        /// Reads position 13 of indexs and needs more than 13 cells in the row.
        /// </summary>
        private static bool CheckIsShadowIdea(int[] indexs, string[] item)
        {
            return item.Length > 13 && MyConvert.ToBool(item[indexs[13]]);
        }

        /// <summary>
        /// Header text must match these captions exactly. An unmatched caption makes GetCellValue
        /// return null for that property.
        /// </summary>
        private void InitHeaderMap(IdeaDownloaderContext downloadData, string[] item)
        {
            downloadData.InitHeaderNameIndexsDic(item);
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.CpcPlanId, "推广计划ID");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.GroupId, "推广组ID");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Id, "创意ID");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Name, "创意标题");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Description1, "创意描述第一行"); ;
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Description2, "创意描述第二行");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.VisitUrl, "访问URL");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.ShowUrl, "显示URL");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.MobileVisitUrl, "创意移动访问URL");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.MobileShowUrl, "创意移动显示URL");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Pause, "暂停/取消暂停创意");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Status, "创意状态");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.ShadowStatus, "是否为修改未生效物料");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.AuditFailedReason, "创意审核不通过原因");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Quality, "创意质量");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Preference, "创意偏好");
            downloadData.AddHeaderPropertyNameMap<Idea>(m => m.Color, "颜色");
        }
        /// <summary>
        /// Builds an idea from one row. Each editable field gets a Backup copy and a normal column
        /// tag, Tag and TagBackup start online, and a fresh UUID is generated per row.
        /// </summary>
        private Idea TransToEntity(IdeaDownloaderContext downloadData, string[] item)
        {
            try
            {
                Idea entity = new Idea();
                var len = item.Length;
                entity.AuditFailedReason = MyConvert.ToString(downloadData.GetCellValue<Idea>(item, m => m.AuditFailedReason));
                entity.CreateTime = DateTime.Now;
                entity.UpdateTime = DateTime.Now;
                ////在线状态
                entity.Tag = OnlineType.online;
                //备份
                entity.TagBackup = entity.Tag;
                //操作失败代码
                entity.LocalState = ErrorCode.success;
                //是否已同步
                entity.IsNew = 0;
                //推广计划ID(必填)
                entity.CpcPlanId = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.CpcPlanId));
                // Resolves the plan and group UUIDs through DownloadContext from the numeric ids
                // and the current database key.
                entity.Planuuid = this.DownloadContext.GetPlanUUid(entity.CpcPlanId, this.CurrentDBKey);
                //推广组ID，新增创意时，此列就作为“推广组名称”，所有值置空。且文件中需要将“推广组名称”修改为“推广组ID” 20150626
                entity.GroupId = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.GroupId));
                entity.Groupuuid = this.DownloadContext.GetGroupUUid(entity.GroupId, this.CurrentDBKey);
                //创意ID
                entity.Id = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.Id));
                // A new UUID is generated for every row, including rows that later go to
                // UpdateBackups.
                entity.UUID = BIdea.NewUUID(CurrentDBKey);
                //从此工作簿level,query_im中获取指定广告组（GroupId）下的指定创意（FirstCreativeID）下的查询imclick和combinclick之和
                Dictionary<long, int> clickDic = DownloadContext.IdeaClickValueDic;
                // Click value comes from DownloadContext.IdeaClickValueDic keyed by idea Id. It
                // falls back to 0 when the map is null or has no entry.
                if (clickDic != null && clickDic.ContainsKey(entity.Id))
                {
                    entity.ClickValue = clickDic[entity.Id];
                }
                else entity.ClickValue = 0;
                //创意标题
                entity.Name = downloadData.GetCellValue<Idea>(item, m => m.Name);
                // Copying each value into its Backup field and marking the column normal makes the
                // downloaded value the baseline for that field.
                entity.TitleBackup = entity.Name;
                entity.TitleTag = ColumnState.normal;
                //创意描述第一行
                entity.Description1 = downloadData.GetCellValue<Idea>(item, m => m.Description1);
                entity.Description1Backup = entity.Description1;
                entity.Description1Tag = ColumnState.normal;
                //创意描述第二行
                entity.Description2 = downloadData.GetCellValue<Idea>(item, m => m.Description2);
                entity.Description2Backup = entity.Description2;
                entity.Description2Tag = ColumnState.normal;
                //访问URL
                entity.VisitUrl = downloadData.GetCellValue<Idea>(item, m => m.VisitUrl);
                entity.VisitUrlBackup = entity.VisitUrl;
                entity.VisitUrlTag = ColumnState.normal;
                //显示URL
                entity.ShowUrl = downloadData.GetCellValue<Idea>(item, m => m.ShowUrl);
                entity.ShowUrlBackup = entity.ShowUrl;
                entity.ShowUrlTag = ColumnState.normal;
                //创意移动访问URL
                entity.MobileVisitUrl = downloadData.GetCellValue<Idea>(item, m => m.MobileVisitUrl);
                entity.MobileVisitUrlBackup = entity.MobileVisitUrl;
                entity.MobileVisitUrlTag = ColumnState.normal;
                //创意移动显示URL
                entity.MobileShowUrl = downloadData.GetCellValue<Idea>(item, m => m.MobileShowUrl);
                entity.MobileShowUrlBackup = entity.MobileShowUrl;
                entity.MobileShowUrlTag = ColumnState.normal;
                //暂停/取消暂停创意
                entity.Pause = MyConvert.ToBool(downloadData.GetCellValue<Idea>(item, m => m.Pause));
                entity.PauseBackup = entity.Pause;
                entity.PauseTag = ColumnState.normal;
                //正常
                entity.Status = (StatusAll)MyConvert.ToInt(downloadData.GetCellValue<Idea>(item, m => m.Status));
                //创意质量
                entity.Quality = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.Quality));
                ////创意偏好
                if (string.IsNullOrEmpty(downloadData.GetCellValue<Idea>(item, m => m.Preference)))
                {
                    // An empty or missing preference cell becomes IdeaPreferenceType.Null. Any
                    // other text is converted to int and cast to the enum.
                    entity.Preference = IdeaPreferenceType.Null;
                }
                else
                {
                    entity.Preference = (IdeaPreferenceType)MyConvert.ToInt(downloadData.GetCellValue<Idea>(item, m => m.Preference));
                }
                entity.PreferenceBackup = entity.Preference;
                //颜色
                entity.Color = MyConvert.ToInt(downloadData.GetCellValue<Idea>(item, m => m.Color));
                entity.ColorBackup = entity.Color;
                entity.ColorTag = ColumnState.normal;

                // The repeat tag is derived from the group UUID plus the title, both descriptions,
                // the show URL and the visit URL.
                entity.RepeatTag = IdeaValue.GetIdeaRepeatTag(entity.Groupuuid, entity.Name, entity.Description1, entity.Description2, entity.ShowUrl, entity.VisitUrl);
                entity.IsMerged = true;
                return entity;
            }
            catch (Exception ex)
            {
                // Logs the failure and rethrows, so one malformed row aborts the whole DoSave.
                Log.Error($"Parse Idea Errors: ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds a shadow record from the same columns as an idea, without backup fields or column
        /// tags. The idea's Id goes into IdeaID, and Ideauuid is filled later by SetShadowUUID.
        /// </summary>
        private ShadowIdea TransToShadowEntity(IdeaDownloaderContext downloadData, string[] item)
        {
            try
            {
                ShadowIdea entity = new ShadowIdea();
                // 在线状态
                entity.CreateTime = DateTime.Now;
                entity.UpdateTime = DateTime.Now;

                entity.Tag = OnlineType.online;
                // 本地错误状态
                entity.LocalState = ErrorCode.success;
                // 是否已同步
                entity.IsNew = 0;
                // 计划用户ID
                long _planId = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.CpcPlanId));
                // 计划
                entity.CpcPlanId = _planId;
                entity.Planuuid = this.DownloadContext.GetPlanUUid(_planId, this.CurrentDBKey);
                // 组用户ID
                long _groupId = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.GroupId));
                // 组
                entity.GroupId = _groupId;
                entity.Groupuuid = this.DownloadContext.GetGroupUUid(_groupId, this.CurrentDBKey);
                // 创意用户ID
                entity.IdeaID = MyConvert.ToLong(downloadData.GetCellValue<Idea>(item, m => m.Id));
                // 标题
                entity.Title = downloadData.GetCellValue<Idea>(item, m => m.Name);
                // 描述1
                entity.Description1 = downloadData.GetCellValue<Idea>(item, m => m.Description1);
                // 描述2
                entity.Description2 = downloadData.GetCellValue<Idea>(item, m => m.Description2);
                // VisitUrl
                entity.VisitUrl = downloadData.GetCellValue<Idea>(item, m => m.VisitUrl);
                // ShowUrl
                entity.ShowUrl = downloadData.GetCellValue<Idea>(item, m => m.ShowUrl);
                // MobileVisiturl
                entity.MobileVisitUrl = downloadData.GetCellValue<Idea>(item, m => m.MobileVisitUrl);
                // MobileShowurl
                entity.MobileShowUrl = downloadData.GetCellValue<Idea>(item, m => m.MobileShowUrl);
                // 是否暂停
                entity.Pause = MyConvert.ToBool(downloadData.GetCellValue<Idea>(item, m => m.Pause));
                // 结果状态
                entity.Status = (StatusAll)MyConvert.ToInt(downloadData.GetCellValue<Idea>(item, m => m.Status));

                entity.AuditFailedReason = MyConvert.ToString(downloadData.GetCellValue<Idea>(item, m => m.AuditFailedReason));
                //创意偏好
                if (string.IsNullOrEmpty(downloadData.GetCellValue<Idea>(item, m => m.Preference)))
                {
                    entity.Preference = IdeaPreferenceType.Null;
                }
                else
                {
                    entity.Preference = (IdeaPreferenceType)MyConvert.ToInt(downloadData.GetCellValue<Idea>(item, m => m.Preference));
                }

                return entity;
            }
            catch (Exception ex)
            {
                Log.Error($"Parse IdeaShadow Errors: ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Writes one batch in a fixed order: deletes, full replacements, shadows, then backup-only
        /// updates. Each list is cleared after it is written, so the next batch starts empty.
        /// </summary>
        private void InsertIncrementList(IdeaDownloaderContext downloadData)
        {
            IIdeaBusiness b1 = IoC.Get<IIdeaBusiness>();
            IIdeaShadowBusiness b2 = IoC.Get<IIdeaShadowBusiness>();
            if (downloadData.DeleteIds.Any())
            {
                // A delete removes the id from both the idea and the shadow stores.
                b1.DeleteByIds(CurrentDBKey, downloadData.DeleteIds, true);
                b2.DeleteByIds(CurrentDBKey, downloadData.DeleteIds);
                downloadData.DeleteIds.Clear();
            }
            if (downloadData.Updates.Any())
            {
                // Existing ideas with the same Ids are deleted before the insert, so a full update
                // acts as a replace.
                b1.DeleteByIds(CurrentDBKey, downloadData.Updates.Select(m => m.Id), true);
                b1.InsertList(CurrentDBKey, downloadData.Updates);
                downloadData.Updates.Clear();
            }
            if (downloadData.Shadows.Any())
            {
                // Links shadows to idea UUIDs before they are stored. A shadow whose idea row has
                // not been read yet in this file keeps its Ideauuid unchanged.
                SetShadowUUID(ideaIdDic, downloadData.Shadows);
                b2.DeleteByIds(CurrentDBKey, downloadData.Shadows.Select(m => m.Id));
                b2.InsertListThenUpdateIdea(CurrentDBKey, downloadData.Shadows);
                downloadData.Shadows.Clear();
            }
            if (downloadData.UpdateBackups.Any())
            {
                // Only the listed backup columns and IsMerged are written for ideas that are not
                // online locally. Their current values and UUIDs are left as they are.
                b1.UpdateList(CurrentDBKey, downloadData.UpdateBackups, m => new
                {
                    m.ColorBackup,
                    m.Description1Backup,
                    m.Description2Backup,
                    m.MobileShowUrlBackup,
                    m.MobileVisitUrlBackup,
                    m.PauseBackup,
                    m.PreferenceBackup,
                    m.ShowUrlBackup,
                    m.TagBackup,
                    m.TitleBackup,
                    m.VisitUrlBackup,
                    m.IsMerged
                }, true);
                downloadData.UpdateBackups.Clear();
            }
        }

        /// <summary>
        /// 将ShadowIdea中对应的Ideauuid，根据ideaDic中ideaId的对应关系补充上去
        /// 因为ideauuid在物料的entity中存储，但是没有根据ideauuid分表的能力，所以只能自己根据idea的uuid自己添加
        /// </summary>
        /// <param name="ideaDic"></param>
        /// <param name="shadows"></param>
        private void SetShadowUUID(Dictionary<long, string> ideaDic, List<ShadowIdea> shadows)
        {
            // Looks up each shadow's IdeaID in ideaDic and copies in the matching UUID; shadows
            // with no match are skipped.
            foreach (var shadowIdea in shadows)
            {
                if (ideaDic.ContainsKey(shadowIdea.IdeaID))
                {
                    shadowIdea.Ideauuid = ideaDic[shadowIdea.IdeaID];
                }
            }
        }
        #endregion

    }
}
