using System.Collections.Generic;
using System.IO;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.Windows.MyClass.ExportLogic;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.MaterialStyle
{
    /// <summary>
    /// Writes the material styles selected in a list to a CSV file, one row per material, with the
    /// columns the list shows.
    /// </summary>
    public static class MaterialStyleExport
    {
        public static void Export(string exportFilePath, MaterialType type, IEnumerable<MaterialStyleEntity> entities)
        {
            IModelTrans trans = ModelTransFactory.GetModelTrans(type);
            CsvExport csvExport = new CsvExport(",", false);
            foreach (MaterialStyleEntity entity in entities)
            {
                BaseMaterialStyleModel model = (BaseMaterialStyleModel)trans.TransEntityToModel(entity);
                csvExport.AddRow();
                csvExport["名称"] = entity.Name;
                csvExport["内容"] = entity.Content;
                csvExport["类型"] = model.MaterialTypeName;
                csvExport["设备"] = model.DeviceTypeName;
                csvExport["投放状态"] = model.PauseName;
                csvExport["状态"] = model.StatusName;
                csvExport["展示数"] = entity.RImpression;
                csvExport["点击数"] = entity.RClick;
                csvExport["消耗"] = entity.RCost;
            }
            File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
        }
    }
}
