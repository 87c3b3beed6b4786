using Melrorix.Language;
using Xunit;

namespace Melrorix.Tests.Language
{
    public class LanguageTests
    {
        [Fact]
        public void SetLanguage_RepointsEveryTextClassAtTheChosenResources()
        {
            try
            {
                AppConfig.SetLanguage(LanguageType.en_US);
                Assert.Equal("推广助手", AppLanguage.About_Melrorix_Assistant);
                Assert.Equal("询问", AppErrors.System_Title_Ask);
                Assert.NotNull(AppSetting.Yes);
            }
            finally
            {
                AppConfig.SetLanguage(LanguageType.zh_CHS);
            }
            Assert.Equal("关于推广助手", AppLanguage.AboutMelrorix);
        }

        [Fact]
        public void DialogCaptions_HoldTheTextsTheCodeGives()
        {
            Assert.Equal("确定", AppLanguage.System_Button_Ok);//MyUserLogin's //确定
            Assert.Equal("选择账户并登陆", AppLanguage.MyUserLogin_Head);
            Assert.Equal("下一步", AppLanguage.MyUploadFrame_Button_Next);//MyUploadFrame.Designer
            Assert.Equal("请选择需要下载的计划", AppLanguage.MyDownInfo_Label_DownPlan);
            Assert.StartsWith("备份文件：\n{0}\n", AppErrors.Export_Account_backup_ExportSuccess_Content);
        }
    }
}
