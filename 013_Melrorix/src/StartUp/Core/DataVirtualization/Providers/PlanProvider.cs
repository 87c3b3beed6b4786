/*
 * Supplies pages of plan records to a data-virtualizing list. FetchCount asks the business layer
 * how many rows match SearchCondition, and FetchRange writes paging into that same condition,
 * fetches the rows and wraps each one in a PlanModel. SearchCondition must be set before either
 * call.
 */
using Caliburn.Micro;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace Melrorix.StartUp.Core.DataVirtualization.Providers
{
    public class PlanProvider : IItemsProvider<PlanModel>, IProviderSearchCondition
    {
        private DBKey _dbKey;

        private IPlanBusiness _business;

        public SearchCondition SearchCondition { get; set; }

        public PlanProvider(DBKey dbKey)
        {
            _dbKey = dbKey;
            // Resolved once from the Caliburn.Micro container, then cast to IListWindow on every
            // fetch.
            _business = IoC.Get<IPlanBusiness>();
        }

        /// <summary>
        /// Only later fetches use the new key; SearchCondition is left unchanged.
        /// </summary>
        public void SetDBKey(DBKey dbKey)
        {
            _dbKey = dbKey;
        }

        public int FetchCount()
        {
            return (int)((IListWindow)_business).GetSearchCount(_dbKey, SearchCondition);
        }

        public IEnumerable<PlanModel> FetchRange(int startIndex, int count)
        {
            // Paging is written onto the shared condition, so these values remain on it after this
            // call returns.
            SearchCondition.StartIndex = startIndex;
            SearchCondition.PageSize = count;

            var items = ((IEnumerable<object>)((IListWindow)_business).GetSearchList(_dbKey, SearchCondition)).ToList();

            List<PlanModel> lists = new List<PlanModel>();
            // The foreach casts each item to Plan, so any item of another type throws
            // InvalidCastException.
            foreach (Plan item in items)
            {
                lists.Add(new PlanModel(item));
            }
            return lists;
        }
    }
}
