/*
 * Wraps the crown common key endpoints of the remote API. Five methods post a prepared request
 * through IAPIService and return the response unchanged. Four helpers build the request from a
 * MyAuthHeader, the items or ids and a device type sent as its int value. The two delete helpers
 * differ only in the temp flag, TmpType.RealTime or TmpType.Shadow, and both log before and after
 * the call.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.CrownCommonKey;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class CrownCommonKeyAPI : ICrownCommonKeyAPI
    {
        private IAPIService api;
        private ILogService log;

        public CrownCommonKeyAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }


        /// <summary>
        /// These are pass-through calls, and the caller must fill in the header and body.
        /// </summary>
        public Response<GetCrownCommonKeyByGrpIdResponse> GetCrownCommonKeyByGrpId(GetCrownCommonKeyByGrpIdRequest request)
        {
            return this.api.Post<GetCrownCommonKeyByGrpIdResponse>(request);
        }
        public Response<GetCrownCommonKeyByIdResponse> GetCrownCommonKeyById(GetCrownCommonKeyByIdRequest request)
        {
            return this.api.Post<GetCrownCommonKeyByIdResponse>(request);
        }
        public Response<AddCrownCommonKeyResponse> AddCrownCommonKey(AddCrownCommonKeyRequest request)
        {
            return this.api.Post<AddCrownCommonKeyResponse>(request);
        }
        public Response<UpdateCrownCommonKeyResponse> UpdateCrownCommonKey(UpdateCrownCommonKeyRequest request)
        {
            return this.api.Post<UpdateCrownCommonKeyResponse>(request);
        }
        public Response<DeleteCrownCommonKeyResponse> DeleteCrownCommonKey(DeleteCrownCommonKeyRequest request)
        {
            return this.api.Post<DeleteCrownCommonKeyResponse>(request);
        }

        /// <summary>
        /// Whatever its name, this adds crown common keys: the whole array goes in one request.
        /// </summary>
        public Response<AddCrownCommonKeyResponse> AddIdea(MyAuthHeader authHeader, CrownCommonKeyType[] crownCommonKeyTypes, DeviceType deviceType)
        {
            var result = AddCrownCommonKey(new AddCrownCommonKeyRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddCrownCommonKeyRequestType() { crownCommonKeyList = crownCommonKeyTypes, deviceType = (int)deviceType }
            });

            return result;
        }
        /// <summary>
        /// Works like AddIdea but posts an update request, sending the array as given with nothing
        /// merged locally.
        /// </summary>
        public Response<UpdateCrownCommonKeyResponse> UpdateIdea(MyAuthHeader authHeader, CrownCommonKeyType[] crownCommonKeyTypes, DeviceType deviceType)
        {
            var result = UpdateCrownCommonKey(new UpdateCrownCommonKeyRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateCrownCommonKeyRequestType() { crownCommonKeyList = crownCommonKeyTypes, deviceType = (int)deviceType }
            });

            return result;
        }
        /// <summary>
        /// Logs the count and ids, then deletes them all in one request flagged RealTime. A null id
        /// array throws when its Length is read for the log, before any request is sent; an empty
        /// array is sent.
        /// </summary>
        public Response<DeleteCrownCommonKeyResponse> DeleteIdea(MyAuthHeader authHeader, Int64[] crownCommonKeyIds, DeviceType deviceType)
        {
            this.log.Info("删除皇冠通用关键词：开始删除 CrownCommon Count:" + crownCommonKeyIds.Length.ToString() + " CrownCommonIDs:" + MyTools.IntsToString(crownCommonKeyIds));

            var result = DeleteCrownCommonKey(new DeleteCrownCommonKeyRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCrownCommonKeyRequestType() { crownCommonKeyIds = crownCommonKeyIds, deviceType = (int)deviceType, temp = (int)TmpType.RealTime }
            });

            // This message is written whatever the response says, because the result is not
            // inspected.
            this.log.Info("删除皇冠通用关键词：完成删除");

            return result;
        }


        /// <summary>
        /// Builds the same request as DeleteIdea except that temp is TmpType.Shadow, so the server
        /// receives the Shadow flag instead of RealTime.
        /// </summary>
        public Response<DeleteCrownCommonKeyResponse> DeleteShadowIdea(MyAuthHeader authHeader, Int64[] ideaIds, DeviceType deviceType)
        {
            this.log.Info("删除影子皇冠通用关键词：开始删除 CrownCommon Count:" + ideaIds.Length.ToString() + " CrownCommonIDs:" + MyTools.IntsToString(ideaIds));

            var result = DeleteCrownCommonKey(new DeleteCrownCommonKeyRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCrownCommonKeyRequestType() { crownCommonKeyIds = ideaIds, deviceType = (int)deviceType, temp = (int)TmpType.Shadow }
            });

            this.log.Info("删除影子皇冠通用关键词：完成删除");

            return result;
        }
    }
}
