using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 手机版通用词预览 as the crown common keyword tab names it; CommonKeyPreview (its form name is
    /// already "MyMobileCrownCommonKeyPreview") draws it.
    /// </summary>
    public class MyMobileCrownCommonKeyPreview : CommonKeyPreview
    {
        public MyMobileCrownCommonKeyPreview(MCrownCommonKey crownCommonKey)
            : base(crownCommonKey)
        {
        }
    }
}
