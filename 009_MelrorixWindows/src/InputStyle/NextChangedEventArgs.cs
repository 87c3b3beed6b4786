/*
 * Event data carrying a single settable bool, CanNext, which the constructor argument sets.
 */
using System;

namespace Melrorix.Windows.InputStyle
{
    public class NextChangedEventArgs : EventArgs
    {
        public NextChangedEventArgs(bool can)
        {
            this.CanNext = can;
        }


        public bool CanNext { get; set; }
    }
}
