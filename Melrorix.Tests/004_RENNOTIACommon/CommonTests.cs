using System;
using System.Data;
using System.IO;
using RENNOTIA.Common;
using Xunit;

namespace Melrorix.Tests.Common
{
    public class CommonTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "common_" + Guid.NewGuid().ToString("N"));

        public CommonTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static DataTable Plans()
        {
            DataTable dt = new DataTable("推广计划");
            dt.Columns.Add("推广计划名称");
            dt.Columns.Add("每日预算");
            dt.Rows.Add("计划一", "100");
            dt.Rows.Add("", "");
            dt.Rows.Add("plan2", "");
            return dt;
        }

        [Fact]
        public void ExcelExportThenImportAgainstTemplate_GivesTheRowsBackWithoutEmptyOnes()
        {
            string data = Path.Combine(_dir, "data.xlsx");
            string template = Path.Combine(_dir, "template.xlsx");
            MyExcel excel = new MyExcel();
            excel.ExportExcelFile(Plans(), data);
            excel.ExportExcelFile(Plans().Clone(), template);

            DataSet ds = excel.GetExcelData(data, template);

            Assert.Equal(1, ds.Tables.Count);
            DataTable table = ds.Tables[0];
            Assert.Equal("推广计划名称", table.Columns[0].ColumnName);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("计划一", table.Rows[0][0]);
            Assert.Equal("100", table.Rows[0][1]);
            Assert.Equal("plan2", table.Rows[1][0]);
        }

        [Fact]
        public void ExcelImportWithOtherOrFewerHeaders_ThrowsTemplateFormatException()
        {
            string data = Path.Combine(_dir, "data.xlsx");
            string template = Path.Combine(_dir, "template.xlsx");
            DataTable other = new DataTable("推广计划");
            other.Columns.Add("关键词");
            MyExcel excel = new MyExcel();
            excel.ExportExcelFile(Plans(), data);
            excel.ExportExcelFile(other, template);

            Assert.Throws<MyExcel.TemplateFormatException>(() => excel.GetExcelData(data, template));

            // A file lacking one of the template's columns is refused too.
            DataTable fewer = new DataTable("推广计划");
            fewer.Columns.Add("推广计划名称");
            fewer.Rows.Add("计划一");
            excel.ExportExcelFile(fewer, data);
            excel.ExportExcelFile(Plans(), template);

            Assert.Throws<MyExcel.TemplateFormatException>(() => excel.GetExcelData(data, template));
        }

        [Fact]
        public void ExcelImportWithABlankHeaderCell_KeepsEachValueInItsColumn()
        {
            string data = Path.Combine(_dir, "data.xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = book.CreateSheet("推广计划");
            var header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("推广计划名称");
            header.CreateCell(2).SetCellValue("每日预算");
            var row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("计划一");
            row.CreateCell(1).SetCellValue("x");
            row.CreateCell(2).SetCellValue("100");
            using (FileStream stream = File.Create(data))
                book.Write(stream);

            DataTable table = new MyExcel().GetExcelData(data, data).Tables[0];

            Assert.Equal(3, table.Columns.Count);
            Assert.Equal("100", table.Rows[0]["每日预算"]);
        }

        [Fact]
        public void ExcelNoHeaderImport_JoinsCellsOfEveryRowIncludingTheFirst()
        {
            string data = Path.Combine(_dir, "data.xlsx");
            new MyExcel().ExportExcelFile(Plans(), data);
            var lines = new System.Collections.Generic.List<string>();

            new MyExcel().ImportExcelNoHeader(data, MyExcelVersion.Excel07, ref lines);

            Assert.Equal(new[] { "推广计划名称♥每日预算", "计划一♥100", "plan2♥" }, lines);
        }

        [Fact]
        public void ZipFolderThenUnzip_GivesTheSameFilesAndSubfolders()
        {
            string source = Path.Combine(_dir, "db");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.db"), "account data");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "备份");
            string zip = Path.Combine(_dir, "backup.zip");
            string target = Path.Combine(_dir, "restore");

            MyFileCompress.CreateZip(source, zip);
            bool unzipped = MyFileCompress.UnMakeZipFile(zip, target, null);

            Assert.True(unzipped);
            Assert.Equal("account data", File.ReadAllText(Path.Combine(target, "a.db")));
            Assert.Equal("备份", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
        }

        [Fact]
        public void UnzipOfAMissingArchive_ReturnsFalse()
        {
            Assert.False(MyFileCompress.UnMakeZipFile(Path.Combine(_dir, "none.zip"), Path.Combine(_dir, "out"), null));
        }

        [Fact]
        public void DesEcbOfTheStandardVector_GivesItsCipherText_AndDecodesBack()
        {
            const string key = "0123456789abcdef";

            string cipher = MyEncrypt.EncryptDesECB("Now is t", key);

            Assert.StartsWith("3fa40e8a984d4815", cipher);
            Assert.Equal(32, cipher.Length);
            Assert.Equal("Now is t", MyDesAlgorithm.Decode(key, cipher, false));
        }

        [Fact]
        public void PcPreviewDecode_DropsThePageDivAndKeepsWhatFollowsIt()
        {
            const string key = "0123456789abcdef";
            string cipher = MyEncrypt.EncryptDesECB("<p>a</p><div class=\"melrorix_page_1\">1 2</div><p>b</p>", key);

            Assert.Equal("<p>a</p><p>b</p>", MyDesAlgorithm.Decode(key, cipher, true));
        }

        [Fact]
        public void DesCpcEncryptThenDecrypt_GivesTheTextBack()
        {
            string cipher = MyEncrypt.EncryptDesCPC("token=abc;role=1", "12345678", "abcdefgh");

            Assert.NotEqual("token=abc;role=1", cipher);
            Assert.Equal("token=abc;role=1", MyEncrypt.DecryptDesCPC(cipher, "12345678", "abcdefgh"));
        }
    }
}
