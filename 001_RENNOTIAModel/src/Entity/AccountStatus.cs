/*
 * Gathers a user, the user's account money figures and login details into one flat object for a
 * single account view. It has the Balance, Budget and cost fields of Account, but CostUpdateTime
 * is a string here and not a DateTime.
 */
using System;

using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.Entity
{
    public class AccountStatus : BaseEntity
    {
        public MUser User { get; set; }
        public double Balance { get; set; }

        public double Budget { get; set; }
        public double CostCurrent { get; set; }
        public double CostYestoday { get; set; }
        /// <summary>
        /// A string, unlike the DateTime of the same name on Account, so any code that copies
        /// between the two must convert it.
        /// </summary>
        public string CostUpdateTime { get; set; }

        public int ErrorCode { get; set; }
        public string Useruuid { get; set; }
        public Int16 PlatformType { get; set; }
        public int UserType { get; set; }

        public MyRole Role { get; set; }

        public UseType Use { get; set; }

        public long AccountID { get; set; }
        public string AgentName { get; set; }
        public string Name { get; set; }
        public long LoginNumber { get; set; }//登录次数
        public DateTime LoginTime { get; set; }
        public DateTime CreateTime { get; set; }
        public string Company { get; set; }
        public bool RememberPassword { get; set; }
        public string Password { get; set; } //加密<br />用户表里面Passwd就是这个
        public string DisplayName { get; set; }
    }
}
