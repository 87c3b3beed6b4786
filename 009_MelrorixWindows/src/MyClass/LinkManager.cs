/*
 * Adds or removes a shortcut in the current user's Startup folder. The shortcut points at the
 * program's executable in the application base directory and is managed through a lazily created
 * shared instance.
 */
using System;
using System.IO;

namespace Melrorix.Windows.MyClass
{
    public class LinkManager
    {
        static LinkManager _link = null;

        public static LinkManager Link {
            get {
                if (_link == null)
                {
                    _link = new LinkManager();
                }
                return LinkManager._link;
            }
        }

        /// <summary>
        /// true:添加开机启动项；false:取消开机启动项
        /// </summary>
        public bool CreateAutoRun(bool b)
        {
            // Returns b when the create or delete completes and false on any exception. So a false
            // result after a removal request can mean either success or failure. Deleting a
            // shortcut that is not there does not throw.
            try
            {
                string targetPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"RalveDor.exe");
                string shellLink = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "推广管家.lnk");

                if (b == true)
                {
                    CreateLink(targetPath, shellLink);
                }
                else
                {
                    FileInfo fi = new FileInfo(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "推广管家.lnk"));
                    fi.Delete();
                }

                return b;
            }
            catch
            {
                return false;
            }
        }

        private void CreateLink(string targetPath, string shellLink)
        {
             // The shortcut passes no arguments and starts in the application base directory.
             MyShortcut  aMyShortcut = new MyShortcut
            {
                Path = targetPath,
                Arguments = "",
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                Description = "推广管家" //快捷方式的注解
            };
            aMyShortcut.Save(shellLink);
        }
    }
}
