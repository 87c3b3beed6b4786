/*
 * Stores advanced styles in InputStyle and their pictures in InputStylePic, linked by the style
 * uuid. Insert writes pictures and then styles in one transaction. Delete removes pictures found
 * through a subquery on the styles before removing the styles themselves. Update rewrites pictures
 * and then styles, and the GetList override attaches each style's pictures after loading. It also
 * lists style uuids waiting for upload under a given tag and builds a failure report joined to
 * plan and group names; every method takes its own context from the DBKey and closes it in
 * finally.
 */
using Melrorix.Framework;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using Operator = Melrorix.Framework.Database.Operator;
using Melrorix.Framework.Database;
namespace RENNOTIA.DalSqlite.Implements
{
    public class InputStyleRepository : BaseRepository, IInputStyleRepository
    {

        public InputStyleRepository(ILogService log)
            : base(log)
        {

        }

        #region 上传

        /// <summary>
        /// 获取素材上传的uuids集合
        /// </summary>
        /// <param name="tag">素材标记</param>
        /// <returns>素材ID集合</returns>
        public IEnumerable<string> GetUploaduuIds(DBKey dbKey, OnlineType tag)
        {
            // The LocalState filter below applies only when tag is not Delete: for
            // OnlineType.Insert only non-shadow rows in Normal state are returned, while for
            // OnlineType.Delete every non-shadow row with that tag is returned whatever its state.
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                //对于高级样式，非0的地方已经在继续往本地表插数据，所以主要看状态
                //对于附加创意，取状态，很少（有过渡时间，已经全部不发tag需要考虑判状态），考虑数据完整性，取tag
                //2015-3-15之前，删除无论正常高级样式还是附加创意（非地域无样式、非地域无重名）都会判无状态title
                var uuids = dbContext.From<InputStyle>()
                   .Where(m => m.Tag == tag)
                   .Where(m => m.IsShadow == 0)
                   .Where(m => m.LocalState == ErrorCode.Normal, tag != OnlineType.Delete)
                   .Select(m => m.UUID, true).ToList();
                return uuids;
            }
            catch (Exception e)
            {
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        /// <summary>
        /// 重写获取实体列表
        /// </summary>
        /// <param name="predicate"></param>
        /// <param name="orderField"></param>
        /// <param name="partialColumns">列集合</param>
        /// <returns></returns>
        public new IEnumerable<InputStyle> GetList(DBKey dbKey, Expression<Func<InputStyle, bool?>> predicate = null, Expression<Func<InputStyle, object>> orderField = null, Expression<Func<InputStyle, object>> partialColumns = null)
        {
            // Loads the styles first, then all their pictures in one In query on Styleuuid, and
            // gives each style the pictures whose Styleuuid equals its UUID; a style with no
            // pictures gets an empty PicList.
            var list = GetList<InputStyle>(dbKey, predicate, orderField, partialColumns);
            var uuids = list.Select(m => m.UUID);
            var picList = GetList<InputStylePic>(dbKey, m => Operator.In(m.Styleuuid, uuids)).ToList();
            foreach (var entity in list)
            {
                entity.PicList = picList.Where(m => m.Styleuuid == entity.UUID).ToList();
            }
            return list;
        }

        /// <summary>
        /// 获取关联的一些检测失败的列表
        /// </summary>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                StringBuilder sb = new StringBuilder();
                sb = new StringBuilder();
                // Left joins keep a failing style even when it has no bind row, group or plan; in
                // that case PlanUUID, GroupUUID and the names come back null. A style with several
                // binds yields one row per bind.
                sb.Append(@"
select '高级样式' as type,
    p.Planuuid as PlanUUID,
    g.Groupuuid as GroupUUID,
    p.CpcPlanName as planname,
    g.GroupName as GroupName,
    i.MainTitle as name,
    i.localstate as Failcode
from [InputStyle] i
left join [InputStyleBind] b on b.Styleuuid = i.Styleuuid
left join [group] g on b.groupuuid= g.Groupuuid 
left join [plan] p on b.Planuuid=p.Planuuid
where i.localstate<>0 
and i.tag<>0");
                var sql = sb.ToString();
                return dbContext.Query<MCheckFailedModel>(sql);
            }
            catch (Exception e)
            {
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        #endregion

        /// <summary>
        /// 新增高级样式
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public new long InsertList(DBKey dbKey, IEnumerable<InputStyle> models)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                foreach (var item in models)
                {
                    // A style keeps a non-empty UUID; otherwise one is generated here, before its
                    // pictures are filled in, so they can reference it.
                    item.UUID = (string.IsNullOrEmpty(item.UUID)) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.InputStyle) : item.UUID;
                    List<InputStylePic> picList = item.PicList;
                    foreach (var pic in picList)
                    {
                        // A picture without a Styleuuid takes the uuid of the style it belongs to.
                        pic.Styleuuid = string.IsNullOrEmpty(pic.Styleuuid) ? item.UUID : pic.Styleuuid;
                        // A picture without a UUID gets a new GUID from DbTools, which is a
                        // different source from the style uuid generator.
                        pic.UUID = string.IsNullOrEmpty(pic.UUID) ? DbTools.NewGuid() : pic.UUID;
                    }
                    //图片
                    dbContext.From<InputStylePic>()
                        .InsertList(picList, true);
                }
                // Style uuids were already assigned before their pictures were inserted.
                foreach (var item in models)
                {
                    item.UUID = (string.IsNullOrEmpty(item.UUID)) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.InputStyle) : item.UUID;
                }

                // Styles are inserted after all their pictures, and the returned count covers
                // style rows only, not pictures.
                var num = dbContext.From<InputStyle>().InsertList(models, true);

                // The commit covers pictures and styles together, and the catch rolls both back.
                dbContext.Commit();
                return num;
            }
            catch (Exception e)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        /// <summary>
        /// 重写批量删除,不管是高级样式还是附加创意都使用这个方法
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="predicate"></param>
        public new void Delete(DBKey dbKey, Expression<Func<InputStyle, bool?>> predicate = null)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                // The picture subquery runs before the styles are deleted, so it still finds
                // their uuids.
                SubQuery<InputStyle> subquery = new SubQuery<InputStyle>().Where(predicate).Select(s => s.UUID);
                // A null predicate here is passed to the subquery without the guard used on the
                // style delete below.
                var resut = dbContext.From<InputStylePic>().Where(a => Operator.In(a.Styleuuid, subquery), true).Delete(forceDelete: true);
                // Styles are deleted last; with a null predicate the Where is skipped and every
                // style row is removed.
                var num = dbContext.From<InputStyle>().Where(predicate, predicate != null).Delete(forceDelete: true);
                dbContext.Commit();
            }
            catch (Exception e)
            {
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        public new int UpdateList(DBKey dbKey, IEnumerable<InputStyle> entities, Expression<Func<InputStyle, object>> updateColumns = null, bool ifCountStatus = true)
        {
            int count;
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {

                dbContext.BeginTransaction();
                /*处理样式图片表*/
                foreach (var item in entities)
                {
                    // Existing pictures are updated as whole rows; no picture is inserted or
                    // deleted here, and a null or empty PicList is skipped.
                    List<InputStylePic> pics = item.PicList;
                    if (pics != null && pics.Any())
                    {
                        var num = dbContext.From<InputStylePic>().Update(pics, true);
                    }
                }

                // updateColumns narrows only the style update; the pictures above get a full-row
                // update.
                count = dbContext.From<InputStyle>().Update(entities, updateColumns, true);
                dbContext.Commit();
            }
            catch (Exception e)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
            return count;
        }

    }
}
