namespace Melrorix.Update
{
    using Melrorix.Update.Line;
    using Melrorix.Update.Update;
    using System.Windows.Forms;

    public enum LanguageType
    {
        zh_CHS,
        en_US
    }
}
