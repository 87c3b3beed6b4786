/*
 * Code-behind for a WPF user control whose constructor builds the interface declared in its XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using Melrorix.Framework;
using RENNOTIA.Common;
using static RENNOTIA.Common.Config;
using RENNOTIA.API.Melrorix;
using Melrorix.Present;

namespace Melrorix.StartUp.Views.TabSearch
{
    public partial class TabSearchListView : UserControl
    {
        #region 构造&创建
        public TabSearchListView()
        {
            // Named child elements from the XAML stay null until this call has run.
            InitializeComponent();
        }
        #endregion
    }
}
