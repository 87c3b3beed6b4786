/*
 * Prepares the Windows machine the client runs on and holds a few shared enums. CheckFramework
 * looks in the registry for .NET 3.5 or 4.0 setup keys. CheckEnviroment writes an LSA policy value
 * and registers a URL protocol handler pointing at an executable in the application folder. Both
 * writes go to machine-wide hives, so the process needs rights to write HKLM and HKCR.
 * GetDescription reads the Description attribute of an enum member, as used by ConfigRes.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.ComponentModel;
using System.Management;

namespace RENNOTIA.Common
{
    /// <summary>
    /// 检查运行后台的环境
    /// </summary>
    public class MyEnvironment
    {
        public static string Dotnet3_5_DownloadAdress = @"http://download.microsoft.com/download/2/0/e/20e90413-712f-438c-988e-fdaa79a8ac3d/dotnetfx35.exe";

        /// <summary>
        /// 检查.Net Framework是否存在
        /// </summary>
        /// <returns>true=存在，false=不存在</returns>
        public static bool CheckFramework()
        {
            // If the NDP key is absent, OpenSubKey returns null and GetSubKeyNames then throws.
            // The match is a lower-cased substring test, so any subkey name containing v3.5 or
            // v4.0 counts.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                string[] subkeyNames;
                subkeyNames = key.GetSubKeyNames();
                foreach (string keyName in subkeyNames)
                {
                    if (keyName.ToLower().Contains("v3.5") || keyName.ToLower().Contains("v4.0"))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        ///检查运行环境，如果没有，就补全
        /// </summary>
        public static void CheckEnviroment()
        {
            CheckFipsalgorithmpolicy();
            CheckWebStartRegistryKeys();
        }
        /// <summary>
        /// 检查.NET中的函数MD5是否可用
        /// </summary>
        private static void CheckFipsalgorithmpolicy()
        {
            // Opens the key for writing, creates it if it is absent, and sets Enabled to 0, which
            // switches the FIPS-only algorithm policy off for the whole machine.
            RegistryKey regK = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\Fipsalgorithmpolicy", true);
            if (regK == null)
            {
                regK = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\Fipsalgorithmpolicy");
            }
            using (regK)
            {
                regK.SetValue("Enabled", 0);
            }
        }

        /// <summary>
        /// 检查webstart所需的注册表项，如果没有，就补全
        /// </summary>
        private static void CheckWebStartRegistryKeys()
        {
            string wangmengStart = "RalveDor";

            // The handler name doubles as the executable's file name, resolved against the
            // application base folder.
            string startName = AppDomain.CurrentDomain.BaseDirectory + wangmengStart + ".exe";
            using (RegistryKey startKey = Registry.ClassesRoot.CreateSubKey(wangmengStart))
            {
                startKey.SetValue("", wangmengStart);
                startKey.SetValue("URL Protocol", startName, RegistryValueKind.ExpandString);

                using (RegistryKey iconKey = startKey.CreateSubKey("DefaultIcon"))
                {
                    iconKey.SetValue("", startName, RegistryValueKind.ExpandString);
                }

                using (RegistryKey shellKey = startKey.CreateSubKey("shell"))
                using (RegistryKey openKey = shellKey.CreateSubKey("open"))
                using (RegistryKey commandKey = openKey.CreateSubKey("command"))
                {
                    // The command quotes the executable path and passes the invoked link as %1, so
                    // a link using this scheme starts the program with the whole link as its
                    // argument.
                    commandKey.SetValue("", "\"" + startName + "\" \"%1\"", RegistryValueKind.ExpandString);
                }
            }
        }

        /// <summary>
        /// Returns null when the value is not a defined member, such as a cast number or a combined
        /// value, or when the member has no Description attribute.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            Type type = value.GetType();

            string enumName = Enum.GetName(type, value);
            if (enumName != null)
            {

                System.Reflection.FieldInfo field = type.GetField(enumName);
                if (field != null)
                {
                    DescriptionAttribute attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute), false) as DescriptionAttribute;
                    if (attr != null)
                    {
                        return attr.Description;
                    }
                }
            }

            return null;
        }

        public enum WindowsSystem
        {
            XPBefore = 0,
            XPOrVista = 1,
            WIN7 = 2,
            WIN8 = 3,
            WIN10 = 4,
            UnKnown = 5
        }

        public enum MemorySizeType
        {
            Less2G = 0,
            GreaterEqual2GToLessl4G = 1,
            GreaterEqual4GToLessl8G = 2,
            GreaterEqual8GToLess16G = 3,
            GreaterEqual16G = 4
            
        }

        public enum ConfigRes
        {
            /// <summary>
            /// Values rise from 0 for the worst rating to 4 for the best, and GetDescription
            /// returns each member's label.
            /// </summary>
            [Description("极差")]VeryBad = 0,
            [Description("较差")]Bad = 1,
            [Description("及格")]Average = 2,
            [Description("较好")]Good = 3,
            [Description("极好")]VeryGood = 4
        }


    }
}
