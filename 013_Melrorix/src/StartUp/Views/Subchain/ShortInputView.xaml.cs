/*
 * Initialises the XAML components, then loads logo.png from the application's base directory into
 * ImgLogo, so that file must exist beside the executable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using RENNOTIA.Common;
using Caliburn.Micro;

namespace Melrorix.StartUp.Views.Subchain
{
    /// <summary>
    /// ShortInputView.xaml 的交互逻辑
    /// </summary>
    public partial class ShortInputView : UserControl
    {
        public ShortInputView()
        {
            InitializeComponent();
            ImgLogo.Source = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "/logo.png"));
        }
    }
}
