using System;

namespace RENNOTIA.Model.Common
{
    public class MyPlanAddArgs : EventArgs
    {
        /// <summary>
        /// Event arguments naming an account and a plan by their uuid strings.
        /// </summary>
        public string Accountuuid { get; set; }

        public string Planuuid { get; set; }
    }
}
