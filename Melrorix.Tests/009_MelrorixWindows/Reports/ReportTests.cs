using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Melrorix.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using ReadCSV = Melrorix.Windows.ReadCSV;

namespace Melrorix.Tests.Windows.Reports
{
    /// <summary>
    /// The report download's local half as ReportBack runs it: the service's GZip file is unpacked, read into
    /// report_day rows and saved in a real account database in a temp folder.
    /// </summary>
    [Collection("AccountDatabase")]
    public class ReportTests
    {
        private const string Csv = "日期,推广计划ID,推广计划名称,展现量,点击量,消费,点击率\r\n" +
                                   "2024-03-01,11,春季计划,200,8,12.5,4%\r\n" +
                                   "2024-03-02,12,\"夏季,计划\",100,0,0,0%\r\n";

        private readonly string dir;

        public ReportTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "report009_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        private string WriteGZip(string name)
        {
            string file = Path.Combine(dir, name + ".gz");
            using (var gzip = new GZipStream(File.Create(file), CompressionMode.Compress))
            {
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(Csv);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return file;
        }

        [Fact]
        public void PlanReport_UnpackedReadAndSaved()
        {
            long accountId = 9000000 + new Random().Next(100000);
            string gz = WriteGZip("r1");
            string csv = string.Empty;
            Assert.True(MyZipCode.UnMakeGZipFile(gz, Path.Combine(dir, "r1"), "r1", ref csv, true));
            Assert.False(File.Exists(gz));

            List<MReportDay> rows = new ReadCSV(accountId, "user01").GetReportPlanDay(csv);
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { 11L, 12L }, rows.Select(r => r.PlanID));
            Assert.Equal("夏季,计划", rows[1].PlanName);
            Assert.Equal(new DateTime(2024, 3, 1), rows[0].RDateTime);
            Assert.Equal(8, rows[0].RClick);
            Assert.Equal(12.5, rows[0].RCost);
            Assert.Equal(4000000, rows[0].RCtr);
            Assert.All(rows, r => Assert.Equal((long)ReportType.Plan, r.RType));
            Assert.All(rows, r => Assert.Equal(accountId, r.AccountID));
            Assert.NotEqual(rows[0].ReportDayuuid, rows[1].ReportDayuuid);

            var key = new DBKey { Type = DBType.Account, Key = accountId.ToString() };
            Assert.True(BReportDay.InsertBoolean(key, rows));
            var plans = new List<SqlWhere> { new SqlWhere { ColumnName = EReportDay.RType.ToString(), Search = SearchSign.Equal, Value = (int)ReportType.Plan } };
            Assert.Equal(new[] { "春季计划", "夏季,计划" }, BReportDay.GetSearchReport(key, plans, null).OrderBy(r => r.PlanID).Select(r => r.PlanName));
        }

        [Fact]
        public void PlanReportExport_WithoutMaterialProperties_LeavesIdColumnsOut()
        {
            string file = Path.Combine(dir, "export.csv");
            File.WriteAllText(file, Csv, Encoding.GetEncoding("GB2312"));
            var reader = new ReadCSV(8000001, "user01");

            string[] lines = reader.GetPlanReport(file, Encoding.GetEncoding("GB2312"), false).ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("日期\t推广计划名称\t展现量\t点击量\t消费\t点击率", lines[0]);
            Assert.Equal("2024-03-02\t夏季,计划\t100\t0\t0\t0%", lines[2]);
            Assert.StartsWith("日期\t推广计划ID\t", reader.GetPlanReport(file, Encoding.GetEncoding("GB2312"), true).ToString());
        }
    }
}
