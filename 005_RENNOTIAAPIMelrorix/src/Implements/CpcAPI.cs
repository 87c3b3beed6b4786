/*
 * Wraps the keyword (Cpc) calls of the remote service. Each core method posts a ready request
 * through the injected api service and returns the typed Response unchanged. The custom overloads
 * build that request from a MyAuthHeader plus an array and hand it to the core method of the same
 * name, and only the delete path also logs, with a start and a finish line around the call. The
 * Get*Opt helpers make no remote call: they only read option values already held in a CpcType.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.Cpc;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class CpcAPI : ICpcAPI
    {
        /// <summary>
        /// Set only in the constructor and used by every remote call in this class.
        /// </summary>
        private IAPIService api;

        /// <summary>
        /// Only the delete overload writes to this log.
        /// </summary>
        private ILogService log;



        public CpcAPI(

            IAPIService api,

            ILogService log

            )
        {
            this.api = api;

            this.log = log;

        }

        #region 核心API封装

        /// <summary>
        /// Each core method is a one-line pass-through, and the type argument given to Post is the
        /// type the reply's data is returned as.
        /// </summary>
        public Response<GetCpcIdByCpcGrpIdResponse> GetCpcIdByCpcGrpId(GetCpcIdByCpcGrpIdRequest request)
        {
            return api.Post<GetCpcIdByCpcGrpIdResponse>(request);
        }

        public Response<GetCpcByCpcGrpIdResponse> GetCpcByCpcGrpId(GetCpcByCpcGrpIdRequest request)
        {
            return api.Post<GetCpcByCpcGrpIdResponse>(request);
        }

        public Response<GetCpcByCpcIdResponse> GetCpcByCpcId(GetCpcByCpcIdRequest request)
        {
            return api.Post<GetCpcByCpcIdResponse>(request);
        }

        public Response<AddCpcResponse> AddCpc(AddCpcRequest request)
        {
            return api.Post<AddCpcResponse>(request);
        }

        public Response<UpdateCpcResponse> UpdateCpc(UpdateCpcRequest request)
        {
            return api.Post<UpdateCpcResponse>(request);
        }

        public Response<DeleteCpcResponse> DeleteCpc(DeleteCpcRequest request)
        {
            return api.Post<DeleteCpcResponse>(request);
        }

        #endregion

        #region 自定义API封装

        /// <summary>
        /// 添加关键词
        /// </summary>
        public Response<AddCpcResponse> AddCpc(MyAuthHeader authHeader, CpcType[] cpcTypes)
        {
            // The header is rebuilt from authHeader on every call, and cpcTypes is assigned to the
            // body as passed, with no checks.
            return AddCpc(new AddCpcRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddCpcRequestType()
                {
                    cpcTypes = cpcTypes
                }
            });
        }

        /// <summary>
        /// 更新关键词
        /// </summary>
        public Response<UpdateCpcResponse> UpdateCpc(MyAuthHeader authHeader, CpcType[] cpcTypes)
        {
            return UpdateCpc(new UpdateCpcRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateCpcRequestType()
                {
                    cpcTypes = cpcTypes
                }
            });
        }

        /// <summary>
        /// 删除关键词
        /// </summary>
        public Response<DeleteCpcResponse> DeleteCpc(MyAuthHeader authHeader, long[] cpcIds)
        {
            // cpcIds must not be null, because its Length is read for this log line before the
            // request is built. The finish line below is written only after DeleteCpc returns, so
            // a call that throws leaves just the start line.
            log.Info("删除关键词：开始删除 Keyword Count:" + cpcIds.Length + " IDs:" + MyTools.IntsToString(cpcIds));
            var response = DeleteCpc(new DeleteCpcRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCpcRequestType()
                {
                    cpcIds = cpcIds
                }
            });
            log.Info("删除关键词：完成删除");
            return response;
        }
        #endregion


        /// <summary>
        /// Besides the returned response, the keywords found are written into cpcs; a reply
        /// without data leaves it as it was.
        /// </summary>
        public Response<GetCpcByCpcIdResponse> GetCpcByCpcId(MyAuthHeader authHeader, long[] ideaIds, int getTemp, ref CpcType[] cpcs)
        {
            var response = GetCpcByCpcId(new GetCpcByCpcIdRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new GetCpcByCpcIdRequestType()
                {
                    cpcIds = ideaIds,
                    getTemp = getTemp,
                }
            });
            // cpcs receives the reply's array reference itself, so a reply whose data has a null
            // or empty cpcType still overwrites the caller's array.
            if (response.data != null)
            {
                cpcs = response.data.cpcType;
            }
            return response;
        }

        /// <summary>
        /// 以int形式获取opt中某个值
        /// </summary>
        /// <returns></returns>
        public int GetIntOpt(CpcType cpc, string key)
        {
            // Returns 0 when cpc is null, when optInt is null or when no entry carries key, so a
            // missing option and a stored 0 look alike. The scan stops at the first match: with
            // entries ("a",3) and ("a",5), key "a" gives 3.
            int value = 0;
            if (cpc != null && cpc.opt.optInt != null)
            {
                foreach (var m in cpc.opt.optInt)
                {
                    if (m.key == key)
                    {
                        value = m.value;
                        break;
                    }
                }

            }
            return value;
        }

        /// <summary>
        /// 以double形式获取opt中某个值
        /// </summary>
        public double GetDoubleOpt(CpcType cpc, string key)
        {
            // Same lookup over optDouble: 0 for a null cpc, a null list or a missing key, and the
            // first match wins when keys repeat.
            double value = 0;
            if (cpc != null && cpc.opt.optDouble != null)
            {
                foreach (var m in cpc.opt.optDouble)
                {
                    if (m.key == key)
                    {
                        value = m.value;
                        break;
                    }
                }

            }
            return value;
        }

        /// <summary>
        /// 以string形式获取opt中某个值
        /// </summary>
        public string GetStringOpt(CpcType cpc, string key)
        {
            // Same lookup over optString, with string.Empty as the not-found result, and the
            // matched value is passed through ToString before it is returned.
            string value = string.Empty;
            if (cpc != null && cpc.opt.optString != null)
            {
                foreach (var m in cpc.opt.optString)
                {
                    if (m.key == key)
                    {
                        value = m.value.ToString();
                        break;
                    }
                }

            }
            return value;
        }

    }
}
