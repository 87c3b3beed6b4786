/*
 * Reads Excel workbooks into DataSets and writes a DataTable into an .xlsx sheet, using NPOI.
 * GetExcelData first checks an .xlsx data file against a template through CompareStruct, which
 * compares the per-sheet header sets that GetSheetColumns builds. It then turns each sheet into a
 * table of string columns named by the sheet's first row. GetExcelDataNoHeader reads .xls or .xlsx
 * files with numbered columns and keeps the first row as data, and ImportExcelNoHeader flattens
 * that result's first sheet into delimited strings. ExportExcelFile calls the header writer before
 * the row writer, and each of them loads the file, changes one sheet and saves the whole workbook
 * back.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using RENNOTIA.Log;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Common
{
    public class MyExcel
    {
		private const Int32 _oneWriteCount = 20000;       
		/// <summary>
		/// Excel格式错误异常
		/// </summary>
		public class TemplateFormatException : Exception
		{
            
		}
        /// <summary>
        /// Maps each sheet name to the texts of the non-null cells in that sheet's first stored
        /// row. Blank header cells are skipped, so headers A, blank, C give [A, C], and a sheet
        /// with no rows maps to an empty list.
        /// </summary>
        private Dictionary<string, List<string>> GetSheetColumns(XSSFWorkbook xssfworkbook)
        {            
            Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();
            for (int sheetIndex = 0; sheetIndex < xssfworkbook.NumberOfSheets; sheetIndex++)
            {
                DataTable dt = new DataTable();
                ISheet sheet = xssfworkbook.GetSheetAt(sheetIndex);                
                dict[sheet.SheetName] = new List<string>();
                IEnumerator rows = sheet.GetRowEnumerator();
                if (rows.MoveNext())
                {
                    XSSFRow headerRow = (XSSFRow)rows.Current;
                    for (int j = 0; j < headerRow.LastCellNum; j++)
                    {
                        ICell cell = headerRow.GetCell(j);
                        if (cell != null)
                        {                            
                            dict[sheet.SheetName].Add(cell.ToString());                            
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// True when both workbooks have the same number of sheets, every sheet of A exists in B,
        /// and each sheet of A has as many headers as B's sheet of the same name, all found there.
        /// Column order is not checked: A [x,y] against B [y,x] passes, against B [y,x,z] it fails.
        /// Intersect drops duplicates, so a repeated header in A always fails.
        /// </summary>
        public bool CompareStruct(XSSFWorkbook fileNameA, XSSFWorkbook fileNameB)
        {
            Dictionary<string, List<string>> DictA = GetSheetColumns(fileNameA);
            Dictionary<string, List<string>> DictB = GetSheetColumns(fileNameB);
            if (DictA.Count != DictB.Count)
            {
                return false;
            }
            if (DictA.Keys.Intersect(DictB.Keys).Count() != DictA.Keys.Count)
            {
                return false;
            }
            foreach (string key in DictA.Keys)
            {
                // DictB[key] cannot miss here, because the check above proved that every key of
                // DictA is also in DictB.
                if (DictA[key].Count != DictB[key].Count || DictA[key].Intersect(DictB[key]).Count() != DictA[key].Count)
                {
                    return false;
                }
            }
            return true;
        }
		
		/// <summary>
		/// Both files are opened as .xlsx. A data file whose sheets or header sets differ from the
		/// template's raises TemplateFormatException, and every failure other than a zip error
		/// propagates unchanged.
		/// </summary>
		public DataSet GetExcelData(string dataFileName, string templateFileName)
        {
			try
			{
				DataSet ds = new DataSet();
				Int32 columns = 0;

				using (FileStream fsExcel = new FileStream(dataFileName, FileMode.Open, FileAccess.Read))
				using (FileStream fsTemplate = new FileStream(templateFileName, FileMode.Open, FileAccess.Read))
				{
					XSSFWorkbook xssfworkbook = new XSSFWorkbook(fsExcel);
                    XSSFWorkbook xssfworkbookTemplate = new XSSFWorkbook(fsTemplate);
                    if (!CompareStruct(xssfworkbook, xssfworkbookTemplate))
                    {
                        throw new TemplateFormatException();
                    }
					
					#region 导入外部基础信息列的值
                    for (int sheetIndex = 0; sheetIndex < xssfworkbook.NumberOfSheets; sheetIndex++)
                    {
                        DataTable dt = new DataTable();
                        ISheet sheet = xssfworkbook.GetSheetAt(sheetIndex);
                        dt.TableName = sheet.SheetName;

                        IEnumerator rows = sheet.GetRowEnumerator();
                        // The first row the enumerator yields becomes the column names; only
                        // stored rows are enumerated, so this need not be sheet row 0.
                        if (rows.MoveNext())
                        {
                            XSSFRow headerRow = (XSSFRow)rows.Current;
                            DataRow dr = dt.NewRow();
                            // LastCellNum is one past the last cell index, so a header with cells
                            // A to D gives 4. The data loop below reads exactly that many cells
                            // from each later row and ignores anything further right.
                            columns = headerRow.LastCellNum;

                            for (int j = 0; j < headerRow.LastCellNum; j++)
                            {
                                ICell cell = headerRow.GetCell(j);
                                if (cell != null)
                                {
                                    // Columns added by name default to string type. An exact
                                    // repeat of a header text within one sheet would make Add
                                    // throw, but CompareStruct has already rejected such sheets.
                                    dt.Columns.Add(cell.ToString());
                                }
                                else
                                {
                                    // A blank header cell still gets a column so that positions
                                    // stay aligned with the data; DataTable gives it a default
                                    // name such as Column1.
                                    dt.Columns.Add();
                                }
                            }
                        }

                        while (rows.MoveNext())
                        {
                            XSSFRow row = (XSSFRow)rows.Current;
                            DataRow dr = dt.NewRow();

                            for (int i = 0; i < (Int32)columns; i++)
                            {
                                ICell cell = row.GetCell(i);

                                if (cell == null)
                                {
                                    dr[i] = null;
                                }
                                else
                                {
                                    // Each value is stored as the cell's ToString text, whatever
                                    // the cell type.
                                    dr[i] = cell.ToString();
                                }
                            }
                            dt.Rows.Add(dr);
                        }

                        DataTable newTable = new DataTable();
                        // The table added to the DataSet is newTable as filled by
                        // MyTools.DataTableRemoveEmpty from dt, not dt itself.
                        MyTools.DataTableRemoveEmpty(dt, ref newTable);

                        ds.Tables.Add(newTable);
                        #endregion
                    }
					return ds;
				}
			}
			catch (ICSharpCode.SharpZipLib.Zip.ZipException ex)
			{
				// An .xlsx file is a zip package, so a file that is not one fails while being
				// unzipped. This is logged and rethrown as a plain Exception with a user-facing
				// message, and the ZipException type is lost.
				MyLog.DalSqlite.Print.Error("从其他平台导入物料时，解压失败" + ex);
				throw new Exception("文件格式非法或不是有效的Excel文件！");
			}
        }

        /// <summary>
        /// Reads every sheet into columns named "0", "1", ..., keeping the first row as an ordinary
        /// data row. MyExcelVersion.Excel03 selects the .xls reader and any other value selects the
        /// .xlsx reader.
        /// </summary>
        public DataSet GetExcelDataNoHeader(string fileName, MyExcelVersion version)
        {
            try
            {
                DataSet data = new DataSet();                
                Int32 columns = 0;
                if (version ==MyExcelVersion.Excel03)
                {
                    HSSFWorkbook hssfworkbook;
                    // The stream closes as soon as the workbook is built; the sheet loop below
                    // works only on the loaded workbook.
                    using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        hssfworkbook = new HSSFWorkbook(file);
                    }

                    for (int sheetIndex = 0; sheetIndex < hssfworkbook.NumberOfSheets; sheetIndex++)
                    {
                        DataTable dt = new DataTable();
                        ISheet sheet = hssfworkbook.GetSheetAt(sheetIndex);
                        dt.TableName = sheet.SheetName;

                        IEnumerator rows = sheet.GetRowEnumerator();
                        if (rows.MoveNext())
                        {
                            HSSFRow headerRow = (HSSFRow)rows.Current;
                            DataRow dr = dt.NewRow();
                            // The first stored row fixes the width for the whole sheet. Cells A
                            // and C present give LastCellNum 3, so there are columns 0 to 2 with
                            // column 1 null, and cells past column 2 in later rows are dropped.
                            columns = headerRow.LastCellNum;

                            for (int j = 0; j < columns; j++)
                            {
                                dt.Columns.Add(j.ToString());
                            }

                            for (int j = 0; j < columns; j++)
                            {
                                ICell cell = headerRow.GetCell(j);
                                if (cell == null)
                                {
                                    dr[j] = null;
                                }
                                else
                                {
                                    dr[j] = cell.ToString();
                                }
                            }
                            dt.Rows.Add(dr);
                        }

                        while (rows.MoveNext())
                        {
                            HSSFRow row = (HSSFRow)rows.Current;
                            DataRow dr = dt.NewRow();

                            for (int i = 0; i < (Int32)columns; i++)
                            {                                
                                ICell cell = row.GetCell(i);

                                if (cell == null)
                                {
                                    dr[i] = null;
                                }
                                else
                                {
                                    dr[i] = cell.ToString();
                                }
                            }
                            dt.Rows.Add(dr);
                        }

                        DataTable newTable = new DataTable();
                        MyTools.DataTableRemoveEmpty(dt, ref newTable);

                        data.Tables.Add(newTable);
                    }
                }
                else
                {
                    XSSFWorkbook xssfworkbook;
                    using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        xssfworkbook = new XSSFWorkbook(file);
                    }

                    for (int sheetIndex = 0; sheetIndex < xssfworkbook.NumberOfSheets; sheetIndex++)
                    {
                        DataTable dt = new DataTable();
                        ISheet sheet = xssfworkbook.GetSheetAt(sheetIndex);
                        dt.TableName = sheet.SheetName;

                        IEnumerator rows = sheet.GetRowEnumerator();
                        if (rows.MoveNext())
                        {
                            XSSFRow headerRow = (XSSFRow)rows.Current;
                            DataRow dr = dt.NewRow();
                            columns = headerRow.LastCellNum;

                            for (int j = 0; j < headerRow.LastCellNum; j++)
                            {
                                dt.Columns.Add(j.ToString());
                            }

                            for (int j = 0; j < columns; j++)
                            {
                                ICell cell = headerRow.GetCell(j);
                                if (cell == null)
                                {
                                    dr[j] = null;
                                }
                                else
                                {
                                    dr[j] = cell.ToString();
                                }
                            }
                            dt.Rows.Add(dr);
                        }

                        while (rows.MoveNext())
                        {
                            XSSFRow row = (XSSFRow)rows.Current;
                            DataRow dr = dt.NewRow();

                            for (int i = 0; i < (Int32)columns; i++)
                            {                                
                                ICell cell = row.GetCell(i);

                                if (cell == null)
                                {
                                    dr[i] = null;
                                }
                                else
                                {
                                    dr[i] = cell.ToString();
                                }
                            }
                            dt.Rows.Add(dr);
                        }

                        DataTable newTable = new DataTable();
                        MyTools.DataTableRemoveEmpty(dt, ref newTable);

                        data.Tables.Add(newTable);
                    }
                }
                return data;
            }
            catch (ICSharpCode.SharpZipLib.Zip.ZipException)
            {
                // A zip error means the file is not a valid .xlsx package. Every other exception,
                // such as the file being held open elsewhere, is reported with the second message,
                // and the original exception is not kept.
                throw new Exception("操作失败，文件格式错误或不是有效的excel文件！");
            }
            catch (Exception)
            {
                throw new Exception("操作失败，文件正在被使用或excel模板格式错误！");
            }
        }

        /// <summary>
        /// Writes the header row first and the data rows second, and each step reloads and resaves
        /// the file. Table row i lands on sheet row i + 1, under the header at row 0.
        /// </summary>
        public void ExportExcelFile(DataTable dtSource, string fileName)
        {
            XSSFWorkBookWriteExcelHeader(dtSource, fileName);
            XSSFWorkBookWriteExcelRows(dtSource, fileName);            
        }

        /// <summary>
        /// 将原始数据库数据输出为excel文件（Excel2007格式）,写表头  
        /// </summary>
        /// <param name="dtSource">源DataTable</param>
        private static void XSSFWorkBookWriteExcelHeader(System.Data.DataTable dtSource, string fileName)
        {
            XSSFWorkbook workbook = null;
            FileStream fs = null;

            // An existing file is loaded so that its other sheets survive the rewrite below.
            // FileMode.Create then truncates the file, and the whole workbook is written back.
            if (File.Exists(fileName))
            {
                fs = new FileStream(fileName, FileMode.OpenOrCreate);
                try
                {
                    workbook = new XSSFWorkbook(fs);
                }
                finally
                {
                    fs.Close();
                }
            }
            else
                workbook = new XSSFWorkbook();

            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                // The sheet is found or created by the table's TableName, so tables with different
                // names exported to one file each get their own sheet.
                ISheet sheet = workbook.GetSheet(dtSource.TableName) ?? workbook.CreateSheet(dtSource.TableName);
                //加载表头     
                if (sheet.GetRow(0) == null)
                {
                    // A header is written only when row 0 is absent, so an existing header is kept
                    // even if the table's columns differ from it.
                    IRow headerRow = sheet.CreateRow(0);
                    for (int i = 0; i < dtSource.Columns.Count; ++i)
                        headerRow.CreateCell(i).SetCellValue(dtSource.Columns[i].ColumnName);
                }
                workbook.Write(stream);
                workbook.Close();
            }
        }
        /// <summary>
        /// Reloads the file that the header step saved and fills rows 1 to Rows.Count with each
        /// value's ToString text, so DBNull becomes an empty string. It then saves the workbook
        /// back.
        /// </summary>
        private static void XSSFWorkBookWriteExcelRows(System.Data.DataTable dtSource, string fileName)
        {
            var rowCount = dtSource.Rows.Count;

            var dataRowIndex = 0;
            XSSFWorkbook workbook = null;
            FileStream fs = null;

            if (File.Exists(fileName))
            {
                fs = new FileStream(fileName, FileMode.OpenOrCreate);
                workbook = new XSSFWorkbook(fs);
                fs.Close();
            }
            else
                workbook = new XSSFWorkbook();

            // OpenOrCreate does not truncate, so the stream is cut to zero length before writing;
            // otherwise a shorter new workbook would leave old bytes at the end.
            using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                //写数据      
                while (dataRowIndex < rowCount)
                {
                    ISheet sheet = workbook.GetSheet(dtSource.TableName) ?? workbook.CreateSheet(dtSource.TableName);
                    var rowNum = (dataRowIndex + 1);
                    IRow dataRow = sheet.CreateRow(rowNum);
                    for (int j = 0; j < dtSource.Columns.Count; j++)
                    {
                        dataRow.CreateCell(j).SetCellValue(dtSource.Rows[dataRowIndex][j].ToString());
                    }

                    ++dataRowIndex;
                }

                // With an empty table nothing is written, and the file stays as the header step
                // left it.
                if (dataRowIndex > 0 && workbook != null)
                {
                    stream.SetLength(0);
                    workbook.Write(stream);
                }

                workbook.Close();
                workbook = null;
            }
        }

        /// <summary>
        /// Uses only the first sheet, so the DataSet must hold at least one table. Each row's
        /// values are joined with "♥" and DBNull gives an empty piece, so ["a", null, "c"] becomes
        /// "a♥♥c". Lines are appended to dataList, which is not cleared first.
        /// </summary>
        public void ImportExcelNoHeader(string fileName, MyExcelVersion version, ref List<string> dataList)
        {
            DataSet ds = GetExcelDataNoHeader(fileName, version);

            Int32 cellCount = ds.Tables[0].Columns.Count;
            string fullString = string.Empty;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                fullString = string.Join("♥", (dr.ItemArray.Select(r => r.ToString())).ToArray());
                // With two or more columns the separators make the string non-empty, so only a
                // one-column row with an empty value is skipped.
                if (!string.IsNullOrEmpty(fullString))
                {
                    dataList.Add(fullString);
                }
            }
        }
    }
}
