using System;
using System.IO;
using System.Text;
using System.Xml;
using log4net.Config;
using RENNOTIA.Log;
using Xunit;

namespace Melrorix.Tests.Framework
{
    public class MyLogTests
    {
        [Fact]
        public void LayerLoggersWriteToTheFilesTheConfigNames()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mylog-" + Guid.NewGuid().ToString("N"));
            string dal = Path.Combine(folder, "dal.log"), time = Path.Combine(folder, "time.log");
            var config = new XmlDocument();
            config.LoadXml("<log4net>" + Appender("dal", dal) + Appender("time", time)
                + "<logger name=\"DalSqlite\"><level value=\"DEBUG\"/><appender-ref ref=\"dal\"/></logger>"
                + "<logger name=\"TimeLog\"><level value=\"INFO\"/><appender-ref ref=\"time\"/></logger></log4net>");
            var repository = log4net.LogManager.GetRepository();
            XmlConfigurator.Configure(repository, config.DocumentElement);
            try
            {
                MyLog.DalSqlite.Print.Error("插入失败", new InvalidOperationException("locked"));
                MyLog.TimeLog.Print.Debug("below the level");
                using (MyLog.TimeLog.Monitor.PerformanceCounter(LoggerCategory.PERFORMANCE_COUNTER_UI_ACTION)) { }
                MyLog.TimeLog.Print.Info("耗时 5 毫秒");
            }
            finally
            {
                repository.Shutdown();
                repository.ResetConfiguration();
            }

            string dalText = File.ReadAllText(dal, Encoding.UTF8);
            Assert.Contains("ERROR 插入失败", dalText);
            Assert.Contains("locked", dalText);
            Assert.Equal(new[] { "INFO 耗时 5 毫秒" }, File.ReadAllLines(time, Encoding.UTF8));
            Directory.Delete(folder, true);
        }

        private static string Appender(string name, string file)
        {
            return "<appender name=\"" + name + "\" type=\"log4net.Appender.FileAppender\"><file value=\"" + file + "\"/>"
                + "<encoding value=\"utf-8\"/><layout type=\"log4net.Layout.PatternLayout\"><conversionPattern value=\"%level %message%newline\"/></layout></appender>";
        }
    }
}
