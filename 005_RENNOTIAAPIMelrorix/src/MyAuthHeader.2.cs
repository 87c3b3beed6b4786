/*
 * Holds a logged-in user's session data and derives API credentials from it by role. The
 * constructors copy fields from an MUser; when no ad type is passed, it comes from
 * Servers.ServiceBase.CurrentAdType. AgentPassword, UserPassword and token are computed on every
 * read. The role decides which password is hashed through ApiGetPassword, a network call on each
 * read, and which MyToken value is sent. ConvertRequestHeader and ApiRequest read these properties
 * to build outgoing headers. State reports whether the stored password can be used.
 */
namespace RENNOTIA.API.Melrorix
{
    using RENNOTIA.Model;
    using RENNOTIA.Model.MelrorixEnum;

    public class MyAuthHeader
    {
        public MyAuthHeader() { }

        /// <summary>
        /// The header of the platform the user works on (BAccount sets it on the service layer).
        /// </summary>
        public MyAuthHeader(MUser user)
            : this(user, Servers.ServiceBase.CurrentAdType)
        {
        }

        public MyAuthHeader(MUser user, MelrorixAdTypes adType)
        {
            // The user is dereferenced directly, so passing a null MUser throws a
            // NullReferenceException here.
            this.AgentName = user.AgentName;
            this.UserName = user.Name;
            this.Password = user.Password;
            this.RememberPassword = user.RememberPassword;
            this.MyRole = user.Role;
            this.LoginTime = user.LoginTime;
            // The account id is kept as its ToString text.
            this.AccountId = user.AccountID.ToString();
            this.AdType = adType;
        }



        public global::Melrorix.Framework.RequestHeader ConvertRequestHeader()
        {
            global::Melrorix.Framework.RequestHeader apiHeader = new global::Melrorix.Framework.RequestHeader();
            apiHeader.agentusername = this.AgentName;
            apiHeader.agentpassword = this.AgentPassword;
            apiHeader.username = this.UserName;
            apiHeader.password = this.UserPassword;
            // token is the role-based property defined below, not a stored field.
            apiHeader.token = token;
            // PC maps to 2 and every other ad type maps to 1.
            apiHeader.adType = (this.AdType == MelrorixAdTypes.PC) ? 2 : 1;
            return apiHeader;
        }

        public UserState State
        {
            get
            {
                if (this == null)
                {
                    return UserState.UserIsNull;
                }
                // A password counts only when RememberPassword is true: an empty password, or any
                // password without RememberPassword, both give PwdIsNull.
                if (string.IsNullOrEmpty(Password))
                {
                    return UserState.PwdIsNull;
                }
                else
                    if ((!string.IsNullOrEmpty(Password)) && (!RememberPassword))
                    {
                        return UserState.PwdIsNull;
                    }
                return UserState.Succeed;
            }
        }

        public enum UserState
        {
            /// <summary>
            /// Normal, NoError and Login share the value 0 with Succeed, so they compare equal to
            /// it and cannot appear as separate case labels in one switch.
            /// </summary>
            Succeed = 0,
            UserIsNull = 1,
            PwdIsNull = 2,
            // The screens' names for a header that can log in.
            Normal = Succeed,
            NoError = Succeed,
            Login = Succeed
        }

        /// <summary>
        /// 用户角色，决定不同的Token
        /// </summary>
        public MyRole MyRole { get; set; }

        /// <summary>
        /// 代理商名
        /// </summary>
        public string AgentName { get; set; }

        /// <summary>
        /// 代理商密码
        /// </summary>
        public string AgentPassword
        {
            get
            {
                // 代理商账户 and 客户服务 get a fresh hash of Password keyed by AgentName, 代理商企业管理员 sends
                // Password unhashed, and every other role sends an empty string.
                switch (MyRole)
                {
                    case MyRole.代理商账户:
                    case MyRole.客户服务:
                        {
                            ApiGetPassword apiGetPassword = new ApiGetPassword();
                            // Every read repeats the HTTP key fetch, so reading the property twice
                            // can hit the network twice.
                            return apiGetPassword.GeneratePwd(this.AgentName, this.Password);
                        }
                    case MyRole.代理商企业管理员:
                        {
                            return this.Password;
                        }
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        public bool RememberPassword { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPassword
        {
            get
            {
                // Only 客户, 客户经理 and 销售支持 hash Password keyed by UserName. With AgentPassword
                // above, each role sends at most one non-empty password.
                switch (MyRole)
                {
                    case MyRole.客户:
                    case MyRole.客户经理:
                    case MyRole.销售支持:
                        {
                            ApiGetPassword apiGetPassword = new ApiGetPassword();
                            return apiGetPassword.GeneratePwd(this.UserName, this.Password);
                        }
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 令牌
        /// </summary>
        public string token
        {
            get
            {
                string tokenRtn = string.Empty;

                // A role with no case here matches nothing and yields an empty token.
                switch (MyRole)
                {
                    case MyRole.客户:
                        tokenRtn = MyToken.User;
                        break;
                    case MyRole.代理商企业管理员:
                        tokenRtn = MyToken.AdminCS;
                        break;
                    case MyRole.代理商账户:
                        tokenRtn = MyToken.Agent;
                        break;
                    case MyRole.客户服务:
                        tokenRtn = MyToken.AgentCS;
                        break;
                    case MyRole.客户经理:
                    case MyRole.销售支持:
                        tokenRtn = MyToken.AccountManager;
                        break;
                }
                return tokenRtn;
            }
        }

        /// <summary>
        /// 用户登录时间
        /// </summary>
        public System.DateTime LoginTime { get; set; }

        public string AccountId { get; set; }

        public MelrorixAdTypes AdType { get; set; }

    }
}
