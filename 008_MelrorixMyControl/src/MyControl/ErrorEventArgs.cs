/*
 * Event data with a public bool flag and a TabItem, set after construction.
 */
using System;

namespace Melrorix.MyControl.MyControl
{
    public class ErrorEventArgs : EventArgs
    {
        // Fields
        public bool isOn;
        public TabItem tabName;
        // Methods
        public ErrorEventArgs()
        {
        }
    }
}
