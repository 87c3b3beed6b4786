/*
 * Imports an incremental keyword download from a CSV file into the local keyword store for the
 * current database key. DoSave reads the file row by row. The first non-empty row becomes the
 * header map. Each later row is turned by TransDtoItem into a pending delete, a full replacement
 * or a backup-only refresh, chosen by the tag stored locally for that keyword. Pending work sits
 * in one KeywordDownloaderContext and is written by InsertIncrementList every 5000 data rows and
 * once more for the remainder, with SuccessCount and the optional callback advanced after each
 * write. TransToEntity builds each KeyWord, filling live and backup columns alike and getting plan
 * and group UUIDs and click values through DownloadContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Transfer.Download;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;
using RENNOTIA.Common;
using Melrorix.Windows.MyClass;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll.ModelService;
using Melrorix.Controls;
using System.Windows;
using Melrorix.Present;
using System.IO;
using Melrorix.Framework;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader
{
    public class KeywordDownloader : BaseDownloader, IDownloader
    {
        /// <summary>
        /// Number of data rows gathered before a flush; with 12,345 rows, writes happen at rows
        /// 5000 and 10000 and then once more for the last 2345.
        /// </summary>
        private const int BATCH_COUNT = 5000;

        /// <summary>
        /// Per-call state for DoSave: the header map from the base context plus three pending
        /// lists, which InsertIncrementList drains and clears after each batch.
        /// </summary>
        public class KeywordDownloaderContext : BaseDownloaderContext
        {
            /// <summary>
            /// Rows whose stored keyword is missing or tagged Update; they are deleted by Id and
            /// then inserted again in full.
            /// </summary>
            public List<KeyWord> Updates = new List<KeyWord>();
            /// <summary>
            /// Rows whose stored keyword carries any other tag; only their backup columns are
            /// written, so the live values stored locally stay as they are.
            /// </summary>
            public List<KeyWord> UpdateBackups = new List<KeyWord>();
            /// <summary>
            /// Ids of rows that CheckIsDeleteOpt marks as deletions.
            /// </summary>
            public List<long> DeleteIds = new List<long>();
        }

        public Dictionary<long, int> ClickValueDic = new Dictionary<long, int>();

        /// <summary>
        /// Format filled with the capped saved count and the total by GetResultLblText.
        /// </summary>
        private string _resultLblTextTemplate;
        /// <summary>
        /// The context passed here supplies KeywordClickValueDic and the plan and group UUID
        /// lookups used when rows are converted.
        /// </summary>
        public KeywordDownloader(DownloadContext context)
        {
            DownType = DownType.DownKeyword;
            DownloadTypeDisplay = "关键词";
            _resultLblTextTemplate = "更新关键词 数量:  {0}/{1}";
            DownloadContext = context;
        }

        public string GetResultLblText()
        {
            // SuccessCount is capped at Total, so with 5200 saved and a Total of 5000 the label
            // shows 5000/5000.
            return string.Format(_resultLblTextTemplate, (SuccessCount > Total ? Total : SuccessCount), Total);
        }

        /// <summary>
        /// Returns the number of data rows read, deletions included; the header and empty rows are
        /// not counted. A row that fails to convert throws out of this method, so batches already
        /// flushed stay written while rows gathered since the last flush are dropped.
        /// </summary>
        public override int DoSave(string aPath, DownloadSaveCallback callback)
        {
            bool isFirstLine = true;
            int updateCount = 0;
            KeywordDownloaderContext downloaderData = new KeywordDownloaderContext();

            using (var reader = new StreamReader(aPath, EnCoding))
            {
                while (!reader.EndOfStream)
                {
                    string[] item = ReadCSVBase.GetReadLine(reader.ReadLine());
                    // Null or empty rows are skipped before the header check, so blank lines at
                    // the top never become the header.
                    if (CheckItem(item))
                    {
                        continue;
                    }

                    if (isFirstLine)
                    {
                        // The header must be mapped before any data row is read, because
                        // GetCellValue finds each cell through this map.
                        InitHeaderMap(downloaderData, item);
                        isFirstLine = false;
                    }
                    else
                    {
                        TransDtoItem(downloaderData, item);

                        // The count is raised before the test, so the 5000th data row triggers the
                        // first flush.
                        if ((++updateCount) % BATCH_COUNT == 0)
                        {
                            InsertIncrementList(downloaderData);
                            // Each full batch adds exactly 5000, whether its rows were deletions,
                            // replacements or backup refreshes.
                            SuccessCount += BATCH_COUNT;
                            if (callback != null)
                            {
                                callback(this, BATCH_COUNT);
                            }
                        }
                    }
                }
                // Flushes the rows left after the last full batch; when the count is an exact
                // multiple such as 10000, the remainder is 0 and everything was already written.
                if (updateCount % BATCH_COUNT > 0)
                {
                    InsertIncrementList(downloaderData);
                    SuccessCount += updateCount % BATCH_COUNT;
                    if (callback != null)
                    {
                        callback(this, updateCount % BATCH_COUNT);
                    }
                }
            }

            return updateCount;
        }

        private void TransDtoItem(KeywordDownloaderContext downloaderData, string[] item)
        {
            long id = downloaderData.GetCellValue<KeyWord>(item, m => m.Id).ToLong();
            // The stored tag is read before the delete check, so one lookup is made per row even
            // for deletions. A tag of OnlineType.Update means the local keyword has no pending
            // edits and may be replaced outright; a keyword not stored yet (null) is inserted.
            var tag = IoC.Get<IKeyWordBusiness>().GetTagById(CurrentDBKey, id);

            // A deletion row stops here, so no entity is built and none of its other cells are
            // parsed.
            if (downloaderData.CheckIsDeleteOpt(item))
            {
                downloaderData.DeleteIds.Add(id);
                return ;
            }

            var updateEntity = TransToEntity(downloaderData, item);

            // Any other tag sends the row to UpdateBackups, where only backup columns are
            // refreshed and the locally pending values survive.
            if (tag == OnlineType.Update || tag == null)
                downloaderData.Updates.Add(updateEntity);
            else
                downloaderData.UpdateBackups.Add(updateEntity);
        }

        private bool CheckItem(string[] item)
        {
            // True means the row is skipped: either the parser gave null or it gave no cells.
            return item == null || item.Length == 0;
        }

        private void InitHeaderMap(KeywordDownloaderContext downloaderData, string[] item)
        {
            // Records where each header name sits in the row. The pairs below then tie KeyWord
            // properties to those names, so GetCellValue can find the cell for a property.
            downloaderData.InitHeaderNameIndexsDic(item);
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.CpcPlanId, "推广计划ID");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.GroupId, "推广组ID");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.Id, "关键词ID");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.Name, "关键词");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.Price, "关键词出价");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.VisitUrl, "访问URL");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.MobileVisitUrl, "关键词移动访问URL");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.MatchType, "匹配方式");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.Pause, "暂停/取消暂停关键词");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.Status, "关键词状态");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.CpcQuality, "关键词质量度");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.IsShow, "能否展现");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.IsGroupPrice, "是否使用组出价");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.CpcMobileQuality, "关键词移动质量度");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.NotShowReason, "关键词不能展示原因");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.AuditFailedReason, "审核不通过原因");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.IsNotInsert, "是否不回插");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.NotInsertReason, "不回插原因");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.Color, "颜色");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.AppInvokeUrl, "APP URL");
            downloaderData.AddHeaderPropertyNameMap<KeyWord>(m => m.AppPackage, "APP 包名");
        }

        private KeyWord TransToEntity(KeywordDownloaderContext downloaderData, string[] item)
        {
            try
            {
                // A null dictionary or an Id missing from it gives a ClickValue of 0.
                var clickValueDic = DownloadContext.KeywordClickValueDic;

                // Each editable column gets the same value in its live and Backup fields and a
                // ValueInit tag, and Tag and TagBackup both start as Update. For IsGroupPrice,
                // Convert.ToInt32 turns "0" into false and any other integer into true, while
                // non-integer text throws and ends up in the catch below.
                var dto = new KeyWord
                {
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    Tag = OnlineType.Update,
                    TagBackup = OnlineType.Update,
                    LocalState = ErrorCode.ErrorNull,
                    IsNew = 0,

                    CpcPlanId = downloaderData.GetCellValue<KeyWord>(item, m => m.CpcPlanId).ToLong(),
                    Planuuid = DownloadContext.GetPlanUUid(downloaderData.GetCellValue<KeyWord>(item, m => m.CpcPlanId).ToLong(), CurrentDBKey),
                    GroupId = downloaderData.GetCellValue<KeyWord>(item, m => m.GroupId).ToLong(),
                    Groupuuid = DownloadContext.GetGroupUUid(downloaderData.GetCellValue<KeyWord>(item, m => m.GroupId).ToLong(), CurrentDBKey),

                    Id = downloaderData.GetCellValue<KeyWord>(item, m => m.Id).ToLong(),
                    
                    UUID = BKeyWord.NewUuid(CurrentDBKey),
                    Name = downloaderData.GetCellValue<KeyWord>(item, m => m.Name),
                    Price = downloaderData.GetCellValue<KeyWord>(item, m => m.Price).ToDouble(),
                    PriceBackup = downloaderData.GetCellValue<KeyWord>(item, m => m.Price).ToDouble(),
                    PriceTag = ColumnState.ValueInit,

                    VisitUrl = downloaderData.GetCellValue<KeyWord>(item, m => m.VisitUrl),
                    VisitUrlBackup = downloaderData.GetCellValue<KeyWord>(item, m => m.VisitUrl),
                    VisitUrlTag = ColumnState.ValueInit,

                    MobileVisitUrl = downloaderData.GetCellValue<KeyWord>(item, m => m.MobileVisitUrl),
                    MobileVisitUrlBackup = downloaderData.GetCellValue<KeyWord>(item, m => m.MobileVisitUrl),
                    MobileVisitUrlTag = ColumnState.ValueInit,

                    MatchType = (MatchType)downloaderData.GetCellValue<KeyWord>(item, m => m.MatchType).ToInt(),
                    MatchTypeBackup = (MatchType)downloaderData.GetCellValue<KeyWord>(item, m => m.MatchType).ToInt(),
                    MatchTypeTag = ColumnState.ValueInit,

                    Pause = downloaderData.GetCellValue<KeyWord>(item, m => m.Pause).ToBool(),
                    PauseBackup = downloaderData.GetCellValue<KeyWord>(item, m => m.Pause).ToBool(),
                    PauseTag = ColumnState.ValueInit,

                    Status = (StatusAll)downloaderData.GetCellValue<KeyWord>(item, m => m.Status).ToInt(),
                    CpcQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(downloaderData.GetCellValue<KeyWord>(item, m => m.CpcQuality))),
                    IsShow = downloaderData.GetCellValue<KeyWord>(item, m => m.IsShow).ToLong(),
                    IsGroupPrice = Convert.ToInt32(downloaderData.GetCellValue<KeyWord>(item, m => m.IsGroupPrice)) == 0 ? false : true,
                    IsGroupPriceBackup = Convert.ToInt32(downloaderData.GetCellValue<KeyWord>(item, m => m.IsGroupPrice)) == 0 ? false : true,
                    IsGroupPriceTag = ColumnState.ValueInit,
                    CpcMobileQuality = KeywordValue.GetKeyWordQuality(MyTools.MyToDouble(downloaderData.GetCellValue<KeyWord>(item, m => m.CpcMobileQuality))),
                    NotShowReason = downloaderData.GetCellValue<KeyWord>(item, m => m.NotShowReason),
                    AuditFailedReason = downloaderData.GetCellValue<KeyWord>(item, m => m.AuditFailedReason),
                    IsNotInsert = downloaderData.GetCellValue<KeyWord>(item, m => m.IsNotInsert).ToLong(),
                    NotInsertReason = downloaderData.GetCellValue<KeyWord>(item, m => m.NotInsertReason),
                    Color = downloaderData.GetCellValue<KeyWord>(item, m => m.Color).ToInt(),
                    ColorBackup = downloaderData.GetCellValue<KeyWord>(item, m => m.Color).ToInt(),
                    ColorTag = ColumnState.ValueInit,
                    AppInvokeUrl = downloaderData.GetCellValue<KeyWord>(item, m => m.AppInvokeUrl),
                    AppInvokeUrlBackup = downloaderData.GetCellValue<KeyWord>(item, m => m.AppInvokeUrl),
                    AppInvokeUrlTag = ColumnState.ValueInit,
                    AppPackage = downloaderData.GetCellValue<KeyWord>(item, m => m.AppPackage),
                    AppPackageBackup = downloaderData.GetCellValue<KeyWord>(item, m => m.AppPackage),
                    AppPackageTag = ColumnState.ValueInit,
                    IsMerged = true,
                };

                // Computed after the initializer because it needs the Groupuuid and Name set
                // there.
                dto.RepeatTag = KeywordValue.GetKeywordRepeatTag(dto.Groupuuid, dto.Name);

                if (clickValueDic != null && clickValueDic.ContainsKey(dto.Id))
                {
                    dto.ClickValue = clickValueDic[dto.Id];
                }
                else
                {
                    dto.ClickValue = 0;
                }

                return dto;
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so one bad row ends DoSave and stops the
                // rest of the file.
                Log.Error("Parse Keyword Errors: ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Writes one batch in a fixed order: deletions first, then full replacements, then
        /// backup-only updates. Each list is cleared afterwards so the same context can gather the
        /// next batch.
        /// </summary>
        private void InsertIncrementList(KeywordDownloaderContext downloaderData)
        {
            var businessKeywordForDown = IoC.Get<IKeyWordBusiness>();

            #region 删除
            if (downloaderData.DeleteIds.Any())
            {
                businessKeywordForDown.DeleteByIds(CurrentDBKey, downloaderData.DeleteIds, ifCountStatus: true);
                downloaderData.DeleteIds.Clear();
            }
            #endregion

            #region 批量更新
            if (downloaderData.Updates.Any())
            {
                // The query is deferred and reads Updates only when DeleteByIds enumerates it, so
                // Updates must not be cleared before the delete and the insert.
                var ids = from m in downloaderData.Updates
                          select m.Id;

                //先删除后插入
                businessKeywordForDown.DeleteByIds(CurrentDBKey, ids, ifCountStatus: true);
                businessKeywordForDown.InsertList(CurrentDBKey, downloaderData.Updates, true);

                downloaderData.Updates.Clear();
            }
            #endregion

            #region 生成备份数据
            if (downloaderData.UpdateBackups.Any())
            {
                // Writes only the columns named in the selector, which are the Backup fields,
                // TagBackup and IsMerged; live values and Tag keep what is stored.
                businessKeywordForDown.UpdateList(CurrentDBKey, downloaderData.UpdateBackups, m => new { m.AppInvokeUrlBackup, m.AppPackageBackup, m.ColorBackup, m.IsGroupPriceBackup, m.MatchTypeBackup, m.MobileVisitUrlBackup, m.PauseBackup, m.PriceBackup, m.TagBackup, m.VisitUrlBackup, m.IsMerged }, ifCountStatus: true);
                downloaderData.UpdateBackups.Clear();
            }
            #endregion
        }
    }
}
