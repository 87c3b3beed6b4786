/*
 * Extraidea list view contract: a DataTable bound to the grid, the MExtraidea items behind it, and
 * the uuids picked for deletion.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;


namespace Melrorix.Present.ViewInterface
{
    public interface IExtraideaListView
    {
        /// <summary>
        /// 用于显示在Extraidea网格的数据源
        /// </summary>
        DataTable ExtraideaDataSource { get; set; }

        /// <summary>
        /// 需要在Extraidea网格中显示的Extraidea
        /// </summary>
        List<MExtraidea> ExtraideaToList { get; set; }

        /// <summary>
        /// 列表页中选择需要删除的皇冠样式
        /// </summary>
        List<string> Extraideauuids { get; set; }

        /// <summary>
        /// Hands the ExtraideaPresenter to the view.
        /// </summary>
        void AttachPresenter(ExtraideaPresenter extraIdeaPresenter);
    }
}
