/*
 * Copies an account budget and delivery regions from a single spreadsheet row onto an existing
 * account, then reports that row's outcome as a result table. The constructor sets the sheet names
 * and, for the "新增" and "修改" op types, maps Budget to column 0 and Regions to column 1. IsImport
 * reads that map both when rows are parsed and when values are copied onto the account.
 * ImportMaterialFromExcel fills the shared DTO list, validates it, writes the account and marks
 * ImportResult on the DTO. GetResultDataTable must come afterwards, because it reads those marks
 * and then empties the shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models;
using RENNOTIA.Common;
using static RENNOTIA.Model.MAccount;
using Caliburn.Micro;
using Melrorix.Framework;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
    /// <summary>
    /// 账户素材导入
    /// </summary>
    public class AccountImporter : BaseImporter, IImporter
    {
        private ILogService _log;

        /// <summary>
        /// InitPropertyColumnMaps reads ImportMaterialModel.OpType, so it must run after
        /// ImportMaterialModel is assigned.
        /// </summary>
        public AccountImporter(ImportMaterialModel importMaterialModel)
        {
            MaterialTypeName = "账户";
            AddSheetName = "添加账户设置";

            ImportMaterialModel = importMaterialModel;
            _log = IoC.Get<ILogService>();

            InitPropertyColumnMaps();
        }

        /// <summary>
        /// 导入账户
        /// </summary>
        public void ImportMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {

            // For the "其他" op type the DTO list already in the shared container is used as is;
            // every other op type re-parses the sheet and replaces that list.
            if (ImportMaterialModel.OpType != "其他")
            {
                ImportMaterialModel.MaterialDTOContainer.ModelImpAccountDTOs = GetAccountImportDTO();
            }

            List<ModelImpAccountDTO> listAccountImp = ImportMaterialModel.MaterialDTOContainer.ModelImpAccountDTOs;

            MAccount accountImportParam = ImportMaterialModel.Account;
            // The account is loaded once, and the single accepted row is written onto this same
            // instance.
            Account account = IoC.Get<IAccountBusiness>().GetAccountByAccountId(key, accountImportParam.AccountID);

            bool opResult = true;
            // A missing or empty list appends a reason and returns before any callback, leaving
            // OpResult as the caller set it.
            if (listAccountImp == null || listAccountImp.Count <1)
            {
                imp.FailedReason += "没有账户信息";
                return;
            }

            // Only one row is allowed. Two or more rows reject the whole import before any row is
            // validated, so Totality below is always 1.
            if (listAccountImp.Count > 1)
            {
                imp.OpResult = "导入失败";
                imp.FailedReason += "只允许填入一行";
                return;
            }

            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult()
            {
                Totality = listAccountImp.Count
            };

            foreach (ModelImpAccountDTO accImp in listAccountImp)
            {
                if (IsCancel) return;

                List<string> ErrorMessageList = new List<string>();

                // The IsSmallAccount flag is put on the DTO before InsertValidate runs.
                accImp.IsSmallAccount = BAccount.IsSmallAccountOrFullAccount(account.AccountID, "region_city");

                // The joined errors go both to the overall result and to the DTO, so the result
                // table shows them on the row.
                if (!accImp.InsertValidate(ref ErrorMessageList))
                {

                    opResult = false;
                    imp.FailedReason += string.Join(";", ErrorMessageList.ToArray());
                    accImp.ImportResult = false;
                    accImp.FailedReason = string.Join(";", ErrorMessageList.ToArray());

                    ImportCallback(0, 1, false);
                    continue;
                }

                SetAccountValue(account, accImp);
                account.Tag = OnlineType.UPDATE;//一直标记为更新

                // The same account object is written once per MelrorixAdTypes value, each time
                // with a key that copies Type and Key and changes only AdType; an enum with three
                // values would mean three Update calls.
                foreach (int adType in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    DBKey accDbKey = new DBKey()
                    {
                        Type = key.Type,
                        Key = key.Key,
                        AdType = (MelrorixAdTypes)adType
                    };
                    IoC.Get<IAccountBusiness>().Update<Account>(accDbKey, account);
                }

                accImp.ImportResult = true;
                ImportCallback(1, 0, false);
            }

            ImportCallback(0, 0, true);
            // opResult turns false only when validation fails, so a row that was written gives
            // "导入成功".
            imp.OpResult = opResult ? "导入成功" : "导入失败";
        }

        /// <summary>
        /// 设置账户导入属性值根据Excel中导入项决定
        /// </summary>
        private void SetAccountValue(Account account, ModelImpAccountDTO accDTO)
        {
            if (IsImport("Budget"))
                account.Budget = string.IsNullOrEmpty(accDTO.Budget) ? 0 : Convert.ToDouble(accDTO.Budget);

            if (IsImport("Regions"))
                account.RegionsArray = accDTO.RegionID.ToArray();
        }

        public void ModifyMaterialFromExcel(DBKey key ,ref ImportResultDTO imp)
        {
        }

        public DataTable GetResultDataTable()
        {
            // The "修改" op type produces no result table. Otherwise Clear empties the container's
            // own list while only the local reference is nulled, so a second call returns an empty
            // table and zero counts.
            if (ImportMaterialModel.OpType == "修改") return null;

            List<ModelImpAccountDTO> liAccount = ImportMaterialModel.MaterialDTOContainer.ModelImpAccountDTOs;
            if (liAccount != null)
            {
                if (IsCancel) return null;

                DataTable dataTable = ConvertDTOToDataTable(liAccount);

                OR.AccountTotal = liAccount.Count;
                // A row counts as a success only when ImportResult is true. For example, one row
                // that failed validation gives total 1, success 0 and fail 1.
                OR.AccountSuccess = liAccount.Count(r => r.ImportResult);
                OR.AccountFail = liAccount.Count(r => r.ImportResult == false);

                liAccount.Clear();
                liAccount = null;

                BUpdateDB.ReleaseMemory(ImportMaterialModel.DbKey);
                return dataTable;
            }
            return null;
        }

        private DataTable ConvertDTOToDataTable(List<ModelImpAccountDTO> liAccount)
        {
            if (liAccount == null) return null;
            DataTable dataTable = new DataTable("账户");
            dataTable.Columns.Add("账户预算（选填）", typeof(System.String));
            dataTable.Columns.Add("账户投放地区（选填）", typeof(System.String));
            dataTable.Columns.Add("导入结果", typeof(System.String));
            dataTable.Columns.Add("失败原因", typeof(System.String));

            foreach (ModelImpAccountDTO r in liAccount)
            {
                DataRow row = dataTable.NewRow();
                // A null budget is written as an empty cell, and the failure reason is left blank
                // for successful rows.
                row["账户预算（选填）"] = r.Budget == null ? "" : r.Budget;
                row["账户投放地区（选填）"] = r.Regions;

                row["导入结果"] = r.ImportResult ? "导入成功" : "导入失败";
                row["失败原因"] = r.ImportResult ? "" : r.FailedReason;

                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        /// <summary>
        /// 将datatable数据解析成素材导入的数据结构
        /// </summary>
        /// <returns></returns>
        private List<ModelImpAccountDTO> GetAccountImportDTO()
        {
            // Column 0 holds the budget and column 1 the regions, and each is read only when
            // mapped. Values go from full-width to half-width, then from traditional to
            // simplified, then through ReplaceChar. When BAccount.IsSmallAccountOrFullAccount
            // returns true, the region text is also passed through PreProcessSmallAccountRegions.
            DataTable table = GetDataTable();

            List<ModelImpAccountDTO> listAccount = new List<ModelImpAccountDTO>();
            foreach (DataRow row in table.Rows)
            {
                ModelImpAccountDTO accountImp = new ModelImpAccountDTO();
                if (IsImport("Budget"))
                {
                    accountImp.Budget = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(GetCellValue(row, 0))));
                }
                if (IsImport("Regions"))
                {
                    string regions = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(GetCellValue(row, 1))));
                    if (BAccount.IsSmallAccountOrFullAccount(ImportMaterialModel.Account.AccountID, "region_city"))
                        regions = BAccount.PreProcessSmallAccountRegions(regions);
                    accountImp.Regions = regions;
                }

                listAccount.Add(accountImp);
            }

            return listAccount;
        }

        /// <summary>
        /// 初始化属性名称映射，仅在产品新设计的新增和修改中用到
        /// </summary>
        private void InitPropertyColumnMaps()
        {
            // Other op types leave the column map as the base class holds it.
            if (ImportMaterialModel.OpType == "新增" || ImportMaterialModel.OpType == "修改")
            {
                ClearPropertyColumnMap();
                AddPropertyColumnMap("Budget", 0);
                AddPropertyColumnMap("Regions", 1);
            }
        }
    }
}
