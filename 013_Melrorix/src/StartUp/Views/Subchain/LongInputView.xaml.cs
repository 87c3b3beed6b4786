/*
 * Builds the view's UI and, at construction, loads logo.png from the application's base directory
 * into the ImgLogo image.
 */
using System;
using Melrorix.StartUp.Core.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Melrorix.StartUp.Views.Subchain
{
    public partial class LongInputView : UserControl
    {

        public LongInputView()
        {
            this.InitializeComponent();

            this.ImgLogo.Source = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "/logo.png"));
        }
    }
}
