using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using Caliburn.Micro;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core
{
    /// <summary>
    /// 业务类静态工厂类
    /// </summary>

    public class BusinessFactory
    {

        /// <summary>
        /// 获取物料业务工厂
        /// </summary>
        public static IPlanGroupMaterialBusiness CreateMaterialBusiness(MelrorixEnum.MaterialType materiaType)
        {
            // Returns null for any type not listed here, and callers that call into the result at
            // once will then throw.
            switch (materiaType)
            {
                case MelrorixEnum.MaterialType.搜索推广创意关键词:
                    return IoC.Get<IKeyWordBusiness>();

                case MelrorixEnum.MaterialType.搜索推广创意:
                    return IoC.Get<IIdeaBusiness>();

                case MelrorixEnum.MaterialType.搜索推广创意扩展创意:
                    return IoC.Get<IExtraideaBusiness>();

                case MelrorixEnum.MaterialType.皇冠关键词:
                    return IoC.Get<ICrownCommonKeyPcBusiness>();

                case MelrorixEnum.MaterialType.皇冠词包:
                    return IoC.Get<ICrownListPcBusiness>();

                case MelrorixEnum.MaterialType.超级皇冠创意语言:
                    return IoC.Get<ISuperCrownideaPcBusiness>();

                case MelrorixEnum.MaterialType.超级皇冠创意语言手机:
                    return IoC.Get<ISuperCrownideaMobileBusiness>();

                case MelrorixEnum.MaterialType.超级皇冠关键词:
                    return IoC.Get<ISuperCrownkeywordPcBusiness>();

                case MelrorixEnum.MaterialType.手机超级皇冠关键词:
                    return IoC.Get<ISuperCrownkeywordMobileBusiness>();

                default:
                    return null;
            }
        }

        /// <summary>
        /// 获取物料样式工厂
        /// </summary>
        public static IMaterialStyleBusiness CreateMaterialStyleBaseBusiness(MelrorixEnum.MaterialType materiaType)
        {
            // Covers style-based material types only; plan and group material types go through
            // CreateMaterialBusiness, and unlisted types get null.
            switch (materiaType)
            {
                case MelrorixEnum.MaterialType.百度图文通长版:
                    return IoC.Get<ISubchainSingleLongBusiness>();

                case MelrorixEnum.MaterialType.独立图片:
                    return IoC.Get<ISubchainSingleShortBusiness>();

                case MelrorixEnum.MaterialType.图文汇通长版:
                    return IoC.Get<ISubchainGroupLongBusiness>();
                case MelrorixEnum.MaterialType.图文汇通短版:
                    return IoC.Get<ISubchainGroupShortBusiness>();
                case MelrorixEnum.MaterialType.手机皇冠关键词:
                    return IoC.Get<ICrownCommonKeyMobileBusiness>();
                case MelrorixEnum.MaterialType.手机皇冠词包:
                    return IoC.Get<ICrownListMobileBusiness>();
                case MelrorixEnum.MaterialType.单图创意:
                    return IoC.Get<ISingleImageBusiness>();
                case MelrorixEnum.MaterialType.图文创意:
                    return IoC.Get<IPicTextBusiness>();
                case MelrorixEnum.MaterialType.组图创意:
                    return IoC.Get<IPicSetBusiness>();
                case MelrorixEnum.MaterialType.大图创意:
                case MelrorixEnum.MaterialType.BigImage:
                    return IoC.Get<IBigImageBusiness>();

                default:
                    return null;
            }
        }
    }
}
