/*
 * Holds a signed-in user's name, raw password, role and account id, and derives the values
 * ApiRequest puts in its header. The role decides which password is hashed and which token is
 * returned: agent roles hash the agent name and password, user and account-manager roles hash the
 * user name and password, and AdminCS sends its raw password as the agent password. Each read of
 * AgentPassword or UserPassword that reaches ApiGetPassword makes a fresh HTTP request, so
 * repeated reads repeat the network call.
 */
using System;
using RENNOTIA.Model;

namespace RENNOTIA.API.Melrorix
{
    public class MyAuthHeader
    {
       public enum UserState
        {
            Succeed=0,
            UserIsNull=1,
            PwdIsNull =2
        };
        public MyAuthHeader()
        { }

        /// <summary>
        /// Copies the fields of an MUser; AgentPassword is not stored but computed from Password,
        /// and AccountID is kept in its string form.
        /// </summary>
        public MyAuthHeader(MUser user)
        {
            AgentName = user.AgentName;
            UserName = user.Name;
            Password = user.Password;
            RememberPassword = user.RememberPassword;
            MyRole = user.Role;
            LoginTime = user.LoginTime;
            AccountId = user.AccountID.ToString();
        }

        /// <summary>
        /// Succeed only when Password is non-empty and RememberPassword is true; an empty Password,
        /// or RememberPassword false, both yield PwdIsNull. Example: Password "x" with
        /// RememberPassword false gives PwdIsNull.
        /// </summary>
        public UserState State
        {
            get
            {
                if (this == null )
                {
                    return UserState.UserIsNull;
                }
                if (String.IsNullOrEmpty(Password))
                {
                    return UserState.PwdIsNull;
                }
                if ((!String.IsNullOrEmpty(Password)) && (!RememberPassword))
                {
                    return UserState.PwdIsNull;
                }
                return UserState.Succeed;
            }
        }

        public MelrorixEnum.MyRole MyRole { get; set; }


        public string AgentName
        {
            get;
            set;
        }
        /// <summary>
        /// AdminCS returns Password unchanged; Agent and AgentCS return the hash from
        /// ApiGetPassword looked up by AgentName; User and any other role return empty.
        /// </summary>
        public string AgentPassword
        {
            get
            {
                switch (MyRole)
                {
                    case MelrorixEnum.MyRole.AdminCS:
                        return Password;
                    case MelrorixEnum.MyRole.Agent:
                    case MelrorixEnum.MyRole.AgentCS:
                    
                    ApiGetPassword mGetPwdAgent_API = new ApiGetPassword();
                    return mGetPwdAgent_API.GeneratePwd(AgentName, Password);
                    case MelrorixEnum.MyRole.User:
                    default:
                        return String.Empty;
                }
            }
        }
        public string UserName { get; set; }
       
        public bool RememberPassword { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// User, AccountManager and AccountManagerCS hash Password with a key looked up by
        /// UserName; AdminCS and every other role return empty.
        /// </summary>
        public string UserPassword
        {
            get
            {
                switch (MyRole)
                {
                    case MelrorixEnum.MyRole.User:
                    case MelrorixEnum.MyRole.AccountManager:
                    case MelrorixEnum.MyRole.AccountManagerCS:
                     ApiGetPassword mGetPwd_API = new ApiGetPassword();
                    return mGetPwd_API.GeneratePwd(UserName, Password);
                    case MelrorixEnum.MyRole.AdminCS:
                    default:
                        return String.Empty;
                }
            }
        }
        /// <summary>
        /// Maps the role to its constant token; AccountManager and AccountManagerCS share one
        /// token, and an unmapped role yields an empty string.
        /// </summary>
        public string token
        {
            get
            {
                string result = String.Empty;
                switch (MyRole)
                {
                    case MelrorixEnum.MyRole.User:
                        result = MelrorixEnum.MyToken.User;
                        break;
                    case MelrorixEnum.MyRole.AdminCS:
                        result = MelrorixEnum.MyToken.AdminCS;
                        break;
                    case MelrorixEnum.MyRole.Agent:
                        result = MelrorixEnum.MyToken.Agent;
                        break;
                    case MelrorixEnum.MyRole.AgentCS:
                        result = MelrorixEnum.MyToken.AgentCS;
                        break;
                    case MelrorixEnum.MyRole.AccountManager:
                    case MelrorixEnum.MyRole.AccountManagerCS:
                        result = MelrorixEnum.MyToken.AccountManager;
                        break;
                    default:
                        break;
                }
                return result;
            }
        }

        public DateTime LoginTime
        {
            get;
            set;
        }

        public string AccountId
        {
            get;
            set;
        }
    }
}
