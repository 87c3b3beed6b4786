using System;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Request
{
    /// <summary>
    /// Page guides (one-time notices) not yet confirmed at a position, e.g. "home".
    /// </summary>
    [APIMetadata("/api/v2/pageguide/query")]
    [Serializable]
    public class QueryPageGuideRequest : RequestBase
    {
        public QueryPageGuideRequestType body { get; set; }
    }

    [Serializable]
    public class QueryPageGuideRequestType
    {
        public string position { get; set; }
    }

    [Serializable]
    public class QueryPageGuideType
    {
        public string name { get; set; }
    }

    [APIMetadata("/api/v2/pageguide/confirm")]
    [Serializable]
    public class ConfirmPageGuideRequest : RequestBase
    {
        public ConfirmPageGuideRequestType body { get; set; }
    }

    [Serializable]
    public class ConfirmPageGuideRequestType
    {
        public string[] types { get; set; }
    }

    [Serializable]
    public class ConfirmPageGuideResponse
    {
    }
}
