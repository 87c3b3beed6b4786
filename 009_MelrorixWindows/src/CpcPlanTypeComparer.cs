/*
 * Five comparers order service result types by their ID field, for use with any sort that accepts
 * an IComparer<T>. Each one builds a new CaseInsensitiveComparer on every call and passes it the
 * two IDs.
 */
using System.Collections.Generic;
using System.Collections;
using RENNOTIA.API.Melrorix;

namespace Melrorix.Windows
{
    /// <summary>
    /// 按计划ID来对API类进行排序
    /// 该类实现了IComparer接口，泛型参数是需要进行比较的类型,
    /// IComparer接口下只有一个Compare函数，该函数的两个参数就是进行比较的类型，函数的返回值是一个整数，标识所比较的两个项哪个小哪个大
    /// 主要用于排序
    /// </summary>
    public class CpcPlanTypeComparer : IComparer<CpcPlanService.CpcPlanType>
    {
        #region IComparer<CpcPlanService.CpcPlanType> 成员

        /// <summary>
        /// Implemented explicitly, so Compare can be reached only through an
        /// IComparer&lt;CpcPlanService.CpcPlanType&gt; reference, for example when the instance is
        /// passed to List&lt;T&gt;.Sort.
        /// </summary>
        int IComparer<CpcPlanService.CpcPlanType>.Compare(CpcPlanService.CpcPlanType cpcSource, CpcPlanService.CpcPlanType cpcTarget)
        {
            // CaseInsensitiveComparer ignores case only for strings; other values fall back to
            // Comparer.Default. Numeric IDs therefore compare by value, so 5 sorts before 12, and
            // a null ID sorts first.
            IComparer innerComparer = new CaseInsensitiveComparer();
            return innerComparer.Compare(cpcSource.cpcPlanId, cpcTarget.cpcPlanId);
        }

        #endregion
    }

    /// <summary>
    /// 按推广组ID来对API类进行排序
    /// 该类实现了IComparer接口，泛型参数是需要进行比较的类型,
    /// IComparer接口下只有一个Compare函数，该函数的两个参数就是进行比较的类型，函数的返回值是一个整数，标识所比较的两个项哪个小哪个大
    /// 主要用于排序
    /// </summary>
    public class CpcGrpTypeComparer : IComparer<CpcGrpService.CpcGrpType>
    {
        #region IComparer<CpcGrpService.CpcGrpType> 成员

        int IComparer<CpcGrpService.CpcGrpType>.Compare(CpcGrpService.CpcGrpType cpcSource, CpcGrpService.CpcGrpType cpcTarget)
        {
            IComparer innerComparer = new CaseInsensitiveComparer();
            // Same ordering as the plan comparer, applied to the group ID.
            return innerComparer.Compare(cpcSource.cpcGrpId, cpcTarget.cpcGrpId);
        }

        #endregion
    }

    /// <summary>
    /// 按关键词ID来进行排序
    /// 该类实现了IComparer接口，泛型参数是需要进行比较的类型,
    /// IComparer接口下只有一个Compare函数，该函数的两个参数就是进行比较的类型，函数的返回值是一个整数，标识所比较的两个项哪个小哪个大
    /// 主要用于排序
    /// </summary>
    public class CpcTypeComparer : IComparer<CpcService.CpcType>
    {
        #region IComparer<CpcService.CpcType> 成员

        int IComparer<CpcService.CpcType>.Compare(CpcService.CpcType cpcSource, CpcService.CpcType cpcTarget)
        {
            IComparer innerComparer = new CaseInsensitiveComparer();
            // Same ordering as the plan comparer, applied to the keyword ID.
            return innerComparer.Compare(cpcSource.cpcId, cpcTarget.cpcId);
        }

        #endregion
    }

    /// <summary>
    /// 按创意ID来进行排序
    /// 该类实现了IComparer接口，泛型参数是需要进行比较的类型,
    /// IComparer接口下只有一个Compare函数，该函数的两个参数就是进行比较的类型，函数的返回值是一个整数，标识所比较的两个项哪个小哪个大
    /// 主要用于排序
    /// </summary>
    public class CpcIdeaTypeComparer : IComparer<CpcIdeaService.CpcIdeaType>
    {
        #region IComparer<CpcIdeaService.CpcIdeaType> 成员

        int IComparer<CpcIdeaService.CpcIdeaType>.Compare(CpcIdeaService.CpcIdeaType cpcSource, CpcIdeaService.CpcIdeaType cpcTarget)
        {
            IComparer innerComparer = new CaseInsensitiveComparer();
            // Same ordering as the plan comparer, applied to the idea ID.
            return innerComparer.Compare(cpcSource.cpcIdeaId, cpcTarget.cpcIdeaId);
        }

        #endregion
    }

    /// <summary>
    /// 按附加创意ID来进行排序
    /// 该类实现了IComparer接口，泛型参数是需要进行比较的类型,
    /// IComparer接口下只有一个Compare函数，该函数的两个参数就是进行比较的类型，函数的返回值是一个整数，标识所比较的两个项哪个小哪个大
    /// 主要用于排序
    /// </summary>
    public class CpcExIdeaTypeComparer : IComparer<CpcExtraIdeaService.CpcExIdeaType>
    {
        #region IComparer<CpcExtraIdeaService.CpcExIdeaType> 成员

        int IComparer<CpcExtraIdeaService.CpcExIdeaType>.Compare(CpcExtraIdeaService.CpcExIdeaType cpcSource, CpcExtraIdeaService.CpcExIdeaType cpcTarget)
        {
            IComparer innerComparer = new CaseInsensitiveComparer();
            // Same ordering as the plan comparer, applied to the extra idea ID.
            return innerComparer.Compare(cpcSource.cpcExtraIdeaId, cpcTarget.cpcExtraIdeaId);
        }

        #endregion
    }
}
