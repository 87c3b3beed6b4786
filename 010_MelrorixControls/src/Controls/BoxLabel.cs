/*
 * Declares an empty subclass of the standard WPF Label, adding no behaviour.
 */
using System.Windows;

namespace Melrorix.Controls.Controls
{
    class BoxLabel : System.Windows.Controls.Label
    {
    }
}
