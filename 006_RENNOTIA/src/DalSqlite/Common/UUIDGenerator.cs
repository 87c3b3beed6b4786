/*
 * Registers per-account UUID pools from which identifiers can later be drawn for each kind of
 * entity. Each static property resolves, through GetUUIDPools with a null first argument, a
 * concurrent dictionary keyed by DBKey for one UUIDGeneratorType. The public Initialize walks
 * every ad channel. For each channel it builds one account key and adds a new UUIDPool to each of
 * those dictionaries unless one is already there.
 */
using RENNOTIA.Model;
using System;
using System.Collections.Concurrent;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite.Common
{
    /// <summary>
    /// UUID唯一标识:生成器
    /// 功能： UUID Generator.
    /// </summary>
    public partial struct UUIDGenerator
    {
        // Ad channel specified db
        private static ConcurrentDictionary<DBKey, UUIDPool> accountUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.Account);
        /// <summary>
        /// Each dictionary holds one pool per DBKey (account and channel) for a single
        /// UUIDGeneratorType: the map of UUIDGenerator.Pools.cs, from which NewUUID draws.
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> planUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.Plan);
        /// <summary>
        /// Like every pool property here, this is expression-bodied, so each read calls
        /// GetUUIDPools again rather than reading a stored field.
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> groupUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.Group);
        private static ConcurrentDictionary<DBKey, UUIDPool> keywordUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.Keyword);
        private static ConcurrentDictionary<DBKey, UUIDPool> ideaUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.Idea);
        private static ConcurrentDictionary<DBKey, UUIDPool> extraIdeaUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.ExtraIdea);

        /// <summary>
        /// Report and shadow pools use the same account and channel key as the entity pools; only
        /// the dictionary they belong to tells them apart.
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> reportDayUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.ReportDay);
        private static ConcurrentDictionary<DBKey, UUIDPool> ideaShadowUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.IdeaShadow);

        /// <summary>
        /// 推广组更新流程相关
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> superCrownideaUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.SuperCrownIdea);
        private static ConcurrentDictionary<DBKey, UUIDPool> superCrownkeywordUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword);
        private static ConcurrentDictionary<DBKey, UUIDPool> crownCommonkeyUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyword);
        private static ConcurrentDictionary<DBKey, UUIDPool> crownListUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.CrownCandidate);

        /// <summary>
        /// A new UUIDGeneratorType property added here also needs a matching GetOrAdd in the
        /// private Initialize, or no pool is created for it there.
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> inputStyleUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.Input);
        private static ConcurrentDictionary<DBKey, UUIDPool> inputBindUUIDPool => GetUUIDPools(null, MelrorixEnum.UUIDGeneratorType.InputBind);

        /// <summary>
        /// 添加账户时须调用
        /// </summary>
        /// <param name="user"></param>
        public static void Initialize(MUser user)
        {
            // One set of pools is made for every MelrorixAdTypes value, so a new account gets pools
            // for each ad channel, not just the current one.
            foreach (var key in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                // Enum.GetValues yields boxed values, hence the cast; with three ad types, for
                // example, one account gets three keys and 3 × 14 = 42 pools.
                Initialize(user, (MelrorixAdTypes)key);
            }
        }

        /// <summary>
        /// Builds the key for one account and channel, then puts it into all fourteen pool
        /// dictionaries.
        /// </summary>
        private static void Initialize(MUser user, MelrorixAdTypes channel)
        {
            // One key serves every pool type: Type is always Account and Key is the account ID as
            // text, so two channels of one account differ only by AdType.
            DBKey key = new DBKey()
            {
                Type = DBType.Account,
                Key = user.AccountID.ToString(),
                AdType = channel
            };
            // GetOrAdd keeps any pool already stored for the key and skips the factory, so repeat
            // calls are harmless; under concurrent calls the factory may run more than once, but
            // only one pool is stored.
            accountUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.Account);
            });

            planUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.Plan);
            });
            groupUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.Group);
            });
            keywordUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.Keyword);
            });
            ideaUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.Idea);
            });
            extraIdeaUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.ExtraIdea);
            });

            reportDayUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.ReportDay);
            });
            ideaShadowUUIDPool.GetOrAdd(key, k =>
            {
                return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.IdeaShadow);
            });

            // The crown pools follow the same GetOrAdd pattern in compact form, each in its own
            // dictionary.
            superCrownideaUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.SuperCrownIdea); });
            superCrownkeywordUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword); });
            crownCommonkeyUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyword); });
            crownListUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.CrownCandidate); });

            inputStyleUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.Input); });
            // Once this returns, every pool type listed above has a pool for this account and
            // channel.
            inputBindUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.InputBind); });
        }
    }
}
