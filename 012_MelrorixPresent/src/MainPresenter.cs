/*
 * Creates a fresh MainView on each ShowMain call and keeps no reference to it.
 */
using RENNOTIA.Model;
using RENNOTIA.Bll;

namespace Melrorix.Present
{
    public class MainPresenter
    {
        /// <summary>
        /// 打开创意主窗口
        /// </summary>
        public MainView ShowMain()
        {
            MainView _MainUpload = new MainView();
            return _MainUpload;
        }
    }
}
