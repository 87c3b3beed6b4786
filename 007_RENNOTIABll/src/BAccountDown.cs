/*
 * Runs an account download through ServiceAccountSplitDownload and relays its progress to this
 * object's subscribers. BeginDownLoadFile stores the request context, subscribes
 * Download_AsyncDownCallback to a new service and starts it. Successful single-set results go to
 * aBeginFileDownLoadCompleted. On COMPLETE, the per-type counts read from the account file are
 * compared with parsedTypeDic. On a match, subscribers get OPT_PARSED, CompleteCallBackEvent fires
 * and the fileFolders are deleted. The static StartCancel flag is shared by every instance and
 * mirrored into the service.
 */
namespace RENNOTIA.Bll
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using RENNOTIA.API.Melrorix;
    using RENNOTIA.API.Melrorix.Servers;
    using RENNOTIA.BizConstants;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    
    /// <summary>
    /// 账户数据同步
    /// </summary>
    public partial class BAccountDown
    {
        private DBKey aDBKey;

        private bool IsDeleteAccount;

        private long[] planIds;

        /// <summary>
        /// 该变量为静态变量，改变时，其他界面也会跟着改变
        /// </summary>
        private static int startCancel = 0;
        /// <summary>
        /// The setter also writes the service's static flag, so one assignment cancels both sides;
        /// while it is 1, BeginDownLoadFile returns at once.
        /// </summary>
        public static int StartCancel
        {
            get { return BAccountDown.startCancel; }
            set
            {
                ServiceAccountSplitDownload.StartCancel = value;
                BAccountDown.startCancel = value;
            }
        }

        /// <summary>
        /// 异步回调
        /// </summary>
        private AsyncDownCallbackMethod dj;

        public event AsyncDownCallbackMethod AsyncDownCallback//实例事件   --事件参数原型
        {
            // Compare-and-swap loop: it reads dj, builds the combined delegate and retries if
            // another thread replaced dj in between, so concurrent subscriptions are not lost.
            add
            {
                AsyncDownCallbackMethod original;
                AsyncDownCallbackMethod newDelegate;
                do
                {
                    original = this.dj;
                    newDelegate = (AsyncDownCallbackMethod)Delegate.Combine(original, value);
                } while (System.Threading.Interlocked.CompareExchange<AsyncDownCallbackMethod>(ref this.dj, newDelegate, original) != original);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                AsyncDownCallbackMethod original;
                AsyncDownCallbackMethod newDelegate;
                do
                {
                    original = this.dj;
                    newDelegate = (AsyncDownCallbackMethod)Delegate.Remove(original, value);
                } while (System.Threading.Interlocked.CompareExchange<AsyncDownCallbackMethod>(ref this.dj, newDelegate, original) != original);
            }
        }

        private void AsyncDownCallbackMethod(MyResHeader ResHeader, EnumState State, EnumProgressType Type)
        {
            this.AsyncDownCallbackMethod(ResHeader, State, Type, null);
        }
        private void AsyncDownCallbackMethod(MyResHeader ResHeader, EnumState State, EnumProgressType Type,object Data)
        {
            // Throws when nobody has subscribed, so AsyncDownCallback must be handled before a
            // download reports progress.
            if (this.dj == null)
            {
                throw new Exception("使用异步方法必须 实例 BeginFileDownLoadCompleted 事件");
            }
            var r = new AsyncDownEventArgs()
            {
                ProgressType = Type,
                State = State,
                Data = Data,
            };

            if (dj != null)
            {
                dj(ResHeader, r);
            }
        }
        
        long aAccountID;
        Dictionary<long, string> DicPlans;
        Dictionary<long, string> DicGroups;

        int savedCpcCount;

        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="aMyAuthHeader"></param>
        /// <param name="aDBKey"></param>
        /// <param name="aPlanIDs"></param>
        public void BeginDownLoadFile(MyAuthHeader aMyAuthHeader, DBKey aDBKey, long[] aPlanIDs, bool isDeleteAccount,string Useruuid,string CompanyName,RENNOTIA.API.Melrorix.DataDownLoadType dType)
        {
            // Checked before any state is stored, so a cancelled call leaves the previous context
            // untouched.
            if (startCancel == 1)
            {
                return;
            }
            this.Username = aMyAuthHeader.UserName;
            this.aDBKey = aDBKey;
            this.IsDeleteAccount = isDeleteAccount;
            this.planIds = aPlanIDs;
            this.Useruuid = Useruuid;
            this.CompanyName = CompanyName;
            var service = new ServiceAccountSplitDownload();
            // Subscribed before BeginFileDownLoad so no early progress report is missed.
            service.AsyncDownCallback += Download_AsyncDownCallback;
            downloadWatcher.Start();
            service.BeginFileDownLoad(aMyAuthHeader, aPlanIDs, dType);
        }

        //根据账户文件转换成 resourceDic 格式
        private Dictionary<ServiceAccountSplitDownload.DownType, int> ConvertPath(string accountFilePath)
        {
            // Maps each material entry's Type to its number of Fid values; for example, entries A
            // with 3 ids and B with 5 give {A:3, B:5}. A null or empty list gives an empty
            // dictionary, and a repeated Type makes ToDictionary throw.
            var file = MyJson.Deserialize<ServiceAccountSplitDownload.AllDowns>(accountFilePath);
            var mtlist = file.MaterialList;
            var dic = new Dictionary<ServiceAccountSplitDownload.DownType, int>();
            if (mtlist != null && mtlist.Count > 0)
            {
                dic = mtlist.ToDictionary(r => r.Type, r => r.Fid.Count);
            }
            return dic;
        }
        /// <summary>
        /// Order-independent comparison: two nulls are equal, one null is not. Otherwise the counts
        /// must match and every key of a must appear in b with the same value; {A:3,B:5} equals
        /// {B:5,A:3} but not {A:4,B:5}.
        /// </summary>
        private bool IsDicEqual(Dictionary<ServiceAccountSplitDownload.DownType, int> a, Dictionary<ServiceAccountSplitDownload.DownType, int> b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            if (a.Count != b.Count)
            {
                return false;
            }
            foreach (var key in a.Keys)
            {
                if (!b.ContainsKey(key) || a[key] != b[key])
                {
                    return false;
                }
            }
            return true;
        }

        private void Download_AsyncDownCallback(MyResHeader aMyResHeader, AsyncDownEventArgs aResult)
        {
            // Only a single set that ended in complete is handed on for saving; a set ending in
            // any other state falls to the last branch.
            if (aResult.ProgressType == EnumProgressType.SINGLE_SET_END
                && aResult.State == EnumState.complete
                )//单次下载无错误
            {
                aBeginFileDownLoadCompleted(aMyResHeader, aResult.Data);
            }
            else if (aResult.ProgressType == EnumProgressType.COMPLETE)//下载完成
            {
                var accountFilePath = aResult.Data.ToString();
                allTypeDics = ConvertPath(accountFilePath);
                // When the counts differ, nothing is raised here and the COMPLETE report is not
                // forwarded.
                if (IsDicEqual(this.allTypeDics, this.parsedTypeDic))
                {
                    AsyncDownCallbackMethod(aMyResHeader, EnumState.complete, EnumProgressType.OPT_PARSED);
                    if (CompleteCallBackEvent != null)
                    {
                        CompleteCallBackEvent(this, new EventArgs());
                    }
                    foreach (var folder in fileFolders)
                    {
                        // Each folder is deleted in its own try, so one failure does not stop the
                        // rest.
                        try
                        {
                            Directory.Delete(folder, true);
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
            else
            {
                // Any other progress report is passed to subscribers unchanged, with the service's
                // own arguments.
                dj(aMyResHeader, aResult);
            }
        }

        #region 解析账户结构文件

        public event EventHandler CompleteCallBackEvent;

        #endregion
    }
}
