/*
 * Wraps the crown list endpoints of the remote API. Five methods post a prepared request through
 * IAPIService and return its response unchanged. Four overloads build the request from a
 * MyAuthHeader, the items or ids and a device type sent as its int value. Add and update send the
 * whole array in one request, and the two deletes differ only in the temp flag, RealTime or
 * Shadow.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.CrownList;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class CrownListAPI : ICrownListAPI
    {
        private IAPIService api;
        private ILogService log;

        public CrownListAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }


        /// <summary>
        /// These are pass-through calls, and the caller must set the header and body.
        /// </summary>
        public Response<GetCrownListByGrpIdResponse> GetCrownListByGrpId(GetCrownListByGrpIdRequest request)
        {
            return this.api.Post<GetCrownListByGrpIdResponse>(request);
        }
        public Response<GetCrownListByIdResponse> GetCrownListById(GetCrownListByIdRequest request)
        {
            return this.api.Post<GetCrownListByIdResponse>(request);
        }
        public Response<AddCrownListResponse> AddCrownList(AddCrownListRequest request)
        {
            return this.api.Post<AddCrownListResponse>(request);
        }
        public Response<UpdateCrownListResponse> UpdateCrownList(UpdateCrownListRequest request)
        {
            return this.api.Post<UpdateCrownListResponse>(request);
        }
        public Response<DeleteCrownListResponse> DeleteCrownList(DeleteCrownListRequest request)
        {
            return this.api.Post<DeleteCrownListResponse>(request);
        }

        /// <summary>
        /// Overloads the request-based AddCrownList; this one is chosen when a header, an array and
        /// a device type are passed.
        /// </summary>
        public Response<AddCrownListResponse> AddCrownList(MyAuthHeader authHeader, CrownListType[] crownListType, DeviceType deviceType)
        {
            var result = AddCrownList(new AddCrownListRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddCrownListRequestType() { crownListList = crownListType, deviceType = (int)deviceType }
            });

            return result;
        }
        /// <summary>
        /// isReplace is fixed at 0 for every update made here, so a caller that needs another value
        /// must build the request itself and use the other overload.
        /// </summary>
        public Response<UpdateCrownListResponse> UpdateCrownList(MyAuthHeader authHeader, CrownListType[] crownListType, DeviceType deviceType)
        {
            var result = UpdateCrownList(new UpdateCrownListRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateCrownListRequestType() { crownListList = crownListType, isReplace = 0, deviceType = (int)deviceType }
            });

            return result;
        }
        /// <summary>
        /// Logs the id count and list, then sends one RealTime delete. A null ids array throws at
        /// the Length read, before any request is sent.
        /// </summary>
        public Response<DeleteCrownListResponse> DeleteCrownList(MyAuthHeader authHeader, Int64[] ideaIds, DeviceType deviceType)
        {
            this.log.Info("删除皇冠列表：开始删除 CrownCommon Count:" + ideaIds.Length.ToString() + " CrownCommonIDs:" + MyTools.IntsToString(ideaIds));

            var result = DeleteCrownList(new DeleteCrownListRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCrownListRequestType() { crownListIds = ideaIds, deviceType = (int)deviceType, temp = (int)TmpType.RealTime }
            });

            this.log.Info("删除皇冠列表：完成删除");

            return result;
        }


        /// <summary>
        /// Matches DeleteCrownList except that temp is TmpType.Shadow and the log text differs.
        /// </summary>
        public Response<DeleteCrownListResponse> DeleteShadowCrownList(MyAuthHeader authHeader, Int64[] ideaIds, DeviceType deviceType)
        {
            this.log.Info("删除影子皇冠列表：开始删除 CrownCommon Count:" + ideaIds.Length.ToString() + " CrownCommonIDs:" + MyTools.IntsToString(ideaIds));

            var result = DeleteCrownList(new DeleteCrownListRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCrownListRequestType() { crownListIds = ideaIds, deviceType = (int)deviceType, temp = (int)TmpType.Shadow }
            });

            this.log.Info("删除影子皇冠列表：完成删除");

            return result;
        }
    }
}
