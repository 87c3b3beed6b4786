using System;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// Event arguments carrying the one updated plan as an MPlan.
    /// </summary>
    public class MySinglePlanUpdateArgs : EventArgs
    {
        public MPlan UpdatedPlan { get; set; }
    }
}
