/*
 * Base for the per-material importers: it finds the sheet for the current operation in the shared
 * ImportMaterialModel, maps property names to column indexes together with each column's import
 * choice, reads cells through that map, reports progress through a callback batched every 500
 * rows, and tallies per-group count changes. ImportMaterialModel, MaterialTypeName and the sheet
 * name for the operation must be set before GetDataTable or GetImportResultModel runs. A property
 * must pass through AddPropertyColumnMap before IsImport is asked about it by name.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using Melrorix.StartUp.Core.Models;
using Melrorix.Windows.Trace;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Import
{
    public abstract class BaseImporter
    {
        protected BaseImporter() { }

        // 账户默认模型
        public ImportMaterialModel ImportMaterialModel;
        // 从Excel中读取的成长物料数据表名称
        public string AddSheetName;
        // 从Excel中读取的修改物料数据表名称
        public string UpdateSheetName;
        // 物料类型名称
        public string MaterialTypeName { get; set; }
        // 操作结果跟踪对象
        public OperateResult OR { get; set; }

        // 取消导入
        public bool IsCancel = false;

        /// <summary>
        /// 已导入的物料数量，用于通知主界面实时更新进度条
        /// </summary>
        public ImportAsyncCallbackEvnetResult CallbackEvnetResult;
        // 回调方法
        public AsyncCallback Import_Callback;
        /// <summary>
        /// Rows reported since the last callback fired; reset to 0 each time it fires, unlike the
        /// running totals kept in CallbackEvnetResult.
        /// </summary>
        private int _importCount = 0;

        /// <summary>
        /// 返回该导入器的导入结果类型
        /// </summary>
        public virtual ImportResultModel GetImportResultModel()
        {
            DataTable dt = GetDataTable();
            ImportResultModel model = new ImportResultModel(MaterialTypeName);
            model.TotalCount = dt.Rows.Count;
            model.SuccessCount = 0;
            model.FailCount = 0;

            // Clears any earlier cancel request so a new run starts uncancelled; a CancelImport
            // call made before this point has no lasting effect.
            IsCancel = false;

            return model;
        }

        /// <summary>
        /// 取消导入
        /// </summary>
        public void CancelImport()
        {
            IsCancel = true;
        }

        /// <summary>
        /// 获得数据表
        /// </summary>
        /// <returns>表格</returns>
        protected DataTable GetDataTable()
        {
            // Only the sheet name needed by the current OpType is checked; the other one may stay
            // null.
            if (ImportMaterialModel.OpType == "新增" && AddSheetName == null)
            {
                throw new Exception("AddSheetName不能为空");
            }
            if (ImportMaterialModel.OpType == "修改" && UpdateSheetName == null)
            {
                throw new Exception("UpadateSheetName不能为空");
            }

            // The first table whose TableName equals the sheet name for the OpType is returned;
            // with any OpType other than 新增 or 修改 neither test matches and the loop falls through
            // to null.
            foreach (var v in ImportMaterialModel.DataSet.Tables)
            {
                DataTable dt = v as DataTable;
                if (ImportMaterialModel.OpType == "新增" && (dt as DataTable).TableName == AddSheetName)
                {
                    return dt;
                }
                if (ImportMaterialModel.OpType == "修改" && (dt as DataTable).TableName == UpdateSheetName)
                {
                    return dt;
                }
            }

            return null;
        }

        /// <summary>
        /// 导入回调
        /// </summary>
        /// <param name="successCount">成功导入该物料的数量</param>
        /// <param name="failCount">导入错误或未导入该物料的数量</param>
        /// <param name="isForce">是否强制回调</param>
        protected void ImportCallback(int successCount, int failCount, bool isForce = false)
        {
            // Tag is filled once, on the first callback, with this importer's material type name.
            if (CallbackEvnetResult.Tag == null)
            {
                CallbackEvnetResult.Tag = MaterialTypeName;
            }

            CallbackEvnetResult.SuccessCount += successCount;
            CallbackEvnetResult.FailCount += failCount;

            _importCount += successCount;
            _importCount += failCount;

            // 每500条数据回调一次
            if (isForce || (!isForce && _importCount >= 500))
            {
                // Example: calls with (300, 0) and then (150, 60) bring _importCount to 300 and
                // then 510, so the second call fires and resets it; a last call with isForce true
                // flushes any remainder under 500.
                _importCount = 0;
                Import_Callback.Invoke(new MyAsyncResult(CallbackEvnetResult));
            }
        }
        #region 属性

        /// <summary>
        /// 属性名与Excel Column序号的映射
        /// </summary>
        private Dictionary<string, int> _propertyColumnDic = new Dictionary<string, int>();

        /// <summary>
        /// Excel Column序号与是否导入的映射
        /// </summary>
        private Dictionary<int, bool> _columnIsImportDic = new Dictionary<int, bool>();

        /// <summary>
        /// 每个组下加星词个数的变更
        /// </summary>
        public Dictionary<string, int> GroupTagCountDic = new Dictionary<string, int>();
        /// <summary>
        /// 每个组下离线关键词的个数的变更
        /// </summary>
        public Dictionary<string, int> GroupLocalStateCountDic = new Dictionary<string, int>();
        #endregion
        #region 方法

        /// <summary>
        /// Empties both maps so a new column layout can be registered; IsImport(int) then treats
        /// every column as imported.
        /// </summary>
        protected void ClearPropertyColumnMap()
        {
            _propertyColumnDic.Clear();
            _columnIsImportDic.Clear();
        }

        /// <summary>
        /// A property is registered once and a repeated name is ignored, so the first index given
        /// wins; each column index may belong to one property only, since a second Add of the same
        /// index to _columnIsImportDic throws.
        /// </summary>
        protected void AddPropertyColumnMap(string propertyName, int columnIndex)
        {
            if (!_propertyColumnDic.ContainsKey(propertyName))
            {
                _propertyColumnDic.Add(propertyName, columnIndex);
                // With no selection list, or no entry matching both this MaterialTypeName and this
                // column index, the column defaults to imported; otherwise the entry's IsImport
                // flag decides.
                if (ImportMaterialModel.ImportColumnSelectModels == null)
                {
                    _columnIsImportDic.Add(columnIndex, true);
                    return;
                }

                ImportColumnSelectModel columnSelectModel = ImportMaterialModel.ImportColumnSelectModels.FirstOrDefault(m => m.MaterialTypeName == MaterialTypeName && m.ColumIndex == columnIndex);
                if (columnSelectModel == null)
                {
                    _columnIsImportDic.Add(columnIndex, true);
                    return;
                }

                _columnIsImportDic.Add(columnIndex, columnSelectModel.IsImport);
            }
        }

        protected bool IsImport(string propertyName)
        {
            // The dictionary indexer throws for a property name that was never registered.
            int columnIndex = _propertyColumnDic[propertyName];

            return _columnIsImportDic.ContainsKey(columnIndex) ? _columnIsImportDic[columnIndex] : true;
        }

        protected bool IsImport(int columnIndex)
        {
            return _columnIsImportDic.ContainsKey(columnIndex) ? _columnIsImportDic[columnIndex] : true;
        }

        protected string GetCellValue(DataRow dr, int columnIndex)
        {
            // A deselected column reads as an empty string, just like a blank cell, so callers
            // cannot tell the two apart.
            if (!IsImport(columnIndex))
            {
                return "";
            }

            return dr[columnIndex].ToString();
        }

        /// <summary>
        /// Keeps a per-group net change in the number of items whose OnlineType is not 本地: leaving
        /// 本地 adds 1, returning to 本地 subtracts 1, and any other transition changes nothing.
        /// Example: three items in a group leave 本地 and one returns, giving +2.
        /// </summary>
        protected void UpdateGroupTag(string groupUUID, MelrorixEnum.OnlineType oldTag, MelrorixEnum.OnlineType newTag)
        {
            if (oldTag == MelrorixEnum.OnlineType.本地 && newTag != MelrorixEnum.OnlineType.本地)
            {
                if (!GroupTagCountDic.ContainsKey(groupUUID))
                {
                    GroupTagCountDic.Add(groupUUID, 1);
                }
                else
                {
                    GroupTagCountDic[groupUUID]++;
                }
            }
            else if (oldTag != MelrorixEnum.OnlineType.本地 && newTag == MelrorixEnum.OnlineType.本地)
            {
                if (!GroupTagCountDic.ContainsKey(groupUUID))
                {
                    GroupTagCountDic.Add(groupUUID, -1);
                }
                else
                {
                    GroupTagCountDic[groupUUID]--;
                }
            }
        }

        /// <summary>
        /// Same bookkeeping for ErrorCode: leaving 正常 adds 1 to the group, returning to 正常
        /// subtracts 1, and a group first seen on a decrement starts at -1.
        /// </summary>
        protected void UpdateGroupLocalState(string groupUUID, MelrorixEnum.ErrorCode oldTag, MelrorixEnum.ErrorCode newTag)
        {
            if (oldTag == MelrorixEnum.ErrorCode.正常 && newTag != MelrorixEnum.ErrorCode.正常)
            {
                if (!GroupLocalStateCountDic.ContainsKey(groupUUID))
                {
                    GroupLocalStateCountDic.Add(groupUUID, 1);
                }
                else
                {
                    GroupLocalStateCountDic[groupUUID]++;
                }
            }
            else if (oldTag != MelrorixEnum.ErrorCode.正常 && newTag == MelrorixEnum.ErrorCode.正常)
            {
                if (!GroupLocalStateCountDic.ContainsKey(groupUUID))
                {
                    GroupLocalStateCountDic.Add(groupUUID, -1);
                }
                else
                {
                    GroupLocalStateCountDic[groupUUID]--;
                }
            }
        }
        #endregion
    }
}
