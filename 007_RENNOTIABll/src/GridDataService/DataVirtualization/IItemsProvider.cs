using System.Collections.Generic;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Bll.GridDataService.DataVirtualization
{
    /// <summary>
    /// Source for a virtualized list, which asks for the total once and then fetches pages of items
    /// on demand.
    /// </summary>
    public interface IItemsProvider<T>
    {
        /// <summary>
        /// Fetches the total number of items available.
        /// </summary>
        /// <returns></returns>
        int FetchCount();

        /// <summary>
        /// Fetches a range of items.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="count">The number of items to fetch.</param>
        /// <returns></returns>
        IEnumerable<T> FetchRange(int startIndex, int count);
    }
}
