/*
 * The using brings in NextEventArgs, which this delegate takes with a sender.
 */
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows.MyControl
{
    public delegate void DeleNextEvent(object sender, NextEventArgs args);
}
