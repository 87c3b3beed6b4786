/*
 * Collects log files from the "logs" and "log" folders under the startup path, optionally only for
 * a date range. It copies them flat into temp\logs and zips them into a file named after the
 * token. It then uploads the zip, or posts a no-log report with reason 3 when nothing matched. Run
 * state lives in fields, so each run resets it with Clear at the start and at the end. Exceptions
 * are logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using RENNOTIA.Common;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Monitor.DTO;
using Melrorix.StartUp.Core.Monitor.Models;
using TraceFramework.Utils;
using System.IO;
using RENNOTIA.API.Melrorix;
namespace Melrorix.StartUp.Core.Monitor.Excecuter
{
    /// <summary>
    /// 上传日志执行处理类
    /// </summary>
    public class UploadLogExcecuter : IMonitorExcecuter
    {
        /// <summary>
        /// 执行者类型
        /// </summary>
        public ExcecuterType ExcecuterType { get; set; }

        /// <summary>
        /// 上传日志的文件夹
        /// </summary>
        private string[] _logPaths;
        /// <summary>
        /// 基路径
        /// </summary>
        private string _basepath;

        /// <summary>
        /// 临时路径
        /// </summary>
        private string _tempFolder;

        /// <summary>
        /// 压缩文件的全路径
        /// </summary>
        private string _zipFileFullName;
        /// <summary>
        /// 参数
        /// </summary>
        private UploadLogParamDTO _param;
        /// <summary>
        /// 复制日志文件列表
        /// </summary>
        private List<string> _logfileList;
        /// <summary>
        /// 日志服务
        /// </summary>
        private ILogService _log;
        /// <summary>
        /// 构造函数
        /// </summary>
        public UploadLogExcecuter()
        {
            ExcecuterType = ExcecuterType.UploadLog;
            _basepath = System.Windows.Forms.Application.StartupPath;
            _logPaths = new string[2] { "logs", "log" };
            _tempFolder = _basepath + "\\temp\\logs";
            _logfileList = new List<string>();
            _log= IoC.Get<ILogService>();
        }
        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="param"></param>
        public void Excecute(object param)
        {
            try
            {
                // Removes leftovers from an earlier run that threw before its final Clear.
                Clear();
                // The parameter must be the JSON text of an UploadLogParamDTO. CopyLogs reads its
                // Dates, so this must come first.
                _param = JsonUtils.Deserialize<UploadLogParamDTO>(param.ToString());
                CopyLogs();
                if (HasUploadLogs())
                {
                    // The token becomes the zip file name. GetZipFileFullName throws for a token
                    // that resolves outside the temp folder.
                    _zipFileFullName = GetZipFileFullName(_param.Token);
                    ZipLogs();
                    UploadLogsZip();
                }
                else
                {
                    NoLogReport(3);
                }
                // The zip sits inside the temp folder, so this also deletes it after upload. If
                // anything above throws, this is skipped and the files stay until the next run.
                Clear();
            }
            catch (System.Exception ex)
            {
                _log.Error("上报日志错误", ex);
            }
        }
        /// <summary>
        /// 获取临时文件夹内压缩文件的全路径
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private string GetZipFileFullName(string token)
        {
            // Normalises the folder to end with exactly one separator, so the prefix check cannot
            // match a sibling such as temp\logs2.
            var folder = Path.GetFullPath(_tempFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Example: token "abc" gives ...\temp\logs\abc.zip. Token "..\x" resolves to
            // ...\temp\x.zip, fails the prefix check and throws.
            var fullName = Path.GetFullPath(Path.Combine(folder, token + ".zip"));
            if (!fullName.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Token不是有效的文件名", "token");
            return fullName;
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        private void Clear()
        {
            _logfileList.Clear();
            _param = null;
            if (FileUtil.IsExistDirectory(_tempFolder))
                FileUtil.DeleteDirectory(_tempFolder);
        }
        /// <summary>
        /// 复制日志
        /// </summary>
        private void CopyLogs()
        {
            foreach (var logPathItem in _logPaths)
            {
                var logPath = _basepath + "\\" + logPathItem;
                // Only subdirectories are walked, so files placed directly in the log folder
                // itself are not collected.
                var directories = FileUtil.GetDirectories(logPath);
                foreach (var item in directories)
                {
                    // Takes the path relative to the log folder, cutting its length plus one
                    // separator. Example: C:\app\logs\error gives "error".
                    var fileFolder = item.Substring(logPath.Length + 1);
                    var filePaths = GetFileNames(item, _param.Dates);
                    foreach (var filePath in filePaths)
                    {
                        CopyFile(fileFolder, filePath);
                    }
                }
            }
        }

        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="dates"></param>
        /// <returns></returns>
        private List<string> GetFileNames(string directory, string[] dates)
        {
            // Null dates takes every file in the directory.
            if (dates == null)
            {
                return FileUtil.GetFileNames(directory).ToList();
            }
            else
            {
                var fileList = new List<string>();
                // Both ends must be exact yyyy-MM-dd. Fewer than two parts or a bad format throws,
                // and Excecute catches it.
                var start = DateTime.ParseExact(dates[0], "yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture);
                var end = DateTime.ParseExact(dates[1], "yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture);
                // Both ends are included, one file-name pattern per day. Example: 2015-01-30 to
                // 2015-02-01 searches three days. A start after the end yields an empty list.
                for (var day = start; day <= end; day = day.AddDays(1))
                {
                    var filePaths = FileUtil.GetFileNames(directory, "*" + day.ToString("yyyy-MM-dd") + "*", false);
                    fileList.AddRange(filePaths);
                }
                return fileList;
            }
        }
        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="fileFolder"></param>
        /// <param name="filePath"></param>
        private void CopyFile(string fileFolder, string filePath)
        {
            // The temp folder is created only on the first copy, so no folder exists when nothing
            // matched.
            if (!FileUtil.IsExistDirectory(_tempFolder))
                FileUtil.CreateDirectory(_tempFolder);
            var fileName = FileUtil.GetFileName(filePath);
            // Files are flattened into one folder with the subfolder name as a prefix. Example:
            // error\app.txt becomes error-app.txt.
            var newFilePath = _tempFolder + "\\" + fileFolder + "-" + fileName;
            FileUtil.Copy(filePath, newFilePath);
            _logfileList.Add(newFilePath);
        }
        /// <summary>
        /// 是否有需要上传的文件
        /// </summary>
        /// <returns></returns>
        private bool HasUploadLogs()
        {
            return _logfileList.Any();
        }


        /// <summary>
        /// 压缩文件
        /// </summary>
        private void ZipLogs()
        {
            // Zips the copies, not the original log files.
            MyZipCode.MakeZipFile(_logfileList.ToArray(), _zipFileFullName);
        }

        /// <summary>
        /// 无日志上报
        /// </summary>
        /// <param name="reason">原因编码（1.未启动本控制台程序 2.该账户无权限使用本控制台程序 3.没有需要收集上报的日志 4. 其他）</param>
        private void NoLogReport(int reason)
        {
            var data = new UploadNoLogDTO()
            {
                Token = _param.Token,
                Reason = reason
            };
            // A failed report is only logged; nothing retries it.
            var result = HttpUtil.Post<MonitorResultInfo>(MyConfig.NoLogReportUrl, data, null);
            if (!result.Success)
            {
                _log.Error(JsonUtils.Serialize(result));
            }

        }
        /// <summary>
        /// 上传日志压缩包
        /// </summary>
        private void UploadLogsZip()
        {
            var argdatas = JsonUtils.Serialize(new { token = _param.Token });
            // Sends the zip as the multipart field "file". Only the zip path and field are passed
            // here. A failed result is only logged.
            var result = HttpUtil.UploadFile<MonitorResultInfo>(RENNOTIA.API.Melrorix.MyConfig.LogUploadUrl, _zipFileFullName, "file", "application/octet-stream");
            if (!result.Success)
            {
                _log.Error(JsonUtils.Serialize(result));
            }
        }
    }
}
