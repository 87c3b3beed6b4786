/*
 * Holds three static helpers of the super-crown keyword business class. DeleteAll builds a where
 * clause that matches only PC device rows and hands it to Setting.iSuperCrownkeyword.Delete for
 * the given database key. GetMSuperCrownkeywordDic copies position i of several parallel lists
 * onto the keyword object stored under an id. JoinEscaped turns a string array into text for a
 * quoted SQL list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using RENNOTIA.DalSqlite.Common;

using RENNOTIA.Log;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll
{
    public partial class BSuperCrownkeyword
    {
        #region 公共成员

        #endregion
        #region 界面加载时获得绑定数据
            #region 绑定行数、
            #endregion

        #endregion
        #region 界面绑定数据表
            #region 绑定
            #endregion

        #endregion
        #region 根据创意索引列表验证创意是否可以搬家
            #region 绑定
            #endregion

            #region 绑定
            #endregion

        #endregion
        #region 根据关键词组删除创意
            #region 删除创意
            #endregion

        #endregion
        #region 增加修改
            #region 插入
            #endregion

            #region 插入
            #endregion

            #region 更新
            #endregion

            #region 更新
            #endregion

        #endregion
        #region 判断是否存在这个值

        #endregion
        #region 根据计划ID删除超级皇冠创意
            #region 删除创意
            #endregion

            #region 删除创意
            #endregion

        #endregion
        #region 根据关键词UID数据个数

        #endregion
        #region 根据关键词UID数据个数

        #endregion
        #region 根据关键词UID数据
            #region 按关键词ID查询关键词
            #endregion

            #region 按关键词ID查询关键词
            #endregion

            #region 按关键词ID查询关键词
            #endregion

            #region 绑定
            #endregion

        #endregion
        #region 根据索引删除创意
            #region 删除创意
            #endregion

            #region 删除关键词
            #endregion

        #endregion

        #region 本地恢复Demo恢复数据
        /// <summary>
        /// 删除所有的创意
        /// </summary>
        /// <param name="key">数据库名称</param>
        public static void DeleteAll(DBKey key)
        {
            #region 删除关键词
            StringBuilder sbWhere = new StringBuilder();
            // The clause compares DeviceType with the integer value of DeviceType.PC, so rows of
            // any other device type stay in the table.
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString());
            // The finished where text is passed as built, with null as the last argument.
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
            #endregion
        }
        #endregion
        #region 获得关键词的搬家状态
            #region 更新搬家的标志位
            #endregion

        #endregion
        #region 上传验证
            #region 获得全部字段
            #region 获得关键词
            #endregion
            #endregion

        #endregion
            #region 获得全部字段
            #region 获得关键词
            #endregion
            #endregion

            #region 获得全部字段
            #region 获得关键词
            #endregion
            #endregion

            #region 获得全部字段
            #region 绑定
            #endregion
            #endregion


        /// <summary>
        /// 获取MSuperCrownkeyword的更新队列
        /// </summary>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="qualities"></param>
        /// <param name="auditfailedReasons"></param>
        /// <param name="notshowReasons"></param>
        /// <param name="isShows"></param>
        /// <param name="keywordIDDic"></param>
        /// <param name="ctAuditfailedReasons"></param>
        /// <param name="ctNotShowReasons"></param>
        /// <param name="i"></param>
        /// <param name="id"></param>
        private static void GetMSuperCrownkeywordDic(List<int> statusList, List<int> pauseList, List<long> qualities, List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows, Dictionary<string, MSuperCrownkeyword> keywordIDDic, int ctAuditfailedReasons, int ctNotShowReasons, int i, string id)
        {
            // An id with no entry in the dictionary is skipped, and no new object is created for
            // it.
            if (keywordIDDic.ContainsKey(id))
            {
                // Only the value 1 sets Pause to true; 0, 2 or any other value gives false.
                keywordIDDic[id].Pause = pauseList[i] == 1;
                // The stored integer is cast straight to the StatusAll enum.
                keywordIDDic[id].Status = (StatusAll)statusList[i];
                // statusList, pauseList, qualities and isShows are indexed without a bounds check,
                // so each must hold at least i+1 entries or an ArgumentOutOfRangeException is
                // thrown.
                keywordIDDic[id].CpcQuality = qualities[i];
                // The two reason lists may be shorter than the others, so their counts guard the
                // index. For example, with ctAuditfailedReasons at 3 and i at 5, the object keeps
                // its existing AuditFailedReason.
                if (ctAuditfailedReasons > i)
                    keywordIDDic[id].AuditFailedReason = auditfailedReasons[i];
                if (ctNotShowReasons > i)
                    keywordIDDic[id].NotShowReason = notshowReasons[i];
                keywordIDDic[id].IsShow = isShows[i];
            }
        }
        #region 查询与更新

            #region 绑定
            #endregion

        #region 烂方法

            #region update SupCrownKeyword set 创意
            #endregion
            #region 更新目前的tag标记 
            #endregion
            #region 更新执行条件
            #endregion

            #region 绑定
            #endregion

            #region 绑定
            #endregion

            #region 绑定
            #endregion

            #region 绑定
            #endregion

        #endregion
        #endregion


        /// <summary>
        /// 转义并以','连接字符串列表
        /// </summary>
        /// <param name="values">字符串值</param>
        /// <returns></returns>
        private static string JoinEscaped(string[] values)
        {
            // Each value goes through EscapeSql before the join, and the outer quotes are left to
            // the caller. If EscapeSql leaves them unchanged, {"a","b"} becomes a','b, and a
            // single value comes back with no separator.
            return string.Join("','", Array.ConvertAll(values, x => EscapeSql(x)));
        }

    }
}
