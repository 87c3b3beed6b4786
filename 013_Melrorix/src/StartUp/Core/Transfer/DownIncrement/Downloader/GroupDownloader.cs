/*
 * Streams a group CSV, maps its header texts to Group properties, and sorts each data row into a
 * delete, a full replace or a backup-column update. Rows are buffered in a GroupDownloaderContext
 * that DoSave creates, and InsertIncrementList writes them out every BATCH_COUNT rows and once
 * more for any remainder. Each flush adds to SuccessCount and reports through the callback. Plan
 * and group UUIDs come from the shared DownloadContext.
 */
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using Melrorix.StartUp.Core.Transfer.Download;
using Melrorix.Windows.MyClass;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.ModelService;
using Group = RENNOTIA.Model.Entity.Group;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader
{
    public class GroupDownloader : BaseDownloader, IDownloader
    {
        /// <summary>
        /// Flush size in data rows. For 12000 rows, flushes happen at 5000 and 10000, then 2000
        /// remain after the loop; the callback receives 5000, 5000 and 2000, and SuccessCount rises
        /// by 12000.
        /// </summary>
        private const int BATCH_COUNT = 5000;
        /// <summary>
        /// Pending rows for the current batch; InsertIncrementList empties each list after writing
        /// it.
        /// </summary>
        public class GroupDownloaderContext : BaseDownloaderContext
        {
            public List<Group> Updates = new List<Group>();
            public List<Group> UpdateBackups = new List<Group>();
            public List<long> DeleteIds = new List<long>();
        }

        public GroupDownloader(DownloadContext context)
        {   
            DownType = DownType.Group;
            DownloadTypeDisplay = "推广组";
            _resultLblTextTemplate = "更新推广组 数量:  {0}/{1}";
            DownloadContext = context;
        }

        private string _resultLblTextTemplate;
        public string GetResultLblText()
        {
            // Caps the shown count at Total, so a SuccessCount of 120 with a Total of 100 displays
            // as "100/100".
            return string.Format(_resultLblTextTemplate, SuccessCount > Total ?  Total:SuccessCount , Total);
        }        

        public override int DoSave(string aPath, DownloadSaveCallback callback)
        {
            
            bool colNamesFlag = true;
            int cnts = 0;
            // One context per DoSave call, so the header map and buffers belong to this file only.
            GroupDownloaderContext downloadData = new GroupDownloaderContext();

            using (StreamReader sreader = new StreamReader(aPath, EnCoding))
            {
                while (!sreader.EndOfStream)
                {
                    //eg: item[0]= "1"  item[1]= "2012-09-07 11:30:50.0"       

                    string[] item = ReadCSVBase.GetReadLine(sreader.ReadLine());

                    //item 为空或没有长度
                    if (CheckItem(item)) continue;

                    // The first non-empty row is the header; it is mapped but not counted in cnts.
                    if (colNamesFlag)
                    {
                        InitHeaderMap(downloadData, item);//取得表头的基本信息并保存下来
                        colNamesFlag = false;
                        continue;
                    }

                    TransDtoItem(downloadData, item);

                    
                    //每BATCH_COUNT条插入一次，防止Insert频率太高导致的万一事务问题。
                    if (++cnts % BATCH_COUNT == 0)
                    {
                        InsertIncrementList(downloadData);
                        SuccessCount += BATCH_COUNT;
                        if (callback != null)
                        {
                            callback(this, BATCH_COUNT);
                        }

                    }
                }
                //如果不是BATCH_COUNT的倍数，
                if (cnts % BATCH_COUNT > 0)
                {
                    // Writes the rows left after the last full batch; when cnts is an exact
                    // multiple of BATCH_COUNT, nothing is left to write.
                    InsertIncrementList(downloadData);
                    SuccessCount += (cnts % BATCH_COUNT);
                    if (callback != null)
                    {
                        callback(this, (cnts % BATCH_COUNT));
                    }
                }
            }



            // The number of data rows read, excluding the header; 0 for an empty or header-only
            // file.
            return cnts;
        }

        private static bool CheckItem(string[] item) 
        {
            return item == null || item.Length == 0;
        }


        private void TransDtoItem(GroupDownloaderContext downloadData, string[] item)
        {

            long groupId = MyConvert.ToLong(downloadData.GetCellValue<Group>(item, m => m.Id));


            var groupBusiness = IoC.Get<IGroupBusiness>();

            // This is looked up for every row, including delete rows, whose result is never used.
            // A stored Normal tag or a missing row (null) sends the row to a full replace; any
            // other tag sends it to the backup update.
            OnlineType? nullIfNotInDb = groupBusiness.GetTagById(CurrentDBKey, groupId);

            // A row that the context marks as a delete contributes only its id and never builds an
            // entity.
            if (downloadData.CheckIsDeleteOpt(item))
            {
                downloadData.DeleteIds.Add(groupId);
                return;
            }

            Group group = TransToEntity(downloadData,item);

            // A group that is not in the database yet is inserted with the replaced rows.
            if (nullIfNotInDb == OnlineType.Normal || nullIfNotInDb == null)
            {
                downloadData.Updates.Add(group);
            }
            else
            {
                downloadData.UpdateBackups.Add(group);
            }

        }

        /// <summary>
        /// 记录到  downloadData 中，仅第一次调用一次
        /// </summary>
        /// <param name="item"></param>
        private void InitHeaderMap(GroupDownloaderContext downloadData, string[] item)
        {
            // TransDtoItem and TransToEntity read cells through these property selectors, so this
            // mapping must run on the header row before any data row.
            downloadData.InitHeaderNameIndexsDic(item); 

            downloadData.AddHeaderPropertyNameMap<Group>(m => m.CpcPlanId, "推广计划ID");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.Id, "推广组ID");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.Name, "推广组名称");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.MaxPrice, "推广组出价");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.NegativeWords, "推广组否定关键词");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.ExactNegativeWords, "推广组精确否定关键词");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.Pause, "暂停/取消暂停推广组");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.Status, "推广组状态");
            downloadData.AddHeaderPropertyNameMap<Group>(m => m.DeepLink, "deepLink链接");
        }



        /// <summary>
        /// 行记录转化为每行的插入的 entity
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private Group TransToEntity(GroupDownloaderContext downloadData, string[] item) //item 行保存的就是每行记录属性的值
        {       
   
            Group group = new Group();

            // One timestamp is taken so CreateTime and UpdateTime are equal.
            DateTime now = DateTime.Now;

            group.CreateTime = now;
            group.UpdateTime = now;
            group.Tag = OnlineType.Normal;
            group.TagBackup = group.Tag;
            group.LocalState = ErrorCode.Success;
            group.IsNew = (short)0;

            group.CpcPlanId = MyConvert.ToLong(downloadData.GetCellValue<Group>(item, m => m.CpcPlanId));
            // The plan UUID must be resolved before RepeatTag below, which is computed from
            // Planuuid and the group name.
            group.Planuuid = DownloadContext.GetPlanUUid(group.CpcPlanId, CurrentDBKey);

            group.GroupId = MyConvert.ToLong(downloadData.GetCellValue<Group>(item, m => m.Id));
            // The CSV id column fills GroupId, and the UUID comes from the context's lookup for
            // that id under the current key.
            group.UUID = DownloadContext.GetGroupUUid(group.GroupId, CurrentDBKey);

            string groupName = downloadData.GetCellValue<Group>(item, m => m.Name);
            group.GroupName = groupName;
            group.GroupNameBackup = group.GroupName;
            group.GroupNameTag = ColumnState.Normal;

            group.MaxPrice = MyConvert.ToDouble(downloadData.GetCellValue<Group>(item, m => m.MaxPrice));
            group.MaxPriceBackup = group.MaxPrice;
            group.MaxPriceTag = ColumnState.Normal;

            // The words cell is split on the literal "||", and each backup is taken from the value
            // just assigned.
            group.NegativeWordsArray = Regex.Split(downloadData.GetCellValue<Group>(item, m => m.NegativeWords), "\\|\\|");
            group.NegativeWordsBackup = group.NegativeWords;
            group.NegativeWordsTag = ColumnState.Normal;

            group.ExactNegativeWordsArray = Regex.Split(downloadData.GetCellValue<Group>(item, m => m.ExactNegativeWords), "\\|\\|");
            group.ExactNegativeWordsBackup = group.ExactNegativeWords;
            group.ExactNegativeWordsTag = ColumnState.Normal;

            group.Pause = MyConvert.ToBool(downloadData.GetCellValue<Group>(item, m => m.Pause));
            group.PauseBackup = group.Pause;
            group.PauseTag = ColumnState.Normal;

            group.Status = (StatusAll)MyConvert.ToInt(downloadData.GetCellValue<Group>(item, m => m.Status));

            group.RepeatTag = GroupValue.GetGroupRepeatTag(group.Planuuid, group.GroupName);

            group.DeepLink = downloadData.GetCellValue<Group>(item, m => m.DeepLink);
            group.DeepLinkBackup = group.DeepLink;
            group.DeepLinkTag = ColumnState.Normal;

            // IsMerged is also one of the columns the backup update writes.
            group.IsMerged = true;

            return group;
        }

        /// <summary>
        /// 批量插入Group
        /// </summary>
        /// <param name="downloadData"></param>
        private void InsertIncrementList(GroupDownloaderContext downloadData)
        {
              IGroupBusiness groupBusiness = IoC.Get<IGroupBusiness>();
              // Deletes are applied first, then replaced rows, then backup-only updates, all
              // within the current batch.
              if (downloadData.DeleteIds.Any())
              {
                  groupBusiness.DeleteWithOthersByIds(CurrentDBKey, downloadData.DeleteIds);
                  downloadData.DeleteIds.Clear();
              }


              if (downloadData.Updates.Any())//对于活动数据,做更换ID并且Insert 操作
              {
                  // This is a deferred query over Updates, so it has to be consumed by DeleteByIds
                  // before Updates is cleared. Deleting by key and then inserting replaces
                  // existing rows and adds new ones.
                  var primaryKeyIds = downloadData.Updates.Select(m => m.Id);
                  groupBusiness.DeleteByIds(CurrentDBKey, primaryKeyIds);

                  //新增
                  groupBusiness.InsertList(CurrentDBKey, downloadData.Updates);
                  downloadData.Updates.Clear(); 
              }

              if (downloadData.UpdateBackups.Any())//对于备份数据,不做更换ID并且Insert 操作
              {

                  // Only the listed backup columns, TagBackup and IsMerged are written, so the
                  // live columns of groups with a non-Normal tag are left unchanged.
                  groupBusiness.UpdateList(CurrentDBKey, downloadData.UpdateBackups, m => new {  m.DeepLinkBackup, m.ExactNegativeWordsBackup, m.GroupNameBackup, m.MaxPriceBackup, m.NegativeWordsBackup, m.PauseBackup, m.TagBackup, m.IsMerged}, true);
                  
                  downloadData.UpdateBackups.Clear(); 
              }
        }
    }
}
