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

    }
}
