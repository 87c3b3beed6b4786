/*
 * Endpoint addresses for trace configuration, UI metadata and the trace service, kept as const
 * strings that referencing assemblies compile in, so changes need those assemblies rebuilt.
 */
namespace RENNOTIA.BizConstants
{
    public class URLConsts
    {
        public const string TRACE_CONFIG_URL = "http://config-service.example/guanjia/TraceConfig.json";
        public const string TRACE_DESIGN_URL = "http://localhost:5566/api/builder/UIMetadata";
        public const string DAPHNE_HTTPS_URL = "https://trace-api.example";
        public const string DAPHNE_HTTP_URL = "http://trace-api.example";
        /// <summary>
        /// A bare path with no scheme or host, unlike the full URLs above.
        /// </summary>
        public const string DAPHNE_TRACE_Path_URL = "/clientInfo.do";
    }
}
