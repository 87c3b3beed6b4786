/*
 * Hosts a window built from its XAML markup; the constructor only loads that markup and adds no
 * logic or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Melrorix.StartUp.Core.Utility;
using System.Timers;
using System.Windows.Threading;

namespace Melrorix.StartUp.Views.Plan.Edit
{
    /// <summary>
    /// EditStoreVisitWebView.xaml 的交互逻辑
    /// </summary>
    public partial class EditStoreVisitWebView : BaseWindow
    {
        public EditStoreVisitWebView()
        {
            InitializeComponent();
        }
    }
}
