/*
 * Turns on visual styles and default text rendering, then runs UpdateForm on an STA thread until
 * that form closes; LanguageType lists two locales.
 */
namespace Melrorix.Update
{
    using Melrorix.Update.Line;
    using Melrorix.Update.Update;
    using System.Windows.Forms;

    static class Program
    {
        [System.STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateForm());
        }
    }

    public enum LanguageType
    {
        zh_CHS,
        en_US
    }
}
