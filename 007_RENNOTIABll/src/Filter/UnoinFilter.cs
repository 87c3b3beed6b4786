/*
 * Combines several child filters into one result set by folding each child's output, in list
 * order, with set intersection or union.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
namespace RENNOTIA.Bll.Filter {
    public class UnoinFilter : IFilter {
        private List<UnoinFilterPara> paras = new List<UnoinFilterPara>();

        public UnoinFilter(List<UnoinFilterPara> paras) {
            this.paras = paras;
        }

        public HashSet<string> Exceute(DBKey aDbkey) {
            HashSet<string> ret = new HashSet<string>();
            bool first = true;
            for (int i = 0; i < paras.Count; i++) {
                var para = paras[i];
                // The first child's connector is ignored and its result seeds the set, so an empty
                // list gives an empty set.
                if (first) { ret.UnionWith(para.Filter.Exceute(aDbkey)); first = false; continue; }
                // There is no precedence: A Or B And C gives (A∪B)∩C, and any Connect value other
                // than And means union.
                if (para.Connect == ConnectionSign.And) ret.IntersectWith(para.Filter.Exceute(aDbkey));
                else ret.UnionWith(para.Filter.Exceute(aDbkey));
            }
            return ret;
        }

        public string FilterShowText { get; set; }
        public List<string> ScValues { get; set; }

        public List<UnoinFilterPara> ScFilters {
            get { return paras; }
        }

    }
}
