/*
 * Maps each DownType to its downloader class and keeps one downloader per account, download mode
 * and type. It builds that downloader on first request and returns the same instance afterwards.
 */
using Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;

namespace Melrorix.StartUp.Core.Transfer.Download
{
    public class DownloaderFactory
    {
        private Dictionary<DownType, Type> downloadTypeDic = new Dictionary<DownType, Type>();
        public Dictionary<string, IDownloader> DownloaderDic = new Dictionary<string, IDownloader>();

        public DownloaderFactory()
        {
            // Only these five types are mapped; GetAddDownloader throws KeyNotFoundException for
            // any other DownType.
            downloadTypeDic.Add(DownType.ACCOUNT, typeof(AccountDownloader));
            downloadTypeDic.Add(DownType.PLAN, typeof(PlanDownloader));
            downloadTypeDic.Add(DownType.GROUP, typeof(GroupDownloader));
            downloadTypeDic.Add(DownType.KEYWORD, typeof(KeywordDownloader));
            downloadTypeDic.Add(DownType.CREATIVE, typeof(IdeaDownloader));
        }

        public IDownloader GetAddDownloader(DownloadContext context, DownType downType)
        {
            // The key joins account id, DataDown and type with underscores, so each combination
            // gets its own instance.
            var newKey = string.Format("{0}_{1}_{2}", context.User.AccountID, context.DownArgs.DataDown, downType);
            if (!DownloaderDic.ContainsKey(newKey))
            {
                // The mapped class needs a constructor taking the context; "as" yields null if the
                // object does not implement IDownloader, and that null would be cached.
                IDownloader downloader = Activator.CreateInstance(downloadTypeDic[downType], new object[] { context }) as IDownloader;
                DownloaderDic.Add(newKey, downloader);
            }
            return DownloaderDic[newKey];

        }
    }
}
