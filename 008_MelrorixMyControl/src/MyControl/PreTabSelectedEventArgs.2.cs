/*
 * Event data naming the current and next tab, with a Prevent flag handlers may set.
 */
using System;
namespace Melrorix.MyControl.MyControl
{
	public class PreTabSelectedEventArgs : EventArgs
	{
		public bool Prevent
		{
			get;
			set;
		}
		public TabItem PreTabItem
		{
			get;
			set;
		}
		public TabItem NextTabItem
		{
			get;
			set;
		}
	}
}
