/*
 * Combines child filters from left to right into one id set. The first filter's result starts the
 * set. Each later result is intersected when its Connect is And and unioned otherwise, so no
 * precedence applies.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 过滤连接
    /// </summary>
    public class UnionFilter : BaseFilter
    {
        // 过滤对象集合
        List<UnoinFilterPara> paras = new List<UnoinFilterPara>();

        /// <summary>
        /// 创建UnionFilter实例
        /// </summary>
        public UnionFilter(List<UnoinFilterPara> paras):base()
        {
            this.paras = paras;
        }
        /// <summary>
        /// 过滤开始方法
        /// </summary>
        /// <returns>过滤结果</returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> outIdSet = new HashSet<string>();

            bool isFirst = true;
            foreach (var pPara in paras)
            {
                // The first entry's Connect is ignored. A or B and C is evaluated as (A ∪ B) ∩ C,
                // and an empty paras list returns an empty set.
                if (isFirst)
                {
                    isFirst = false;
                    outIdSet.UnionWith(pPara.Filter.Exceute(aDbkey));
                }
                else if (pPara.Connect == ConnectionSign.And)
                {
                    outIdSet.IntersectWith(pPara.Filter.Exceute(aDbkey));
                }
                else
                {
                    outIdSet.UnionWith(pPara.Filter.Exceute(aDbkey));
                }
            }

            return outIdSet;
        }

        /// <summary>
        /// 过滤显示文本
        /// </summary>
        public override string FilterShowText { get; set; }

        /// <summary>
        /// 过滤值
        /// </summary>
        public override List<string> ScValues
        {
            get
            {
                // A new empty list is returned on each read, so adding to it changes nothing.
                return new List<string>();
            }
        }

        /// <summary>
        /// 过滤对象集合
        /// </summary>
        public List<UnoinFilterPara> ScFilters
        {
            get
            {
                return paras;
            }
        }
    }
}
