using System.Collections.Generic;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Core.Models.Base;
namespace Melrorix.StartUp.Core.Interfaces
{
	/// <summary>
	/// Contract for the editing pane that works alongside a list view.
	/// </summary>
	public interface IEditViewModel
	{
		/// <summary>
		/// 解决BUG：在修改编辑框和选择列表项时的响应
		/// </summary>
		bool EditIsEnabled { get; set; }

		/// <summary>
		/// 获取或设置树结构父视图
		/// </summary>
		IListViewModel ListViewModel { get; set; }

		/// <summary>
		/// 刷新状态图和显示内容
		/// </summary>
		void RefreshUI();

		/// <summary>
		/// Refreshes the pane for the given set of models, which allows editing several selections
		/// at once.
		/// </summary>
		void RefreshUI(IEnumerable<BaseMaterialModel> models);

		/// <summary>
		/// 未选择任何ListItem时（如添加首个素材等）显示的信息：无
		/// </summary>
		void ShowNullInfo();
	}
}
