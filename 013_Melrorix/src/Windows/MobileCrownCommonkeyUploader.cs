/*
 * Sends a batch of mobile crown common keys to the crown common key service and then mirrors the
 * result in the current user's local store. Add and Update convert the list and pass the array by
 * ref, so the service's reply replaces it. An exception or an incomplete reply becomes OnFailed
 * events before the local write. Delete sends the stored remote ids and deletes locally only the
 * items that no failure named. Each failure points back to an item through a position such as
 * "[2]", which indexes _commonkeys. All local writes share one static lock.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using Melrorix.Windows.MyClass;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix.CrownCommonKeyService;

namespace Melrorix.Windows
{
    /// <summary>
    /// 内容：上传移动的皇冠通用词
    /// </summary>
    public class MobileCrownCommonkeyUploader : IUploader
    {
        /// <summary>
        /// Source items in the order they are sent. Failure positions from the service index this
        /// list directly, so its order must not change while an operation runs.
        /// </summary>
        public List<MCrownCommonKey> _commonkeys;
        private ServiceCrownCommonKey _commonkeysService;
        private MyAuthHeader _authHeader;
        private MyResHeader _resHeader;

        /// <summary>
        /// Local database key for the account that was current when the uploader was built. Every
        /// group lookup and local write in this class uses it.
        /// </summary>
        private RENNOTIA.Model.DBKey aDbkey;
        /// <summary>
        /// commonkey容器
        /// </summary>
        /// <param name="commonkeys"></param>
        public MobileCrownCommonkeyUploader(List<MCrownCommonKey> commonkeys, bool isFirst)
        {
            this._commonkeys = commonkeys;
            this._authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this._commonkeysService = new ServiceCrownCommonKey();
            this.aDbkey = new DBKey() { Type = DBType.CurrentUser, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public void Add()
        {
            // Add passes false as the converter's second argument and Update passes true. The
            // array goes to the service by ref, so after the call it holds the service's reply,
            // which the checks below and the local write then read.
            CrownCommonKeyType[] array_crownCommonKey = MyModelConvert.ModelMobileCrownCommonkeyToCrownCommonkeyType(_commonkeys,false).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加移动皇冠通用词：开始添加");
                _resHeader = _commonkeysService.AddIdea(_authHeader, ref array_crownCommonKey, MelrorixEnum.DeviceType.MOBILE);
                MyLog.APIMelrorix.Print.Info("添加移动皇冠通用词：完成添加");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词异常", ex);
                if (array_crownCommonKey == null) return;
                // After an exception every position that was sent is reported with code 31, one
                // event each: three keys raise events for [0], [1] and [2]. The return then skips
                // the local write entirely.
                for (int i = 0; i < array_crownCommonKey.Length; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    UpdateErrorHandler(_authHeader.AccountId, failIndex, myFailure);
                }
                array_crownCommonKey = null;
                return;
            }

            // A reply is incomplete when it is null, shorter than the list sent (2 returned for 3
            // sent), or when its first element has a negative id. Only the first element's id is
            // examined. A complete reply skips failure reporting.
            if (array_crownCommonKey == null || array_crownCommonKey.Length < _commonkeys.Count || array_crownCommonKey[0].crownCommonKeyId < 0)
            {
                //没有结果，或部分添加成功时，引发锁定事件
                if (OnFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    // Failures are walked only when OnFailed has a subscriber. Without one,
                    // neither the logs nor the handler calls below run.
                    foreach (MyFailure failure in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("添加移动皇冠通用词失败。AuthHeader:" + MyJson.SerializeObject(_authHeader) + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, failure);
                    }
                }
            }

            //本地更新数据
            lock (updatedatalock)
            {
                // The local write runs both after success and after reported failures, pairing the
                // reply array with the source list. The static lock stops two instances of this
                // class from writing at the same time.
                MyUploadService.SetUploadMobileCrownCommonkey(aDbkey, array_crownCommonKey, _commonkeys, false, null);
            }
        }


        public void Update()
        {
            // Update converts with true as the second argument. Otherwise the service call and the
            // exception path mirror Add.
            CrownCommonKeyType[] array_crownCommonKey = MyModelConvert.ModelMobileCrownCommonkeyToCrownCommonkeyType(_commonkeys, true).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新移动皇冠通用词：开始更新");
                _resHeader = _commonkeysService.UpdateIdea(_authHeader, ref array_crownCommonKey, MelrorixEnum.DeviceType.MOBILE);
                MyLog.APIMelrorix.Print.Info("更新移动皇冠通用词：完成更新");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新移动皇冠通用词异常", ex);
                if (array_crownCommonKey == null) return;
                for (int i = 0; i < array_crownCommonKey.Length; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    UpdateErrorHandler(_authHeader.AccountId, failIndex, myFailure);
                }
                array_crownCommonKey = null;
                return;
            }
            // Update checks only for a null or short reply. Unlike Add, it does not test ids for
            // negative values.
            if (array_crownCommonKey == null || array_crownCommonKey.Length < _commonkeys.Count)
            {
                //没有结果，或部分添加成功时，引发锁定事件
                if (OnFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    foreach (MyFailure failure in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("更新移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("更新移动皇冠通用词失败。AuthHeader:" + MyJson.SerializeObject(_authHeader) + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, failure);
                    }
                }
            }
            //本地更新数据
            lock (updatedatalock)
            {
                MyUploadService.SetUploadMobileCrownCommonkey(aDbkey, array_crownCommonKey, _commonkeys, false, null);
            }
        }

        public event EventHandler<UploadFailedArgs> OnFailed;

        /// <summary>
        /// Raises one OnFailed event per failure. A position of "[2]" selects _commonkeys[2], and
        /// that key's group name and device type label the event. FailCount is set to 1 only the
        /// first time an index enters failIndex, so a repeat failure for [2] keeps the args'
        /// default count. A position without an index gives an item named 未知 counted once.
        /// </summary>
        private void UpdateErrorHandler(string accountId, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "移动皇冠通用词";
            string indexStr = getIndexString(fail.position);
            if (!string.IsNullOrEmpty(indexStr))
            {
                int index = int.Parse(indexStr);
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount = 1;
                }
                MGroup grp = BGroup.GetGroupByID(aDbkey, _commonkeys[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _commonkeys[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(_commonkeys[index].DeviceType) + ")";
                }
            }
            else
            {
                args.FailCount = 1;
                args.ItemName = "未知";
            }
            ResHeaderError error = new ResHeaderError();
            // The message joins the numeric code and ResHeaderError's text for that code, for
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
            // ideaIds and uploadedIds are filled in the same order, so failure position n names
            // both the uuid and the remote id of item n.
            foreach (MCrownCommonKey idea in _commonkeys)
            {
                ideaIds.Add(idea.Extraideauuid);
                uploadedIds.Add(idea.ExtraideaId);
            }
            try
            {
                MyLog.APIMelrorix.Print.Info("删除移动皇冠通用词：开始删除");
                _resHeader = _commonkeysService.DeleteIdea(_authHeader, uploadedIds.ToArray(), MelrorixEnum.DeviceType.MOBILE);
                MyLog.APIMelrorix.Print.Info("删除移动皇冠通用词：完成删除");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除移动皇冠通用词异常", ex);
                if (uploadedIds == null) return;
                // On an exception every position is reported as failed, and the method returns
                // before any local delete, so all items remain locally.
                for (int i = 0; i < uploadedIds.Count; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    DeleteErrorHandler(ideaIds, errorIds, failIndex, myFailure);
                }
                return;
            }
            if (_resHeader != null && _resHeader.failures != null)
            {
                foreach (MyFailure failure in _resHeader.failures)
                {
                    DeleteErrorHandler(ideaIds, errorIds, failIndex, failure);
                }
                // Failed uuids are dropped so only accepted items are deleted locally; failures
                // are read whether or not OnFailed has a subscriber.
                for (int i = 0; i < errorIds.Count; i++)
                {
                    ideaIds.Remove(errorIds[i]);
                }
            }
            lock (updatedatalock)
            {
                BMobileCrownCommonKey.DeleteById(aDbkey, ideaIds.ToArray());
            }
        }

        /// <summary>
        /// Reports a failure the same way UpdateErrorHandler does. It also puts the failed item's
        /// uuid into errorIds the first time its index appears, which is how Delete keeps that item
        /// out of the local delete.
        /// </summary>
        private void DeleteErrorHandler(List<string> ideaIds, List<string> errorIds, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "移动皇冠通用词";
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
                MGroup grp = BGroup.GetGroupByID(aDbkey, _commonkeys[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _commonkeys[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(_commonkeys[index].DeviceType) + ")";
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
        /// Returns the text between the first '[' and the first ']': "[12]" gives "12" and "x[3]y"
        /// gives "3". Null, empty, or text without both brackets gives an empty string, which the
        /// handlers treat as an unknown item. The first ']' must come after the first '['.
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
        /// Static, so one lock object is shared by all instances of this class.
        /// </summary>
        static object updatedatalock = new object();
    }
}
