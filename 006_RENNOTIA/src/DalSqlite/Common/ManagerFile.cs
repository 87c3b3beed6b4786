/*
 * Creates the SQLite database file that a DBKey points to. For most types it copies a template
 * file from the DB folder under the application's base directory; for the Account type it makes a
 * new empty database. The path helpers pass straight through to DBKey, so this class and the key
 * agree on where the file lives.
 */
using System;
using System.IO;
using System.Data.SQLite;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Common
{
    public class ManagerFile
    {
        /// <summary>
        /// 初始化数据库配置文件
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool InitDataBase(DBKey key)
        {
            // Never overwrites: an existing database file is kept.
            return InitDataBase(key, false);
        }

        /// <summary>
        /// 初始化数据库配置文件
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool InitDataBase(DBKey key, bool overwrite)
        {
            if (key == null)
            {
                // A null key throws instead of returning false like the other failures.
                throw new SQLiteException(SQLiteErrorCode.Error, "DBKey 不能为空");
            }
            string sour = string.Empty;
            switch (key.Type)
            {
                case DBType.Local:
                    sour = aLocalDataFilePath;
                    break;
                case DBType.BaiDu:
                    sour = aBaiduDataFilePath;
                    break;
                case DBType.Sougou:
                    sour = aMelrorixDataFilePath;
                    break;
                case DBType.Account:
                    // 用户库与账户库没有模板文件：建一个空库，表结构由 ManagerConnection 校验时建立
                    Directory.CreateDirectory(Path.GetDirectoryName(key.GetDataBasePath()));
                    // Returns before the template and overwrite checks, so the overwrite flag
                    // plays no part for this type.
                    SQLiteConnection.CreateFile(key.GetDataBasePath());
                    return true;
                default:
                    // Types without a case here report false and create nothing.
                    return false;
            }

            if (!File.Exists(sour))
            {
                // A missing template is logged and reported as false without touching the
                // destination.
                MyLog.DalSqlite.Print.Error("数据库文件源文件不存在");
                return false;
            }
            string destFile = key.GetDataBasePath();
            FileInfo info = new FileInfo(destFile);
            // Copies when the file is absent or overwrite is set, creating the folder first;
            // File.Copy with true replaces an existing file.
            if (!info.Exists || overwrite)
            {
                if (!Directory.Exists(info.DirectoryName))
                {
                    Directory.CreateDirectory(info.DirectoryName);
                }
                File.Copy(sour, destFile, true);
            }
            else
            {
                // An existing file is left as it is, and the call still returns true.
                MyLog.DalSqlite.Print.Warn("数据库文件已经存在");
            }


            return true;
        }
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public static string GetDataBasePath(DBKey key)
        {
            return key.GetDataBasePath();
        }

        /// <summary>
        /// 数据库文件名
        /// </summary>
        public static string GetDataBaseFilename(DBKey key)
        {
            return key.GetDataBaseFilename();
        }

        /// <summary>
        /// The Local type reads from the MelrorixConfig file, not from a file named after Local.
        /// </summary>
        private static string aLocalDataFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"DB\MelrorixConfig.dll");
        /// <summary>
        /// Template paths are fixed when the class is first used, relative to the application's
        /// base directory.
        /// </summary>
        private static string aBaiduDataFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"DB\BaiduData.dll");
        private static string aMelrorixDataFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"DB\MelrorixData.dll");

    }
}
