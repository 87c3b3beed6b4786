/*
 * Serializable response header holding a desc string, an array of Failure entries, and integer
 * oprs, oprtime, quota, rquota and status fields. It also carries the same SOAP-named flag and
 * string properties as AuthHeader.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class ResHeader
    {
        public string desc{ set; get; }
        public Failure[] failures{ set; get; }
        public Int32 oprs{ set; get; }
        public Int32 oprtime{ set; get; }
        public Int32 quota{ set; get; }
        public Int32 rquota{ set; get; }
        public Int32 status{ set; get; }
        public string EncodedMustUnderstand{ set; get; }
        public string EncodedMustUnderstand12{ set; get; }
        public bool MustUnderstand{ set; get; }
        public string Actor{ set; get; }
        public string Role{ set; get; }
        public bool DidUnderstand{ set; get; }
        public string EncodedRelay{ set; get; }
        public bool Relay{ set; get; }
        
    }
}
