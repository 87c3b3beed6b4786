using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;

namespace Melrorix.Windows.InputStyle
{
    /// <summary>
    /// 影子样式预览: the shadow of an advanced style drawn into the style template, as the
    /// existing-style tab draws a picked style (empty titles show the template's defaults).
    /// </summary>
    public partial class MyInputStyleShadowPreview : MyDialogForm
    {
        private readonly string DEFAULT_PIC = Application.StartupPath + "/logo.png";

        public MyInputStyleShadowPreview(MInputStyle inputStyle)
        {
            InitializeComponent();
            if (inputStyle == null)
            {
                return;
            }
            string pic = inputStyle.PicList != null && inputStyle.PicList.Count > 0 ? BAccount.GetLocalPath(inputStyle.PicList[0].Pic) : null;
            string html = AppSetting.InputStyle;
            html = html.Replace("InputStyleMainPic", string.IsNullOrEmpty(pic) ? DEFAULT_PIC : pic);
            html = html.Replace("InputStyleTitle1", string.IsNullOrEmpty(inputStyle.MainTitle) ? AppSetting.InputStyleTitle1 : "");
            html = html.Replace("InputStyleTitle2", string.IsNullOrEmpty(inputStyle.MainTitle) ? AppSetting.InputStyleTitle2 : inputStyle.MainTitle);
            html = html.Replace("InputStyleSubTitle", string.IsNullOrEmpty(inputStyle.SubTitle) ? AppSetting.InputStyleSubTitle : inputStyle.SubTitle);
            webBrowser1.DocumentText = html.Replace("\\", "/");
        }
    }
}
