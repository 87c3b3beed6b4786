/*
 * Runs one download task end to end for a single SGmodel: fetch the zip file from its URL into the
 * save folder, unpack it there, then pass the model with the account key to a cached downloader's
 * Save. CustomerThread drives these steps and checks the shared DownloadContext before each one,
 * so once the context counts as failed, other tasks stop early. Network errors are retried for up
 * to three attempts, while zip and other errors end the task at once. A failure that remains
 * raises the context's failed-thread count and is rethrown only when that count makes the context
 * fail. Progress reaches the transfer object through SaveCallBack.
 */
using ICSharpCode.SharpZipLib.Zip;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer.DownIncrement;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Melrorix.StartUp.Core.Transfer.Download
{
    public class DownloadCustomer
    {
        private ILogService _log = null;
        private DownloadContext _downloadContext = null;
        private DownIncrementTransferImpl _transfer = null;
        private DownloaderFactory _downloaderFactory = null;
        private DBKey _dbKey;

        public DownloadCustomer(DownIncrementTransferImpl transfer, DownloaderFactory downloaderFactory, DownloadContext downloadContext)
        {
            _transfer = transfer;
            _downloaderFactory = downloaderFactory;
            _downloadContext = downloadContext;
            // Same account key shape as DownIncrementChecker, but taken from the download
            // arguments.
            _dbKey = new DBKey() { Type = DBType.Account, AdType = _downloadContext.DownArgs.AdType, Key = _downloadContext.DownArgs.User.AccountID.ToString() };
            _log = Caliburn.Micro.IoC.Get<ILogService>();
        }

        public void CustomerThread(SGmodel model)
        {
            Exception exception = null;
            // Leave without any work if the context has already been marked failed.
            if (_downloadContext.ThreadIsFailed())
            {
                return;
            }
            // Up to three attempts. Only a WebException reaches continue; every other outcome,
            // success included, hits the break below, so a zip or data error is never retried. If
            // all three attempts hit network errors, the network message is what gets reported.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    if (_downloadContext.ThreadIsFailed())
                    {
                        return;
                    }

                    DownloadFile(ref model);

                    if (_downloadContext.ThreadIsFailed())
                    {
                        return;
                    }

                    UnZipFile(ref model);

                    if (_downloadContext.ThreadIsFailed())
                    {
                        return;
                    }

                    InsertSqlite(ref model);
                    // Clears an error kept from an earlier attempt, so a later success counts as
                    // no failure.
                    exception = null;
                }
                catch (WebException w)
                {
                    _log.Error(w);
                    // Replaces the web error with a user-facing message asking to check the
                    // network and retry.
                    exception = new Exception("网络连接异常，请检查网络连接后重试!");
                    continue;
                }
                catch (ZipException z)
                {
                    _log.Error(z);
                    exception = new Exception("增量下载物料失败，请稍后重试!");
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                    exception = ex;
                }
                break;
            }
            DelDownloadContextException(exception);
        }

        /// <summary>
        /// A null exception means success and changes nothing. Otherwise the failure counter is
        /// raised first, and the exception is rethrown only if that count now makes the context
        /// fail; below that threshold the failure is only logged and counted.
        /// </summary>
        private void DelDownloadContextException(Exception exception)
        {
            if (exception != null)
            {
                _downloadContext.IncrementThreadFailedCount();
                if (_downloadContext.ThreadIsFailed())
                {
                    throw exception;
                }
            }
        }

        private void UnZipFile(ref SGmodel model)
        {
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                using (var s = new ZipInputStream(File.OpenRead(model.zipPath)))
                {
                    if (!Directory.Exists(DownloadContext.SAVE_PATH))
                    {
                        Directory.CreateDirectory(DownloadContext.SAVE_PATH);
                    }
                    ZipEntry item;
                    while ((item = s.GetNextEntry()) != null)
                    {
                        if (!string.IsNullOrEmpty(item.Name) && item.IsFile)
                        {
                            // Leading slashes are trimmed so the entry name is joined under
                            // SAVE_PATH instead of being treated as a rooted path by Path.Combine.
                            var fileName = Path.Combine(DownloadContext.SAVE_PATH, item.Name.TrimStart("/".ToCharArray()));
                            // Rejects entries whose resolved path lies outside SAVE_PATH, such as
                            // a name containing "..".
                            if (!IsInSavePath(fileName))
                            {
                                throw new ZipException("压缩包内文件路径无效: " + item.Name);
                            }
                            // Creates the entry's folder if needed, and sets csvPath on the model
                            // passed in when the path ends in .csv.
                            CheckDirectoryNameExits(model, fileName); //在创建文件夹前,先检查文件包含的文件夹是否存在
                            using (FileStream streamWriter = File.Create(fileName))
                            {
                                int size = 1024;
                                byte[] data = new byte[size];
                                while (true)
                                {
                                    // Copies the current entry in 1024-byte chunks; a read of 0
                                    // marks the end of that entry.
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                streamWriter.Close();
                            }
                        }
                    }
                    s.Close();
                }
            }
            catch (ZipException ex)
            {
                _log.Error(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                throw ex;
            }

            _log.Info("解压文件完成!文件类型" + model.filetype + "共耗时" + sw.ElapsedMilliseconds + "毫秒");
        }

        /// <summary>
        /// Resolves both paths to full form and compares prefixes ignoring case. A separator is
        /// appended to the base first so a sibling folder sharing the prefix fails: with SAVE_PATH
        /// "C:\data", "C:\data\a.csv" passes while "C:\data2\a.csv" and "C:\data\..\a.csv" do not.
        /// An empty SAVE_PATH falls back to the current directory.
        /// </summary>
        private static bool IsInSavePath(string path)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(DownloadContext.SAVE_PATH) ? "." : DownloadContext.SAVE_PATH);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static void CheckDirectoryNameExits(SGmodel model, string sFilePathName)
        {
            FileInfo fileInfo = new FileInfo(sFilePathName);
            if (!Directory.Exists(fileInfo.DirectoryName))
            {
                Directory.CreateDirectory(fileInfo.DirectoryName);
            }
            if (sFilePathName.EndsWith(".csv"))
            {
                model.csvPath = sFilePathName;
            }
        }

        /// <summary>
        /// 用于下载相应的ziep文件
        /// </summary>
        /// <param name="downloadinfo">数据模型</param>
        private void DownloadFile(ref SGmodel downloadinfo)
        {
            var sw = new Stopwatch();
            sw.Start();
            // The response is closed in the finally block below whether or not the copy succeeds.
            var res = WebHelper.GetResponse(downloadinfo.url);
            try
            {
                using (var stream = res.GetResponseStream())
                {
                    // The file name comes from the fid query parameter of the response URI; the
                    // group takes all text after "fid=", so "?fid=123.zip" gives "123.zip".
                    var regex = new Regex("fid=(.+)");
                    var fid = regex.Match(res.ResponseUri.Query).Groups[1].Value;
                    var zipFile = Path.Combine(DownloadContext.SAVE_PATH, fid);
                    // The name is checked like a zip entry, so it cannot place the file outside
                    // SAVE_PATH.
                    if (!IsInSavePath(zipFile))
                    {
                        throw new IOException("下载文件名无效: " + fid);
                    }
                    if (!Directory.Exists(DownloadContext.SAVE_PATH))
                    {
                        Directory.CreateDirectory(DownloadContext.SAVE_PATH);
                    }
                    using (Stream fileStream = new FileStream(zipFile, FileMode.Create))
                    {
                        // Copies the body to disk in 1 MB chunks until a read returns 0.
                        var bytes = new byte[1024 * 1024];
                        var length = stream.Read(bytes, 0, bytes.Length);
                        while (length > 0)
                        {
                            fileStream.Write(bytes, 0, length);
                            length = stream.Read(bytes, 0, bytes.Length);
                        }
                        fileStream.Close();
                    }
                    stream.Close();
                    // Set only after the file is fully written; UnZipFile opens this path next.
                    downloadinfo.zipPath = zipFile;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                _log.Error(downloadinfo.url);
                throw ex;
            }
            finally
            {
                res.Close();
                res = null;
            }
            sw.Stop();
            _log.Info("增量下载文件完成!文件类型" + downloadinfo.filetype + "共耗时" + sw.ElapsedMilliseconds + "毫秒");
        }

        private void InsertSqlite(ref SGmodel model)
        {
            try
            {
                // The downloader is chosen by the model's file type cast to DownType and reused
                // from the factory's cache; SaveCallBack is passed so the downloader can report
                // progress.
                _downloaderFactory.GetAddDownloader(_downloadContext, (DownType)model.filetype).Save(_dbKey, model, new DownloadSaveCallback(SaveCallBack));
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                throw ex;
            }
        }

        private void SaveCallBack(IDownloader downloader, int successCount)
        {
            // Adds the saved count to the transfer's progress and records the downloader's result
            // text under its type name with the transfer's current state.
            this._transfer.Process = this._transfer.Process + successCount;
            this._transfer.AddTransferData(downloader.DownType.ToString(), downloader.GetResultLblText(), _transfer.State);
        }
    }
}
