/*
 * Passes the current and requested tab to PreTabSelected handlers; setting Prevent cancels the
 * switch.
 */
using System;

namespace Melrorix.MyControl.MyControl
{
    public class PreTabSelectedEventArgs:EventArgs
    {
        public bool Prevent { get; set; }
        public TabItem PreTabItem { get; set; }
        public TabItem NextTabItem { get; set; }
    }
}
