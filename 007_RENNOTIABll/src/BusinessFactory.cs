/*
 * Maps each MaterialType to the business object that handles that kind of material, resolving
 * every handler once from the Caliburn.Micro IoC container when the class is first used. Callers
 * ask GetMaterialBusiness for a type and get back that shared instance, so the map is built once
 * and only read afterwards.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model;

namespace RENNOTIA.Bll
{
    internal static class BusinessFactory
    {
        /// <summary>
        /// Filled only in the static constructor, where each entry goes in through Add, so a
        /// repeated key there would throw and stop the type from initializing.
        /// </summary>
        private static Dictionary<MaterialType, IMaterialBusiness> businessDic = null;
        /// <summary>
        /// Runs once, before the first call to GetMaterialBusiness; an exception from any IoC.Get
        /// call here aborts type initialization, and later uses of the class then fail too.
        /// </summary>
        static BusinessFactory()
        {
            businessDic = new Dictionary<RENNOTIA.Model.MelrorixEnum.MaterialType, IMaterialBusiness>();
            businessDic.Add(MaterialType.计划, IoC.Get<IPlanBusiness>());
            businessDic.Add(MaterialType.推广组, IoC.Get<IGroupBusiness>());
            businessDic.Add(MaterialType.关键词, IoC.Get<IKeyWordBusiness>());
            businessDic.Add(MaterialType.创意, IoC.Get<IIdeaBusiness>());
            businessDic.Add(MaterialType.扩展想法, IoC.Get<IExtraideaBusiness>());
            businessDic.Add(MaterialType.精选推广关键词, IoC.Get<ICrownCommonKeyPcBusiness>());
            businessDic.Add(MaterialType.精选列表, IoC.Get<ICrownListPcBusiness>());
            businessDic.Add(MaterialType.拓展创意PC, IoC.Get<ISuperCrownideaPcBusiness>());
            businessDic.Add(MaterialType.拓展创意无线, IoC.Get<ISuperCrownideaMobileBusiness>());
            businessDic.Add(MaterialType.拓展关键词PC, IoC.Get<ISuperCrownkeywordPcBusiness>());
            businessDic.Add(MaterialType.拓展关键词无线, IoC.Get<ISuperCrownkeywordMobileBusiness>());
            businessDic.Add(MaterialType.单品推广单品长标题, IoC.Get<ISubchainSingleLongBusiness>());
            businessDic.Add(MaterialType.单品推广, IoC.Get<ISubchainSingleShortBusiness>());
            businessDic.Add(MaterialType.宝贝推广宝贝长标题, IoC.Get<ISubchainGroupLongBusiness>());
            businessDic.Add(MaterialType.宝贝推广, IoC.Get<ISubchainGroupShortBusiness>());
            businessDic.Add(MaterialType.精选推广关键词手机, IoC.Get<ICrownCommonKeyMobileBusiness>());
            businessDic.Add(MaterialType.精选列表手机, IoC.Get<ICrownListMobileBusiness>());
            businessDic.Add(MaterialType.单图片, IoC.Get<ISingleImageBusiness>());
            businessDic.Add(MaterialType.图文, IoC.Get<IPicTextBusiness>());
            businessDic.Add(MaterialType.图片集, IoC.Get<IPicSetBusiness>());
            businessDic.Add(MaterialType.大图片, IoC.Get<IBigImageBusiness>());
        }

        public static IMaterialBusiness GetMaterialBusiness(MaterialType materialType)
        {
            // An unmapped type raises NotImplementedException naming the type, in place of the
            // KeyNotFoundException the indexer would give. For example, 计划 returns the plan
            // handler, while an enum value left out of the constructor throws.
            if (!businessDic.ContainsKey(materialType))
            {
                throw new NotImplementedException(string.Format("BusinessFactory中不存在物料类型{0}", materialType));
            }
            return businessDic[materialType];
        }
    }
}
