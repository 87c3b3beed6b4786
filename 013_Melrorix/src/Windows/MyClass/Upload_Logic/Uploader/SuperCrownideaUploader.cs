/*
 * Uploads a batch of super crown ideas to the super crown idea service under the web device type
 * and keeps the current user's local store in step. Add and Update convert the list and exchange
 * the array with the service by ref. An exception or an incomplete reply becomes OnFailed events
 * before the local write. Delete sends remote idea ids and deletes locally only the uuids that no
 * failure named. Failures map back to _superCrownidea through a "[n]" position, and an SGLog
 * instance records Add's start, its exception and its local write alongside the API log.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.SuperCrownIdeaService;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.Windows.MyClass.Upload_Logic;
using RENNOTIA.Common;
using Melrorix.Windows.Utilities;

namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    /// <summary>
    ///类描述：上传超级皇冠创意 
    /// </summary>
    public class SuperCrownideaUploader : IUploader
    {
        /// <summary>
        /// Source ideas. Failure positions index this list directly, so it must keep the order that
        /// was sent.
        /// </summary>
        public List<MSuperCrownidea> _superCrownidea;
        private ServiceSuperCrownIdea _superCrownideaService;
        private MyAuthHeader _authHeader;
        private MyResHeader _resHeader;
        /// <summary>
        /// Key of the account that was current at construction, used for group lookups and all
        /// local writes.
        /// </summary>
        private DBKey aDbkey;

        private SGLog log = new SGLog(typeof(SuperCrownideaUploader));
        /// <summary>
        /// superCrownidea容器
        /// </summary>
        /// <param name="superCrownidea"></param>
        public SuperCrownideaUploader(List<MSuperCrownidea> superCrownidea, bool isFirst)
        {
            this._superCrownidea = superCrownidea;
            this._authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this._superCrownideaService = new ServiceSuperCrownIdea();
            this.aDbkey = new DBKey() { Type = DBType.CurrentUser, Key = BUser.CurrentUser.AccountID.ToString() };
           
        }

        //上传数据
        public void Add()
        {
            log.Info("上传数据：开始");
            // Converted once per call. Update performs the same conversion.
            CpcSuperCrownIdeaType[] array_ideaType = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(_superCrownidea).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加超级皇冠创意：开始添加");
                // The array is passed by ref, so after the call array_ideaType holds the service's
                // reply. The checks and the local write read that reply, not the original
                // conversion.
                _resHeader = _superCrownideaService.AddSuperCrownIdea(_authHeader, ref array_ideaType, MelrorixEnum.DeviceType.WEB);
                MyLog.APIMelrorix.Print.Info("添加超级皇冠创意：完成添加");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加超级皇冠创意异常", ex);
                log.Error("添加超级皇冠创意异常", ex);
                if (array_ideaType == null) return;
                // On an exception each sent position is reported with code 31; for example, three
                // ideas raise [0], [1] and [2]. The method then returns before any local write.
                for (int i = 0; i < array_ideaType.Length; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    UpdateErrorHandler(_authHeader.AccountId, failIndex, myFailure);
                }
                array_ideaType = null;
                return;
            }

            // Partial result: no array, fewer items than sent (e.g. 2 of 3), or any negative
            // id; only then are service failures reported.
            if (array_ideaType == null || array_ideaType.Length < _superCrownidea.Count || Array.Exists(array_ideaType, t => t != null && t.cpcIdeaId < 0))
            {
                //没有结果，或部分添加成功时，引发锁定事件
                if (OnFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    // Failures are reported only when OnFailed has a subscriber and the reply
                    // carried a failure list.
                    foreach (MyFailure failure in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("添加超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("添加超级皇冠创意失败。AuthHeader:" + MyJson.SerializeObject(_authHeader) + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, failure);
                    }
                }
            }
            //本地更新数据
            lock (updatedatalock)
            {
                // The local write happens both after success and after reported failures. The
                // static lock serialises it across instances of this class.
                MyUploadService.SetUploadSuperCrownidea(aDbkey, array_ideaType, _superCrownidea, false,null);
                // Logged after the local write returns, even when failures were reported above.
                log.Info("更新数据：成功");
            }
        }

        public void Update()
        {
            CpcSuperCrownIdeaType[] arrayIdeaType = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(_superCrownidea).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新超级皇冠创意：开始更新");
                // Same by-ref exchange as Add, using the update call.
                _resHeader = _superCrownideaService.UpdateSuperCrownIdea(_authHeader, ref arrayIdeaType, MelrorixEnum.DeviceType.WEB);
                MyLog.APIMelrorix.Print.Info("更新超级皇冠创意：完成更新");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("上传超级皇冠创意异常", ex);
                // Unlike Add, this exception path writes only to the API log, not to the SGLog
                // instance.
                if (arrayIdeaType == null) return;
                for (int i = 0; i < arrayIdeaType.Length; i++)
                {
                    MyFailure myFailure = new MyFailure();
                    myFailure.code = 31;
                    myFailure.position = "[" + i.ToString() + "]";
                    UpdateErrorHandler(_authHeader.AccountId, failIndex, myFailure);
                }
                arrayIdeaType = null;
                return;
            }
            // Only a null or short reply counts as incomplete here. Negative ids are not checked
            // as they are in Add.
            if (arrayIdeaType == null || arrayIdeaType.Length < _superCrownidea.Count)
            {
                //没有结果，或部分添加成功时，引发锁定事件
                if (OnFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    foreach (MyFailure failure in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("上传超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("上传超级皇冠创意失败。AuthHeader:" + MyJson.SerializeObject(_authHeader) + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, failure);
                    }
                }
            }
            //本地更新数据
            lock (updatedatalock)
            {
                MyUploadService.SetUploadSuperCrownidea(aDbkey, arrayIdeaType, _superCrownidea, false,null);
            }
        }

        public event EventHandler<UploadFailedArgs> OnFailed;

        /// <summary>
        /// Turns one failure into an OnFailed event. For "[0]", the group name and device type of
        /// _superCrownidea[0] label the event. FailCount is incremented on the fresh args only the
        /// first time index 0 enters failIndex, so a repeat failure for [0] leaves the count at its
        /// initial value. A position with no index sets the count to 1 and names the item 未知.
        /// </summary>
        private void UpdateErrorHandler(string accountId, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "超级皇冠创意";
            string indexStr = getIndexString(fail.position);
            if (!string.IsNullOrEmpty(indexStr))
            {
                // The text between the brackets must be numeric and within the range of
                // _superCrownidea for the lookups below.
                int index = int.Parse(indexStr);
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount++;
                }
                MGroup grp = BGroup.GetGroupByID(aDbkey, _superCrownidea[index].Groupuuid);
                // A missing group is logged, and ItemName stays unset.
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _superCrownidea[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(_superCrownidea[index].DeviceType) + ")";
                }
            }
            else
            {
                args.FailCount = 1;
                args.ItemName = "未知";
            }
            ResHeaderError error = new ResHeaderError();
            // The message is the code, a colon, then ResHeaderError's text for it, for example
            // "31:" followed by that text.
            args.ErrMessage = fail.code + ":" + error.GetMessage(fail.code);
            if (OnFailed != null) OnFailed(this, args);
        }

        public void Delete()
        {
            List<string> ideaIds = new List<string>();
            List<string> errorIds = new List<string>();
            List<long> uploadedIds = new List<long>();
            List<int> failIndex = new List<int>();
            // Uuids and remote ids are gathered in the same order, so failure position n
            // identifies idea n in both lists.
            foreach (MSuperCrownidea idea in _superCrownidea)
            {
                ideaIds.Add(idea.Ideauuid);
                uploadedIds.Add(idea.IdeaId);
            }
            try
            {
                MyLog.APIMelrorix.Print.Info("删除超级皇冠创意：开始删除");
                // Only remote ids are sent, and the id array is not passed by ref.
                _resHeader = _superCrownideaService.DeleteSuperCrownIdea(_authHeader, uploadedIds.ToArray(), MelrorixEnum.DeviceType.WEB);
                MyLog.APIMelrorix.Print.Info("删除超级皇冠创意：完成删除");
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除超级皇冠创意异常", ex);
                if (uploadedIds == null) return;
                // After an exception each position is reported as failed and the method returns,
                // so no idea is deleted locally.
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
                // Failed uuids are removed before the local delete.
                for (int i = 0; i < errorIds.Count; i++)
                {
                    ideaIds.Remove(errorIds[i]);
                }
            }
            lock (updatedatalock)
            {
                // Local delete by uuid. If the reply has no failure list, every idea in the batch
                // is removed.
                BSupercrwonidea.DeleteByUuid(aDbkey, ideaIds.ToArray());
            }
        }

        /// <summary>
        /// Reports like UpdateErrorHandler. On the first failure for an index it also stores that
        /// idea's uuid in errorIds, so Delete keeps the idea locally. Here the no-index case
        /// increments FailCount instead of assigning 1.
        /// </summary>
        private void DeleteErrorHandler(List<string> ideaIds, List<string> errorIds, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "超级皇冠创意";
            string indexStr = getIndexString(fail.position);
            if (!string.IsNullOrEmpty(indexStr))
            {
                int index = int.Parse(indexStr);
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount++;
                    errorIds.Add(ideaIds[index]);
                }
                MGroup grp = BGroup.GetGroupByID(aDbkey, _superCrownidea[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _superCrownidea[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.SuperCrownideaValue.DeviceTypeStr(_superCrownidea[index].DeviceType) + ")";
                }
            }
            else
            {
                args.FailCount++;
                args.ItemName = "未知";
            }
            ResHeaderError error = new ResHeaderError();
            args.ErrMessage = fail.code + ":" + error.GetMessage(fail.code);
            if (OnFailed != null) OnFailed(this, args);
        }

        /// <summary>
        /// Returns what lies between the first '[' and the first ']': "[5]" gives "5", and text
        /// lacking either bracket gives an empty string. Contains is called on str directly, so str
        /// must not be null, and the first ']' must follow the first '['.
        /// </summary>
        public string getIndexString(string str)
        {
            if (!str.Contains("[") || !str.Contains("]")) return String.Empty;

            int start = str.IndexOf('[');
            int end = str.IndexOf(']');
            return str.Substring(start + 1, end - start - 1);
        }

        /// <summary>
        /// Static lock object, shared by every instance of this class.
        /// </summary>
        static object updatedatalock = new object();


    }
}
