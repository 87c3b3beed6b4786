using System;
using System.Collections.Generic;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix;

namespace RENNOTIA.API.Melrorix.Servers
{
    public class ServiceInputStyle : ServiceBase
    {
        /**
         * 组件 - 添加组件
         * @param: header 请求头
         * @param: inputStyles 组件列表
         * @return: 接口返回对象
         **/
        public ApiResponse<InputStyleResp> AddInputStyles(MyAuthHeader header, List<AInputStyle> inputStyles)
        {
            var result = Post<InputStyleResp>(MyConfig.AddInputStyle, new ApiRequest(header, inputStyles));
            return result;
        }
        
        /**
         * 组件 - 更新组件
         * @param: header 请求头
         * @param: inputStyles 组件列表
         * @return: 接口返回对象
         **/
        public ApiResponse<InputStyleResp> UpdateInputStyles(MyAuthHeader header, List<AInputStyle> inputStyles)
        {
            var result = Post<InputStyleResp>(MyConfig.UpdateInputStyle, new ApiRequest(header, inputStyles));
            return result;
        }

        /**
         * 组件 - 删除组件
         * @param: header 请求头
         * @param: inputStyleIds 组件ID
         * @param: ifModi 是否修改组件状态，删除时需要此参数为true
         * @return: 返回删除状态正或负
         **/
        public ApiResponse<Int32> DeleteInputStyles(MyAuthHeader header, List<long> inputStyleIds, bool ifModi)
        {
            // The service takes ifModi as an integer, so true becomes 1 and false becomes 0;
            // deleting needs true.
            var deleteReq = new DeleteInputStyleReq { inputStyleIds = inputStyleIds, ifModi = Convert.ToInt32(ifModi) };
            var result = Post<Int32>(MyConfig.DeleteInputStyle, new ApiRequest(header, deleteReq));
            return result;
        }

        /**
         * 组件 - 获取组件组件详情
         * @param: header 请求头
         * @param: inputStyleIds 组件ID
         * @return: 返回组件详情
         **/
        public ApiResponse<InputStyleResp> GetInputStyleShadows(MyAuthHeader header, List<long> inputStyleIds)
        {
            // Only the id list is posted, with no wrapper object, unlike delete, which wraps its
            // ids in DeleteInputStyleReq.
            var result = Post<InputStyleResp>(MyConfig.GetInputStyleShadows, new ApiRequest(header, inputStyleIds));
            return result;
        }

        /**
         * 组件 - 添加组并设置投放条件
         * @param: header 请求头
         * @param: styleId 组件ID
         * @param: inputBinds 组件绑定详情
         * @return: 返回组件绑定详情列表
         **/
        public ApiResponse<InputStyleBindResp> AddInputStylesBinds(MyAuthHeader header, long styleId, List<AInputStyleBind> inputBinds)
        {
            // The group list goes out under the name inputGrps, all bound to the single styleId.
            var addReq = new AddInputStyleBindReq() {
                styleId = styleId,
                inputGrps = inputBinds
            };
            var result = Post<InputStyleBindResp>(MyConfig.CreateInputStyleGroup, new ApiRequest(header, addReq));
            return result;
        }

        /**
         * 组件 - 设置组投放条件
         * @param: header 请求头
         *         inputBinds 组件绑定详情
         *         isPause  暂停状态 1为暂停状态，0为非暂停状态
         * @return: 返回组件绑定详情列表
         **/
        public ApiResponse<InputStyleBindResp> UpdateInputStyleBinds(MyAuthHeader header, List<AInputStyleBind> inputBinds, bool isPause)
        {
            // isPause becomes 1 for paused and 0 for running; the same flag applies to every group
            // in inputBinds.
            var updateReq = new UpdateInputStyleBindReq()
            {
                inputGrps = inputBinds,
                isPause = Convert.ToInt32(isPause)
            };
            // Pausing and resuming both use this one endpoint; only the isPause value tells them
            // apart.
            var result = Post<InputStyleBindResp>(MyConfig.UpdatePauseForInputGroup, new ApiRequest(header, updateReq));
            return result;
        }

        /**
         * 组件 - 删除组[解绑]
         * @param: header 请求头
         *         inputBinds 组件绑定详情
         * @return: 返回组件绑定详情列表
         **/
        public ApiResponse<InputStyleBindResp> DeleteInputStyleBinds(MyAuthHeader header, List<AInputStyleBind> inputBinds)
        {
            // Unbinding sends the bind entries themselves rather than ids, so each entry must
            // carry whatever identifies the group.
            var deleteReq = new DeleteInputStyleBindReq { 
                inputGrps = inputBinds
            };
            var result = Post<InputStyleBindResp>(MyConfig.DeleteInputGroups, new ApiRequest(header, deleteReq));
            return result;
        }

        /**
         * 组件 - cpc 安装状态上报
         * @param: header 请求头
         * @return: 接口返回对象
         **/
        public ApiResponse<Object> UpdateCpcInputApp(MyAuthHeader header, List<AInputStyleApp> inputApps)
        {
            // Reports cpc install state; the typed result is Object, so callers get no structured
            // payload back.
            var result = Post<Object>(MyConfig.UpdateCpcInput, new ApiRequest(header, inputApps));

            return result;
        }
    }
}
