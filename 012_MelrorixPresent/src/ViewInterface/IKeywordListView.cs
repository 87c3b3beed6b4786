/*
 * Keyword list view contract: the grid's DataTable, the MKeyWord items shown in it, and the
 * keyword uuids picked for deletion, all settable.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;


namespace Melrorix.Present.ViewInterface
{
    public interface IKeywordListView
    {
        /// <summary>
        /// 用于显示在Keyword网格的数据源
        /// </summary>
        DataTable KeywordDataSource { get; set; }

        /// <summary>
        /// 需要在Keyword网格中显示的Keyword
        /// </summary>
        List<MKeyWord> KeywordToList { get; set; }

        /// <summary>
        /// 列表页中选择需要删除的关键词
        /// </summary>
        List<string> Keyworduuids { get; set; }

        /// <summary>
        /// Gives the view its KeywordPresenter.
        /// </summary>
        void AttachPresenter(KeywordPresenter keywordPresenter);
    }
}
