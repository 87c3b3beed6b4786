/*
 * Contract for two-way conversion between material entities and material models, one at a time or
 * as whole collections, plus copying one model into another.
 */
using System.Collections.Generic;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models.Base;

namespace Melrorix.StartUp.Core.Models.ModelTrans
{
	/// <summary>
	/// Entity与Model之间转换
	/// </summary>
	public interface IModelTrans
	{
		/// <summary>
		/// 实体类转换为Model类
		/// </summary>
		BaseMaterialModel TransEntityToModel(IMaterialEntity obj);

		/// <summary>
		/// Model类转换为实体类
		/// </summary>
		IMaterialEntity TransModelToEntity(BaseMaterialModel obj);

		/// <summary>
		/// 实体类集合转换为Model集合
		/// </summary>
		IEnumerable<BaseMaterialModel> TransEntitiesToModels(IEnumerable<IMaterialEntity> objs);

		/// <summary>
		/// Model集合转换为实体类集合
		/// </summary>
		IEnumerable<IMaterialEntity> TransModelsToEntities(IEnumerable<BaseMaterialModel> objs);

		/// <summary>
		/// Returns no value; the from and to parameters name the source and target models.
		/// </summary>
		void CopyModel(BaseMaterialModel from, BaseMaterialModel to);
	}
}
