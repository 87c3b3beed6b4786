/*
 * Super crown keyword list view contract: a grid DataTable, the MSuperCrownkeyword items shown in
 * it, and a SupercrownkeywordPresenter attach method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;

namespace Melrorix.Present.ViewInterface
{
    public interface ISuperCrownkeywordListView
    {
        /// <summary>
        /// 用于显示在Keyword网格的数据源
        /// </summary>
        DataTable KeywordDataSource { get; set; }

        /// <summary>
        /// 需要在Keyword网格中显示的Keyword
        /// </summary>
        List<MSuperCrownkeyword> KeywordToList { get; set; }

        /// <summary>
        /// Selected keywords are held as 64-bit ids here, not as the uuid strings the other list
        /// views use.
        /// </summary>
        List<Int64> KeywordIds { get; set; }


        void AttachPresenter(SupercrownkeywordPresenter keywordPresenter);
    }
}
