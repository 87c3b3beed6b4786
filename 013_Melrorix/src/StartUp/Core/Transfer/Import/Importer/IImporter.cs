/*
 * Contract for importing or modifying materials from Excel against a DBKey. Results come back
 * through a ref ImportResultDTO, a result DataTable and an OperateResult, and a running import can
 * be cancelled.
 */
using System.Data;
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Models;
using Melrorix.Windows.Trace;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
	public interface IImporter
	{
		ImportResultModel GetImportResultModel();

		void ImportMaterialFromExcel(DBKey key, ref ImportResultDTO imp);
		void ModifyMaterialFromExcel(DBKey key, ref ImportResultDTO imp);
		DataTable GetResultDataTable();
		string MaterialTypeName { get; set; }

		OperateResult OR { get; set; }

		void CancelImport();
	}
}
