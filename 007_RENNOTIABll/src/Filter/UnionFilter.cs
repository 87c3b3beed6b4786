/*
 * Combines the keyword sets of several filters into one set, evaluated strictly left to right with
 * no precedence between AND and OR.
 */
using RENNOTIA.Model;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 表示两个筛选组合后的结果
    /// </summary>
    public class UnionFilter : BaseFilter
    {
        public UnionFilter(List<UnoinFilterPara> paras)
        {
            this.paras = paras;
        }
        List<UnoinFilterPara> paras = new List<UnoinFilterPara>();

        /// <summary>
        /// The first filter's result seeds the set and its Connect is ignored; each later result is
        /// intersected for AND and unioned otherwise. Example: A OR B AND C gives (A ∪ B) ∩ C. An
        /// empty list yields an empty set.
        /// </summary>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> set = new HashSet<string>();
            bool isNeed = true;
            foreach (UnoinFilterPara para in this.paras)
            {
                if (isNeed)
                {
                    isNeed = false;
                    set.UnionWith(para.Filter.Exceute(aDbkey));
                }
                else
                {
                    if (para.Connect == ConnectionSign.AND)
                    {
                        set.IntersectWith(para.Filter.Exceute(aDbkey));
                    }
                    else
                    {
                        set.UnionWith(para.Filter.Exceute(aDbkey));
                    }
                }
            }
            return set;
        }

        public override string FilterShowText
        {
            get;
            set;
        }

        public override List<string> ScValues
        {
            // Returns a new empty list on each call; the combined values live in the child filters
            // reachable through ScFilters.
            get { return new List<string>(); }
        }

        public List<UnoinFilterPara> ScFilters
        {
            get { return this.paras; }
        }
    }

    /// <summary>
    /// 组合条件中需要自定义参数
    /// </summary>
    public class UnoinFilterPara
    {
        public BaseFilter Filter { get; set; }
        /// <summary>
        /// Tells how this filter's result joins the set built from the filters before it;
        /// UnionFilter ignores it on the first entry.
        /// </summary>
        public ConnectionSign Connect { get; set; }
    }
}
