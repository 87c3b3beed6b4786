/*
 * Stores and loads shadow extra ideas in SQLite. Each idea has child subchain and picture rows,
 * linked to it by Extraideauuid in the ExtraShadowIdeaSubchain and ExtraShadowIdeaPic tables.
 * Insert writes subchains, then pictures, then ideas in one transaction, and fills missing idea
 * uuids into the caller's models. The full GetList reads the ideas first, then reads pictures and
 * subchains by those uuids and joins them in memory. Delete removes child rows through a subquery
 * on the idea table before it removes the ideas, and Update sets only the flagged columns of each
 * idea. Insert, Delete and Update report Run, Completed or Exception state through an optional
 * AsyncCallback.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 数据访问 
    /// </summary>
    public class DExtraShadowIdea : IExtraShadowIdea
    {
        #region 增

        /// <summary>
        /// Writes every idea and its subchains and pictures in one transaction and returns the same
        /// list instance, with Extraideauuid filled in where it was missing. Column names and
        /// parameter names both come from the enum member names, so renaming an enum member changes
        /// the SQL. If something fails, the whole batch is rolled back. The exception is swallowed
        /// unless its message reports a full database or disk, so a caller can get the list back
        /// even though nothing was stored.
        /// </summary>
        public List<MExtraShadowIdea> Insert(DBKey key, List<MExtraShadowIdea> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns a new empty list without opening a transaction or
            // calling the callback, so the caller gets a different instance than the one passed
            // in.
            if (list == null || list.Count < 1)
            {
                return new List<MExtraShadowIdea>();
            }

            MyLog.DalSqlite.Print.Debug("Begin Insert Extraidea Shadow");
            // Totality is fixed to the number of ideas. Subchains and pictures are not counted, so
            // progress measures only the last loop, over ideas.
            var callbackEventResult = new InsertAsyncCallbackEventResult()
            {
                State = MyAsyncCallbackModel.StateType.Run,
                Totality = list.Count
            };
            var con = ManagerConnection.GetSQLiteConnection(key);
            // All three insert loops run inside this one transaction, and the commit comes after
            // the last loop, so child rows and idea rows are stored together or not at all.
            using (var transaction = con.BeginTransaction())
            {
                try
                {
                    StringBuilder sbIdea = new StringBuilder();
                    StringBuilder sbSubchain = new StringBuilder();
                    StringBuilder sbPic = new StringBuilder();

                    // Each name here is used twice, once as a column name and once, after "@", as
                    // a parameter placeholder. The same string is also the key for cmd.Parameters
                    // when the values are set.
                    var ideauuid = EShadowExtraidea.Extraideauuid.ToString();
                    var planuuid = EShadowExtraidea.Planuuid.ToString();
                    var cpcplanid = EShadowExtraidea.CpcPlanId.ToString();
                    var groupuuid = EShadowExtraidea.Groupuuid.ToString();
                    var groupid = EShadowExtraidea.GroupId.ToString();
                    var ideaid = EShadowExtraidea.ExtraideaId.ToString();
                    var isnew = EShadowExtraidea.IsNew.ToString();
                    var tag = EShadowExtraidea.Tag.ToString();
                    var localState = EShadowExtraidea.LocalState.ToString();
                    var pause = EShadowExtraidea.Pause.ToString();
                    var subchainStatus = EShadowExtraidea.SubchainStatus.ToString();
                    var picStatus = EShadowExtraidea.PicStatus.ToString();
                    var createTime = EShadowExtraidea.CreateTime.ToString();
                    var updateTime = EShadowExtraidea.UpdateTime.ToString();
                    var deviceType = EShadowExtraidea.DeviceType.ToString();
                    var validity = EShadowExtraidea.Validity.ToString();

                    var idearPicId = EShadowExtraideaPic.PicId.ToString();
                    var idearPicuuid = EShadowExtraideaPic.Picuuid.ToString();
                    var idearPic = EShadowExtraideaPic.Pic.ToString();
                    var idearPicUrl = EShadowExtraideaPic.PicUrl.ToString();
                    var idearPicCdnUrl = EShadowExtraideaPic.PicCdnUrl.ToString();

                    var subchainSubchainId = EShadowExtraideaSubchain.SubchainId.ToString();
                    var subchainSubchainuuid = EShadowExtraideaSubchain.Subchainuuid.ToString();
                    var subchainName = EShadowExtraideaSubchain.Name.ToString();
                    var subchainUrl = EShadowExtraideaSubchain.Url.ToString();
                    var rank = EShadowExtraideaSubchain.Rank.ToString();

                    // The picture insert carries the parent's Extraideauuid plus five picture
                    // columns, with one placeholder for each, in the same order as the column
                    // list.
                    sbPic.Append("INSERT INTO [ExtraShadowIdeaPic] (");
                    sbPic.Append(ideauuid + ",");
                    sbPic.Append(idearPicId + ",");
                    sbPic.Append(idearPicuuid + ",");
                    sbPic.Append(idearPic + ",");
                    sbPic.Append(idearPicUrl + ",");
                    sbPic.Append(idearPicCdnUrl);
                    sbPic.Append(") VALUES (");
                    sbPic.Append("@" + ideauuid + ",");
                    sbPic.Append("@" + idearPicId + ",");
                    sbPic.Append("@" + idearPicuuid + ",");
                    sbPic.Append("@" + idearPic + ",");
                    sbPic.Append("@" + idearPicUrl + ",");
                    sbPic.Append("@" + idearPicCdnUrl);
                    sbPic.Append(");");

                    // The subchain insert has the same shape as the picture insert: the parent
                    // uuid followed by the five subchain columns, in matching placeholder order.
                    sbSubchain.Append("INSERT INTO [ExtraShadowIdeaSubchain] (");
                    sbSubchain.Append(ideauuid + ",");
                    sbSubchain.Append(subchainSubchainId + ",");
                    sbSubchain.Append(subchainSubchainuuid + ",");
                    sbSubchain.Append(subchainName + ",");
                    sbSubchain.Append(subchainUrl + ",");
                    sbSubchain.Append(rank);
                    sbSubchain.Append(") VALUES (");
                    sbSubchain.Append("@" + ideauuid + ",");
                    sbSubchain.Append("@" + subchainSubchainId + ",");
                    sbSubchain.Append("@" + subchainSubchainuuid + ",");
                    sbSubchain.Append("@" + subchainName + ",");
                    sbSubchain.Append("@" + subchainUrl + ",");
                    sbSubchain.Append("@" + rank);
                    sbSubchain.Append(");");

                    // Subchains are inserted first, so this loop is the first place where an idea
                    // that has subchains gets its generated uuid. Later loops see the uuid already
                    // set and reuse it.
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = con;
                        cmd.CommandText = sbSubchain.ToString();

                        cmd.Parameters.Add(new SQLiteParameter(ideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(subchainSubchainId));
                        cmd.Parameters.Add(new SQLiteParameter(subchainSubchainuuid));
                        cmd.Parameters.Add(new SQLiteParameter(subchainName));
                        cmd.Parameters.Add(new SQLiteParameter(subchainUrl));
                        cmd.Parameters.Add(new SQLiteParameter(rank));
                        // The statement is prepared once and then run again for each subchain,
                        // with only the parameter values changing between runs.
                        cmd.Prepare();

                        foreach (var idea in list)
                        {
                            // A null SubchainList throws inside the try. That rolls back the whole
                            // batch and lands in the catch below.
                            foreach (var subchain in idea.SubchainList)
                            {
                                // An idea without a uuid gets one from UUIDGenerator at this
                                // point. The value is kept on the idea, so all three loops use
                                // the same uuid.
                                cmd.Parameters[ideauuid].Value = idea.Extraideauuid = string.IsNullOrEmpty(idea.Extraideauuid) ? UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Idea) : idea.Extraideauuid;
                                cmd.Parameters[subchainSubchainId].Value = subchain.SubchainId;
                                // A missing subchain uuid gets a fresh value from DbTools.NewGuid
                                // for this row only. It is assigned to the parameter and not to
                                // the subchain object, so the returned model still holds the empty
                                // value.
                                cmd.Parameters[subchainSubchainuuid].Value = string.IsNullOrEmpty(subchain.Subchainuuid) ? DbTools.NewGuid() : subchain.Subchainuuid;
                                cmd.Parameters[subchainName].Value = subchain.Name;
                                cmd.Parameters[subchainUrl].Value = subchain.Url;
                                cmd.Parameters[rank].Value = subchain.Rank;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    // The picture command reuses the same parameter names as the subchain command.
                    // It is a separate command object, so its parameter values start unset.
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = con;
                        cmd.CommandText = sbPic.ToString();

                        cmd.Parameters.Add(new SQLiteParameter(ideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(idearPicId));
                        cmd.Parameters.Add(new SQLiteParameter(idearPicuuid));
                        cmd.Parameters.Add(new SQLiteParameter(idearPic));
                        cmd.Parameters.Add(new SQLiteParameter(idearPicUrl));
                        cmd.Parameters.Add(new SQLiteParameter(idearPicCdnUrl));

                        foreach (var idea in list)
                        {
                            // A null PicList also throws here, which rolls back the subchains
                            // already inserted in this transaction.
                            foreach (var pic in idea.PicList)
                            {
                                cmd.Parameters[ideauuid].Value = idea.Extraideauuid = string.IsNullOrEmpty(idea.Extraideauuid) ? UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Idea) : idea.Extraideauuid;
                                cmd.Parameters[idearPicId].Value = pic.PicId;
                                // As with subchains, a generated picture uuid is written only to
                                // the parameter and not back onto the picture model.
                                cmd.Parameters[idearPicuuid].Value = string.IsNullOrEmpty(pic.Picuuid) ? DbTools.NewGuid() : pic.Picuuid;
                                cmd.Parameters[idearPic].Value = pic.Pic;
                                cmd.Parameters[idearPicUrl].Value = pic.PicUrl;
                                cmd.Parameters[idearPicCdnUrl].Value = pic.PicCdnUrl;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // The idea insert lists all sixteen columns. Its placeholder order matches the
                    // column order, and the parameters added below are looked up by name rather
                    // than by position.
                    sbIdea.Append("INSERT INTO [ExtraShadowIdea] (");
                    sbIdea.Append(ideauuid + ",");
                    sbIdea.Append(ideaid + ",");
                    sbIdea.Append(planuuid + ",");
                    sbIdea.Append(cpcplanid + ",");
                    sbIdea.Append(groupuuid + ",");
                    sbIdea.Append(groupid + ",");
                    sbIdea.Append(isnew + ",");
                    sbIdea.Append(tag + ",");
                    sbIdea.Append(localState + ",");
                    sbIdea.Append(pause + ",");
                    sbIdea.Append(subchainStatus + ",");
                    sbIdea.Append(picStatus + ",");
                    sbIdea.Append(createTime + ",");
                    sbIdea.Append(updateTime + ",");
                    sbIdea.Append(deviceType + ",");
                    sbIdea.Append(validity);
                    sbIdea.Append(") VALUES (");
                    sbIdea.Append("@" + ideauuid + ",");
                    sbIdea.Append("@" + ideaid + ",");
                    sbIdea.Append("@" + planuuid + ",");
                    sbIdea.Append("@" + cpcplanid + ",");
                    sbIdea.Append("@" + groupuuid + ",");
                    sbIdea.Append("@" + groupid + ",");
                    sbIdea.Append("@" + isnew + ",");
                    sbIdea.Append("@" + tag + ",");
                    sbIdea.Append("@" + localState + ",");
                    sbIdea.Append("@" + pause + ",");
                    sbIdea.Append("@" + subchainStatus + ",");
                    sbIdea.Append("@" + picStatus + ",");
                    sbIdea.Append("@" + createTime + ",");
                    sbIdea.Append("@" + updateTime + ",");
                    sbIdea.Append("@" + deviceType + ",");
                    sbIdea.Append("@" + validity);
                    sbIdea.Append(");");

                    //Add Idea
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = con;
                        cmd.CommandText = sbIdea.ToString();

                        cmd.Parameters.Add(new SQLiteParameter(ideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(ideaid));
                        cmd.Parameters.Add(new SQLiteParameter(planuuid));
                        cmd.Parameters.Add(new SQLiteParameter(cpcplanid));
                        cmd.Parameters.Add(new SQLiteParameter(groupuuid));
                        cmd.Parameters.Add(new SQLiteParameter(groupid));
                        cmd.Parameters.Add(new SQLiteParameter(isnew));
                        cmd.Parameters.Add(new SQLiteParameter(tag));
                        cmd.Parameters.Add(new SQLiteParameter(localState));
                        cmd.Parameters.Add(new SQLiteParameter(pause));
                        cmd.Parameters.Add(new SQLiteParameter(subchainStatus));
                        cmd.Parameters.Add(new SQLiteParameter(picStatus));
                        cmd.Parameters.Add(new SQLiteParameter(createTime));
                        cmd.Parameters.Add(new SQLiteParameter(updateTime));
                        cmd.Parameters.Add(new SQLiteParameter(deviceType));
                        cmd.Parameters.Add(new SQLiteParameter(validity));
                        cmd.Prepare();

                        // Ideas that had neither subchains nor pictures get their uuid at this
                        // point. For all other ideas the uuid was already set by an earlier loop.
                        foreach (var idea in list)
                        {

                            cmd.Parameters[ideauuid].Value = idea.Extraideauuid = string.IsNullOrEmpty(idea.Extraideauuid) ? UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Idea) : idea.Extraideauuid;
                            cmd.Parameters[groupuuid].Value = idea.Groupuuid;
                            cmd.Parameters[planuuid].Value = idea.Planuuid;
                            cmd.Parameters[cpcplanid].Value = idea.CpcPlanId;
                            cmd.Parameters[groupid].Value = idea.GroupId;
                            cmd.Parameters[ideaid].Value = idea.ExtraideaId;
                            // IsNew is derived from Tag rather than taken from the model. For
                            // example, Tag AddOnline or BatchAdd stores 1, and any other tag
                            // stores 0, whatever idea.IsNew holds.
                            cmd.Parameters[isnew].Value = (idea.Tag == MelrorixEnum.OnlineType.AddOnline || idea.Tag == MelrorixEnum.OnlineType.BatchAdd) ? 1 : 0;
                            // The enum-typed fields Tag, LocalState, SubchainStatus and PicStatus
                            // are stored as their integer values. GetList casts them back from
                            // short.
                            cmd.Parameters[tag].Value = (int)idea.Tag;
                            cmd.Parameters[localState].Value = (int)idea.LocalState;
                            cmd.Parameters[pause].Value = idea.Pause;
                            cmd.Parameters[subchainStatus].Value = (int)idea.SubchainStatus;
                            cmd.Parameters[picStatus].Value = (int)idea.PicStatus;
                            cmd.Parameters[createTime].Value = idea.CreateTime;
                            cmd.Parameters[updateTime].Value = idea.UpdateTime;
                            cmd.Parameters[deviceType].Value = idea.DeviceType;
                            cmd.Parameters[validity].Value = idea.Validity;

                            cmd.ExecuteNonQuery();
                            // CurrentNumber advances only when a callback was given. For example,
                            // with 12000 ideas the callback fires at 5000 and 10000 with state
                            // Run, and then once more after the commit with Completed and
                            // CurrentNumber 12000.
                            if (InsertAsyncCallbackEvent != null)
                            {
                                if ((++callbackEventResult.CurrentNumber) % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new MyAsyncResult(callbackEventResult));
                                }
                            }
                        }
                    }

                    MyLog.DalSqlite.Print.Debug("Commit Insert ExtraShadowIdea");
                    // The commit happens only after all three loops finish. An exception in any
                    // loop skips it and goes to the rollback.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert ExtraShadowIdea");

                    callbackEventResult.State = MyAsyncCallbackModel.StateType.Completed;
                    // The final report forces CurrentNumber to Totality, so it reads complete even
                    // when no callback counted the ideas along the way.
                    callbackEventResult.CurrentNumber = callbackEventResult.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(callbackEventResult));
                    }
                }
                catch (Exception ex)
                {
                    // On failure the error is logged at Debug level, every insert from this call
                    // is rolled back, and the callback gets state Exception.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert ExtraShadowIdea", ex);
                    transaction.Rollback();
                    callbackEventResult.State = MyAsyncCallbackModel.StateType.Exception;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(callbackEventResult));
                    }
                    // Only a message containing "database or disk is full" reaches the caller as
                    // an exception. Every other failure is swallowed, and the method returns the
                    // list as if it had succeeded.
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
            }

            // The returned list is the caller's own list, with any generated idea uuids written
            // into it.
            return list;
        }
        #endregion

        #region 查

        /// <summary>
        /// 获取创意Id集合
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<long> GetList(DBKey key)
        {
            // Returns every ExtraideaId in the table in ascending order by running the SQL
            // overload below with a fixed query.
            return GetList(key, "SELECT ExtraideaId FROM ExtraShadowIdea ORDER BY ExtraideaId");
        }

        /// <summary>
        /// 获取创意Id集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public List<long> GetList(DBKey key, string sql)
        {
            // The SQL is run as given. Whatever query is passed must return a column named exactly
            // ExtraideaId, because each row is read by that name and converted with
            // MyConvert.ToLong.
            MyLog.DalSqlite.Print.Debug("Begin GetList");
            var list = new List<long>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql))
            {
                while (reader.Read())
                {
                    list.Add(MyConvert.ToLong(reader["ExtraideaId"]));
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetList");
            return list;
        }

        /// <summary>
        /// 根据SQL查询Id列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlstring"></param>
        /// <returns></returns>
        public List<string> GetIds(DBKey key, string sqlstring)
        {
            // Runs the caller's SQL and collects the ExtraideaId column of each row as text, so
            // the query must return a column with that name.
            var list = new List<string>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring))
            {
                while (reader.Read())
                {
                    list.Add(reader[EShadowExtraidea.ExtraideaId.ToString()].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 通过查询条件获取实体集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">Where语句 可以为null</param>
        /// <param name="sorts">排序规则集合 可以为null</param>
        /// <param name="group">分组 可以为null</param>
        /// <param name="limit">分页规则 可以为null</param>
        /// <param name="columns">查询列 可以为null,为null时查询所有列</param>
        /// <param name="subchainColumns"></param>
        /// <param name="picColumns"></param>
        /// <returns>实体集合</returns>
        public List<MExtraShadowIdea> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, EShadowExtraidea[] columns, EShadowExtraideaSubchain[] subchainColumns, EShadowExtraideaPic[] picColumns)
        {
            // The ideas are loaded with one query built from the caller's pieces. Their pictures
            // and subchains are then loaded with one query each, filtered by the uuids just read,
            // and attached to the ideas by uuid. The result keeps the row order of the first
            // query. Any exception is logged at Error level and rethrown.
            var sb = new StringBuilder();
            List<MExtraShadowIdea> list = new List<MExtraShadowIdea>();
            // Idic maps each uuid to its idea, and Extraideauuids keeps the uuids in read order.
            // Pdic and Sdic group the child rows by parent uuid.
            Dictionary<string, MExtraShadowIdea> Idic = new Dictionary<string, MExtraShadowIdea>();
            List<string> Extraideauuids = new List<string>();
            Dictionary<string, List<MExtraShadowIdeaPic>> Pdic = new Dictionary<string, List<MExtraShadowIdeaPic>>();
            Dictionary<string, List<MExtraShadowIdeaSubchain>> Sdic = new Dictionary<string, List<MExtraShadowIdeaSubchain>>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                sb.Append("SELECT ");
                // With no columns every column is selected. Otherwise the listed enum names are
                // joined with commas and the trailing comma is removed, so columns {ExtraideaId,
                // Pause} gives "SELECT ExtraideaId,Pause".
                if (columns == null || columns.Length == 0)
                {
                    sb.Append("*");
                }
                else
                {
                    foreach (var field in columns)
                    {
                        sb.Append(field + ",");
                    }
                    if (sb.ToString().EndsWith(","))
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                }
                sb.Append(" FROM [ExtraShadowIdea] ");
                // The where text is appended as is, right after the table name. It must carry its
                // own WHERE keyword, or be null or empty to select every row.
                sb.Append(wheres);
                sb.Append(DbTools.GroupToString(group));
                sb.Append(DbTools.SortToString(sorts));
                sb.Append(DbTools.LimitToString(limit));


                // One flag per idea column records whether that column was selected. Only flagged
                // columns are read from the reader, so an unselected column keeps the model's
                // default.
                bool qExtraideauuid = false, qExtraideaId = false, qPlanuuid = false, qCpcPlanId = false, qGroupuuid = false, qGroupId = false, qIsNew = false,
                    qTag = false, qLocalState = false, qPause = false, qSubchainStatus = false, qPicStatus = false, qCreateTime = false,
                    qUpdateTime = false, qDeviceType = false, qValidity = false;

                #region 映射条件

                // A null or empty column list turns every flag on, matching the SELECT * above.
                if (columns == null || columns.Length == 0)
                {
                    qExtraideauuid = qExtraideaId = qPlanuuid = qCpcPlanId = qGroupuuid = qGroupId = qIsNew = qTag = qLocalState = qPause = qSubchainStatus = qPicStatus = qCreateTime = qUpdateTime = qDeviceType = qValidity = true;
                }
                else
                {
                    foreach (var column in columns)
                    {
                        switch (column)
                        {
                            case EShadowExtraidea.Extraideauuid:
                                qExtraideauuid = true;
                                break;
                            case EShadowExtraidea.ExtraideaId:
                                qExtraideaId = true;
                                break;
                            case EShadowExtraidea.Groupuuid:
                                qGroupuuid = true;
                                break;
                            case EShadowExtraidea.CpcPlanId:
                                qCpcPlanId = true;
                                break;
                            case EShadowExtraidea.Pause:
                                qPause = true;
                                break;
                            case EShadowExtraidea.GroupId:
                                qGroupId = true;
                                break;
                            case EShadowExtraidea.Planuuid:
                                qPlanuuid = true;
                                break;
                            case EShadowExtraidea.LocalState:
                                qLocalState = true;
                                break;
                            case EShadowExtraidea.IsNew:
                                qIsNew = true;
                                break;
                            case EShadowExtraidea.Tag:
                                qTag = true;
                                break;
                            case EShadowExtraidea.SubchainStatus:
                                qSubchainStatus = true;
                                break;
                            case EShadowExtraidea.PicStatus:
                                qPicStatus = true;
                                break;
                            case EShadowExtraidea.CreateTime:
                                qCreateTime = true;
                                break;
                            case EShadowExtraidea.UpdateTime:
                                qUpdateTime = true;
                                break;
                            case EShadowExtraidea.DeviceType:
                                qDeviceType = true;
                                break;
                            case EShadowExtraidea.Validity:
                                qValidity = true;
                                break;
                        }
                    }
                }

                #endregion

                var con = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString()))
                {
                    // A null reader is treated the same as a query that returned no rows.
                    while (reader != null && reader.Read())
                    {
                        MExtraShadowIdea model = new MExtraShadowIdea();
                        if (qExtraideauuid)
                        {
                            model.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        }
                        if (qExtraideaId)
                        {
                            model.ExtraideaId = MyConvert.ToLong(reader["ExtraideaId"]);
                        }
                        if (qPlanuuid)
                        {
                            model.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                        }
                        if (qCpcPlanId)
                        {
                            model.CpcPlanId = MyConvert.ToLong(reader["CpcPlanId"]);
                        }
                        if (qGroupuuid)
                        {
                            model.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                        }
                        if (qGroupId)
                        {
                            model.GroupId = MyConvert.ToLong(reader["GroupId"]);
                        }
                        if (qIsNew)
                        {
                            model.IsNew = MyConvert.ToShort(reader["IsNew"]);
                        }
                        if (qTag)
                        {
                            model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader["Tag"]);
                        }
                        if (qLocalState)
                        {
                            model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(reader["LocalState"]);
                        }
                        if (qPause)
                        {
                            model.Pause = MyConvert.ToBool(reader["Pause"]);
                        }
                        if (qSubchainStatus)
                        {
                            model.SubchainStatus = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader["SubchainStatus"]);
                        }
                        if (qPicStatus)
                        {
                            model.PicStatus = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader["PicStatus"]);
                        }
                        if (qCreateTime)
                        {
                            model.CreateTime = MyConvert.ToDateTime(reader["CreateTime"]);
                        }
                        if (qUpdateTime)
                        {
                            model.UpdateTime = MyConvert.ToDateTime(reader["UpdateTime"]);
                        }
                        if (qDeviceType)
                        {
                            model.DeviceType = MyConvert.ToShort(reader["DeviceType"]);
                        }
                        if (qValidity)
                        {
                            model.Validity = MyConvert.ToShort(reader["Validity"]);
                        }
                        // Ideas are keyed by Extraideauuid, so Extraideauuid should be among the
                        // selected columns. A uuid that appears twice in the results makes
                        // Dictionary.Add throw, and the catch below logs and rethrows that
                        // exception.
                        Idic.Add(model.Extraideauuid, model);
                        Extraideauuids.Add(model.Extraideauuid);
                    }
                }

                // The picture query always selects every picture column. picColumns only decides
                // which of those values are copied into the models.
                sb = new StringBuilder("SELECT ExtraShadowIdeaPic.* FROM [ExtraShadowIdeaPic] ");
                // Each uuid has its single quotes doubled before it is wrapped in quotes, so every
                // idea becomes one string literal. For example, uuids x and y give WHERE
                // Extraideauuid in ('x','y').
                sb.Append("WHERE Extraideauuid in ('" + string.Join("','", Extraideauuids.Select(u => u.Replace("'", "''")).ToArray()) + "')");
                bool qExtraideauuid2 = false,
                qPicId2 = false,
                qPicuuid2 = false,
                qPic2 = false,
                qPicUrl2 = false,
                qPicCdnUrl2 = false;

                // An empty picColumns array turns every picture flag on. A null array also turns
                // them on here, but the block below then skips the picture query entirely.
                if (picColumns == null || picColumns.Length == 0)
                {
                    qExtraideauuid2 = qPicId2 = qPicuuid2 = qPic2 = qPicUrl2 = qPicCdnUrl2 = true;
                }

                // Pictures are loaded only when picColumns is not null. With null, Pdic stays
                // empty, and no idea gets a PicList from this method.
                if (picColumns != null)
                {
                    foreach (var column in picColumns)
                    {
                        switch (column)
                        {
                            case EShadowExtraideaPic.Extraideauuid:
                                qExtraideauuid2 = true;
                                break;
                            case EShadowExtraideaPic.Picuuid:
                                qPicuuid2 = true;
                                break;
                            case EShadowExtraideaPic.PicId:
                                qPicId2 = true;
                                break;
                            case EShadowExtraideaPic.Pic:
                                qPic2 = true;
                                break;
                            case EShadowExtraideaPic.PicUrl:
                                qPicUrl2 = true;
                                break;
                            case EShadowExtraideaPic.PicCdnUrl:
                                qPicCdnUrl2 = true;
                                break;
                        }
                    }
                    Pdic = new Dictionary<string, List<MExtraShadowIdeaPic>>();
                    using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString()))
                    {
                        while (reader != null && reader.Read())
                        {
                            // slist is used only when this row is the first picture for its parent
                            // uuid. Later pictures for the same uuid are appended to the list
                            // already in Pdic.
                            List<MExtraShadowIdeaPic> slist = new List<MExtraShadowIdeaPic>();
                            var model = new MExtraShadowIdeaPic();
                            if (qPicuuid2)
                            {
                                model.Picuuid = MyConvert.ToString(reader["Picuuid"]);
                            }
                            if (qPicId2)
                            {
                                model.PicId = MyConvert.ToLong(reader["PicId"]);
                            }
                            if (qPic2)
                            {
                                model.Pic = MyConvert.ToString(reader["Pic"]);
                            }
                            if (qPicUrl2)
                            {
                                model.PicUrl = MyConvert.ToString(reader["PicUrl"]);
                            }
                            if (qPicCdnUrl2)
                            {
                                model.PicCdnUrl = MyConvert.ToString(reader["PicCdnUrl"]);
                            }
                            if (qExtraideauuid2)
                            {
                                model.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                            }
                            // A picture whose Extraideauuid ends up null or empty is not grouped
                            // under any idea and is left out of the result.
                            if (!string.IsNullOrEmpty(model.Extraideauuid))
                            {
                                if (Pdic.ContainsKey(model.Extraideauuid))
                                {
                                    Pdic[model.Extraideauuid].Add(model);
                                }
                                else
                                {
                                    slist.Add(model);
                                    Pdic.Add(model.Extraideauuid, slist);
                                }
                            }
                        }
                    }
                }

                // Unlike pictures, subchains are always queried. The same quoted uuid list filters
                // them to the ideas just loaded.
                sb = new StringBuilder("SELECT ExtraShadowIdeaSubchain.* FROM [ExtraShadowIdeaSubchain] ");
                sb.Append("WHERE Extraideauuid in ('" + string.Join("','", Extraideauuids.Select(u => u.Replace("'", "''")).ToArray()) + "')");

                Sdic = new Dictionary<string, List<MExtraShadowIdeaSubchain>>();
                bool qExtraideauuid3 = false, qSubchainuuid3 = false, qSubchainId3 = false, qName3 = false, qUrl3 = false, qRank3 = false;
                // A null or empty subchainColumns turns every subchain flag on. Otherwise only the
                // listed columns are copied into the models.
                if (subchainColumns == null || subchainColumns.Length==0)
                {
                    qExtraideauuid3 = qSubchainuuid3 = qSubchainId3 = qName3 = qUrl3 = qRank3 = true;
                }
                else
                {
                    foreach (var column in subchainColumns)
                    {
                        switch (column)
                        {
                            case EShadowExtraideaSubchain.Extraideauuid:
                                qExtraideauuid3 = true;
                                break;
                            case EShadowExtraideaSubchain.SubchainId:
                                qSubchainId3 = true;
                                break;
                            case EShadowExtraideaSubchain.Subchainuuid:
                                qSubchainuuid3 = true;
                                break;
                            case EShadowExtraideaSubchain.Name:
                                qName3 = true;
                                break;
                            case EShadowExtraideaSubchain.Url:
                                qUrl3 = true;
                                break;
                            case EShadowExtraideaSubchain.Rank:
                                qRank3 = true;
                                break;
                        }
                    }
                }
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString()))
                {
                    while (reader != null && reader.Read())
                    {
                        var model = new MExtraShadowIdeaSubchain();
                        if (qSubchainuuid3)
                        {
                            model.Subchainuuid = MyConvert.ToString(reader["Subchainuuid"]);
                        }
                        if (qSubchainId3)
                        {
                            model.SubchainId = MyConvert.ToLong(reader["SubchainId"]);
                        }
                        if (qName3)
                        {
                            model.Name = MyConvert.ToString(reader["Name"]);
                        }
                        if (qUrl3)
                        {
                            model.Url = MyConvert.ToString(reader["Url"]);
                        }
                        if (qRank3)
                        {
                            model.Rank = MyConvert.ToInt(reader["Rank"]);
                        }
                        if (qExtraideauuid3)
                        {
                            model.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        }
                        // Subchains are grouped by parent uuid in the same way as pictures. A
                        // subchain left without an Extraideauuid is not attached to any idea.
                        if (!string.IsNullOrEmpty(model.Extraideauuid))
                        {
                            if (Sdic.ContainsKey(model.Extraideauuid))
                            {
                                Sdic[model.Extraideauuid].Add(model);
                            }
                            else
                            {
                                var mlist = new List<MExtraShadowIdeaSubchain>();
                                mlist.Add(model);
                                Sdic.Add(model.Extraideauuid, mlist);
                            }
                        }
                    }
                }

                #region 映射

                // The loop walks Extraideauuids rather than Idic, so the result keeps the order of
                // the first query, including any ORDER BY the caller supplied.
                foreach (var idea in Extraideauuids)
                {
                    if (Pdic.ContainsKey(idea))
                    {
                        // An idea with no matching pictures or subchains keeps whatever PicList or
                        // SubchainList its model holds by default.
                        Idic[idea].PicList = Pdic[idea];
                    }
                    if (Sdic.ContainsKey(idea))
                    {
                        Idic[idea].SubchainList = Sdic[idea];
                    }
                    list.Add(Idic[idea]);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged and then passed on to the caller.
                MyLog.DalSqlite.Print.Error(ex.Message);
                throw;
            }
            finally
            {
                // Clearing these locals does not affect the returned list, which is held in a
                // separate variable.
                Sdic = null;
                Pdic = null;
                Idic = null;
                Extraideauuids = null;
                sb = null;
            }
            return list;
        }

        #endregion

        #region 执行方法

        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // Runs any SQL statement inside a transaction on the connection for this key, and
            // commits if it succeeds.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery ExtraShadowIdea");
            try
            {
                var con = ManagerConnection.GetSQLiteConnection(key);
               
                // If ManagerSqlite.ExecuteNonQuery throws, Commit is skipped, and disposing the
                // transaction without a commit rolls the work back.
                using (var transaction = con.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString);
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // The error is logged together with the SQL text and then swallowed. The caller
                // gets no sign that the statement failed.
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery ExtraShadowIdea " + sqlString, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery ExtraShadowIdea");
            }
        }

        #endregion

        #region 删
        /// <summary>
        /// 根据条件删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes the ideas matched by the where text, together with their subchains and
            // pictures, in one transaction. Failures are rolled back and reported only through the
            // callback.
            MyLog.DalSqlite.Print.Debug("Begin Delete Extra Shadow Idea");
            var callbackEventResult = new DeleteAsyncCallbackEvnetResult()
            {
                State = MyAsyncCallbackModel.StateType.Run
            };
            var con = ManagerConnection.GetSQLiteConnection(key);
            // Locking the connection object makes Delete and Update wait for each other when both
            // are given the same connection instance.
            lock (con)
            {
            using (var transaction = con.BeginTransaction())
            {
                StringBuilder sb = new StringBuilder();
                StringBuilder deleteSubchainsSql = new StringBuilder();
                StringBuilder deletePicsSql = new StringBuilder();

                try
                {
                    // The where text is appended as is, so it must start with WHERE. For example,
                    // " WHERE GroupId=7" gives "DELETE FROM [ExtraShadowIdea]  WHERE GroupId=7".
                    sb.Append("DELETE FROM [ExtraShadowIdea] ").Append(wheres);
                    deleteSubchainsSql.Append("DELETE FROM [ExtraShadowIdeaSubchain] ");
                    deletePicsSql.Append("DELETE FROM [ExtraShadowIdeaPic] ");
                    // With empty where text, the child deletes get no filter either, so all three
                    // tables are emptied. Otherwise each child delete selects parent uuids from
                    // ExtraShadowIdea using the same where text.
                    if (!string.IsNullOrEmpty(wheres))
                    {
                        deleteSubchainsSql.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM [ExtraShadowIdea] ").Append(wheres).Append(")");
                        deletePicsSql.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM [ExtraShadowIdea] ").Append(wheres).Append(")");
                    }

                    // The child rows must be deleted first. Their subquery reads ExtraShadowIdea,
                    // so if the ideas were deleted first the subquery would match nothing and the
                    // child rows would stay.
                    ManagerSqlite.ExecuteNonQuery(key, deleteSubchainsSql.ToString());
                    ManagerSqlite.ExecuteNonQuery(key, deletePicsSql.ToString());
                    ManagerSqlite.ExecuteNonQuery(key, sb.ToString());

                    MyLog.DalSqlite.Print.Debug("Commit Delete Extra Shadow Idea");
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete Extra Shadow Idea");

                    callbackEventResult.State = MyAsyncCallbackModel.StateType.Completed;
                    // Totality is never set in Delete, so CurrentNumber is set to the default
                    // value of Totality. The Completed report therefore carries no row count.
                    callbackEventResult.CurrentNumber = callbackEventResult.Totality;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(callbackEventResult));
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged at Debug level together with the idea delete SQL, the
                    // transaction is rolled back, and the callback gets Exception. The exception
                    // itself is not passed on.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete Extra Shadow Idea " + sb.ToString(), ex);
                    transaction.Rollback();
                    callbackEventResult.State = MyAsyncCallbackModel.StateType.Exception;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(callbackEventResult));
                    }
                }
                finally
                {
                    sb = null;
                    deleteSubchainsSql = null;
                    deletePicsSql = null;
                    wheres = null;
                }
            }
            }
        }
        #endregion

        #region 改
        /// <summary>
        /// 批量更新实体
        /// 不进行大数据处理，以便保证调用此方法时的大数据处理能力是开放的
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="UpdateAsyncCallbackEvent"></param>
        public void Update(DBKey key, List<MExtraShadowIdea> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // Updates only the flagged columns of each idea, using one UPDATE statement per idea
            // and one transaction for the whole list. A null or empty list returns at once,
            // without calling the callback.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Warn("Begin Update ExtraShadowIdea");

            // Tag marks this progress report as coming from the extra idea update, and Totality is
            // the number of items in the list.
            var callbackEventResult = new UpdateAsyncCallbackEvnetResult()
            {
                Tag = EnumUpdateQualityProgressType.ExtraideaProgress,
                State = MyAsyncCallbackModel.StateType.Run,
                Totality = list.Count
            };
            var con = ManagerConnection.GetSQLiteConnection(key);
            lock (con)
            {
            using (var transaction = con.BeginTransaction())
            {
                try
                {
                    // As in Insert, these enum names serve both as column names and as parameter
                    // names. The uuid column is the row key in the WHERE clause.
                    string idField = EShadowExtraidea.Extraideauuid.ToString();
                    string pauseField = EShadowExtraidea.Pause.ToString();
                    string subchainStatusFiled = EShadowExtraidea.SubchainStatus.ToString();
                    string picStatusField = EShadowExtraidea.PicStatus.ToString();

                    // A new StringBuilder and parameter list are made for each item, so no SET
                    // clause or parameter carries over from one idea to the next.
                    foreach (var item in list)
                    {
                        StringBuilder sb = new StringBuilder();
                        List<SQLiteParameter> paramsList = new List<SQLiteParameter>();
                        sb.Append("UPDATE [ExtraShadowIdea] SET ");
                        // The uuid parameter is always added first, so paramsList.Count is 1 when
                        // no column is enabled, and more than 1 when at least one column is.
                        paramsList.Add(new SQLiteParameter() { ParameterName = idField, Value = item.Extraideauuid });

                        // Each IsEnabled_ flag adds one "Column=@Column," pair. For example, if
                        // only Pause is enabled the statement becomes "UPDATE [ExtraShadowIdea]
                        // SET Pause=@Pause WHERE Extraideauuid=@Extraideauuid;".
                        if (item.IsEnabled_Pause)
                        {
                            sb.Append(pauseField + "=@" + pauseField + ",");
                            paramsList.Add(new SQLiteParameter() { ParameterName = pauseField, Value = item.Pause });
                        }
                        if (item.IsEnabled_SubchainStatus)
                        {
                            sb.Append(subchainStatusFiled + "=@" + subchainStatusFiled + ",");
                            paramsList.Add(new SQLiteParameter() { ParameterName = subchainStatusFiled, Value = (int)item.SubchainStatus });
                        }
                        if (item.IsEnabled_PicStatus)
                        {
                            sb.Append(picStatusField + "=@" + picStatusField + ",");
                            paramsList.Add(new SQLiteParameter() { ParameterName = picStatusField, Value = (int)item.PicStatus });
                        }
                        if (sb.ToString().EndsWith(","))
                        {
                            sb.Remove(sb.Length - 1, 1);
                        }

                        sb.Append(" WHERE " + idField + "=@" + idField);
                        sb.Append(";");

                        // An item with no enabled flags would produce "SET  WHERE", so its
                        // statement is skipped rather than run.
                        if (paramsList.Count > 1)
                        {
                            ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), paramsList.ToArray());
                        }

                        // Skipped items still count toward progress, so the callback fires after
                        // every 5000 items, whether or not each item was updated.
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            if ((++callbackEventResult.CurrentNumber) % 5000 == 0)
                            {
                                UpdateAsyncCallbackEvent(new MyAsyncResult(callbackEventResult));
                            }
                        }
                    }
                    MyLog.DalSqlite.Print.Warn("Commit Update Extraidea");
                    // All per-item updates become visible together when this commit runs.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update Extraidea");

                    callbackEventResult.State = MyAsyncCallbackModel.StateType.Completed;
                    callbackEventResult.CurrentNumber = callbackEventResult.Totality;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(callbackEventResult));
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Update Extraidea", ex);
                    // On failure every update in the batch is rolled back. The error is logged at
                    // Debug level, and the callback is told Exception.
                    transaction.Rollback();
                    callbackEventResult.State = MyAsyncCallbackModel.StateType.Exception;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(callbackEventResult));
                    }
                }
                finally
                {
                    // Setting list to null only clears this method's parameter. The caller's list
                    // and its items are left as they were.
                    list = null;
                }
            }
            }

        }
        #endregion
    }
}
