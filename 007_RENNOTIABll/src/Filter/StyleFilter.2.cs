/*
 * Returns the Extraideauuid values of mobile super-crown ideas whose style is one of the given
 * style values. All mobile super-crown ideas are loaded, and the style test is done in memory.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// Style过滤类
    /// </summary>
    public class StyleFilter : BaseFilter
    {
        /// <summary>
        /// 过滤结果
        /// </summary>
        public override List<string> ScValues
        {
            get
            {
                return styles;
            }
        }

        // 过滤值集合
        List<string> styles = new List<string>();

        /// <summary>
        /// 创建StyleFilter实例
        /// </summary>
        public StyleFilter(List<string> styles)
            : base() 
        {
            this.styles = styles;
        }
        /// <summary>
        /// 开始过滤方法
        /// </summary>
        /// <param name="aDbkey">数据文件信息</param>
        /// <returns></returns>
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            HashSet<string> crownListIdSet = new HashSet<string>();

            string strWhere = string.Format(" Where DeviceType ={0} ", (int)MelrorixEnum.DeviceType.Movile);
            List<MSuperCrownidea> superCrownIdeaList =
                Setting.iSuperCrownidea.GetList(aDbkey, strWhere);
            if (superCrownIdeaList != null)
            {
                // Styles are compared as the decimal text of the enum's integer value, so the list
                // must hold numbers such as "3"; an entry such as a style name never matches. A
                // null list from the store yields an empty set.
                crownListIdSet.UnionWith(superCrownIdeaList.Where(r => styles.Contains(((int)r.Style).ToString())).Select(r => r.Extraideauuid));
            }
            return crownListIdSet;
        }

        /// <summary>
        /// 过滤显示文本
        /// </summary>
        public override string FilterShowText { get; set; }
    }
}
