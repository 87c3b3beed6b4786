/*
 * Pushes a batch of mobile super crown keywords to the super crown keyword service and then brings
 * the current user's local store in line with the result. Add and Update share one conversion and
 * send the array by ref, so the reply replaces it. An exception or an incomplete reply is reported
 * through OnFailed before the local write. Delete sends remote keyword ids and removes locally
 * only the uuids that no failure named. A failure's "[n]" position maps to _superCrownkeywords[n].
 */
using System;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Windows.Utilities;

namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    //移动超级皇冠关键词
    public class MobileSuperCrownkeywordUploader : IUploader
    {
        /// <summary>
        /// Read by index when failures come back, so the order sent must match this list's order.
        /// </summary>
        public List<MSuperCrownkeyword> _superCrownkeywords;
        private ServiceSuperCrownKeywords _supercrownkeywordService;
        private MyAuthHeader _authHeader;
        private MyResHeader _resHeader;

        /// <summary>
        /// Account key of the user who was current at construction. It is used for group lookups
        /// and every local write.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// superCrownkeyword容器
        /// </summary>
        /// <param name="superCrownkeywords"></param>
        public MobileSuperCrownkeywordUploader(List<MSuperCrownkeyword> superCrownkeywords)
        {
            this._superCrownkeywords = superCrownkeywords;
            this._authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this._supercrownkeywordService = new ServiceSuperCrownKeywords();
            this.aDbkey = new DBKey() { Type = DBType.CurrentUser, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public void Add()
        {
            // The converter takes no mode flag, so Add and Update send the same shape. The device
            // type goes to the service as an int.
            CpcSuperCrownKeyType[] array_supercrownkeywordType = MyModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(_superCrownkeywords).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠关键词：开始添加");
                // The array is passed by ref, so on return it is the service's reply. The checks
                // and the local write below use that reply in place of what was sent.
                _resHeader = _supercrownkeywordService.AddSuperCrownKeywords(_authHeader, ref array_supercrownkeywordType, (int)MelrorixEnum.DeviceType.MOBILE);
                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠关键词：完成添加");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词异常", ex);
                if (array_supercrownkeywordType == null) return;
                // Any exception marks every sent position as failed with code 31; for example, two
                // keywords give events for [0] and [1]. The method then returns before the local
                // write.
                for (int i = 0; i < array_supercrownkeywordType.Length; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    UpdateErrorHandler(_authHeader.AccountId, failIndex, myFailure);
                }
                array_supercrownkeywordType = null;
                return;
            }

            // Incomplete means null, fewer entries than were sent, or a negative cpcId on the
            // first entry. Sending 4 and getting 4 back with a non-negative first id skips
            // reporting.
            if (array_supercrownkeywordType == null || array_supercrownkeywordType.Length < _superCrownkeywords.Count || array_supercrownkeywordType[0].cpcId < 0)
            {
                //没有结果，或部分添加成功时，引发锁定事件
                if (OnFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    // Runs only when OnFailed has a subscriber. Without one, the failures are
                    // neither logged nor handled.
                    foreach (MyFailure failure in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("添加移动超级皇冠关键词失败。AuthHeader:" + MyJson.SerializeObject(_authHeader) + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, failure);
                    }
                }
            }

            //本地更新数据
            lock (updatedatalock)
            {
                // Written locally whether or not failures were reported. The static lock
                // serialises these writes across instances of this class.
                MyUploadService.SetUploadMobileSuperCrownkeyword(aDbkey, array_supercrownkeywordType, _superCrownkeywords, false);
            }
        }


        public void Update()
        {
            CpcSuperCrownKeyType[] array_supercrownkeywordType = MyModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(_superCrownkeywords).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠关键词：开始更新");
                // Same by-ref exchange as Add, using the update call.
                _resHeader = _supercrownkeywordService.UpdateSuperCrownKeywords(_authHeader, ref array_supercrownkeywordType, (int)MelrorixEnum.DeviceType.MOBILE);
                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠关键词：完成更新");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新移动超级皇冠关键词异常", ex);
                if (array_supercrownkeywordType == null) return;
                for (int i = 0; i < array_supercrownkeywordType.Length; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    UpdateErrorHandler(_authHeader.AccountId, failIndex, myFailure);
                }
                array_supercrownkeywordType = null;
                return;
            }
            // There is no negative-id test here, so a reply the same length as the list is treated
            // as complete.
            if (array_supercrownkeywordType == null || array_supercrownkeywordType.Length < _superCrownkeywords.Count)
            {
                //没有结果，或部分添加成功时，引发锁定事件
                if (OnFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    foreach (MyFailure failure in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("更新移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("更新移动超级皇冠关键词失败。AuthHeader:" + MyJson.SerializeObject(_authHeader) + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, failure);
                    }
                }
            }
            //本地更新数据
            lock (updatedatalock)
            {
                MyUploadService.SetUploadMobileSuperCrownkeyword(aDbkey, array_supercrownkeywordType, _superCrownkeywords, false);
            }
        }

        public event EventHandler<UploadFailedArgs> OnFailed;

        /// <summary>
        /// Builds one OnFailed event from a failure. Position "[1]" picks _superCrownkeywords[1],
        /// whose group name and device type label the event. FailCount is set to 1 only the first
        /// time index 1 appears in failIndex, so later failures for that index carry the default
        /// count. A position with no index becomes an item named 未知, counted as 1.
        /// </summary>
        private void UpdateErrorHandler(string accountId, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "移动超级皇冠关键词";
            string indexStr = getIndexString(fail.position);
            if (!string.IsNullOrEmpty(indexStr))
            {
                // int.Parse throws on non-numeric text between the brackets, and the index must
                // fall inside _superCrownkeywords.
                int index = int.Parse(indexStr);
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount = 1;
                }
                // If the group is missing, that is logged and ItemName is left unset.
                MGroup grp = BGroup.GetGroupByID(aDbkey, _superCrownkeywords[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _superCrownkeywords[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.SuperCrownideaValue.DeviceTypeStr(_superCrownkeywords[index].DeviceType) + ")";
                }
            }
            else
            {
                args.FailCount = 1;
                args.ItemName = "未知";
            }
            ResHeaderError error = new ResHeaderError();
            // The message is the code, a colon, then ResHeaderError's text for that code, for
            // example "31:" followed by that text.
            args.ErrMessage = fail.code + ":" + error.GetMessage(fail.code);
            if (OnFailed != null) OnFailed(this, args);
        }

        public void Delete()
        {
            List<string> ideaIds = new List<string>();
            List<string> errorIds = new List<string>();
            List<long> uploadedIds = new List<long>();
            List<int> failIndex = new List<int>();
            // The uuid list and the remote id list are built side by side, so index n in a failure
            // refers to the same keyword in both.
            foreach (MSuperCrownkeyword idea in _superCrownkeywords)
            {
                ideaIds.Add(idea.Keyworduuid);
                uploadedIds.Add(idea.KeywordId);
            }
            try
            {
                MyLog.APIMelrorix.Print.Info("删除移动超级皇冠关键词：开始删除");
                _resHeader = _supercrownkeywordService.DeleteSuperCrownKeywords(_authHeader, uploadedIds.ToArray(), (int)MelrorixEnum.DeviceType.MOBILE);
                MyLog.APIMelrorix.Print.Info("删除移动超级皇冠关键词：完成删除");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除移动超级皇冠关键词异常", ex);
                if (uploadedIds == null) return;
                // After an exception every position is reported, and nothing is deleted locally.
                for (int i = 0; i < uploadedIds.Count; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    DeleteErrorHandler(ideaIds, errorIds, failIndex, myFailure);
                }
                return;
            }
            // If the reply or its failure list is null, every uuid in the batch is deleted
            // locally.
            if (_resHeader != null && _resHeader.failures != null)
            {
                foreach (MyFailure failure in _resHeader.failures)
                {
                    DeleteErrorHandler(ideaIds, errorIds, failIndex, failure);
                }
                // Only uuids without a reported failure remain, so failed items survive locally.
                for (int i = 0; i < errorIds.Count; i++)
                {
                    ideaIds.Remove(errorIds[i]);
                }
            }
            lock (updatedatalock)
            {
                // Local delete by uuid of the keywords that had no reported failure.
                BMobileSuperCrownkeyword.DeleteByUuids(aDbkey, ideaIds.ToArray());
            }
        }

        /// <summary>
        /// Reports like UpdateErrorHandler and also adds the failed keyword's uuid to errorIds on
        /// the first failure for its index, so Delete keeps that keyword locally.
        /// </summary>
        private void DeleteErrorHandler(List<string> ideaIds, List<string> errorIds, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "移动超级皇冠关键词";
            string indexStr = getIndexString(fail.position);
            if (!string.IsNullOrEmpty(indexStr))
            {
                int index = int.Parse(indexStr);
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount = 1;
                    errorIds.Add(ideaIds[index]);
                }
                MGroup grp = BGroup.GetGroupByID(aDbkey, _superCrownkeywords[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _superCrownkeywords[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(_superCrownkeywords[index].DeviceType) + ")";
                }
            }
            else
            {
                args.FailCount = 1;
                args.ItemName = "未知";
            }
            ResHeaderError error = new ResHeaderError();
            args.ErrMessage = fail.code + ":" + error.GetMessage(fail.code);
            if (OnFailed != null) OnFailed(this, args);
        }

        /// <summary>
        /// Returns the text between the first '[' and the first ']': "[7]" yields "7". Null, empty,
        /// or text without both brackets yields an empty string, which the handlers treat as an
        /// unknown item. The first ']' must follow the first '['.
        /// </summary>
        public string getIndexString(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            if (!str.Contains("[") || !str.Contains("]")) return string.Empty;

            int start = str.IndexOf('[');
            int end = str.IndexOf(']');
            return str.Substring(start + 1, end - start - 1);
        }

        /// <summary>
        /// Static, so the lock is shared by all instances of this class.
        /// </summary>
        static object updatedatalock = new object();
    }
}
