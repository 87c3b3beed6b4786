/*
 * Idea list view contract: the grid's DataTable, the MIdea items shown in it, and the idea uuids
 * picked for deletion, all settable.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;


namespace Melrorix.Present.ViewInterface
{
    public interface IIdeaListView
    {
        /// <summary>
        /// 用于显示在Idea网格的数据源
        /// </summary>
        DataTable IdeaDataSource { get; set; }

        /// <summary>
        /// 需要在Idea网格中显示的Idea
        /// </summary>
        List<MIdea> IdeaToList { get; set; }

        /// <summary>
        /// 列表页中选择需要删除的创意
        /// </summary>
        List<string> Ideauuids { get; set; }

        /// <summary>
        /// Gives the view its IdeaPresenter.
        /// </summary>
        void AttachPresenter(IdeaPresenter IdeaPresenter);
    }
}
