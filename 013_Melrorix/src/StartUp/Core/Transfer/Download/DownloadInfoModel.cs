/*
 * Holds one download type's result counts; FailCount is derived, e.g. Total 10 with SuccessCount 7
 * gives 3.
 */
using RENNOTIA.Model.MelrorixEnum;
using System;

namespace Melrorix.StartUp.Core.Transfer.Download
{
    [Serializable]
    public class DownloadInfoModel
    {
        public DownType DownType { get; set; }
        public int SuccessCount { get; set; }
        public int FailCount
        {
            get { return Total - SuccessCount; }
        }
        public int Total { get; set; }
    }
}
