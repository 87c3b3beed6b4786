using System.Windows;
using System.Windows.Controls;
using Melrorix.StartUp.Contracts;
using Melrorix.StartUp.ViewModels;
using Melrorix.StartUp.ViewModels.Edit;
using Melrorix.StartUp.Services;
using Melrorix.Windows;
using Melrorix.StartUp.ViewModels.QrCode;
using RENNOTIA.Common.Configuration;
using Melrorix.StartUp.Services.ObjectConvert;
using RENNOTIA.Bll.Biz.Single;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.SDK;
using RENNOTIA.API;
using Melrorix.Windows.HelperClass;
using Melrorix.StartUp.Services.ObjectConvert.Convert;
using Melrorix.StartUp.ViewModels.SoupCard;
using RENNOTIA.API.Melrorix.Model;
using Melrorix.Framework.Helpers;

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
            // Builds the controls declared in the XAML and assigns the named fields (Part_Cb,
            // PicVisitUrl1–3, ThemesText); any code that touches those fields must run after this
            // call, or they are still null.
            InitializeComponent();
        }

        #endregion
    }
}
