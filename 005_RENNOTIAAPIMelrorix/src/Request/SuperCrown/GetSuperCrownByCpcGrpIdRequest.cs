/*
 * Request for super crown records by CpcGrpId, tagged with its API path and carrying a
 * GetSuperCrownByCpcGrpIdRequestType body.
 */
using System;
using Melrorix.Framework; 
namespace RENNOTIA.API.Melrorix.Request.SuperCrown
{
    /// <summary>
    /// GetSuperCrownByCpcGrpIdRequest
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/supercrown/getSuperCrownByCpcGrpId")]
    public class GetSuperCrownByCpcGrpIdRequest : RequestBase
    { 
		public GetSuperCrownByCpcGrpIdRequestType body { get; set; }

    }
}
