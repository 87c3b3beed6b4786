/*
 * Checks whether binding material styles to accounts, plans or groups would go over a per-level
 * limit for one material type. The constructor first takes the three limits (account, plan, group,
 * in that order) for the material type from a static table built on first use. It then loads the
 * current bind counts for the current account's DB key through the material-style business object
 * and splits them into one dictionary per level, keyed by target UUID. The second constructor
 * narrows that query to the given targets and also keeps the given style UUIDs, so
 * CheckBindedSetCount adds their number to each target's current count.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;

namespace Melrorix.StartUp.Core.EffectBind
{
    /// <summary>
    /// 素材模型
    /// </summary>
    public class BindSetModel
    {
        /// <summary>
        /// 素材类型
        /// </summary>
        public MaterialType MaterialType { get; set; }

        /// <summary>
        /// 最大绑定数量
        /// </summary>
        public int[] MaxCounts { get; set; }

        /// <summary>
        /// 已经绑定的数量
        /// </summary>
        public IEnumerable<MaterialStyleBindCount> BindedCounts { get; set; }

        /// <summary>
        /// 不包括的素材创意UUID（用于素材创意创建时进行绑定设置）
        /// </summary>
        private IEnumerable<string> _materialStyleUUIDs;

        /// <summary>
        /// 账户级别不能超过的已经绑定数量
        /// </summary>
        private Dictionary<string, int> _accountBindedCount;

        /// <summary>
        /// 计划级别不能超过的已经绑定数量
        /// </summary>
        private Dictionary<string, int> _planBindedCount;

        /// <summary>
        /// 分组级别不能超过的已经绑定数量
        /// </summary>
        private Dictionary<string, int> _groupBindedCount;

        /// <summary>
        /// 设置绑定等级
        /// </summary>
        public MaterialStyleGrpLevel[] Levels { get; set; }

        /// <summary>
        /// Maps a material type to three limits, indexed 0 for account, 1 for plan and 2 for group.
        /// It is filled once, on first use, and shared by every instance.
        /// </summary>
        private static Dictionary<MaterialType, int[]> _materialTypeDic;

        public BindSetModel(MaterialType materialType)
        {
            // This order matches the MaxCounts indexes used by GetMaxCount.
            Levels = new MaterialStyleGrpLevel[3] { MaterialStyleGrpLevel.Account, MaterialStyleGrpLevel.Plan, MaterialStyleGrpLevel.Group };
            MaterialType = materialType;
            // MaterialType must already be set, because both loaders read it.
            GetMaxBindCounts();
            GetBindedCounts();
        }

        public BindSetModel(MaterialType materialType, IEnumerable<string> targetUUIDs, IEnumerable<string> materialStyleUUIDs)
        {
            Levels = new MaterialStyleGrpLevel[3] { MaterialStyleGrpLevel.Account, MaterialStyleGrpLevel.Plan, MaterialStyleGrpLevel.Group };
            MaterialType = materialType;
            // Kept so CheckBindedSetCount can count these styles as pending additions. The same
            // UUIDs are also passed to the count query below.
            _materialStyleUUIDs = materialStyleUUIDs;
            GetMaxBindCounts();
            GetBindedCounts(targetUUIDs, materialStyleUUIDs);
        }

        /// <summary>
        /// 获取最大的关系数量
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetMaxCount(MaterialStyleGrpLevel level)
        {
            // Any other level returns 0. For a material type missing from the table, MaxCounts
            // stays all zeros, so every check against it fails.
            switch (level)
            {
                case MaterialStyleGrpLevel.Account:
                    return MaxCounts[0];
                case MaterialStyleGrpLevel.Plan:
                    return MaxCounts[1];
                case MaterialStyleGrpLevel.Group:
                    return MaxCounts[2];
            }
            return 0;
        }

        /// <summary>
        /// 检查绑定数量
        /// </summary>
        /// <param name="binders"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool CheckBindedSetCount(IEnumerable<BinderModel> binders, out string msg)
        {
            msg = string.Empty;
            foreach (var item in binders)
            {
                int max = GetMaxCount(item.Level);
                // Projected count is the current count plus the number of styles being added. With
                // the first constructor the field is null, so only the current count is compared.
                // Example: a group with 4 yanzhi styles bound, adding 2, gives 6, which is over
                // its limit of 5.
                int count = GetBindedCount(item.Level, item.UUID) + (_materialStyleUUIDs == null ? 0 : _materialStyleUUIDs.Count());
                // Exactly reaching the limit passes. The loop stops at the first binder that goes
                // over and fills msg for that binder. Empty binders return true with an empty msg.
                if (count > max)
                {
                    msg = string.Format("该{0}将绑定{1}个{2}，最多可绑定{3}个，无法继续添加", MyTools.GetEnumDescription(item.Level), count, Materials.GetMaterial(MaterialType).TypeChName, max);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查能绑定的数量
        /// </summary>
        /// <param name="level"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public bool CheckBindedCount(MaterialStyleGrpLevel level, string uuid)
        {
            int max = GetMaxCount(level);
            int bindedCount = GetBindedCount(level, uuid);
            // True only when at least one more can be bound. Example: plan limit 10 with 10 bound
            // returns false.
            return bindedCount < max;
        }

        /// <summary>
        /// 获取绑定的数量集合
        /// </summary>
        private void GetBindedCounts()
        {
            IMaterialStyleBusiness materialStyleBusiness = BusinessFactory.CreateMaterialStyleBaseBusiness(MaterialType);
            DBKey dbKey = BAccount.GetDBKey();
            BindedCounts = materialStyleBusiness.GetBindCount(dbKey);
            // ToDictionary throws if the same TargetUUID appears twice within one level.
            _accountBindedCount = BindedCounts.Where(m => m.Level == MaterialStyleGrpLevel.Account).ToDictionary(m => m.TargetUUID, m => m.Count);
            _planBindedCount = BindedCounts.Where(m => m.Level == MaterialStyleGrpLevel.Plan).ToDictionary(m => m.TargetUUID, m => m.Count);
            _groupBindedCount = BindedCounts.Where(m => m.Level == MaterialStyleGrpLevel.Group).ToDictionary(m => m.TargetUUID, m => m.Count);
        }

        private void GetBindedCounts(IEnumerable<string> targetUUIDs,IEnumerable<string> notIncludeMaterialStyleUUIDs)
        {
            IMaterialStyleBusiness materialStyleBusiness = BusinessFactory.CreateMaterialStyleBaseBusiness(MaterialType);
            DBKey dbKey = BAccount.GetDBKey();
            // This overload passes the material type, the target UUIDs and the style UUIDs to the
            // query, so only those targets are loaded.
            BindedCounts = materialStyleBusiness.GetBindCount(dbKey, MaterialType, targetUUIDs, notIncludeMaterialStyleUUIDs);
            _accountBindedCount = BindedCounts.Where(m => m.Level == MaterialStyleGrpLevel.Account).ToDictionary(m => m.TargetUUID, m => m.Count);
            _planBindedCount = BindedCounts.Where(m => m.Level == MaterialStyleGrpLevel.Plan).ToDictionary(m => m.TargetUUID, m => m.Count);
            _groupBindedCount = BindedCounts.Where(m => m.Level == MaterialStyleGrpLevel.Group).ToDictionary(m => m.TargetUUID, m => m.Count); 
        }

        /// <summary>
        /// Returns 0 for a UUID with no recorded binds or for an unhandled level. A null uuid makes
        /// ContainsKey throw.
        /// </summary>
        public int GetBindedCount(MaterialStyleGrpLevel level, string uuid)
        {
            switch (level)
            {
                case MaterialStyleGrpLevel.Account:
                    if (_accountBindedCount.ContainsKey(uuid))
                        return _accountBindedCount[uuid];
                    break;
                case MaterialStyleGrpLevel.Plan:
                    if (_planBindedCount.ContainsKey(uuid))
                        return _planBindedCount[uuid];
                    break;
                case MaterialStyleGrpLevel.Group:
                    if (_groupBindedCount.ContainsKey(uuid))
                        return _groupBindedCount[uuid];
                    break;
            }
            return 0;
        }

        /// <summary>
        /// 获取最大绑定数
        /// </summary>
        private void GetMaxBindCounts()
        {
            // Starts as all zeros. If the type is in the table, the shared table array itself is
            // assigned, not a copy.
            MaxCounts = new int[3];
            // Builds the static table on the first construction.
            if (_materialTypeDic == null)
                InitMaterialTypeDic();
            if (_materialTypeDic.ContainsKey(MaterialType))
                MaxCounts = _materialTypeDic[MaterialType];
        }

        private void InitMaterialTypeDic()
        {
            // Each array holds the account, plan and group limits. The banner pair and the image
            // pair each share one array. Neirongye and both video types allow one per group and
            // none at account or plan level.
            _materialTypeDic = new Dictionary<MaterialType, int[]>();
            var banner = new int[3] { 50, 10, 10 };
            var image = new int[3] { 50, 10, 10 };
            var yanzhiImage = new int[3] { 30, 10, 5 };
            var neirongye = new int[3] { 0, 0, 1 };
            var pc = new int[3] {30,10,5};
            var wap = new int[3] {30,10,5};

            _materialTypeDic.Add(MaterialType.BannerMaterialStyle, banner);
            _materialTypeDic.Add(MaterialType.BannerLinkMaterialStyle, banner);

            _materialTypeDic.Add(MaterialType.ImageMaterialStyle, image);
            _materialTypeDic.Add(MaterialType.OrdinaryImageMaterialStyle, image);

            _materialTypeDic.Add(MaterialType.YanzhiMaterialStyle, yanzhiImage);
            _materialTypeDic.Add(MaterialType.NeirongyeMaterialStyle, neirongye);
            _materialTypeDic.Add(MaterialType.PcInsertMaterialStyle, pc);
            _materialTypeDic.Add(MaterialType.WapInsertMaterialStyle, wap);

            _materialTypeDic.Add(MaterialType.AdtbkVideoLinkMaterialStyle, new int[3] { 0, 0, 1 });
            _materialTypeDic.Add(MaterialType.AdtbkVideoMaterialStyle, new int[3] { 0, 0, 1 });
        }
    }
}
