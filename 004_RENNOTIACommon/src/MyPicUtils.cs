/*
 * Image and folder helpers that map CDN image URLs to local paths and names and download an image
 * once per URL, caching its JPEG bytes in memory. They also load images or raw bytes from disk,
 * copy files and folder trees, delete folder trees, hash files and save bytes to disk. The URL
 * helpers take the text after the /app/a/ marker as the file name. AsyncState is a plain holder of
 * two streams, a buffer with its sizes and two AutoResetEvents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Timers;

namespace RENNOTIA.Common
{
    public class AsyncState
    {
        public Stream HttpStream { get; set; }
        public Stream FileStream { get; set; }
        public byte[] Buffer { get; set; }
        public int BufferSize { get; set; }
        public int ReadBuffer { get; set; }
        public AutoResetEvent CompleteHandle { get; set; }
        public AutoResetEvent ReadHandle { get; set; }
    }

    public class MyPicUtils
    {
        /// <summary>
        /// Download cache keyed by the exact URL string. Entries are never removed, so a URL that
        /// downloaded once is not fetched again in this process, even if it produced an empty
        /// array.
        /// </summary>
        private static Dictionary<string, byte[]> urlPicDic = new Dictionary<string, byte[]>();
        private static Dictionary<string, Int32> picNameCountDic = new Dictionary<string, Int32>();

        public static string ChangeCdn2Local(String fold, String cdnurl)
        {
            if (cdnurl == null || cdnurl == string.Empty)
            {
                return "";
            }
            String appendName = "/app/a/";
            Int32 index = cdnurl.IndexOf(appendName);
            String name = cdnurl.Substring(index + appendName.Length);
            return fold + "\\attach\\imgs\\" + name;;
        }

        /// <summary>
        /// Per-user path: LocalApplicationData\RalveDor\Attach\imgs\name.
        /// </summary>
        public static string GetLocalPath(string name)
        {
            // The folder is not created here.
            string fold = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "RalveDor\\Attach\\imgs");

            return fold + "\\" + name;
        }

        /// <summary>
        /// Extracts the name the same way as ChangeCdn2Local, without the folder prefix.
        /// </summary>
        public static string GetNameFromCdnurl(String cdnurl)
        {
            if (cdnurl == null || cdnurl == string.Empty)
            {
                return "";
            }
            String appendName = "/app/a/";
            Int32 index = cdnurl.IndexOf(appendName);
            String name = cdnurl.Substring(index + appendName.Length);

            return name;
        }

        public static byte[] GetPicBytesbycdnUrl(string cdnurl)
        {
            if (urlPicDic.ContainsKey(cdnurl))
            {
                return urlPicDic[cdnurl];
            }
            byte[] picbytes = new byte[0];
            // Reflection reaches the non-public parser objects for http and https and clears one
            // flag bit on each. The change is made on those shared parser instances, so it affects
            // all later Uri parsing of these schemes in the process, not just this request.
            MethodInfo getSyntaxMethod = typeof(System.UriParser).GetMethod("GetSyntax", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo flagsField = typeof(System.UriParser).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
            // If either private member is not found, this step is skipped and the URL is parsed
            // normally.
            if (getSyntaxMethod != null && flagsField != null)
            {
                foreach (string scheme in new[] { "http", "https" })
                {
                    UriParser parser = (UriParser)getSyntaxMethod.Invoke(null, new object[] { scheme });
                    if (parser != null)
                    {
                        int flagsValue = (int)flagsField.GetValue(parser);
                        // Clear the CanonicalizeAsFilePath attribute  
                        if ((flagsValue & 0x1000000) != 0)
                            flagsField.SetValue(parser, flagsValue & ~0x1000000);
                    }
                }
            }
            // GetResponse throws on HTTP error statuses, so a failed download raises an exception
            // and nothing is cached.
            HttpWebRequest myhttpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(cdnurl).ToString());
            WebResponse myWebRequest = myhttpWebRequest.GetResponse();
            if (myWebRequest != null)
            {
                using (Stream myStream = myWebRequest.GetResponseStream())
                {
                    if (myStream != null)
                    {
                        using (Image image = Image.FromStream(myStream))
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Whatever the source format, the image is re-encoded as JPEG, so the
                            // cached bytes differ from the file served.
                            image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

                            picbytes = new byte[ms.Length];
                            ms.Seek(0, SeekOrigin.Begin);
                            ms.Read(picbytes, 0, (int)ms.Length);
                        }
                    }
                    
                }

            }
            else
            {
                picbytes = new byte[0];
            }
            urlPicDic.Add(cdnurl, picbytes);
            return picbytes;
        }

        /// <summary>
        /// The image is copied into a new Bitmap and the loaded original is disposed, so
        /// Image.FromFile does not leave the file locked. Any load failure gives null.
        /// </summary>
        public static Image GetImage(String path)
        {
            if(path == null || path == string.Empty || !File.Exists(path))
                return null;
            Image originImage = null;
            Image image = null;
            try
            {
                originImage = Image.FromFile(path);
                if (originImage != null)
                {
                    image = new Bitmap(originImage);
                    return image;
                }
                return null;
            }
            catch(Exception)
            {
                return null;
            }
            finally
            {
                if (originImage != null) originImage.Dispose();
            }
        }

        /// <summary>
        /// dest is deleted first because CopyPic never overwrites. When src equals dest or src is
        /// missing, nothing is copied, but dest's file name is still returned.
        /// </summary>
        public static string CopyPicWithMobileEnabled(string src, string dest, params bool[] isMobile)
        {
            if ((string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest)))
                return string.Empty;
            if (src != dest && File.Exists(src))
            {
                if (File.Exists(dest))
                    File.Delete(dest);
                CopyPic(src, dest);
 
            }

            return Path.GetFileName(dest);
        }

        /// <summary>
        /// 拷贝图片
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        public static void CopyPic(string src, string dest)
        {
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
                return;
            if (!File.Exists(src))
                return;
            // An existing destination is left as it is and never overwritten.
            if (File.Exists(dest))
                return;
            string destDir = Path.GetDirectoryName(dest);
            if (!Directory.Exists(destDir))
            {
                Directory.CreateDirectory(destDir);
            }
            File.Copy(src, dest);
        }

        public static byte[] GetImageByte(String path)
        {
            if(path == null || path == string.Empty || !File.Exists(path))
                return null;
            // FileShare.ReadWrite lets the file be read while another process holds it open for
            // writing.
            FileStream fs =   new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);   
            byte[] buffer = new byte[fs.Length];   
            fs.Read(buffer, 0, buffer.Length);   
            fs.Close();   
            return buffer;   
        }

        /// <summary>
        /// Existing destination files are overwritten, and subfolders are recreated and copied
        /// recursively.
        /// </summary>
        public static void CopyDirectory(string sourcePath, string destinationPath)
        {

            DirectoryInfo info = new DirectoryInfo(sourcePath);
            Directory.CreateDirectory(destinationPath);
            foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
            {
                String destName = Path.Combine(destinationPath, fsi.Name);

                if (fsi is System.IO.FileInfo)          //如果是文件，复制文件  
                    File.Copy(fsi.FullName, destName, true);
                else                                    //如果是文件夹，新建文件夹，递归  
                {
                    Directory.CreateDirectory(destName);
                    CopyDirectory(fsi.FullName, destName);
                }
            }
        }

        /// <summary>
        /// Read-only files are made normal before deletion, and the folder itself is removed only
        /// once it is empty. Any exception ends the whole call silently and may leave part of the
        /// tree in place.
        /// </summary>
        public static void DeleteFolder(string directoryPath)
        {
            try
            {
                if (Directory.Exists(directoryPath))
                {
                    foreach (string d in Directory.GetFileSystemEntries(directoryPath))
                    {
                        if (File.Exists(d))
                        {
                            FileInfo fi = new FileInfo(d);
                            if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                                fi.Attributes = FileAttributes.Normal;
                            File.Delete(d);
                        }
                        else
                        {
                            DeleteFolder(d);
                        }
                    }
                    DirectoryInfo dirInfo = new DirectoryInfo(directoryPath);
                    dirInfo.Attributes = 0;
                    if (Directory.GetFileSystemEntries(directoryPath).Length == 0)
                    {
                        Directory.Delete(directoryPath);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 文件内容的MD5，32位小写十六进制
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            using (FileStream file = File.OpenRead(fileName))
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // BitConverter gives text like AB-01; dropping the dashes and lowercasing turns it
                // into ab01, which is 32 characters for the 16-byte hash.
                return BitConverter.ToString(md5.ComputeHash(file)).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// 把从cdn取得的图片字节保存到本地路径，目录不存在时创建
        /// </summary>
        public static void SavePicFromCdnUrl(byte[] picBytes, string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // WriteAllBytes replaces any existing file at the path.
            File.WriteAllBytes(path, picBytes);
        }
    }
}
