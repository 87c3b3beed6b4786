/*
 * Reports machine state and prepares the registry for the application. CheckFramework reads the
 * .NET setup keys, GetMemory and GetCPU query WMI, and GetMemory2 reads a performance counter,
 * each returning a text line. CheckEnviroment writes two sets of registry values: the FIPS policy
 * switch and a custom URL scheme that launches the application's executable. IfDiskFull compares
 * the free space of the drive holding the local application data folder against 100 MB.
 * GetDescription turns an enum value such as ConfigRes into the text of its Description attribute.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using RENNOTIA.Log;
using System.IO;
using Microsoft.Win32;
using System.ComponentModel;
using System.Reflection;

namespace RENNOTIA.Common
{
    /// <summary>
    /// 电脑环境状态类
    /// </summary>
    public class MyEnvironment
    {

        #region 检查.net环境

        /// <summary>
        /// Public, writable static address of the framework installer; nothing in this class reads
        /// it.
        /// </summary>
        public static string Dotnet3_5_DownloadAdress = "http://download.microsoft.com/download/2/0/e/20e90413-712f-438c-988e-fdaa79a8ac3d/dotnetfx35.exe";
        /// <summary>
        /// Returns true as soon as any subkey name under the NDP setup key contains "v3.5" or
        /// "v4.0", compared in lower case, so "v4.0.30319" also matches. Newer frameworks listed
        /// only as "v4" do not match.
        /// </summary>
        public static bool CheckFramework()
        {
            using (RegistryKey versions = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (String versionKeyName in versions.GetSubKeyNames())
                {
                    if (versionKeyName.ToLower().Contains("v3.5") || versionKeyName.ToLower().Contains("v4.0"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region 检查相应的环境

        /// <summary>
        /// Both steps write under HKEY_LOCAL_MACHINE or HKEY_CLASSES_ROOT, so the process needs
        /// administrative rights or the registry calls throw.
        /// </summary>
        public static void CheckEnviroment()
        {
            CheckFipsalgorithmpolicy();
            CheckWebStartRegistryKeys();
        }
        #endregion

        #region 评估配置等级
        /// <summary>
        /// Configuration grades ordered from worst (0) to best (4); the Description texts are read
        /// back through GetDescription.
        /// </summary>
        public enum ConfigRes
        {

            [Description("极差")]
            VeryBad = 0,
            [Description("较差")]
            Bad = 1,
            [Description("及格")]
            Average = 2,
            [Description("较好")]
            Good = 3,
            [Description("极好")]
            VeryGood = 4
        }


        /// <summary>
        /// 判断硬盘是否已满
        /// </summary>
        /// <returns></returns>
        public static bool IfDiskFull()
        {
            //如果硬盘可用空间小于100M，提示不能进行下一步安装。
            return MyEnvironment.GetTotalFreeSpace(System.IO.Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))) / 1024d / 1024d < 100d;
        }

        /// <summary>
        /// 获得内存状态
        /// </summary>
        /// <returns></returns>
        public static string GetMemory()
        {
            #region 可用内存的获取方法

            //可用内存的获取方法一

            ManagementClass mos = new ManagementClass("Win32_PhysicalMemory");

            // Sums Capacity, which is in bytes, over every installed memory module to get the
            // total in GB.
            ManagementObjectCollection moc = mos.GetInstances();
            double available = 0;
            double install = 0;
            foreach (ManagementObject mo in moc)
            {
                // Capacity 8589934592 is integer-divided by 1024 twice to 8192, then divided by
                // 1024.0 to give 8.0 GB; each module is rounded to one decimal before it is added.
                install += Math.Round(long.Parse(mo.Properties["Capacity"].Value.ToString()) / 1024 / 1024 / 1024.0, 1);//总内存
            }
            moc.Dispose();
            mos.Dispose();

            //可用内存的获取方法三
            ManagementClass mosft = new ManagementClass("Win32_PerfFormattedData_PerfOS_Memory");

            // AvailableMBytes is already in MB, so a single division by 1024.0 gives GB, for
            // example 3072 to 3.0.
            ManagementObjectCollection mocsft = mosft.GetInstances();
            foreach (ManagementObject mo in mocsft)
            {
                available += Math.Round(long.Parse(mo.Properties["AvailableMBytes"].Value.ToString()) / 1024.0, 1);//可用
            }
            mocsft.Dispose();
            mosft.Dispose();

            #endregion

            #region 结果
            Console.WriteLine("总内存=" + install + "G");
            Console.WriteLine("可使用=" + available + "G");
            // With 8 GB installed and 3 GB available this prints 5G used; 62.5 % goes through
            // Math.Round, which rounds halves to even by default, so it shows 62%.
            Console.WriteLine("已使用=" + (install - available) + "G," + Math.Round(((install - available) / install * 100), 0) + "%");
            return string.Format("Current memory evironment, capacity: {0}G, available: {1}G, used: {2}G", install, available, install - available);
            #endregion
        }


        public static string GetMemory2()
        {
            // Available MBytes is an instantaneous counter, so one NextValue call already gives a
            // usable reading and no second sample is needed.
            using (PerformanceCounter PC = new PerformanceCounter("Memory", "Available MBytes"))
            {
                return "电脑可使用内存：" + PC.NextValue() + "MB";
            }
        }



        public static string GetCPU()
        {  //创建ManagementObjectSearcher类的一个实例并指定要查询的内容
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_PerfFormattedData_PerfOS_Processor"))
            using (ManagementObjectCollection moc = searcher.Get())
            {
                var mos = moc.Cast<ManagementObject>().ToList();
                try
                {
                    // Of all processor instances it keeps only the "_Total" row, which is the
                    // machine-wide PercentProcessorTime rather than a per-core value.
                    var res = (from ManagementObject mo in mos select new { Name = mo["Name"], Usage = mo["PercentProcessorTime"] }).ToList()
                       .Where(x => x.Name.ToString() == "_Total")
                        .Select(x => x.Usage);
                    return "CPU使用率：" + res.SingleOrDefault().ToString() + "%";
                }
                finally
                {
                    // Each ManagementObject copied out of the collection is disposed here, even if
                    // the query above throws, because the using blocks dispose only the searcher
                    // and the collection.
                    foreach (ManagementObject mo in mos)
                    {
                        mo.Dispose();
                    }
                }
            }
        }



        /// <summary>
        /// Windows release buckets in ascending order, with UnKnown last at 5.
        /// </summary>
        public enum WindowsSystem
        {
            XPBefore = 0,
            XPOrVista = 1,
            WIN7=2,
            WIN8 = 3,
            WIN10=4,
            UnKnown = 5
        }



        /// <summary>
        /// Physical memory size buckets; each lower bound is inclusive and each upper bound
        /// exclusive, for example 4 GB falls in GreaterEqual4GToLessl8G.
        /// </summary>
        public enum MemorySizeType
        {
            Less2G=0,
            GreaterEqual2GToLessl4G=1,
            GreaterEqual4GToLessl8G=2,
            GreaterEqual8GToLess16G=3,
            GreaterEqual16G=4
        }
        #endregion

        /// <summary>
        /// 判断磁盘剩余空间
        /// </summary>
        /// <param name="driveName">磁盘盘符</param>
        /// <returns></returns>
        static long GetTotalFreeSpace(string driveName)
        {
            // Matches on the root name exactly as Path.GetPathRoot returns it, for example "C:\";
            // drives that are not ready are skipped.
            foreach (DriveInfo drive in System.IO.DriveInfo.GetDrives())
            {
                if (drive.IsReady && drive.Name == driveName)
                {
                    return drive.TotalFreeSpace;
                }
            }
            // When no ready drive matches, -1 is returned, and IfDiskFull then reports the disk as
            // full because -1 is below 100 MB.
            return -1;
        }

        /// <summary>
        /// 检查Fipsalgorithmpolicy选项
        /// </summary>
        static void CheckFipsalgorithmpolicy()
        {
            // Opens the key writable, creating it when it is absent, so the SetValue below always
            // has a key to write to.
            var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\Fipsalgorithmpolicy", true);
            if (key == null)
            {
                key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\Fipsalgorithmpolicy");

            }
            using (key)
            {
                // Writes Enabled as the DWORD 0, which switches the FIPS-only algorithm policy
                // off.
                key.SetValue("Enabled", 0);
            }
        }
        /// <summary>
        /// 检查网页启动注册表
        /// </summary>
        static void CheckWebStartRegistryKeys()
        {
            string linkName = "RalveDor";
            string exePath = AppDomain.CurrentDomain.BaseDirectory + linkName + ".exe";
            // CreateSubKey opens the key if it already exists, so repeated runs overwrite the same
            // values instead of failing.
            using (RegistryKey regKey = Registry.ClassesRoot.CreateSubKey(linkName))
            {
                regKey.SetValue("", linkName);
                // The "URL Protocol" value marks this HKEY_CLASSES_ROOT key as a URL scheme named
                // after linkName, so links using that scheme start the executable.
                regKey.SetValue("URL Protocol", exePath, RegistryValueKind.ExpandString);
                using (RegistryKey iconKey = regKey.CreateSubKey("DefaultIcon"))
                {
                    iconKey.SetValue("", exePath, RegistryValueKind.ExpandString);
                }
                using (RegistryKey shellKey = regKey.CreateSubKey("shell"))
                using (RegistryKey openKey = shellKey.CreateSubKey("open"))
                using (RegistryKey commandKey = openKey.CreateSubKey("command"))
                {
                    // The executable path is quoted so a base directory containing spaces still
                    // works; Windows replaces %1 with the full URL that was opened.
                    commandKey.SetValue("", "\"" + exePath + "\" \"%1\"", RegistryValueKind.ExpandString);
                }
            }
        }

        /// <summary>
        /// 获取枚举类描述
        /// </summary>
        /// <param name="value">枚举</param>
        /// <returns></returns>
        public static String GetDescription(Enum value)
        {
            Type enumType = value.GetType();
            // Returns null when the value is not a single named member, for example (ConfigRes)7,
            // or when the member carries no Description attribute.
            string name = Enum.GetName(enumType, value);
            if (name != null)
            {
                FieldInfo fieldInfo = enumType.GetField(name);
                if (fieldInfo != null)
                {
                    // The inherit flag is false, so only a Description placed directly on the enum
                    // field counts.
                    DescriptionAttribute attr =Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute), false) as DescriptionAttribute;
                    if (attr != null)
                    {
                        return attr.Description;
                    }
                }
            }
            return null;
        }

    }
}
