namespace Melrorix.StartUp.Core
{
    using RENNOTIA.Bll;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
    using ModelService = RENNOTIA.Bll.ModelService;
    using Melrorix.Windows.MyClass.ExportLogic;

    /// <summary>
    /// Writes CSV reports of validation and upload failures, with plan and group names.
    /// </summary>
    public class GridExport
    {
        public static void ExportCheckFailed(DBKey dbkey, string savepath, string cpcType, List<string> Planuuids)
        {
            // Memory is released before any query runs on this key.
            BUpdateDB.ReleaseMemory(dbkey);
            bool isTitle = true;
            CsvExport export = new CsvExport(",", false);
            List<MCheckFailedModel> CFModelList = new List<MCheckFailedModel>();
            CFModelList.AddRange(Caliburn.Micro.IoC.Get<IPlanBusiness>().GetFailedList(dbkey, Planuuids));
            CFModelList.AddRange(Caliburn.Micro.IoC.Get<IGroupBusiness>().GetFailedList(dbkey, Planuuids));
            // Plan and group material types are filtered by Planuuids; the style types below are
            // not, and take failures from the whole account.
            foreach (MelrorixEnum.MaterialType mt in Materials.GetPlanGroupMaterialTypes(BAccount.CurrentAdType))
            {
                SetCheckFailedModelList(dbkey, cpcType, Planuuids, CFModelList, mt);
            }

            foreach (MelrorixEnum.MaterialType mt in Materials.GetMaterialStyleTypes(BAccount.CurrentAdType))
            {
                SetCheckFailedModelList(dbkey, cpcType, CFModelList, mt);
            }

            IEnumerable<MCheckFailedModel> inputStyleFailures = Caliburn.Micro.IoC.Get<IInputStyleBusiness>().GetFailedList(dbkey, Planuuids);
            CFModelList.AddRange(inputStyleFailures);

            IEnumerable<MCheckFailedModel> inputStyleBindFailures = Caliburn.Micro.IoC.Get<IInputStyleBindBusiness>().GetFailedList(dbkey, Planuuids);
            CFModelList.AddRange(inputStyleBindFailures);

            // With no failures, no file is written at all, so a report from an earlier run is left
            // as it is.
            if ((CFModelList != null) && (CFModelList.Count == 0))
            {
                return;
            }
            else
            {
                for (int i = 0; i < CFModelList.Count; i++)
                {
                    export.AddRow();
                    export["物料类型"] = CFModelList[i].type;
                    export["推广计划"] = CFModelList[i].planname;
                    // A missing group name becomes a single space, but a missing name becomes an
                    // empty string.
                    export["推广组"] = (CFModelList[i].GroupName == null) ? " " : CFModelList[i].GroupName;
                    export["名称"] = (CFModelList[i].name == null) ? "" : CFModelList[i].name;

                    // Failcode is cast to ErrorCode, so each stored code has to exist in that enum
                    // to get a message.
                    export["描述"] = ModelService.ErrorCodeMessage.GetMessage((MelrorixEnum.ErrorCode)CFModelList[i].Failcode);
                }
                // isTitle is always true here, so the file is always overwritten with a header
                // row.
                if (isTitle)
                {
                    File.WriteAllText(savepath, export.Export(true), Encoding.Default);
                    isTitle = false;
                }
                else
                {
                    File.AppendAllText(savepath, export.Export(false), Encoding.Default);
                }
            }
        }

        private static void SetCheckFailedModelList(DBKey dbkey, string cpcType, List<MCheckFailedModel> list, MelrorixEnum.MaterialType mt)
        {
            Material material = Materials.GetMaterial(mt);
            // An empty cpcType exports every material type; otherwise only the type whose Chinese
            // name matches is exported.
            if ((string.IsNullOrEmpty(cpcType) == true) || (cpcType == material.TypeChName))
            {
                IEnumerable<MCheckFailedModel> failures = BusinessFactory.CreateMaterialStyleBaseBusiness(mt).GetFailedList(dbkey);
                list.AddRange(failures);
            }
        }

        private static void SetCheckFailedModelList(DBKey dbkey, string cpcType, List<string> Planuuids, List<MCheckFailedModel> list, MelrorixEnum.MaterialType mt)
        {
            Material material = Materials.GetMaterial(mt);
            if ((string.IsNullOrEmpty(cpcType) == true) || (cpcType == material.TypeChName))
            {
                IEnumerable<MCheckFailedModel> failures = BusinessFactory.CreateMaterialBusiness(mt).GetFailedList(dbkey, Planuuids);
                list.AddRange(failures);
            }
        }

        /// <summary>
        /// Unlike the check report, this one is written even when result is empty, giving a
        /// header-only file.
        /// </summary>
        public static void ExportUploadFailed(DBKey key, string exportFilePath, List<MUploadFailedResult> result)
        {
            BUpdateDB.ReleaseMemory(key);
            CsvExport export = new CsvExport(",", false);
            bool is_title = true;
            foreach (MUploadFailedResult uploadFailedResult in result)
            {
                export.AddRow();
                export["物料类型"] = uploadFailedResult.cpcType;

                // Failures on the user account belong to no plan or group, so only the reason is
                // filled in.
                if (uploadFailedResult.cpcType == "用户账户")
                {
                    export["推广计划"] = "";
                    export["推广组"] = "";
                    export["物料名称"] = "";
                    export["错误代码"] = "";
                    export["描述"] = uploadFailedResult.itemReason;
                }
                else if (uploadFailedResult.cpcType == "推广计划")
                {
                    export["推广计划"] = uploadFailedResult.itemName;
                    export["推广组"] = "";
                    export["物料名称"] = uploadFailedResult.itemName;
                    export["错误代码"] = uploadFailedResult.itemCode;
                    export["描述"] = uploadFailedResult.itemReason;
                }
                else
                {
                    // Other types look up their plan and group names by UUID; the result must have
                    // at least two entries.
                    string[] names = BOther.GetPlanNameAndGroupName(key, uploadFailedResult.cpcType, uploadFailedResult.itemUUID);
                    export["推广计划"] = names[0];
                    export["推广组"] = names[1];
                    export["物料名称"] = uploadFailedResult.itemName;
                    export["错误代码"] = uploadFailedResult.itemCode;
                    export["描述"] = uploadFailedResult.itemReason;
                }
                // A failed plan or group also reports how many materials beneath it failed with
                // it, e.g. count 3 adds a note naming 3 materials.
                if (uploadFailedResult.cpcType == "推广计划")
                {
                    int count = BOther.get2uploadcountByPlanuuids(key, uploadFailedResult.itemUUID);
                    if (count > 0)
                    {
                        export["补充"] = "由于该计划失败，导致计划下共计" + count + "个物料失败，请正确修改计划后再上传";
                    }
                }
                if (uploadFailedResult.cpcType == "推广组")
                {
                    int count = BOther.get2uploadcountBygroupuuids(key, uploadFailedResult.itemUUID);
                    if (count > 0)
                    {
                        export["补充"] = "由于该组失败，导致组下共计" + count + "物料失败，请正确修改组后再上传";
                    }
                }
            }
            // is_title is always true here, so the whole file is rewritten with a header row.
            if (is_title)
            {
                File.WriteAllText(exportFilePath, export.Export(is_title), Encoding.Default);
                is_title = false;
            }
            else
            {
                File.AppendAllText(exportFilePath, export.Export(is_title), Encoding.Default);
            }
        }
    }
}
