using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Count limit of one ad style for an account star level.
    /// </summary>
    public class MAccountStarLevelLimit
    {
        public string AdDescription { get; set; }
        public int AdStyle { get; set; }
        public int CountLimit { get; set; }
        public int StarLevel { get; set; }

    }
}
