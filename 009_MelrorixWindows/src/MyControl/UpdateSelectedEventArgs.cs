/*
 * Event data carrying a selected count, settable and unchecked, to handlers.
 */
using System;

namespace Melrorix.Windows.MyControl
{
	public class UpdateSelectedEventArgs : EventArgs
	{
		public UpdateSelectedEventArgs(int selectedCount)
		{
			SelectedCount = selectedCount;
		}

		public int SelectedCount { get; set; }
	}
}
