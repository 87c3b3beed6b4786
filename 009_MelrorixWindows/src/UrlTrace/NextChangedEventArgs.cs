/*
 * Event data carrying one flag that tells handlers whether moving to the next step is allowed.
 */
using System;
using System.Windows.Forms;

namespace Melrorix.Windows.UrlTrace
{
    public class NextChangedEventArgs : EventArgs
    {
        public NextChangedEventArgs(bool can)
        {
            CanNext = can;
        }
        public Boolean CanNext { get; set; }
    }
}
