/*
 * Reads Excel workbooks through NPOI into a DataSet with one DataTable per sheet, and writes
 * DataTables back to .xlsx files. The headerless reader numbers columns "0", "1" and so on and
 * keeps the first row as data. GetExcelData first checks that the data workbook has the same
 * sheets and header names as a template, using CompareStruct, then uses the header row as the
 * column names. Each read table is passed through MyTools.DataTableRemoveEmpty before it is added.
 * The export methods load an existing file first, so sheets not being written are kept, and then
 * rewrite the whole workbook; the DataTable export does this twice, first for the header and then
 * for the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.Extractor;
using System.Windows.Forms;
using System.Collections;
using RENNOTIA.Log;

namespace RENNOTIA.Common
{
    /// <summary>
    /// excel数据处理类
    /// </summary>
    public class MyExcel
    {
        private const int OneWriteCount = 20000;

        /// <summary>
        /// Thrown by GetExcelData when the data workbook's sheet names or header texts differ from
        /// the template's.
        /// </summary>
        public class TemplateFormatException : Exception { }//模板列头非法异常

        #region 无列头
        /// <summary>
        /// 把Excel导入到DataTable中，无列头
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="dataList"></param>
        public void ImportExcelNoHeader(string fileName,MyExcelVersion version,ref List<string> dataList)
        {
            // Only the first sheet's table is used; the other sheets are read but then ignored.
            DataSet ds = GetExcelDataNoHeader(fileName, version);
            string rowText=string.Empty;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Cell texts are joined with "♥" as the separator. Empty cells become empty
                // strings, so only a row that joins to nothing is skipped: a single empty column,
                // for example, while three empty cells give "♥♥" and are kept.
                rowText = string.Join("♥", dr.ItemArray.Select(r => r.ToString()).ToArray());
                if (!string.IsNullOrEmpty(rowText))
                    dataList.Add(rowText);
            }
            
            
        }

        /// <summary>
        /// 读取无列头的Excel数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public DataSet GetExcelDataNoHeader(string fileName, MyExcelVersion version)
        {
            //HSSFWorkbook:xls格式; XSSFWorkbook：xlsx
            try
            {
                DataSet ds = new DataSet();
                // Any version other than Excel03 is read as .xlsx.
                if (version == MyExcelVersion.Excel03)
                {
                    HSSFWorkbook xssfworkbook;
                    using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        // The constructor reads the whole stream, so the file can be closed before
                        // the sheets are walked.
                        xssfworkbook = new HSSFWorkbook(stream);
                    }
                                    
                    int iRows = 0;
                    for (int i = 0; i < xssfworkbook.NumberOfSheets; i++)
                    {

                        DataTable dt = new DataTable();
                        HSSFSheet sheet = (HSSFSheet)xssfworkbook.GetSheetAt(i);
                        dt.TableName = sheet.SheetName;

                        // The enumerator visits only rows that are stored in the sheet, so blank
                        // rows that were never written are not visited and do not appear in the
                        // table.
                        System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                        if (rows.MoveNext())
                        {
                            HSSFRow headerRow = (HSSFRow)rows.Current;
                            DataRow dataRow = dt.NewRow();
                            // LastCellNum is one past the last cell index of the first row, so a
                            // row with cells A to D gives 4 columns. Later rows are read up to
                            // that width; extra cells are dropped and missing ones are left null.
                            iRows = headerRow.LastCellNum;
                            for (int j = 0; j < iRows; j++)
                            {
                                dt.Columns.Add(j.ToString());
                            }//连续创建标题列

                            // In this headerless read the first row is stored as an ordinary data
                            // row, not as column names.
                            for (int j = 0; j < iRows; j++)
                            {
                                HSSFCell cell = (HSSFCell)headerRow.GetCell(j);
                                if (cell == null)
                                    dataRow[j] = null;
                                else
                                    dataRow[j] = cell.ToString();
                            }
                            dt.Rows.Add(dataRow);

                        }
                        while (rows.MoveNext())
                        {
                            //读取该excel其他行所有列数据
                            HSSFRow row = (HSSFRow)rows.Current;
                            DataRow dataRow = dt.NewRow();

                            // The width comes from the first row, and iRows is kept across sheets,
                            // but it is reset whenever a sheet has a first row.
                            for (int j = 0; j < iRows; j++)
                            {
                                HSSFCell cell = (HSSFCell)row.GetCell(j);
                                if (cell == null)
                                    dataRow[j] = null;
                                else
                                    dataRow[j] = cell.ToString();
                            }
                            dt.Rows.Add(dataRow);
                        }

                        DataTable dataTable = new DataTable();
                        // The cleaned copy is filled through the ref parameter, and that copy, not
                        // dt, is what goes into the DataSet.
                        MyTools.DataTableRemoveEmpty(dt, ref dataTable);
                        ds.Tables.Add(dataTable);
                    }
                }
                else//Excel07，2010格式
                {
                    XSSFWorkbook xssfworkbook;
                    using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        xssfworkbook = new XSSFWorkbook(stream);
                    }
                    int iRows = 0;
                    for (int i = 0; i < xssfworkbook.NumberOfSheets; i++)
                    {

                        DataTable dt = new DataTable();
                        XSSFSheet sheet = (XSSFSheet)xssfworkbook.GetSheetAt(i);
                        dt.TableName = sheet.SheetName;

                        System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                        if (rows.MoveNext())
                        {
                            XSSFRow headerRow = (XSSFRow)rows.Current;
                            DataRow dataRow = dt.NewRow();
                            iRows = headerRow.LastCellNum;
                            // The .xlsx branch repeats the .xls logic using the XSSF types.
                            for (int j = 0; j < headerRow.LastCellNum; j++)
                            {
                                    dt.Columns.Add(j.ToString());
                            }//连续创建标题列
                            for (int j = 0; j < iRows; j++)
                            {
                                XSSFCell cell = (XSSFCell)headerRow.GetCell(j);
                                if (cell == null)
                                    dataRow[j] = null;
                                else
                                    dataRow[j] = cell.ToString();
                            }
                            dt.Rows.Add(dataRow);
                        }
                        while (rows.MoveNext())
                        {
                            //读取该excel其他行所有列数据
                            XSSFRow row = (XSSFRow)rows.Current;
                            DataRow dataRow = dt.NewRow();

                            for (int j = 0; j < iRows; j++)
                            {
                                XSSFCell cell = (XSSFCell)row.GetCell(j);
                                if (cell == null)
                                    dataRow[j] = null;
                                else
                                    dataRow[j] = cell.ToString();
                            }
                            dt.Rows.Add(dataRow);
                        }

                        DataTable dataTable = new DataTable();
                        MyTools.DataTableRemoveEmpty(dt, ref dataTable);
                        ds.Tables.Add(dataTable);
                    }
                }

                return ds;
            }
            catch (ZipException ex)
            {
                // An .xlsx file is a zip package, so a ZipException means the bytes are not a
                // valid workbook. The original exception is not passed on, only the message.
                throw new Exception("操作失败，文件格式错误或不是有效的excel文件！");
            }
            catch (Exception ddd)
            {
                // Every other failure, such as a locked file or an unexpected cell layout, becomes
                // this one generic message.
                throw new Exception("操作失败，文件正在被使用或excel模板格式错误！");
            }
        }
        # endregion 无列头

        # region 带列头
        /// <summary>
        /// 两个工作簿的XSSFWorkbook对象作对比
        /// </summary>
        /// <param name="fileNameA"></param>
        /// <param name="fileNameB"></param>
        /// <returns>相等返回true 不相等返回false</returns>
        public bool CompareStruct(XSSFWorkbook fileNameA, XSSFWorkbook fileNameB)
        {
            // Both workbooks are reduced to a map from sheet name to the texts of its non-empty
            // header cells.
            Dictionary<String, List<String>> dict1 = GetSheetColumns(fileNameA);
            Dictionary<String, List<String>> dict2 = GetSheetColumns(fileNameB);

            //两个表格的sheet数目不同。false
            if (dict1.Count != dict2.Count)
                return false;

            //两个表格相同sheet数
            if (dict1.Keys.Intersect(dict2.Keys).Count() != dict1.Keys.Count)
                return false;


            // Headers are compared as sets, so order is ignored: [x,y] matches [y,x]. Intersect
            // also removes duplicates, so a sheet with the header [x,x] never matches, not even
            // against itself, because the intersection has 1 entry while the list has 2.
            foreach (string key in dict1.Keys)
            {
                //表头列都一样
                if (dict1[key].Count != dict2[key].Count || dict1[key].Intersect(dict2[key]).Count() != dict1[key].Count)
                    return false;
            }
            return true;

        }

        /// <summary>
        /// 获取工作簿的列头
        /// </summary>
        /// <param name="xssfworkbook"></param>
        /// <returns></returns>
        Dictionary<String, List<String>> GetSheetColumns(XSSFWorkbook xssfworkbook)
        {
            // Keys are sheet names, which are unique within a workbook, so the indexer never
            // overwrites an earlier sheet.
            Dictionary<String, List<String>> dictSheetsCoumns = new Dictionary<string, List<string>>();//创建第一个文件的表头Dictionary

            for (int i = 0; i < xssfworkbook.NumberOfSheets; i++)
            {

                XSSFSheet sheet = (XSSFSheet)xssfworkbook.GetSheetAt(i);
                dictSheetsCoumns[sheet.SheetName] = new List<String>();

                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                if (rows.MoveNext())
                {
                    XSSFRow headerRow = (XSSFRow)rows.Current;
                    for (int j = 0; j < headerRow.LastCellNum; j++)
                    {
                        //读取该excel标题列（第i行）所有列数据
                        XSSFCell cell = (XSSFCell)headerRow.GetCell(j);
                        // Null header cells are skipped, so gaps in the header row do not affect
                        // the template comparison.
                        if (cell != null)
                            dictSheetsCoumns[sheet.SheetName].Add(cell.ToString());
                    }
                }
            }
            return dictSheetsCoumns;
        }

        /// <summary>
        /// 导入Excel到DataSet
        /// </summary>
        /// <param name="dataFileName"></param>
        /// <param name="templateFileName"></param>
        /// <returns></returns>
        public DataSet GetExcelData(string dataFileName, string templateFileName)
        {
            try
            {
                DataSet ds = new DataSet();
                int iRows = 0;
                // Both files must be .xlsx, because each stream is opened directly as an
                // XSSFWorkbook.
                using (FileStream streamData = new FileStream(dataFileName, FileMode.Open, FileAccess.Read))
                using (FileStream streamTemp = new FileStream(templateFileName, FileMode.Open, FileAccess.Read))
                {
                    XSSFWorkbook xssfworkbookData = new XSSFWorkbook(streamData);//数据Excel
                    XSSFWorkbook xssfworkbookTemp = new XSSFWorkbook(streamTemp);//模板Excel
                    //检查模版，验证文件格式正确性
                    if (!CompareStruct(xssfworkbookData, xssfworkbookTemp))
                        throw new TemplateFormatException();

                    // Reached only when the template check passed, so every sheet here has header
                    // texts that match the template as sets.
                    for (int i = 0; i < xssfworkbookData.NumberOfSheets; i++)
                    {
                        DataTable dt = new DataTable();
                        XSSFSheet sheet = (XSSFSheet)xssfworkbookData.GetSheetAt(i);
                        dt.TableName = sheet.SheetName;

                        System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                        if (rows.MoveNext())
                        {

                            XSSFRow headerRow = (XSSFRow)rows.Current;
                            // The column count comes from the header row; data cells beyond it are
                            // ignored.
                            iRows = headerRow.LastCellNum;//列数用列头记录  xls
                            for (int j = 0; j < headerRow.LastCellNum; j++)
                            {
                                XSSFCell cell = (XSSFCell)headerRow.GetCell(j);
                                // A null header cell still adds a column, with a default name from
                                // the DataTable, so column index j always matches cell index j.
                                if (cell != null)
                                    dt.Columns.Add(cell.ToString());
                                else
                                    dt.Columns.Add();
                            }//连续创建标题列
                        }
                        while (rows.MoveNext())
                        {
                            XSSFRow row = (XSSFRow)rows.Current;

                            DataRow dataRow = dt.NewRow();

                            // iRows is declared outside the sheet loop, but a sheet without a
                            // header row has no other rows either, so it is never used stale.
                            for (int j = 0; j < iRows; j++)
                            {
                                XSSFCell cell = (XSSFCell)row.GetCell(j);
                                if (cell == null)
                                    dataRow[j] = null;
                                else
                                    dataRow[j] = cell.ToString();
                            }
                            dt.Rows.Add(dataRow);
                        }

                        DataTable dataTable = new DataTable();
                        // The cleaned copy is added, not dt; the raw table stays local.
                        MyTools.DataTableRemoveEmpty(dt, ref dataTable);

                        ds.Tables.Add(dataTable);
                    }
                    return ds;
                }
            }
            catch (ZipException ex)
            {
                // Only zip failures are logged and wrapped. TemplateFormatException and all other
                // exceptions reach the caller unchanged.
                MyLog.DalSqlite.Print.Error("从其他平台导入物料时，解压失败" + ex);
                throw new Exception("文件格式非法或不是有效的Excel文件！");
            }


        }

        /// <summary>
        /// 导出dataset到excelfile
        /// </summary>
        /// <param name="dsSource">dataset</param>
        /// <param name="fileName">生成文件的完整路径</param>
        public void ExportExcelFile(DataSet dsSource, string fileName)
        {
            //创建XSSFWorkbook对象
            XSSFWorkbook xssfworkbook = null;
            // An existing file is loaded first so that its other sheets survive the rewrite. The
            // read stream is closed before the file is reopened below.
            if (File.Exists(fileName))
            {
                using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
                    xssfworkbook = new XSSFWorkbook(stream);
            }
            else
            {
                xssfworkbook = new XSSFWorkbook();
            }

            // FileMode.Create truncates the file, and the whole workbook is serialized back,
            // including the sheets that were loaded.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                foreach (DataTable dtSource in dsSource.Tables)
                {
                    ISheet isheet = xssfworkbook.GetSheet(dtSource.TableName) ?? xssfworkbook.CreateSheet(dtSource.TableName);
                    // Header cells are written only for a new or empty sheet. An existing header
                    // row is left as it is, even if the table's columns differ.
                    if (isheet.GetRow(0) == null)
                    {
                        //新建表
                        IRow headerRow = isheet.CreateRow(0);
                        for (int j = 0; j < dtSource.Columns.Count; j++)
                        {
                            headerRow.CreateCell(j).SetCellValue(dtSource.Columns[j].ColumnName);
                        }
                    }

                    int rowCount = dtSource.Rows.Count;
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Data row i goes to sheet row i+1, below the header. Existing rows past
                        // the table's row count are not touched.
                        IRow dataRow = isheet.CreateRow(i + 1);
                        for (int j = 0; j < dtSource.Columns.Count; j++)
                        {
                            dataRow.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                        }
                    }
                }
                xssfworkbook.Write(stream);
                xssfworkbook.Close();
            }
        }

        /// <summary>
        /// dt导出到excel文件
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="fileName"></param>
        public void ExportExcelFile(DataTable dtSource, string fileName)
        {
            // The header pass saves the file, including a newly created sheet, and the rows pass
            // then reloads it. This order matters because the rows pass expects the file and sheet
            // to exist.
            XSSFWorkBookWriteExcelHeader(dtSource, fileName);
            XSSFWorkBookWriteExcelRows(dtSource, fileName);
        }

        /// <summary>
        /// dt导出到excel文件--仅有sheet头
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="fileName"></param>
        private static void XSSFWorkBookWriteExcelHeader(DataTable dtSource, string fileName)
        {
            //创建XSSFWorkbook对象
            XSSFWorkbook xssfworkbook = null;
            if (File.Exists(fileName))
            {
                using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
                    xssfworkbook = new XSSFWorkbook(stream);
            }
            else
            {
                xssfworkbook = new XSSFWorkbook();
            }
            // The workbook is fully loaded before this Create stream truncates the same file.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                ISheet sheet = xssfworkbook.GetSheet(dtSource.TableName) ?? xssfworkbook.CreateSheet(dtSource.TableName);
                // As in the DataSet export, an existing first row is kept and is not overwritten.
                if (sheet.GetRow(0) == null)
                {
                    //新建表
                    IRow headerRow = sheet.CreateRow(0);
                    for (int j = 0; j < dtSource.Columns.Count; j++)
                    {
                        headerRow.CreateCell(j).SetCellValue(dtSource.Columns[j].ColumnName);
                    }
                }
                xssfworkbook.Write(stream);
                xssfworkbook.Close();
            }
        }

        /// <summary>
        /// 导出excel数据行
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="fileName"></param>
        private static void XSSFWorkBookWriteExcelRows(DataTable dtSource, string fileName)
        {
            //假设文件已导出完毕，文件已存在
            int sumCount = dtSource.Rows.Count;
            // Counts the rows written; it is also the test below for whether anything needs
            // saving.
            int beginInt = 0;//已写入的计数
            XSSFWorkbook xssfworkbook = null;
            if (File.Exists(fileName))
            {
                using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
                    xssfworkbook = new XSSFWorkbook(stream);
            }
            else
            {
                xssfworkbook = new XSSFWorkbook();
            }
            // OpenOrCreate does not truncate, so the length is cleared by hand before writing.
            using (FileStream stream = new FileStream(fileName, FileMode.OpenOrCreate))
            {
                //导出数据
                for (; beginInt < sumCount; beginInt++)
                {
                    // Looks the sheet up on every row; it is created here only if the header pass
                    // did not create it.
                    XSSFSheet wb_sheet = (XSSFSheet)(xssfworkbook.GetSheet(dtSource.TableName) ?? xssfworkbook.CreateSheet(dtSource.TableName));
                    XSSFRow dataRow = (XSSFRow)wb_sheet.CreateRow(beginInt + 1);
                    for (int j = 0; j < dtSource.Columns.Count; j++)
                    {
                        dataRow.CreateCell(j).SetCellValue(dtSource.Rows[beginInt][j].ToString());
                    }
                }
                // When the table has no rows, nothing is written and the file keeps the bytes from
                // the header pass.
                if (beginInt > 0 && xssfworkbook != null)
                {
                    // Clears the old contents so that a new workbook shorter than the old file
                    // leaves no trailing bytes.
                    stream.SetLength(0);
                    xssfworkbook.Write(stream);
                }
                xssfworkbook.Close();
                xssfworkbook = null;
            }
        }
        #endregion 带列头
    }
}
