/*
 * Code-behind for a user control that only loads its XAML layout and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Melrorix.Windows;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API;

namespace Melrorix.StartUp.Views.PicSet
{
    /// <summary>
    /// EditView.xaml 的交互逻辑
    /// </summary>
    public partial class EditView : UserControl
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public EditView()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }

        #endregion
    }
}
