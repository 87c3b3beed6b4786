using System;
using System.Collections.Generic;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.BigImage
{
    /// <summary>
    /// The paste of the material style lists (ListViewModel.DoPaste).
    /// </summary>
    public static class MyEditPaste
    {
        /// <summary>
        /// Adds the entities to the current account as new local rows of the material type.
        /// </summary>
        public static void Paste<T>(this MyEdit edit, List<T> entities, MaterialType materialType) where T : MaterialStyleEntity
        {
            if (edit.IsEmpty || entities.Count == 0)
                return;
            foreach (T entity in entities)
            {
                entity.UUID = null;
                entity.Id = 0;
                entity.AccountId = BAccount.CurrentAccount.AccountID;
                entity.Tag = OnlineType.Ready;
                entity.CreateTime = entity.UpdateTime = DateTime.Now;
                entity.TransToContent();
            }
            Core.BusinessFactory.CreateMaterialStyleBaseBusiness(materialType).InsertList(BAccount.GetDBKey(), entities);
        }
    }
}
