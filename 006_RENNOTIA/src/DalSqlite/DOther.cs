using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Dapper;
using Melrorix.Framework;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Implements;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Plan = RENNOTIA.Model.Entity.PlanEntity;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 跨表的统计：推广组的本地状态/标签计数缓存、待上传数量、颜色标记
    /// </summary>
    public class DOther : IOther
    {
        /// <summary>
        /// 计数缓存与上传后id回写的SQL在 BaseRepository 中
        /// </summary>
        private static readonly BaseRepository repository = new BaseRepository(new LogService());

        /// <summary>
        /// 有推广组的物料表
        /// </summary>
        private static readonly string[] materialTables = { "KeyWord", "Idea", "Extraidea", "SuperCrownidea", "SuperCrownKeyword", "CrownCommonKey", "CrownList" };

        /// <summary>
        /// 物料类型名称 -> 表名与主键列
        /// </summary>
        private static readonly Dictionary<string, string[]> cpcTypeTables = new Dictionary<string, string[]>
        {
            { "推广组", new[] { "Group", "Groupuuid" } },
            { "关键词", new[] { "KeyWord", "KeyWorduuid" } },
            { "创意", new[] { "Idea", "Ideauuid" } },
            { "高级样式", new[] { "Extraidea", "Extraideauuid" } },
            { "计算机皇冠通用词", new[] { "CrownCommonKey", "Extraideauuid" } },
            { "移动皇冠通用词", new[] { "CrownCommonKey", "Extraideauuid" } },
            { "计算机皇冠列表", new[] { "CrownList", "Extraideauuid" } },
            { "移动皇冠列表", new[] { "CrownList", "Extraideauuid" } },
            { "计算机超级皇冠创意", new[] { "SuperCrownidea", "Extraideauuid" } },
            { "移动超级皇冠创意", new[] { "SuperCrownidea", "Extraideauuid" } },
            { "计算机超级皇冠关键词", new[] { "SuperCrownKeyword", "Keyworduuid" } },
            { "移动超级皇冠关键词", new[] { "SuperCrownKeyword", "Keyworduuid" } },
            { "高级样式绑定", new[] { "InputStyleBind", "Binduuid" } },
        };

        public static void UpdateLocalStateCount(DBKey key, IEnumerable<string> grpuuids)
        {
            repository.UpdateLocalStateCount(key, grpuuids);
        }

        public static void UpdateTagCount(DBKey key, IEnumerable<string> grpuuids)
        {
            repository.UpdateTagCount(key, grpuuids);
        }

        public static void UpdateTagCount(DBKey key, Dictionary<string, int> groupTagCount)
        {
            repository.UpdateTagCount(key, groupTagCount);
        }

        public static void UpdateTagCountV2(DBKey key, IEnumerable<string> grpuuids)
        {
            var context = key.GetDbContext();
            try
            {
                repository.UpdateTagCountV2(context, grpuuids.ToList());
            }
            finally
            {
                context.Close();
            }
        }

        private static SQLiteConnection Conn(DBKey key)
        {
            return ManagerConnection.GetSQLiteConnection(key);
        }

        private static Dictionary<string, int> ToMap(IEnumerable<dynamic> rows)
        {
            var map = new Dictionary<string, int>();
            foreach (var row in rows)
            {
                if (row.Id != null)
                {
                    map[(string)row.Id] = (int)(long)row.Cnt;
                }
            }
            return map;
        }

        public HashSet<string> GetErrorGroups(DBKey key)
        {
            return new HashSet<string>(Conn(key).Query<string>("select Groupuuid from [Group] where LocalState<>0 or LocalStateCount>0"));
        }

        public HashSet<string> GetUpdateGroups(DBKey key)
        {
            return new HashSet<string>(Conn(key).Query<string>("select Groupuuid from [Group] where Tag<>0 or TagCount>0"));
        }

        public Dictionary<string, int> GetAllErrorCodePlan(DBKey key)
        {
            return ToMap(Conn(key).Query("select p.Planuuid as Id, (p.LocalState<>0) + ifnull((select sum(ifnull(g.LocalStateCount,0) + (g.LocalState<>0)) from [Group] g where g.Planuuid=p.Planuuid),0) as Cnt from [Plan] p"));
        }

        public Dictionary<string, int> GetAllErrorCodeGroup(DBKey key, string planuuid)
        {
            return ToMap(Conn(key).Query("select Groupuuid as Id, ifnull(LocalStateCount,0) + (LocalState<>0) as Cnt from [Group] where Planuuid=@planuuid", new { planuuid }));
        }

        public Dictionary<string, int> GetAllOnlineTypePlan(DBKey key)
        {
            return ToMap(Conn(key).Query("select p.Planuuid as Id, (p.Tag<>0) + ifnull((select sum(ifnull(g.TagCount,0) + (g.Tag<>0)) from [Group] g where g.Planuuid=p.Planuuid),0) as Cnt from [Plan] p"));
        }

        public Dictionary<string, int> GetAllOnlineTypeGroup(DBKey key, string planuuid)
        {
            return ToMap(Conn(key).Query("select Groupuuid as Id, ifnull(TagCount,0) + (Tag<>0) as Cnt from [Group] where Planuuid=@planuuid", new { planuuid }));
        }

        /// <summary>
        /// 各类物料待上传(标签非0)的数量：本地校验通过的与失败的
        /// </summary>
        public List<UploadInfoModel> GetUploadCount(DBKey key, List<string> planuuids)
        {
            var tables = new Dictionary<string, string> { { "推广计划", "Plan" }, { "推广组", "Group" } };
            foreach (var pair in cpcTypeTables.Where(p => materialTables.Contains(p.Value[0])))
            {
                if (!tables.ContainsValue(pair.Value[0]))
                    tables.Add(pair.Key, pair.Value[0]);
            }
            var result = new List<UploadInfoModel>();
            foreach (var pair in tables)
            {
                var row = Conn(key).QuerySingle(string.Format("select count(case when LocalState=0 then 1 end) as Passed, count(case when LocalState<>0 then 1 end) as Failed from [{0}] where Tag<>0 and Planuuid in @planuuids", pair.Value), new { planuuids });
                result.Add(new UploadInfoModel { CpcType = pair.Key, PassedCount = (int)(long)row.Passed, FailedCount = (int)(long)row.Failed });
            }
            return result;
        }

        private static int CountToUpload(DBKey key, string column, string uuid)
        {
            int count = 0;
            foreach (string table in materialTables)
            {
                count += Conn(key).ExecuteScalar<int>(string.Format("select count(1) from [{0}] where Tag<>0 and {1}=@uuid", table, column), new { uuid });
            }
            return count;
        }

        public int GetTouploadCountByPlanuuid(DBKey key, string planuuid)
        {
            return CountToUpload(key, "Planuuid", planuuid);
        }

        public int GetTouploadCountByGroupuuid(DBKey key, string planuuid)
        {
            return CountToUpload(key, "Groupuuid", planuuid);
        }

        public int UploadPlanUUids(DBKey key, MPlan plan)
        {
            return repository.UploadPlanUUids(key, new Plan { UUID = plan.Planuuid, CpcPlanId = plan.CpcPlanId });
        }

        public int UploadGroupIDs(DBKey key, List<MGroup> list)
        {
            return repository.UploadGroupIDs(key, list.Select(g => new Group { UUID = g.Groupuuid, GroupID = g.GroupID }).ToList());
        }

        /// <summary>
        /// 物料所在的推广计划名称与推广组名称
        /// </summary>
        public string[] GetPlanNameAndGroupName(DBKey key, string cpctype, string uuid)
        {
            string[] table;
            if (!cpcTypeTables.TryGetValue(cpctype, out table))
            {
                return new[] { string.Empty, string.Empty };
            }
            var row = Conn(key).QueryFirstOrDefault(string.Format("select p.CpcPlanName, g.GroupName from [{0}] t left join [Plan] p on t.Planuuid=p.Planuuid left join [Group] g on t.Groupuuid=g.Groupuuid where t.{1}=@uuid", table[0], table[1]), new { uuid });
            return row == null ? new[] { string.Empty, string.Empty } : new[] { (string)row.CpcPlanName ?? string.Empty, (string)row.GroupName ?? string.Empty };
        }

        /// <summary>
        /// 修改颜色标记的描述，没有的则新增
        /// </summary>
        public int SaveColorTag(DBKey key, List<MColorTag> list)
        {
            int count = 0;
            foreach (var item in list)
            {
                var param = new { Type = item.ColorType, ColorTag = item.tagValue, ColorDesc = item.tagValueDesc };
                int affected = Conn(key).Execute("update [ColorTag] set ColorDesc=@ColorDesc where Type=@Type and ColorTag=@ColorTag", param);
                if (affected == 0)
                {
                    affected = Conn(key).Execute("insert into [ColorTag]([Type],[ColorTag],[ColorDesc]) values(@Type,@ColorTag,@ColorDesc)", param);
                }
                count += affected;
            }
            return count;
        }

        public List<MColorTag> GetColorTag(DBKey key, int tagType)
        {
            return Conn(key).Query<MColorTag>("select Type as ColorType, ColorTag as tagValue, ColorDesc as tagValueDesc from [ColorTag] where Type=@tagType order by ColorTag", new { tagType }).ToList();
        }

        public List<MColorTag> GetColorTags(DBKey key)
        {
            return Conn(key).Query<MColorTag>("select Type as ColorType, ColorTag as tagValue, ColorDesc as tagValueDesc from [ColorTag] order by Type, ColorTag").ToList();
        }
    }
}
