/*
 * Group list view contract: the grid's DataTable, the MGroup items shown in it, and the group
 * uuids picked for deletion, all settable.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;


namespace Melrorix.Present.ViewInterface
{
    public interface IGroupListView
    {
        /// <summary>
        /// 用于显示在Group网格的数据源
        /// </summary>
        DataTable GroupDataSource { get; set; }

        /// <summary>
        /// 需要在Group网格中显示的Group
        /// </summary>
        List<MGroup> GroupToList { get; set; }

        /// <summary>
        /// 列表页中选择需要删除的组
        /// </summary>
        List<string> Groupuuids { get; set; }

        /// <summary>
        /// Gives the view its GroupPresenter.
        /// </summary>
        void AttachPresenter(GroupPresenter groupPresenter);
    }
}
