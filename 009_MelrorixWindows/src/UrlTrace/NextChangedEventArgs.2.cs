/*
 * Event data holding one flag, CanNext, given at construction and settable later.
 */
using System;

namespace Melrorix.Windows.UrlTrace
{
    public class NextChangedEventArgs : EventArgs
    {
        public NextChangedEventArgs(bool can)
        {
            CanNext = can;
        }

        public bool CanNext { get; set; }
    }
}
