/*
 * Serializable record of one changed group, with its plan id.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class ChangedCpcGrpIdType
    {
        /// <summary>
        /// The @ lets the C# keyword operator serve as the property name.
        /// </summary>
        public Int32 @operator{ set; get; }
        public long cpcPlanId{ set; get; }
        public long cpcGrpId{ set; get; }
        
    }
}
