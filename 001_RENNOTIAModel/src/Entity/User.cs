/*
 * User account record whose identity, for equality and hashing, is AccountID alone. Two User
 * objects with the same AccountID are equal even when their names, roles or Useruuid differ. Hash
 * sets and dictionaries keyed by User therefore treat them as one key. ErrorCode and DisplayName
 * are not stored.
 */
using System;
using RENNOTIA.Common;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    public class User : BaseEntity
    {
        [Column(Key = ColumnKey.Primary)]
        public string Useruuid { get; set; }
        /// <summary>
        /// 身份
        /// </summary>
        public int PlatformType { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public int UserType { get; set; }
        /// <summary>
        /// 角色
        /// </summary>
        public MelrorixEnum.MyRole Role { get; set; }
        /// <summary>
        /// 普通用户/CEM用户
        /// </summary>
        public MelrorixEnum.UseType Use { get; set; }
        public long AccountID { get; set; }
        public string AgentName { get; set; }
        public string Name { get; set; }
        public int LoginNumber { get; set; }
        public DateTime LoginTime { get; set; }
        public DateTime CreateTime { get; set; }
        public string Company { get; set; }
        public bool RememberPassword { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        [Column(IsColumn = false)]
        public int ErrorCode { get; set; }
        /// <summary>
        /// Shows Company when it is non-empty, otherwise Name.
        /// </summary>
        [Column(IsColumn = false)]
        public string DisplayName { get { if (!string.IsNullOrEmpty(Company)) { return Company; } return Name; } }
        public override string ToString()
        {
            // With Name "A" and a null Company, the result is "A " with a trailing space.
            return string.Format("{0} {1}", Name, Company);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // An instance of a subclass of User also passes this check and is compared by
            // AccountID.
            if (!(obj is User))
                return false;
            User model = (User)obj;

            return this.AccountID == model.AccountID;
        }
        public override int GetHashCode()
        {
            return AccountID.GetHashCode();
        }
    }
}
