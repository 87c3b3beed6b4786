using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melrorix.Windows.MyClass;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Xunit;

namespace Melrorix.Tests.Windows.Import
{
    /// <summary>
    /// 其他导入: the other platform's CSV read as MyImportFrame reads it, with the Setting.xml the program ships.
    /// </summary>
    public class ImportOtherTests
    {
        [Fact]
        public void OtherPlatformCsv_KeepsEachKeywordsMatchType()
        {
            string file = Path.Combine(Path.GetTempPath(), "other_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, "推广计划名称,推广单元名称,关键词名称,关键词匹配模式,创意标题\r\n" +
                                    "租车,长租,包月租车,精确,\r\n" +
                                    "租车,长租,按年租车,短语,\r\n", Encoding.Default);
            Assert.NotNull(Setting.ReadConfig());
            var plans = new List<ModelImpPlanDTO>();
            var groups = new List<ModelImpGroupDTO>();
            var keywords = new List<ModelImpKeywordDTO>();
            var ideas = new List<ModelImpIdeaDTO>();
            string message = string.Empty;

            Assert.True(new ReadOtherCSV(8000001, "user01").GetOtherDTO(file, Encoding.Default, ref plans, ref groups, ref keywords, ref ideas, ref message, r => { }));
            Assert.Equal(new[] { "精确", "短语" }, keywords.Select(k => k.MatchType));
        }

        [Fact]
        public void OtherPlatformCsv_WithAnUnreadableRow_FailsWithItsMessage()
        {
            string file = Path.Combine(Path.GetTempPath(), "other_" + Guid.NewGuid().ToString("N") + ".csv");
            // The second plan's paused hours are not numbers.
            File.WriteAllText(file, "推广计划名称,推广单元名称,关键词名称,创意标题,推广计划暂停推广时段\r\n" +
                                    "租车,,,,\r\n" +
                                    "鲜花,,,,星期一早-晚;\r\n" +
                                    "蛋糕,,,,\r\n", Encoding.Default);
            Assert.NotNull(Setting.ReadConfig());
            var plans = new List<ModelImpPlanDTO>();
            var groups = new List<ModelImpGroupDTO>();
            var keywords = new List<ModelImpKeywordDTO>();
            var ideas = new List<ModelImpIdeaDTO>();
            string message = string.Empty;

            Assert.False(new ReadOtherCSV(8000001, "user01").GetOtherDTO(file, Encoding.Default, ref plans, ref groups, ref keywords, ref ideas, ref message, r => { }));
            Assert.NotEmpty(message);
        }
    }
}
