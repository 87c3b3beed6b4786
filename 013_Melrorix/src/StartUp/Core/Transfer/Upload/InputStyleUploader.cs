/*
 * Sends a batch of local InputStyle records to the remote style service as an add, update or
 * delete, then brings the local database into line and reports the outcome through the two events.
 * Each operation follows the same path. It calls the service and treats a failed response whose
 * first failure code is below 30 as a rejection of the whole batch. Otherwise it maps per-item
 * failures back to list indexes, nulls those slots, drops them, and counts what remains as
 * succeeded. The style list field is shared state that each operation filters in place. Update
 * also splits off styles that IsShadow flags and replaces their stored shadow copies with freshly
 * fetched ones.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Core;
using Melrorix.Framework;
using static Melrorix.StartUp.Core.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class InputStyleUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// The batch being processed. Failed entries are set to null and then filtered out, so
        /// after an operation the field holds only the styles that succeeded, and a later call on
        /// the same instance sees only those.
        /// </summary>
        private List<InputStyle> _inputStyles;
        /// <summary>
        /// Temporary download folder under the user's local application data. Shadow pictures are
        /// downloaded here before being copied to the account's picture location.
        /// </summary>
        private string savepath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor\\temp");
        private bool isFirst;
        private ServiceInputStyle serviceInputStyle;
        private IInputStyleBusiness inputStyleBusiness;
        /// <summary>
        /// Raised for every outcome that produces counts, including whole-batch rejection and
        /// network failure. Both events are invoked without a null check, so a subscriber needs to
        /// be attached before an operation runs.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised instead of OnCompleted when an exception other than WebException escapes, and
        /// carries only the exception message.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public InputStyleUploader(MAccountState accountState, List<InputStyle> inputStyles, bool isFirst)
            : base(accountState)
        {
            // The caller's list reference is kept, not copied, so nulling failed slots during an
            // operation also shows in the caller's list until FindAll reassigns this field.
            _inputStyles = inputStyles;
            this.isFirst = isFirst;
            serviceInputStyle = new ServiceInputStyle();
            // The business service is resolved from the Caliburn.Micro container at construction,
            // so it must be registered before an uploader is created.
            inputStyleBusiness = IoC.Get<IInputStyleBusiness>();
        }

        public void Add()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<InputStyleResp> resp = null;
            try
            {
                // Failure positions and response data are later matched to _inputStyles by index,
                // so the converted list is assumed to follow the local list's order. Add passes
                // true here, where Update passes false.
                var styles = _inputStyles.MInputStyleToAInputStyle(true);
                resp = serviceInputStyle.AddInputStyles(this.AuthHeader, styles);
                // A failed response whose first failure code is below 30 rejects the whole batch.
                // The && short-circuits, so failures[0] is read only when IsFail is set. Codes of
                // 30 or more fall through to per-item handling.
                if (resp.IsFail && Convert.ToInt32(resp.failures[0].code) < 30)
                {
                    Log.Error($"添加高级样式失败:{resp.failures.SerializeObject()}");
                    // Every style is reported with the first failure's message and code, because
                    // this path uses no per-item positions.
                    for (int i = 0; i < _inputStyles.Count; i++)
                    {
                        MUploadFailedResult result = new MUploadFailedResult();
                        result.itemName = "";
                        result.itemUUID = _inputStyles[i].UUID.ToString();
                        result.itemResult = "校验不通过";
                        result.itemReason = resp.failures[0].message;
                        result.cpcType = "高级样式";
                        result.itemCode = resp.failures[0].code;
                        args.Failedlist.Add(result);
                    }
                    args.CpcType = "高级样式";
                    args.FailedCount = _inputStyles.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }
                else
                {
                    // Records per-item failures and nulls their slots. This must run before the
                    // FindAll below, which relies on those nulls to drop the failed styles.
                    AddFailedList(args, resp);

                    _inputStyles = _inputStyles.FindAll(r => r != null).ToList();
                    var data = resp.data;
                    if (data != null && data.Count > 0)
                    {
                        // Response entries are applied by index to the styles that survived
                        // filtering. For example, with styles A, B, C and B failing, data[0] goes
                        // to A and data[1] to C. PicList[0] is written without a count check, so
                        // added styles are expected to carry a picture.
                        for (int i = 0; i < data.Count; i++)
                        {
                            _inputStyles[i].StyleId = data[i].styleId;
                            _inputStyles[i].Status = (StatusAll)data[i].checkStatus;
                            _inputStyles[i].AuditFailedReason = data[i].refuseReason;
                            _inputStyles[i].PicList[0].PicCdnUrl = data[i].picUrl;
                        }
                    }
                    args.CpcType = "高级样式";
                    // This counts distinct failed styles, not failure entries.
                    args.FailedCount = args.Failedlist.Count;
                    // TotalCount matches the original batch size because each failed style is
                    // removed from the list once and counted once.
                    args.SuccessCount = _inputStyles.Count;
                    args.AddCount = _inputStyles.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    // Both writes receive only the succeeded styles, which now carry server ids,
                    // status and picture URL. The false flag is the same one Update passes for its
                    // non-shadow list.
                    MyUploadService.UpdateInputStyleAfterUpload(DbKey, _inputStyles, false);
                    MyUploadService.UpdateInputStyleBindAfterAddInputStyleUpload(DbKey, _inputStyles);
                    this.OnCompleted(this, args);
                }
            }
            catch (System.Net.WebException we)
            {
                Log.Error($"添加高级样式失败:{we.ToString()}");
                for (int i = 0; i < _inputStyles.Count; i++)
                {
                    MUploadFailedResult result = new MUploadFailedResult();
                    result.itemName = "";
                    result.itemUUID = _inputStyles[i].UUID.ToString();
                    result.itemResult = "校验不通过";
                    result.itemReason = "网络异常";
                    result.cpcType = "高级样式";
                    result.itemCode = -1;
                    args.Failedlist.Add(result);
                }
                args.CpcType = "高级样式";
                args.FailedCount = _inputStyles.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("添加高级样式异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "高级样式", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 添加失败处理
        /// </summary>
        /// <param name="args"></param>
        /// <param name="resp"></param>
        private void AddFailedList(UploadCompleteEventArgs args, ApiResponse<InputStyleResp> resp)
        {
            // The guard matters because a response that takes this path may carry no failures at
            // all.
            if (resp.failures != null && resp.failures.Count > 0)
            {
                Log.Error($"添加高级样式失败:{resp.failures.SerializeObject()}");
                for (int i = 0; i < resp.failures.Count; i++)
                {
                    // Positions are text holding an index in brackets. A value like "x[2]" splits
                    // to "2]" and then to "2", giving index 2 into _inputStyles.
                    var position = Convert.ToInt32(resp.failures[i].position.Split('[')[1].Split(']')[0]);
                    // The null check skips a second failure for the same style, so each style
                    // yields at most one failed entry.
                    if (_inputStyles[position] != null)
                    {
                        MUploadFailedResult result = new MUploadFailedResult();
                        result.itemName = _inputStyles[position].MainTitle;
                        result.itemUUID = _inputStyles[position].UUID.ToString();
                        result.itemResult = "校验不通过";
                        result.itemReason = resp.failures[i].message;
                        result.cpcType = "高级样式";
                        result.itemCode = resp.failures[i].code;
                        args.Failedlist.Add(result);

                        // Nulling instead of removing keeps later failure positions pointing at
                        // the right items until the caller filters the list.
                        _inputStyles[position] = null;
                    }
                }
            }
        }

        /// <summary>
        /// 更新高级样式
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<InputStyleResp> resp = null;
            try
            {
                // The false flag selects the conversion for existing styles, the counterpart of
                // Add's true. The order must again match _inputStyles for index matching.
                var inputStyles = _inputStyles.MInputStyleToAInputStyle(false);
                resp = serviceInputStyle.UpdateInputStyles(this.AuthHeader, inputStyles);
                // The same whole-batch rule as Add applies: only a first failure code below 30
                // rejects every style.
                if (resp.IsFail && Convert.ToInt32(resp.failures[0].code) < 30)
                {
                    Log.Error($"更新高级样式失败:{resp.failures.SerializeObject()}");
                    for (int i = 0; i < _inputStyles.Count; i++)
                    {
                        MUploadFailedResult result = new MUploadFailedResult();
                        result.itemName = "";
                        result.itemUUID = _inputStyles[i].UUID.ToString();
                        result.itemResult = "校验不通过";
                        result.itemReason = resp.failures[0].message;
                        result.cpcType = "高级样式";
                        result.itemCode = resp.failures[0].code;
                        args.Failedlist.Add(result);
                    }
                    args.CpcType = "高级样式";
                    args.FailedCount = _inputStyles.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }
                // Per-item failures are handled inline, exactly as AddFailedList does for Add,
                // including the null-marking that FindAll depends on.
                if (resp.failures != null && resp.failures.Count > 0)
                {
                    Log.Error($"更新高级样式失败:{resp.failures.SerializeObject()}");
                    for (int i = 0; i < resp.failures.Count; i++)
                    {
                        var position = Convert.ToInt32(resp.failures[i].position.Split('[')[1].Split(']')[0]);
                        if (_inputStyles[position] != null)
                        {
                            MUploadFailedResult result = new MUploadFailedResult();
                            result.itemName = _inputStyles[position].MainTitle;
                            result.itemUUID = _inputStyles[position].UUID.ToString();
                            result.itemResult = "校验不通过";
                            result.itemReason = resp.failures[i].message;
                            result.cpcType = "高级样式";
                            result.itemCode = resp.failures[i].code;
                            args.Failedlist.Add(result);

                            _inputStyles[position] = null;
                        }
                    }
                }
                _inputStyles = _inputStyles.FindAll(r => r != null).ToList();

                args.CpcType = "高级样式";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _inputStyles.Count;
                args.UpdateCount = _inputStyles.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // When the response carries no data, counts are still reported but no local row is
                // updated.
                var data = resp.data;
                if (data != null && data.Count > 0)
                {
                    List<InputStyle> resultlist = new List<InputStyle>();
                    List<InputStyle> resultShadow = new List<InputStyle>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        // Response entries are paired with surviving styles by index. A style that
                        // IsShadow flags keeps its local status untouched and goes to the shadow
                        // list. The others take the server's status, refusal reason and, if they
                        // have a picture, its URL.
                        if (IsShadow(_inputStyles[i]))
                        {
                            resultShadow.Add(_inputStyles[i]);
                        }
                        else
                        {
                            resultlist.Add(_inputStyles[i]);
                            _inputStyles[i].Status = (StatusAll)data[i].checkStatus;
                            _inputStyles[i].AuditFailedReason = data[i].refuseReason;
                            if (_inputStyles[i].PicList.Count > 0)
                            {
                                _inputStyles[i].PicList[0].PicCdnUrl = data[i].picUrl;
                            }
                        }
                    }
                    // The true flag is passed for shadow styles and false for the rest. This call
                    // runs even when resultShadow is empty.
                    MyUploadService.UpdateInputStyleAfterUpload(DbKey, resultShadow, true);
                    if (resultShadow.Count > 0)
                    {
                        // Old review copies are removed by StyleId once fresh ones are fetched,
                        // so each changed style keeps only its latest copy.
                        var styleShadow = GetInputStyleShadows(this.AuthHeader, resultShadow);
                        // If the fetch yields nothing, the existing shadows are left in place
                        // rather than deleted.
                        if (styleShadow != null && styleShadow.Count > 0)
                        {
                            inputStyleBusiness.DeleteShadowByIds(DbKey, styleShadow.Select(r => r.StyleId.ToString()).Distinct().ToList());
                            inputStyleBusiness.InsertList(DbKey, styleShadow);
                        }
                    }
                    MyUploadService.UpdateInputStyleAfterUpload(DbKey, resultlist, false);
                }
                // OnCompleted fires here whether or not data was returned.
                this.OnCompleted(this, args);
            }
            catch (System.Net.WebException we)
            {
                Log.Error($"更新高级样式失败:{we.ToString()}");
                for (int i = 0; i < _inputStyles.Count; i++)
                {
                    MUploadFailedResult result = new MUploadFailedResult();
                    result.itemName = "";
                    result.itemUUID = _inputStyles[i].UUID.ToString();
                    result.itemResult = "校验不通过";
                    result.itemReason = "网络异常";
                    result.cpcType = "高级样式";
                    result.itemCode = -1;
                    args.Failedlist.Add(result);
                }
                args.CpcType = "高级样式";
                args.FailedCount = _inputStyles.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("更新高级样式异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "高级样式", ErrMessage = ex.Message.ToString() });
            }
        }
        /// <summary>
        /// 删除高级样式
        /// </summary>
        public void Delete()
        {
            // Ids are collected before the try, so they come from the full batch, including any
            // style the server later reports as failed.
            List<long> styles = _inputStyles.Select(r => r.StyleId).ToList();
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<int> resp = null;
            try
            {
                resp = serviceInputStyle.DeleteInputStyles(this.AuthHeader, styles, false);
                // The same below-30 whole-batch rule as Add and Update is applied through
                // CkeckApiResponse.
                if (CkeckApiResponse(resp))
                {
                    Log.Error($"删除高级样式失败:{resp.failures.SerializeObject()}");
                    for (int i = 0; i < _inputStyles.Count; i++)
                    {
                        MUploadFailedResult result = new MUploadFailedResult();
                        result.itemName = "";
                        result.itemUUID = _inputStyles[i].UUID.ToString();
                        result.itemResult = "校验不通过";
                        result.itemReason = resp.failures[0].message;
                        result.cpcType = "高级样式";
                        result.itemCode = resp.failures[0].code;
                        args.Failedlist.Add(result);
                    }
                    args.CpcType = "高级样式";
                    args.FailedCount = _inputStyles.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }
                if (resp.failures != null && resp.failures.Count > 0)
                {
                    Log.Error($"删除高级样式失败:{resp.failures.SerializeObject()}");
                    // SetMUploadFailedResult does not check failures for null itself, so this
                    // guard must stay in front of the call.
                    SetMUploadFailedResult(args, resp);
                }
                _inputStyles = _inputStyles.FindAll(r => r != null).ToList();
                args.CpcType = "高级样式";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _inputStyles.Count;
                args.DeleteCount = _inputStyles.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // Local rows and their shadows are removed only for styles the server did not
                // report as failed. Failed styles stay in the local database.
                inputStyleBusiness.DeleteByUuids(DbKey, _inputStyles.Select(i => i.UUID).ToArray());
                inputStyleBusiness.DeleteShadowByIds(DbKey, _inputStyles.Select(i => i.StyleId.ToString()).ToList());
                this.OnCompleted(this, args);
            }
            catch (System.Net.WebException we)
            {
                Log.Error($"删除高级样式失败:{we.ToString()}");
                for (int i = 0; i < _inputStyles.Count; i++)
                {
                    MUploadFailedResult result = new MUploadFailedResult();
                    result.itemName = "";
                    result.itemUUID = _inputStyles[i].UUID.ToString();
                    result.itemResult = "校验不通过";
                    result.itemReason = "网络异常";
                    result.cpcType = "高级样式";
                    result.itemCode = -1;
                    args.Failedlist.Add(result);
                }
                args.CpcType = "高级样式";
                args.FailedCount = _inputStyles.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("删除高级样式异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "高级样式", ErrMessage = ex.Message.ToString() });
            }
        }
        /// <summary>
        /// 删除添加失败设置状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="resp"></param>
        private void SetMUploadFailedResult(UploadCompleteEventArgs args, ApiResponse<int> resp)
        {
            // Uses the same bracket-index parsing and null-marking as AddFailedList, but for
            // Delete's integer response.
            for (int i = 0; i < resp.failures.Count; i++)
            {
                var position = Convert.ToInt32(resp.failures[i].position.Split('[')[1].Split(']')[0]);
                if (_inputStyles[position] != null)
                {
                    MUploadFailedResult result = new MUploadFailedResult();
                    result.itemName = _inputStyles[position].MainTitle;
                    result.itemUUID = _inputStyles[position].UUID.ToString();
                    result.itemResult = "校验不通过";
                    result.itemReason = resp.failures[i].message;
                    result.cpcType = "高级样式";
                    result.itemCode = resp.failures[i].code;
                    args.Failedlist.Add(result);
                    _inputStyles[position] = null;
                }
            }
        }
        /// <summary>
        /// The short-circuit keeps failures[0] from being read on a non-failing response. Only
        /// Delete uses this helper.
        /// </summary>
        private static bool CkeckApiResponse(ApiResponse<int> resp)
        {
            return resp.IsFail && Convert.ToInt32(resp.failures[0].code) < 30;
        }

        private List<InputStyle> GetInputStyleShadows(MyAuthHeader header, List<InputStyle> styleShadow)
        {
            // A failed response returns this empty list. An exception partway through the loop
            // returns the shadows built so far. In Update, an empty result means the old shadows
            // are kept.
            List<InputStyle> inputStyles = new List<InputStyle>();
            try
            {
                List<long> styleIds = styleShadow.Select(s => s.StyleId).ToList();
                var resp = serviceInputStyle.GetInputStyleShadows(this.AuthHeader, styleIds);
                if (resp.IsFail)
                {
                    Log.Error($"获取高级样式影子失败{resp.desc}");
                    return inputStyles;
                }
                foreach (var item in resp.data)
                {
                    InputStyle inputStyle = new InputStyle();
                    inputStyle.StyleId = item.styleId;
                    // A new UUID keeps the shadow row separate from the original, which shares the
                    // same StyleId.
                    inputStyle.UUID = inputStyleBusiness.NewUUID(this.DbKey);
                    inputStyle.MainTitle = item.mainTitle;
                    // Backups are set equal to the current values, so by IsShadow's comparison the
                    // copy starts with no pending edits.
                    inputStyle.MainTitleBackup = item.mainTitle;
                    inputStyle.SubTitle = item.subtitle;
                    inputStyle.SubTitleBackup = item.subtitle;
                    inputStyle.AuditFailedReason = item.refuseReason;
                    inputStyle.Status = (StatusAll)item.checkStatus;
                    // IsShadow = 1 is what marks this row as a shadow rather than an original.
                    inputStyle.IsShadow = 1;//用于标识影子

                    inputStyle.Tag = OnlineType.None;
                    inputStyle.LocalState = ErrorCode.Normal;
                    inputStyle.PicList = new List<InputStylePic>();
                    InputStylePic inputStylePic = new InputStylePic();
                    inputStylePic.Styleuuid = inputStyle.UUID;
                    string cdnUrl = item.picUrl;

                    // Only a URL that is not empty produces a picture entry.
                    if (cdnUrl != string.Empty)
                    {
                        try
                        {
                            // PicCdnUrl is set before the download. If the download or copy fails,
                            // the picture is still added with its URL but without a local file
                            // name.
                            inputStylePic.PicCdnUrl = cdnUrl;
                            var picname = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                            var dbPicFileName = BAccount.GetLocalPath(DbKey, picname);
                            var savePath = System.IO.Path.Combine(savepath, picname);
                            var dir = System.IO.Path.GetDirectoryName(savePath);
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }
                            // The file is downloaded into the temp folder, then copied to the
                            // account's picture location under the same name.
                            HttpUtil.DownloadFile(inputStylePic.PicCdnUrl, savePath);
                            MyPicUtils.CopyPic(savePath, dbPicFileName);
                            inputStylePic.Pic = picname;
                            inputStylePic.PicBackup = inputStylePic.Pic;
                            inputStylePic.PicTag = ColumnState.None;
                        }
                        catch (Exception ex)
                        {
                            Log.Error("下载高级样式影子图片异常", ex);
                        }
                        inputStyle.PicList.Add(inputStylePic);
                    }
                    inputStyles.Add(inputStyle);
                }
            }
            catch (Exception ex)
            {
                Log.Error("获取高级样式影子异常", ex);
            }
            return inputStyles;
        }

        /// <summary>
        /// Decides which updated styles go down the shadow path in Update, using only local fields
        /// and no server data.
        /// </summary>
        private bool IsShadow(InputStyle inputStyle)
        {
            // A style with the FansrulePriceApproved status is never treated as a shadow, whatever
            // its edits.
            if (inputStyle.Status == StatusAll.FansrulePriceApproved)
            {
                return false;
            }
            // A new InputStylePic stands in when the list is empty, so the comparison below needs
            // no count check.
            InputStylePic pic = new InputStylePic();
            if (inputStyle.PicList.Count > 0)
            {
                pic = inputStyle.PicList[0];
            }
            // Any difference between a title or the first picture name and its backup makes the
            // style a shadow. For example, a changed subtitle with the main title and picture
            // unchanged returns true.
            if (inputStyle.MainTitle == inputStyle.MainTitleBackup && inputStyle.SubTitle == inputStyle.SubTitleBackup
                && pic.Pic == pic.PicBackup)
            {
                return false;
            }
            return true;
        }
    }
}
