using Melrorix.Framework;
using System;
using System.Diagnostics;
using RENNOTIA.API.Melrorix.Request.AccountSplitDownload;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface IAccountSplitDownloadAPI
    {
        Response<CancelTaskResponse> CancelTask(MyAuthHeader aMyAuthHeader, string fid);

        Response<GetAccountFileIdResponse> GetAccountFileId(MyAuthHeader aMyAuthHeader, long[] aPlanIds, DataDownLoadType dtType);

        Response<GetChangedAccountFileIdResponse> GetChangedAccountFileId(MyAuthHeader aMyAuthHeader, String startTiem, long[] planIds, DataDownLoadType dtType);

        Response<GetChangedScaleResponse> GetChangedScale(MyAuthHeader aMyAuthHeader, GetChangedScaleRequestType body);

        Response<GetAccountSplitFileStatusResponse> GetFilelist(MyAuthHeader aMyAuthHeader, string fileid);

        Response<GetMaterialCountResponse> GetMetrialCount(MyAuthHeader aMyAuthHeader, DataDownLoadType dtType, long[] planids);

        Response<GetWaitingCountResponse> GetWaitCount(MyAuthHeader aMyAuthHeader, string fid);
    }
}
