/*
 * Response data for a super crown update, holding the records as a CpcSuperCrownType array.
 */
using System;
using Melrorix.Framework; 
namespace RENNOTIA.API.Melrorix.Request.SuperCrown
{
    /// <summary>
    /// UpdateSuperCrownResponse
    /// </summary>
    [Serializable]
    public class UpdateSuperCrownResponse
    {
		public CpcSuperCrownType[] cpcSuperCrownTypes { get; set; }

    }
}
