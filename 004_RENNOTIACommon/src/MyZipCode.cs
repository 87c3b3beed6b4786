using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace RENNOTIA.Common
{
    /// <summary>
    /// The archive calls of the screens, over MyFileCompress: the report service's GZip files, the import ZIP files and
    /// the packed log files.
    /// </summary>
    public static class MyZipCode
    {
        /// <summary>
        /// Unpacks the GZip file aFileName to aFolder\aName.csv, which outputFilename then names; with deleteSource the
        /// GZip file goes once it is unpacked.
        /// </summary>
        public static bool UnMakeGZipFile(string aFileName, string aFolder, string aName, ref string outputFilename, bool deleteSource)
        {
            string target = Path.Combine(aFolder, aName + ".csv");
            if (!MyFileCompress.UnMakeGZipFile(aFileName, target))
            {
                return false;
            }
            outputFilename = target;
            if (deleteSource)
            {
                File.Delete(aFileName);
            }
            return true;
        }

        public static bool UnMakeGZipFile(string aFileName, string aFolder, string aName, out string outputFilename)
        {
            outputFilename = string.Empty;
            return UnMakeGZipFile(aFileName, aFolder, aName, ref outputFilename, false);
        }

        /// <summary>
        /// True when the file is a ZIP archive whose entries read back whole.
        /// </summary>
        public static bool TestZipFile(string aZipFileName)
        {
            try
            {
                using (ZipFile zip = new ZipFile(aZipFileName))
                {
                    return zip.TestArchive(true);
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unpacks the ZIP file into aUnZipDir and returns the name of its first file entry (empty when there is none);
        /// with deleteSource the ZIP file goes once it is unpacked.
        /// </summary>
        public static string UnMakeZipFileWithName(string aZipFileName, string aUnZipDir, string aPassword, bool deleteSource)
        {
            string name = string.Empty;
            using (ZipFile zip = new ZipFile(aZipFileName))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsFile)
                    {
                        name = entry.Name;
                        break;
                    }
                }
            }
            MyFileCompress.UnMakeZipFile(aZipFileName, aUnZipDir, aPassword);
            if (deleteSource)
            {
                File.Delete(aZipFileName);
            }
            return name;
        }

        public static void MakeZipFile(string[] aFileNameToZip, string aZipedFiledName)
        {
            MyFileCompress.MakeZipFile(aFileNameToZip, aZipedFiledName, 6, null, null);
        }
    }
}
