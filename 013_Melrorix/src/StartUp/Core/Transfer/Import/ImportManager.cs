/*
 * Builds the importers for one import job from a shared ImportMaterialModel, keeps those whose
 * material type has column selections, and runs them in list order against the model's DBKey,
 * gathering each importer's result table into one DataSet that ExportResultToExcelFile writes out.
 * GetImportResultModels prepares per-importer counts before a run; ImportMelrorixAdMaterials adds
 * or modifies, while ImportOtherAdMaterials always adds. During a run all importers share the
 * given callback, one OperateResult and the same ImportResultDTO, and CancelImport flags the
 * manager and every importer.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Transfer.Import.Importer;
using Melrorix.Windows.Trace;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace Melrorix.StartUp.Core.Transfer.Import
{
    /// <summary>
    /// 导入对外接口
    /// </summary>
    public class ImportManager
    {
        public ImportManager(ImportMaterialModel importMaterialModel, AsyncCallback importCallback)
        {
            _log = IoC.Get<ILogService>();
            this._importMaterialModel = importMaterialModel;

            // These four importers are always created, and the list order is the order in which
            // both import methods run them.
            importers = new List<IImporter>()
            {
                new PlanImporter(this._importMaterialModel){Import_Callback=importCallback},
                new GroupImporter(this._importMaterialModel){Import_Callback=importCallback},
                new IdeaImporter(this._importMaterialModel){Import_Callback=importCallback},
                new KeywordImporter(this._importMaterialModel){Import_Callback=importCallback}
            };

            // Both extra-idea importers are added for every OpType except 其他, and the account
            // importer only for 新增, placed last.
            if (_importMaterialModel.OpType != "其他")
            {
                importers.Add(new ExtraideaPcImporter(this._importMaterialModel) { Import_Callback = importCallback });
                importers.Add(new ExtraideaMobileImporter(this._importMaterialModel) { Import_Callback = importCallback });

                if (_importMaterialModel.OpType == "新增")
                {
                    importers.Add(new AccountImporter(this._importMaterialModel) { Import_Callback = importCallback });
                }
            }

            // 只添加导入的物料
            for (int i = importers.Count - 1; i >= 0; i--)
            {
                // Walking backwards lets RemoveAt run without shifting indexes still to be
                // visited; an importer stays only if some column selection names its
                // MaterialTypeName.
                var importer = importers[i];
                if (!_importMaterialModel.ImportColumnSelectModels.Any(m => m.MaterialTypeName == importer.MaterialTypeName))
                {
                    importers.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 准备导入
        /// </summary>
        /// <returns></returns>
        public List<ImportResultModel> GetImportResultModels()
        {
            List<ImportResultModel> resultModels = new List<ImportResultModel>();

            foreach (var importer in importers)
            {
                resultModels.Add(importer.GetImportResultModel());
            }
            return resultModels;
        }


        private ILogService _log;
        private ImportMaterialModel _importMaterialModel;
        private List<IImporter> importers;
        /// <summary>
        /// Replaced by a new DataSet at the start of each run and filled with one result table per
        /// finished importer.
        /// </summary>
        private DataSet resultDataSet = new DataSet();

        /// <summary>
        /// Set by CancelImport and never cleared here, so once cancelled this manager stops
        /// ImportMelrorixAdMaterials after its first importer.
        /// </summary>
        private bool _isCancel = false;

        /// <summary>
        /// 导入物料，修改或成长
        /// </summary>
        public OperateResult ImportMelrorixAdMaterials(ref ImportResultDTO result, ref List<string> liResult)
        {
            OperateResult rel = new OperateResult();
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            try
            {
                DBKey dbKey = _importMaterialModel.DbKey;

                resultDataSet = new DataSet();
                foreach (var importer in importers)
                {
                    watch.Reset();
                    watch.Start();
                    // Every importer writes into the same OperateResult, which the method returns.
                    importer.OR = rel;
                    
                    // 新增 takes the add path; every other OpType takes the modify path.
                    if (_importMaterialModel.OpType == "新增")
                        importer.ImportMaterialFromExcel(dbKey, ref result); //导入数据
                    else
                        importer.ModifyMaterialFromExcel(dbKey, ref result);//修改数据;

                    // Cancellation is checked only after the current importer returns; that
                    // importer's result table is not added and the method returns at once.
                    if (_isCancel)
                    {
                        BUpdateDB.ReleaseMemory(dbKey);
                        return rel;
                    }

                    DataTable dt = importer.GetResultDataTable();

                    resultDataSet.Tables.Add(dt);

                    // result is shared by ref across importers, so each distinct OpResult string
                    // is recorded once in liResult.
                    if (!liResult.Contains(result.OpResult))
                        liResult.Add(result.OpResult);

                    _log.Info(string.Format("导入{0}{1}：{2}毫秒", _importMaterialModel.OpType, importer.MaterialTypeName, watch.ElapsedMilliseconds));
                }

                // Cancel and exception release it in their own branches.
                BUpdateDB.ReleaseMemory(dbKey);
            }
            catch (Exception exp)
            {
                // Logs the error, releases the DBKey memory and creates a MessageDialog with the
                // message; the partly filled OperateResult is still returned.
                IoC.Get<ILogService>().Error("导入文件异常信息:", exp);
                BUpdateDB.ReleaseMemory(_importMaterialModel.DbKey);
                new MessageDialog("导入文件错误", exp.Message, MessageDialog.DialogType.WARNING);
            }
            return rel;
        }

        /// <summary>
        /// 导入其它平台物料
        /// </summary>
        public OperateResult ImportOtherAdMaterials(ref ImportResultDTO result, ref List<string> liResult)
        {
            OperateResult rel = new OperateResult();
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();

            try
            {
                // Every plan DTO gets MobilePriceRate 1.3 before any importer runs.
                foreach (var plan in _importMaterialModel.MaterialDTOContainer.ModelImpPlanDTOs)
                {
                    plan.MobilePriceRate = 1.3;
                }

                DBKey dbKey = _importMaterialModel.DbKey;
                // Memory for dbKey is released both before the importers run and after they
                // finish.
                BUpdateDB.ReleaseMemory(dbKey);
                resultDataSet = new DataSet();

                foreach (var importer in importers)
                {
                    watch.Reset();
                    watch.Start();
                    importer.OR = rel;
                    //导入数据
                    importer.ImportMaterialFromExcel(dbKey, ref result);

                    DataTable dt = importer.GetResultDataTable();

                    resultDataSet.Tables.Add(dt);

                    if (!liResult.Contains(result.OpResult))
                        liResult.Add(result.OpResult);

                    _log.Info(string.Format("导入{0}{1}：{2}毫秒", _importMaterialModel.OpType, importer.MaterialTypeName, watch.ElapsedMilliseconds));
                }

                watch.Reset();
                watch.Start();
                BUpdateDB.ReleaseMemory(dbKey);
                _log.Info(string.Format("生成导入结果Excel：{0}毫秒", watch.ElapsedMilliseconds));
            }
            catch (Exception exp)
            {
                IoC.Get<ILogService>().Error("导入其它平台文件异常信息:", exp);
                // Unlike the add/modify path, the exception is rethrown to the caller after
                // logging.
                throw;
            }
            return rel;
        }

        /// <summary>
        /// 取消导入
        /// </summary>
        public void CancelImport()
        {
            // The manager flag is set first, then each importer is told to cancel.
            this._isCancel = true;
            if (importers != null)
            {
                foreach (var importer in importers)
                {
                    importer.CancelImport();
                }
            }
        }

        /// <summary>
        ///  生成结果文件
        /// </summary>
        public void ExportResultToExcelFile()
        {
            try
            {
                // A path already stored in the model is reused, so repeated exports write to the
                // same file.
                if (string.IsNullOrEmpty(_importMaterialModel.ResultFilePath))
                {
                    string filePath = Application.StartupPath + "\\ImportRecordTemp\\"; //设置生成的导入结果文件路径
                    if (!System.IO.Directory.Exists(filePath))
                    {
                        System.IO.Directory.CreateDirectory(filePath);
                    }

                    DateTime opDatetime = Convert.ToDateTime(_importMaterialModel.OpDateTime);
                    // Yields StartupPath\ImportRecordTemp\<AccountID>_<yyyyMMddHHmmss>.xlsx, with
                    // OpDateTime required to be parseable by Convert.ToDateTime, and stores it
                    // back into the model.
                    string resultFilePath = string.Format("{0}{1}_{2:yyyyMMddHHmmss}.xlsx", filePath, _importMaterialModel.Account.AccountID, opDatetime); //导入结果文件名为％账户ID_yyyyMMddHHmmss.xlsx
                    _importMaterialModel.ResultFilePath = resultFilePath;
                }

                MyExcel excel = new MyExcel();
                // Writes whatever resultDataSet holds, which after a cancelled run covers only the
                // importers that finished.
                excel.ExportExcelFile(resultDataSet, _importMaterialModel.ResultFilePath);
            }
            catch (Exception exp)
            {
                // Errors are logged and swallowed, so the caller gets no sign of a failed export.
                IoC.Get<ILogService>().Error("生成结果文件发生异常:", exp);
            }
        }
    }
}
