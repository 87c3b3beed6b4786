/*
 * Code-behind for the bulk input view: after building the XAML content, it clears the richTb text
 * box so the view opens empty.
 */
namespace Melrorix.StartUp.Views.Subchain
{
    using Caliburn.Micro;
    using Melrorix.StartUp.Core.Models.Args;
    using System.Windows;
    using System.Windows.Controls;
    using Point = System.Windows.Point;

    /// <summary>
    /// LongInputsView.xaml 的交互逻辑
    /// </summary>
    public partial class LongInputsView : UserControl
    {
        public LongInputsView()
        {
            InitializeComponent();

            richTb.Text = "";
        }
    }
}
