/*
 * Adds or removes a shortcut in the user's Startup folder so that an executable in the
 * application's base directory runs at logon. A shared instance, created lazily through Link,
 * exposes CreateAutoRun. That method builds the shortcut through CreateLink or deletes it, and
 * reports the outcome as a bool.
 */
using System;
using System.IO;

namespace Melrorix.Windows.MyClass
{
    public class LinkManager
    {
        static LinkManager _link;
        /// <summary>
        /// The instance is created on the first read and the same one is returned afterward.
        /// </summary>
        public static LinkManager Link
        {
            get
            {
                if (_link == null)
                {
                    _link = new LinkManager();
                }
                return _link;
            }
        }


        /// <summary>
        /// 设置开机启动
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public bool CreateAutoRun(bool b)
        {
            try
            {
                if (b)//设置开机启动
                {
                    // The shortcut targets a fixed executable name in the base directory, which
                    // need not be the running program.
                    string sourcePath1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RalveDor.exe");
                    string path2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "星辰推广管家.lnk");
                    this.CreateLink(sourcePath1, path2);
                }
                else//取消开机启动
                {
                    FileInfo fileInfo = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "星辰推广管家.lnk"));
                    // FileInfo.Delete does nothing when the file is missing, so disabling an
                    // absent shortcut does not reach the catch.
                    fileInfo.Delete();
                }
                // On success the requested flag is returned, so a disable request returns false
                // whether or not it succeeded.
                return b;
            }
            catch
            {
                // Any exception while building the path, saving the shortcut or deleting it is
                // reported as false.
                return false;
            }
        }

        ///   <summary> 
        ///   创建快捷方式   
        ///   </summary> 
        ///   <param   name="targetPath">被指向的路径</param> 
        ///   <param   name="shellLink">生成的快捷方式所在的路径</param> 
        private void CreateLink(string targetPath, string shellLink)
        {
            MyShortcut aMyShortcut = new MyShortcut();
            aMyShortcut.Path = targetPath;//生成快捷方式所指向的路径
            aMyShortcut.Arguments = "";
            // The working directory is the base directory, so relative paths used by the started
            // program resolve there.
            aMyShortcut.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            aMyShortcut.Description = "星辰推广管家";
            aMyShortcut.Save(shellLink); //快捷方式生成完毕，并保存到指定的目录中。
        }
    }
}
