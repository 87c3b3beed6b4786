using System.Collections.Generic;

namespace Melrorix.StartUp.Core.DataVirtualization
{
	/// <summary>
	/// An interface for a class that provides the data should be fetched and virtualize.
	/// </summary>
	/// <typeparam name="T">Type of item to managed.</typeparam>
	public interface IItemsProvider<T>
	{
		/// <summary>
		/// Fetches the total number of items available.
		/// </summary>
		int FetchCount();

		/// <summary>
		/// Fetches a range of items.
		/// </summary>
		IEnumerable<T> FetchRange(int startIndex, int count);
	}
}
