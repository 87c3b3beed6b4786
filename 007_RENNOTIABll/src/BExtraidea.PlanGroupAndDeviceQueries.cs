/*
 * Builds, for one device type, a map from each plan's uuid to its groups that have no extra-idea
 * record of that type. The extra ideas are fetched first through a numeric DeviceType filter, and
 * each group is then checked against them. Two private helpers escape single quotes for SQL string
 * literals.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.BizConstants;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace RENNOTIA.Bll
{
    public partial class BExtraidea
    {

        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote, and null becomes an empty string, so "O'k" yields "O''k".
            return (value ?? string.Empty).Replace("'", "''");
        }

        private static string JoinLiterals(IEnumerable<string> values)
        {
            // Joins escaped values with ',' and leaves the outer quotes to the caller, so
            // ["a","b'c"] gives a','b''c.
            return string.Join("','", values.Select(v => EscapeLiteral(v)).ToArray());
        }

        /// <summary>
        /// 获取没有创意的方案 与 单元
        /// </summary>
        /// <param name="key"></param>
        /// <returns>key--方案uuid value--单元集合</returns>
        public static Dictionary<string, List<string>> GetNoExtraideaPlanAndGroup(DBKey key, MelrorixEnum.DeviceType dType)
        {
            List<MExtraidea> extraideas = GetExtraIdeasByDeviceType(key, dType);

            List<MGroup> groups = BGroup.GetList(key, EGroup.Groupuuid, EGroup.Planuuid);

            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();

            foreach (var group in groups)
            {
                // A group is kept only when no fetched extra idea has its Groupuuid; Find scans
                // the whole list for every group.
                if (extraideas.Find(r => r.Groupuuid == group.Groupuuid) == null)
                {
                    if (planGroups.ContainsKey(group.Planuuid))
                    {
                        planGroups[group.Planuuid].Add(group.Groupuuid);
                    }
                    else
                    {
                        planGroups.Add(group.Planuuid, new List<string> { group.Groupuuid });
                    }
                }
            }

            //从字典中移除所有值为空的项
            List<string> removeKeyList = new List<string>();
            foreach (var pair in planGroups)
            {
                if (pair.Value.Count == 0)
                {
                    removeKeyList.Add(pair.Key);
                }
            }
            removeKeyList.ForEach(r => planGroups.Remove(r));

            return planGroups;
        }

        public static List<MExtraidea> GetExtraIdeasByDeviceType(DBKey key, MelrorixEnum.DeviceType dType)
        {
            // The enum is written as its integer value, so the clause needs no quoting.
            StringBuilder where = new StringBuilder(string.Format(" Where DeviceType={0}", (int)dType));
            return Setting.iExtraidea.GetList(key, where.ToString());
        }
    }
}
