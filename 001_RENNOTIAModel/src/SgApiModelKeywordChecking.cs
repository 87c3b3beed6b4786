/*
 * Holds the result of checking one keyword, with the names, uuids and IDs of its plan and group. A
 * companion class gathers such results and MKeyWord objects into three lists.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class ModelKeywordChecking
    {

        public string Keyword
        {
            get;
            set;
        }

        public bool IsTrue
        {
            get
            {
                // ErrorReason defaults to Succeed, the enum's zero value, so a new instance
                // reports IsTrue until a failure code is assigned.
                return ErrorReason == Error.Succeed;
            }
        }

        public Error ErrorReason
        {
            get;
            set;
        }

        public string GroupName
        {
            get;
            set;
        }

        public string GroupUuid
        {
            get;
            set;
        }

        public long GroupID
        {
            get;
            set;
        }

        public string PlanName
        {
            get;
            set;
        }

        public string PlanUuid
        {
            get;
            set;
        }

        public long PlanID
        {
            get;
            set;
        }

        public enum Error
        {
            Succeed = 0,
            PlanIsNull,
            PlanLengthError,
            GroupIsNull,
            GroupLengthError,
            CpcIsNull,
            CpcExists,
            PriceError,
            CpcNotExists
        }
    }

    public class ModelKeywordCheckings
    {
        /// <summary>
        /// Creating the three lists here means a new instance never returns null from them, unless
        /// a caller assigns null through the public setters.
        /// </summary>
        public ModelKeywordCheckings()
        {
            this.Keywords = new List<ModelKeywordChecking>();
            this.Errors = new List<ModelKeywordChecking>();
            this.KeyList = new List<MKeyWord>();
        }

        public List<ModelKeywordChecking> Errors { get; set; }

        public List<MKeyWord> KeyList { get; set; }

        public List<ModelKeywordChecking> Keywords { get; set; }
    }
}
