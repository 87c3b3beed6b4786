using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 整账户分文件下载服务; the control calls go through AccountSplitDownloadAPI.
    /// </summary>
    public class ServiceAccountSplitDownload : ServiceBase
    {
        /// <summary>
        /// File type codes of the material list (accountFilePath).
        /// </summary>
        public enum DownType
        {
            Account = 0,
            Plan = 1,
            Group = 2,
            Idea = 3,
            MoblieCrownLog = 8,
            PCCrownLog = 9,
            KeyWord = 10,
            Extraidea = 40,
            MobileExtraidea = 41,
            PCCrownIdea = 50,
            PCCrown = 51,
            MoblieCrownIdea = 60,
            MoblieCrown = 61,
            CrownCommonKey = 70,
            MoblieCrownCommonKey = 71
        }

        /// <summary>
        /// accountFilePath as the service sends it: the files of each type.
        /// </summary>
        public class AllDowns
        {
            public List<MaterialFiles> MaterialList { get; set; }
        }

        public class MaterialFiles
        {
            public DownType Type { get; set; }
            public int Status { get; set; }
            public List<string> Fid { get; set; }
        }

        /// <summary>
        /// One downloaded and unzipped file: the data file (.csv) of its type.
        /// </summary>
        public class UnzipedFile
        {
            public DownType Type { get; set; }
            public string FileName { get; set; }
        }

        /// <summary>
        /// Shared by all instances. A value of 1 requests cancellation at the next checkpoint.
        /// </summary>
        public static int StartCancel { get; set; }

        public event AsyncDownCallbackMethod AsyncDownCallback;

        private readonly AccountSplitDownloadAPI downloadAPI = new AccountSplitDownloadAPI(API, Log);

        public MyResHeader GetAccountFileId(MyAuthHeader aMyAuthHeader, long[] aPlanIds, DataDownLoadType dtType, ref string fileId)
        {
            var response = downloadAPI.GetAccountFileId(aMyAuthHeader, aPlanIds, dtType);
            if (response.data != null)
            {
                fileId = response.data.accountFileId;
            }
            return GetMyResHeader(response);
        }

        public MyResHeader GetWaitCount(MyAuthHeader aMyAuthHeader, string fileId, ref int waitCount)
        {
            var response = downloadAPI.GetWaitCount(aMyAuthHeader, fileId);
            if (response.data != null)
            {
                waitCount = response.data.waitingCount;
            }
            return GetMyResHeader(response);
        }

        public MyResHeader GetMetrialCount(MyAuthHeader aMyAuthHeader, DataDownLoadType dtType, long[] planIds, ref string materialCount)
        {
            var response = downloadAPI.GetMetrialCount(aMyAuthHeader, dtType, planIds);
            if (response.data != null)
            {
                materialCount = response.data.materialCount;
            }
            return GetMyResHeader(response);
        }

        /// <summary>
        /// result gets the file list (accountFilePath) and isGenerated its state; 0 means the
        /// files are still being made.
        /// </summary>
        public MyResHeader GetFilelist(MyAuthHeader aMyAuthHeader, string fileId, ref string result, ref int isGenerated)
        {
            var response = downloadAPI.GetFilelist(aMyAuthHeader, fileId);
            if (response.data != null)
            {
                result = response.data.accountFilePath;
                isGenerated = response.data.isGenerated;
            }
            return GetMyResHeader(response);
        }

        public MyResHeader CancelTask(MyAuthHeader aMyAuthHeader, string fileId, ref bool isCanceled)
        {
            var response = downloadAPI.CancelTask(aMyAuthHeader, fileId);
            if (response.data != null)
            {
                isCanceled = response.data.isCanceled;
            }
            return GetMyResHeader(response);
        }

        /// <summary>
        /// 异步下载账户: on a worker thread, asks for the files, waits until they are made, then
        /// downloads and unzips each one and reports it (SINGLE_SET_END with an UnzipedFile), and
        /// at the end reports COMPLETE with the file list.
        /// </summary>
        public void BeginFileDownLoad(MyAuthHeader aMyAuthHeader, long[] aPlanIds, DataDownLoadType dtType)
        {
            new Thread(() => FileDownLoad(aMyAuthHeader, aPlanIds, dtType)) { IsBackground = true }.Start();
        }

        private void FileDownLoad(MyAuthHeader aMyAuthHeader, long[] aPlanIds, DataDownLoadType dtType)
        {
            try
            {
                string fileId = null;
                MyResHeader resHeader = GetAccountFileId(aMyAuthHeader, aPlanIds, dtType, ref fileId);
                string accountFilePath = null;
                int isGenerated = 0;
                while (!resHeader.IsFail && isGenerated == 0)
                {
                    if (StartCancel == 1)
                    {
                        bool isCanceled = false;
                        CancelTask(aMyAuthHeader, fileId, ref isCanceled);
                        Callback(null, EnumState.Cancel, EnumProgressType.CancelCancel, null);
                        return;
                    }
                    resHeader = GetFilelist(aMyAuthHeader, fileId, ref accountFilePath, ref isGenerated);
                    if (isGenerated == 0)
                    {
                        Thread.Sleep(3000);
                    }
                }
                if (resHeader.IsFail)
                {
                    Callback(resHeader, EnumState.Failure, EnumProgressType.COMPLETE, null);
                    return;
                }
                string folder = Path.Combine(Path.GetTempPath(), "RalveDor", fileId);
                AllDowns files = MyJson.Deserialize<AllDowns>(accountFilePath);
                if (files != null && files.MaterialList != null)
                {
                    foreach (MaterialFiles material in files.MaterialList)
                    {
                        foreach (string url in material.Fid ?? new List<string>())
                        {
                            if (StartCancel == 1)
                            {
                                Callback(null, EnumState.Cancel, EnumProgressType.CancelCancel, null);
                                return;
                            }
                            UnzipedFile file = new UnzipedFile() { Type = material.Type, FileName = DownloadFile(url, Path.Combine(folder, Guid.NewGuid().ToString("N"))) };
                            Callback(resHeader, EnumState.complete, EnumProgressType.SINGLE_SET_END, file);
                        }
                    }
                }
                Callback(resHeader, EnumState.complete, EnumProgressType.COMPLETE, accountFilePath);
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("整账户下载失败", e);
                Callback(MyResHeader.ReturnError(e), EnumState.Failure, EnumProgressType.COMPLETE, null);
            }
        }

        /// <summary>
        /// Downloads one zip into its own folder, unzips it there and returns the .csv it holds,
        /// or null when it holds none.
        /// </summary>
        private static string DownloadFile(string url, string folder)
        {
            Directory.CreateDirectory(folder);
            string zipFile = Path.Combine(folder, "download.zip");
            using (WebClient webClient = new WebClient())
            {
                webClient.DownloadFile(url, zipFile);
            }
            MyFileCompress.UnMakeZipFile(zipFile, folder, null);
            string[] csvFiles = Directory.GetFiles(folder, "*.csv", SearchOption.AllDirectories);
            return csvFiles.Length > 0 ? csvFiles[csvFiles.Length - 1] : null;
        }

        private void Callback(MyResHeader resHeader, EnumState state, EnumProgressType type, object data)
        {
            if (AsyncDownCallback != null)
            {
                AsyncDownCallback(resHeader, new AsyncDownEventArgs() { State = state, ProgressType = type, Data = data });
            }
        }
    }
}
