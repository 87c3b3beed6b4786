/*
 * Mobile super crown keyword list view contract: a grid DataTable, the MSuperCrownkeyword items,
 * and a presenter attach method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface IMobileSuperCrownkeywordListView
    {

        DataTable KeywordDataSource { get; set; }
        List<MSuperCrownkeyword> KeywordToList { get; set; }

        /// <summary>
        /// Selection is held as 64-bit keyword ids rather than uuid strings.
        /// </summary>
        List<Int64> KeywordIds { get; set; }


        void AttachPresenter(MobileSupercrownkeywordPresenter keywordPresenter);
    }
}
