/*
 * Plain credential header with user and agent names and passwords, a token, and an adType number,
 * which ApiRequest's conversion fixes at 2.
 */
namespace RENNOTIA.API.Melrorix
{
    public class ApiAuthHeader
    {
        //用户名
        public string username { get; set; }
        //密码
        public string password { get; set; }
        //令牌
        public string token { get; set; }
        // 代理商名
        public string agentusername { get; set; }
        // 代理商密码
        public string agentpassword { get; set; }
        // 广告类型pc网盟, 1:搜索(默认), 2:网盟
        public int adType { get; set; }
    }
}
