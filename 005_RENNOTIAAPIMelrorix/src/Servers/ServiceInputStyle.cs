/*
 * Wraps the input-style HTTP endpoints. Each method packs its arguments into a body, wraps that
 * body with the caller's header in an ApiRequest, and posts it through the inherited Post<T> to a
 * URL taken from MyConfig. Nothing is kept between calls, so the methods can be called in any
 * order. Style records, deletions by id, wildcard lookups and style-to-group bindings each go to
 * their own endpoint. The typed result differs per call: InputStyleResp, InputStyleBindResp, or a
 * plain int for deletion.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 输入风格服务类
    /// </summary>
    public class ServiceInputStyle : ServiceBase
    {
        /// <summary>
        /// 新建输入风格
        /// </summary>
        /// <param name="header">API基本信息</param>
        /// <param name="inputStyles">输入风格列表</param>
        /// <returns></returns>
        public ApiResponse<InputStyleResp> AddInputStyles(MyAuthHeader header, List<AInputStyle> inputStyles)
        {
            // The list itself is the request body; no wrapper object is built around it.
            return Post<InputStyleResp>(MyConfig.AddInputStyle, new ApiRequest(header, inputStyles));
        }

        /// <summary>
        /// 更新输入风格
        /// </summary>
        /// <param name="header">API基本信息</param>
        /// <param name="inputStyles">输入风格列表</param>
        /// <returns></returns>
        public ApiResponse<InputStyleResp> UpdateInputStyles(MyAuthHeader header, List<AInputStyle> inputStyles)
        {
            return Post<InputStyleResp>(MyConfig.UpdateInputStyle, new ApiRequest(header, inputStyles));
        }

        /// <summary>
        /// 删除输入风格
        /// </summary>
        /// <param name="header">API基本信息</param>
        /// <param name="inputStyleIds">输入风格Ids 列表</param>
        /// <param name="ifModi">是否修改版本号</param>
        /// <returns></returns>
        public ApiResponse<int> DeleteInputStyles(MyAuthHeader header, List<long> inputStyleIds, bool ifModi)
        {
            // Deletion needs a wrapper object because it carries a flag next to the ids.
            // Convert.ToInt32 turns ifModi into 1 for true and 0 for false, so ifModi=false sends
            // ifModi=0.
            DeleteInputStyleReq ddstyle = new DeleteInputStyleReq();
            ddstyle.inputStyleIds = inputStyleIds;
            ddstyle.ifModi = Convert.ToInt32(ifModi);
            return Post<int>(MyConfig.DeleteInputStyle, new ApiRequest(header, ddstyle));
        }

        /// <summary>
        /// 获取通配符
        /// </summary>
        /// <param name="header">API基本信息</param>
        /// <param name="inputStyleIds">输入风格 Id 列表</param>
        /// <returns></returns>
        public ApiResponse<InputStyleResp> GetInputStyleShadows(MyAuthHeader header, List<long> inputStyleIds)
        {
            // Unlike deletion, this call sends the bare id list as the body.
            return Post<InputStyleResp>(MyConfig.GetInputStyleShadows, new ApiRequest(header, inputStyleIds));
        }

        /// <summary>
        /// 输入风格关联的新建
        /// </summary>
        /// <param name="header">API基本信息</param>
        /// <param name="styleId">输入风格Id</param>
        /// <param name="inputBinds">输入风格组列表</param>
        /// <returns></returns>
        public ApiResponse<InputStyleBindResp> AddInputStylesBinds(MyAuthHeader header, long styleId, List<AInputStyleBind> inputBinds)
        {
            // The style id and its group list travel together in one request, so every binding in
            // inputBinds is created under the single styleId.
            AddInputStyleBindReq req = new AddInputStyleBindReq();
            req.styleId = styleId;
            req.inputGrps = inputBinds;
            return Post<InputStyleBindResp>(MyConfig.CreateInputStyleGroup, new ApiRequest(header, req));
        }

        /// <summary>
        /// 输入风格的暂停／启用操作
        /// </summary>
        /// <param name="header">API基本信息</param>
        /// <param name="inputBinds">输入风格组列表</param>
        /// <param name="isPause">0 非暂停 1 暂停</param>
        /// <returns></returns>
        public ApiResponse<InputStyleBindResp> UpdateInputStyleBinds(MyAuthHeader header, List<AInputStyleBind> inputBinds, bool isPause)
        {
            UpdateInputStyleBindReq req = new UpdateInputStyleBindReq();
            req.inputGrps = inputBinds;
            // Convert.ToInt32 maps the bool to the 0/1 form the parameter doc describes: true
            // becomes 1 (pause) and false becomes 0 (resume). One value applies to every bind in
            // the list.
            req.isPause = Convert.ToInt32(isPause);
            return Post<InputStyleBindResp>(MyConfig.UpdatePauseForInputGroup, new ApiRequest(header, req));
        }

        /// <summary>
        /// 删除输入风格组
        /// </summary>
        /// <param name="header">API基本信息</param>
        /// <param name="inputBinds">输入风格组列表</param>
        /// <returns></returns>
        public ApiResponse<InputStyleBindResp> DeleteInputStyleBinds(MyAuthHeader header, List<AInputStyleBind> inputBinds)
        {
            // Only the group list is sent; unlike creation, no style id is set on this request.
            DeleteInputStyleBindReq req = new DeleteInputStyleBindReq();
            req.inputGrps = inputBinds;
            return Post<InputStyleBindResp>(MyConfig.DeleteInputGroups, new ApiRequest(header, req));
        }
    }
}
