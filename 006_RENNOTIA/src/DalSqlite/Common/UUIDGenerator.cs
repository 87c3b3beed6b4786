using RENNOTIA.Model;
using System;
using System.Collections.Concurrent;

namespace RENNOTIA.DalSqlite.Common
{
    /// <summary>
    /// UUID唯一标识:生成器
    /// 功能： UUID Generator.
    /// </summary>
    public struct UUIDGenerator
    {
        // Ad channel specified db
        private static ConcurrentDictionary<DBKey, UUIDPool> accountUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        /// <summary>
        /// Each dictionary holds one pool per DBKey (account and channel) for a single
        /// UUIDGeneratorType. NewUUID, ClearUUIDPool, GetCurMaxUUID and ExtendUUIDPool must each
        /// list the same type-to-dictionary pairs.
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> planUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> groupUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> keywordUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> ideaUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> extraIdeaUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();

        private static ConcurrentDictionary<DBKey, UUIDPool> reportDayUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> ideaShadowUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();

        /// <summary>
        /// 推广组更新流程相关
        /// </summary>
        private static ConcurrentDictionary<DBKey, UUIDPool> superCrownideaUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> superCrownkeywordUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> crownCommonkeyUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> crownListUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();

        private static ConcurrentDictionary<DBKey, UUIDPool> inputStyleUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();
        private static ConcurrentDictionary<DBKey, UUIDPool> inputBindUUIDPool = new ConcurrentDictionary<DBKey, UUIDPool>();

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
                Initialize(user, (MelrorixAdTypes)key);
            }
        }

        /// <summary>
        /// Builds the pools for one account on one channel. The public overload calls it once per
        /// channel.
        /// </summary>
        private static void Initialize(MUser user, MelrorixAdTypes channel)
        {
            // The same key is used for every pool below. Pools of different record kinds are kept
            // apart by their dictionaries, not by the key.
            DBKey key = new DBKey()
            {
                Type = DBType.Account,
                Key = user.AccountID.ToString(),
                AdType = channel
            };
            // GetOrAdd keeps any pool already stored for this key, so calling Initialize again for
            // the same account leaves existing counters untouched. Under contention the factory
            // may run more than once, but only one result is stored.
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

            // These pools are created here like the others, so every account has them ready before
            // the group update flow asks for identifiers.
            superCrownideaUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.SuperCrownIdea); });
            superCrownkeywordUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword); });
            crownCommonkeyUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyword); });
            crownListUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.CrownCandidate); });

            inputStyleUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.Input); });
            inputBindUUIDPool.GetOrAdd(key, k => { return new UUIDPool(k, MelrorixEnum.UUIDGeneratorType.InputBind); });
        }

        /// <summary>
        /// These lock objects are static and shared across all accounts and channels.
        /// </summary>
        static object locker_plan = new object();
        static object locker_group = new object();
        static object locker_keyword = new object();
        static object locker = new object();

        /// <summary>
        /// UUID唯一标识：新建
        /// </summary>
        /// <returns></returns>
        public static string NewUUID(DBKey key, MelrorixEnum.UUIDGeneratorType type)
        {
            // Stays empty when the type matches no case below. Callers then get an empty string
            // rather than an exception.
            string uuid = string.Empty;
            // A key with no ad type takes the channel of the current connection. This sends the
            // lookup to that channel's pool. The same fallback is repeated in ClearUUIDPool and
            // GetCurMaxUUID.
            if (!key.AdTypeSet)
            {
                key.ManualSetAdTypes(ManagerConnection.CurrentAdType);
            }
            switch (type)
            {
                case MelrorixEnum.UUIDGeneratorType.Account:
                    // If Initialize was never called for this key, the pool is created here on
                    // first use, so a missing Initialize does not make this call fail.
                    uuid = accountUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Plan:
                    uuid = planUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Group:
                    uuid = groupUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Keyword:
                    uuid = keywordUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Idea:
                    uuid = ideaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.ExtraIdea:
                    uuid = extraIdeaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;

                case MelrorixEnum.UUIDGeneratorType.ReportDay:
                    uuid = reportDayUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.IdeaShadow:
                    uuid = ideaShadowUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;

                case MelrorixEnum.UUIDGeneratorType.SuperCrownIdea:
                    uuid = superCrownideaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword:
                    uuid = superCrownkeywordUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCommonKeyword:
                    uuid = crownCommonkeyUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCandidate:
                    uuid = crownListUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Input:
                    uuid = inputStyleUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.InputBind:
                    uuid = inputBindUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GenerateUUID();
                    break;
            }
            // Empty only for a type not listed in the switch.
            return uuid;
        }

        /// <summary>
        /// 清除UUID池
        /// </summary>
        /// <param name="type"></param>
        public static void ClearUUIDPool(DBKey key, MelrorixEnum.UUIDGeneratorType type)
        {
            UUIDPool pool = null;
            bool result = false;
            // The key is filled in the same way as in NewUUID. Without this, clearing could look
            // up a different key from the one identifiers were drawn from.
            if (!key.AdTypeSet)
            {
                key.ManualSetAdTypes(ManagerConnection.CurrentAdType);
            }
            switch (type)
            {
                case MelrorixEnum.UUIDGeneratorType.Account:
                    // TryRemove returns false and leaves pool null when no pool exists for the
                    // key. In that case nothing is cleared.
                    result = accountUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.Plan:
                    result = planUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.Group:
                    result = groupUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.Keyword:
                    result = keywordUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.Idea:
                    result = ideaUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.ExtraIdea:
                    result = extraIdeaUUIDPool.TryRemove(key, out pool);
                    break;

                case MelrorixEnum.UUIDGeneratorType.ReportDay:
                    result = reportDayUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.IdeaShadow:
                    result = ideaShadowUUIDPool.TryRemove(key, out pool);
                    break;

                case MelrorixEnum.UUIDGeneratorType.SuperCrownIdea:
                    result = superCrownideaUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword:
                    result = superCrownkeywordUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCommonKeyword:
                    result = crownCommonkeyUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCandidate:
                    result = crownListUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.Input:
                    result = inputStyleUUIDPool.TryRemove(key, out pool);
                    break;
                case MelrorixEnum.UUIDGeneratorType.InputBind:
                    result = inputBindUUIDPool.TryRemove(key, out pool);
                    break;
            }

            // The pool is taken out of the dictionary before it is cleared. The next NewUUID or
            // GetCurMaxUUID for this key then builds a fresh pool through GetOrAdd instead of
            // reusing the cleared one.
            if (result && pool != null)
            {
                pool.ClearUuidPool();
            }
        }

        /// <summary>
        /// 获取当前最大UUID
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key, MelrorixEnum.UUIDGeneratorType type)
        {
            // Returned as 0 when the type matches no case below.
            int curUUID = 0;
            if (!key.AdTypeSet)
            {
                key.ManualSetAdTypes(ManagerConnection.CurrentAdType);
            }
            // Reading the maximum is not free of side effects. A missing pool is created and
            // stored here, just as in NewUUID.
            switch (type)
            {
                case MelrorixEnum.UUIDGeneratorType.Account:
                    curUUID = accountUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Plan:
                    curUUID = planUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Group:
                    curUUID = groupUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Keyword:
                    curUUID = keywordUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Idea:
                    curUUID = ideaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.ExtraIdea:
                    curUUID = extraIdeaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;

                case MelrorixEnum.UUIDGeneratorType.ReportDay:
                    curUUID = reportDayUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.IdeaShadow:
                    curUUID = ideaShadowUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;

                case MelrorixEnum.UUIDGeneratorType.SuperCrownIdea:
                    curUUID = superCrownideaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword:
                    curUUID = superCrownkeywordUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCommonKeyword:
                    curUUID = crownCommonkeyUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCandidate:
                    curUUID = crownListUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.Input:
                    curUUID = inputStyleUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
                case MelrorixEnum.UUIDGeneratorType.InputBind:
                    curUUID = inputBindUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    }).GetCurMaxUUID();
                    break;
            }
            return curUUID;
        }

        /// <summary>
        /// 扩展UUID序列（手动）
        /// </summary>
        /// <param name="szAdd"></param>
        /// <param name="type"></param>
        public static void ExtendUUIDPool(DBKey key, MelrorixEnum.UUIDGeneratorType type, int szAdd)
        {
            UUIDPool pool = null;
            // The key is used exactly as passed. An unset ad type is not filled in from the
            // current connection here, unlike in the other public methods.
            switch (type)
            {
                case MelrorixEnum.UUIDGeneratorType.Account:
                    pool = accountUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.Plan:
                    pool = planUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.Group:
                    pool = groupUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.Keyword:
                    pool = keywordUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.Idea:
                    pool = ideaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.ExtraIdea:
                    pool = extraIdeaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;

                case MelrorixEnum.UUIDGeneratorType.ReportDay:
                    pool = reportDayUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.IdeaShadow:
                    pool = ideaShadowUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;

                case MelrorixEnum.UUIDGeneratorType.SuperCrownIdea:
                    pool = superCrownideaUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword:
                    pool = superCrownkeywordUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCommonKeyword:
                    pool = crownCommonkeyUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.CrownCandidate:
                    pool = crownListUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.Input:
                    pool = inputStyleUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
                case MelrorixEnum.UUIDGeneratorType.InputBind:
                    pool = inputBindUUIDPool.GetOrAdd(key, k =>
                    {
                        return new UUIDPool(k, type);
                    });
                    break;
            }
            // Pool stays null only for a type not listed in the switch, and then nothing is
            // extended.
            if (pool != null)
            {
                // ExtendUuidPool is called while UUIDPoolSize holds szAdd, so the size has to be
                // set before that call.
                pool.UUIDPoolSize = szAdd;
                pool.ExtendUuidPool();
                // After the manual extension the size is set back to 500. Any size the pool had
                // before this call is replaced, not restored.
                pool.UUIDPoolSize = 500;
                // The counter is advanced by the same amount the pool was extended. For example,
                // with CurUUID at 1200 and szAdd 300, the pool is extended by 300 and CurUUID
                // becomes 1500. These four steps take no lock, so nothing here orders them against
                // a NewUUID running at the same time on the same pool.
                pool.CurUUID += szAdd;
            }
        }
    }
}
