/*
 * A SubchainFilter that passes its name and rank values and signs through unchanged and fixes the
 * base constructor's last argument to true, where SubchainUrlFilter passes false.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    public class SubchainNameFilter : SubchainFilter
    {
        public SubchainNameFilter(List<string> nameValues, SearchSign nameSearch, List<string> rankValues, SearchSign rankSearch, EMAdvanceSearchType searchType)
            : base(nameValues, nameSearch, rankValues, rankSearch, searchType, true)
        { 
            
        }
    }
}
