/*
 * Builds and unpacks archives with SharpZipLib. MakeZipFile packs a list of files under their bare
 * names into a zip at an absolute destination path, optionally with a password and comment, and
 * reports nothing on failure. CreateZip walks a directory through the recursive CreateZipFiles and
 * stores each file under its path relative to that directory. UnMakeZipFile extracts file entries
 * into a directory and skips any entry that would land outside it. UnMakeGZipFile decompresses a
 * single gzip stream into one file.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;

using RENNOTIA.Common;

namespace RENNOTIA.Common
{
    public class MyFileCompress
    {
        public static void MakeZipFile(string[] aFileNameToZip, string aZipedFiledName, int aCompressionLevel, string aPassword, string aComment)
        {
            // Any exception, from opening the output to reading an input, is swallowed, so a
            // caller cannot tell a failed zip from a successful one.
            try
            {
                // Only absolute destinations pass: a drive path such as C:\out\a.zip or a UNC path
                // such as \\server\share\a.zip. A relative name like out\a.zip returns without
                // creating anything.
                Regex reg = new Regex(@"^(([a-zA-Z]:)|(\\{2}\w+)\$?)(\\(\w[\w   ]*.*))");
                if (!reg.Match(aZipedFiledName).Success)
                {
                    return;
                }

                using (ZipOutputStream zOut = new ZipOutputStream(File.Open(aZipedFiledName, FileMode.Create)))
                {
                    if (!string.IsNullOrEmpty(aPassword))
                    {
                        zOut.Password = aPassword;
                    }

                    if (!string.IsNullOrEmpty(aComment))
                    {
                        zOut.SetComment(aComment);
                    }

                    // The level goes straight to SharpZipLib, which takes 0 (store only) to 9
                    // (best compression).
                    zOut.SetLevel(aCompressionLevel);

                    foreach (string file in aFileNameToZip)
                    {
                        FileStream fs = File.OpenRead(file);

                        // Each source file is read whole into memory before its entry is written.
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        string fileName = Path.GetFileName(file);
                        // Entries use only the file name, so the inputs' folder structure is not
                        // kept.
                        ZipEntry zEntry = new ZipEntry(fileName);
                        zEntry.DateTime = DateTime.Now;
                        zEntry.Size = fs.Length;
                        fs.Close();

                        zOut.PutNextEntry(zEntry);

                        zOut.Write(buffer, 0, buffer.Length);
                    }

                    // Finish writes the archive's central directory, without which the zip cannot
                    // be read.
                    zOut.Finish();
                    zOut.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns false only when the zip is missing. Errors such as a wrong password propagate as
        /// exceptions, and the result is still true when entries were skipped.
        /// </summary>
        public static bool UnMakeZipFile(string aZipFileName, string aUnZipDir, string aPassword)
        {
            if (!File.Exists(aZipFileName))
            {
                return false;
            }

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(aZipFileName)))
            {
                if (!string.IsNullOrEmpty(aPassword))
                {
                    s.Password = aPassword;
                }
                ZipEntry entry;
                if (!Directory.Exists(aUnZipDir))
                {
                    Directory.CreateDirectory(aUnZipDir);
                }
                // baseDir gets a trailing separator so that the prefix test cannot match a sibling
                // folder: with base C:\out\, a file resolved to C:\out2\x fails the test and
                // C:\out\x passes.
                string baseDir = Path.GetFullPath(aUnZipDir);
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDir += Path.DirectorySeparatorChar;
                }
                while ((entry = s.GetNextEntry()) != null)
                {
                    // Directory entries are skipped; folders are created from each file's own path
                    // instead.
                    if (!string.IsNullOrEmpty(entry.Name) && entry.IsFile)
                    {
                        // The leading slash is trimmed so that Path.Combine does not treat the
                        // name as rooted and drop the target directory. GetFullPath then resolves
                        // any .. parts before the containment check.
                        string filePath = Path.GetFullPath(Path.Combine(aUnZipDir, entry.Name.TrimStart("/".ToCharArray())));
                        // An entry such as ../x.txt resolves outside baseDir and is skipped
                        // without notice.
                        if (!filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        FileInfo file = new FileInfo(filePath);
                        if (!Directory.Exists(file.DirectoryName))
                        {
                            Directory.CreateDirectory(file.DirectoryName);
                        }
                        using (FileStream stream = File.Create(filePath))
                        {
                            int bufferSize = 1024;
                            byte[] buffer = new byte[bufferSize];
                            // Reading the zip stream returns data for the current entry only and
                            // yields 0 once that entry is exhausted.
                            while ((bufferSize = s.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                stream.Write(buffer, 0, bufferSize);
                            }
                            stream.Close();
                        }
                    }
                }

                s.Close();
            }
            return true;
        }


        /// <summary>
        /// Decompresses one gzip file into aUnZipFile and creates its folder if needed. The result
        /// is false when the source is missing or when any step throws.
        /// </summary>
        public static bool UnMakeGZipFile(string aFileName, string aUnZipFile)
        {
            if (!File.Exists(aFileName))
            {
                return false;
            }

            try
            {
                using (GZipInputStream gzipInputStream = new GZipInputStream(File.OpenRead(aFileName)))
                {
                    FileInfo file = new FileInfo(aUnZipFile);
                    if (!Directory.Exists(file.DirectoryName))
                    {
                        Directory.CreateDirectory(file.DirectoryName);
                    }

                    using (FileStream stream = File.Create(aUnZipFile))
                    {
                        int bufferSize = 1024;
                        byte[] buffer = new byte[bufferSize];
                        while ((bufferSize = gzipInputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            stream.Write(buffer, 0, bufferSize);
                        }
                        stream.Close();
                    }

                    gzipInputStream.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>  
        /// 创建压缩文件  
        /// </summary>  
        /// <param name="sourceFilePath">源文件路径</param>  
        /// <param name="destinationZipFilePath">压缩文件路径</param>  
        public static void CreateZip(string sourceFilePath, string destinationZipFilePath)
        {
            // CreateZipFiles needs this trailing separator, because it cuts entry names after the
            // root's last separator.
            if (sourceFilePath[sourceFilePath.Length - 1] != Path.DirectorySeparatorChar)
            {
                sourceFilePath += Path.DirectorySeparatorChar;
            }
            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(destinationZipFilePath)))
            {
                // The compression level is fixed at 6 on SharpZipLib's 0 to 9 scale.
                zipStream.SetLevel(6);
                CreateZipFiles(sourceFilePath, zipStream, sourceFilePath);
                zipStream.Finish();
                zipStream.Close();
            }
        }

        /// <summary>  
        /// 递归压缩文件  
        /// </summary>  
        /// <param name="sourceFilePath">待压缩的文件或文件夹路径</param>  
        /// <param name="zipStream">zip输出流</param>  
        private static void CreateZipFiles(string sourceFilePath, ZipOutputStream zipStream, string staticFile)
        {
            Crc32 crc = new Crc32();
            string[] filesArray = Directory.GetFileSystemEntries(sourceFilePath);
            foreach (string file in filesArray)
            {
                if (Directory.Exists(file))
                {
                    CreateZipFiles(file, zipStream, staticFile);
                }
                else
                {
                    // staticFile ends with a separator, so cutting after its last separator leaves
                    // the path relative to the root. Root C:\data\ with file C:\data\sub\a.txt
                    // gives the entry sub\a.txt.
                    string pFilePath = file.Substring((staticFile.LastIndexOf(Path.DirectorySeparatorChar)) + 1);
                    ZipEntry entry = new ZipEntry(pFilePath);
                    entry.DateTime = DateTime.Now;
                    long size = (new FileInfo(file)).Length;
                    // The size is taken from the file on disk before streaming, and the data is
                    // then copied in chunks of 1024 bytes.
                    entry.Size = size;
                    zipStream.PutNextEntry(entry);
                    int count = 1024;
                    byte[] buffer = new byte[count];
                    using (FileStream fs = File.OpenRead(file))
                    {
                        count = fs.Read(buffer, 0, buffer.Length);
                        while (count > 0)
                        {
                            zipStream.Write(buffer, 0, count);
                            count = fs.Read(buffer, 0, buffer.Length);
                        }
                    }
                }
            }
        }
    }

}
