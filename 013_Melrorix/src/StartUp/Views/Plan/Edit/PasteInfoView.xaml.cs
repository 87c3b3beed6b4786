/*
 * Code-behind for the keyword dialog; construction only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.Plan.Edit
{
    /// <summary>
    /// 复制和编辑关键词弹框
    /// </summary>
    public partial class PasteInfoView 
    {
        public PasteInfoView()
        {
            InitializeComponent();
        }
    }

}
