/*
 * Wraps the material-style calls behind four private core methods, so callers reach the service
 * only through the MyAuthHeader overloads. Each public overload builds the request header from the
 * MyAuthHeader. It sets the body straight to the caller's list, or, for the two deletes, to a list
 * copied from the id array. C# overload resolution then routes the call to the private method that
 * takes that request type. Delete and shadow delete share the reply type and the logging pattern,
 * and differ only in request type.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Common;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class MaterialStyleAPI : IMaterialStyleAPI
    {
        private IAPIService api;
        private ILogService log;
        public MaterialStyleAPI(
            IAPIService api,
            ILogService log
            )
        {
            this.api = api;
            this.log = log;
        }

        #region 添加组件物料
        /// <summary>
        /// 添加组件物料
        /// </summary>
        private Response<MaterialStyleVo[]> AddMaterialStyle(AddMaterialStyleRequest request)
        {
            // Private, so it is reachable only through the public overload of the same name.
            return api.Post<MaterialStyleVo[]>(request);
        }
        #endregion

        #region 更新组件物料
        /// <summary>
        /// 更新组件物料
        /// </summary>
        private Response<UpdateMaterialStyleVo[]> UpdateMaterialStyle(UpdateMaterialStyleRequest request)
        {
            // The reply is typed as UpdateMaterialStyleVo[], unlike the MaterialStyleVo[] of the
            // other three core methods.
            return api.Post<UpdateMaterialStyleVo[]>(request);
        }
        #endregion

        #region 删除组件物料
        /// <summary>
        /// 删除组件物料
        /// </summary>
        private Response<MaterialStyleVo[]> DeleteMaterialStyle(DeleteMaterialStyleRequest request)
        {
            return api.Post<MaterialStyleVo[]>(request);
        }
        #endregion

        #region 删除影子组件物料
        /// <summary>
        /// 删除组件影子组件物料
        /// </summary>
        private Response<MaterialStyleVo[]> DeleteShadowMaterialStyle(DeleteShadowMaterialStyleRequest request)
        {
            return api.Post<MaterialStyleVo[]>(request);
        }
        #endregion

        #region 添加组件实例
        /// <summary>
        /// 添加组件实例
        /// </summary>
        public Response<MaterialStyleVo[]> AddMaterialStyle(MyAuthHeader authHeader, List<AddMaterialStyleForm> data)
        {
            var request = new AddMaterialStyleRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = data
            };

            // This resolves to the private overload because the argument is an
            // AddMaterialStyleRequest. data is assigned as the body without checks.
            return this.AddMaterialStyle(request);

        }
        #endregion

        #region 更新组件实例
        /// <summary>
        /// 更新组件实例
        /// </summary>
        public Response<UpdateMaterialStyleVo[]> UpdateMaterialStyle(MyAuthHeader authHeader, List<UpdateMaterialStyleForm> data)
        {
            var request = new UpdateMaterialStyleRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = data
            };

            return this.UpdateMaterialStyle(request);
        }
        #endregion

        #region 删除组件实例
        /// <summary>
        /// 删除组件实例
        /// </summary>
        public Response<MaterialStyleVo[]> DeleteMaterialStyle(MyAuthHeader authHeader, long[] ids)
        {
            // ids must not be null, because both the log line and ToList read it. ToList copies
            // the ids into a new list in the same order, so [4,9] becomes a List<long> holding 4
            // then 9.
            log.Info("删除组件物料：开始删除 MaterialStyle Count:" + ids.Length + " MaterialStyleIDs:" + MyTools.IntsToString(ids));
            var response = this.DeleteMaterialStyle(new DeleteMaterialStyleRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = ids.ToList()
            });
            log.Info("删除组件物料：完成删除");
            return response;
        }
        #endregion

        #region 删除影子组件实例
        /// <summary>
        /// 删除影子组件实例
        /// </summary>
        public Response<MaterialStyleVo[]> DeleteShadowMaterialStyle(MyAuthHeader authHeader, long[] ids)
        {
            log.Info("删除影子组件物料：开始删除 MaterialStyle Count:" + ids.Length + " MaterialStyleIDs:" + MyTools.IntsToString(ids));
            // Same steps as DeleteMaterialStyle, but the DeleteShadowMaterialStyleRequest type
            // routes the call to the shadow core method.
            var response = this.DeleteShadowMaterialStyle(new DeleteShadowMaterialStyleRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = ids.ToList()
            });
            log.Info("删除影子组件物料：完成删除");
            return response;
        }
        #endregion

    }
}
