/*
 * A SubchainFilter that passes its name and rank values and signs through unchanged and fixes the
 * base constructor's last argument to false, where SubchainNameFilter passes true.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    public class SubchainUrlFilter : SubchainFilter
    {
        public SubchainUrlFilter(List<string> nameValues, SearchSign nameSearch, List<string> rankValues, SearchSign rankSearch, EMAdvanceSearchType searchType)
            : base(nameValues, nameSearch, rankValues, rankSearch, searchType, false)
        { 
            
        }
    }
}
