/*
 * Holds the credential fields of an ApiRequest header; ApiRequest's conversion fills all six
 * fields and always sets adType to 2.
 */
namespace RENNOTIA.API.Melrorix
{
    public class ApiAuthHeader
    {
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
        //2016修改用于标识账户 1：农民账户，2：微卡账户
        public int adType { get; set; }
    }
}
