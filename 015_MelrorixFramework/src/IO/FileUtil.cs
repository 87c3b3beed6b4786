using System.IO;

namespace Melrorix.Framework
{
    /// <summary>
    /// File and folder helpers over System.IO.
    /// </summary>
    public static class FileUtil
    {
        public static bool IsExistDirectory(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public static void CreateDirectory(string directoryPath)
        {
            Directory.CreateDirectory(directoryPath);
        }

        /// <summary>
        /// Deletes the folder with everything in it.
        /// </summary>
        public static void DeleteDirectory(string directoryPath)
        {
            Directory.Delete(directoryPath, true);
        }

        /// <summary>
        /// Full paths of the sub-folders.
        /// </summary>
        public static string[] GetDirectories(string directoryPath)
        {
            return Directory.GetDirectories(directoryPath);
        }

        /// <summary>
        /// Full paths of the files in the folder.
        /// </summary>
        public static string[] GetFileNames(string directoryPath)
        {
            return Directory.GetFiles(directoryPath);
        }

        /// <summary>
        /// Full paths of the files matching the pattern, in sub-folders too when isSearchChild.
        /// </summary>
        public static string[] GetFileNames(string directoryPath, string searchPattern, bool isSearchChild)
        {
            return Directory.GetFiles(directoryPath, searchPattern, isSearchChild ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// The file name with its extension.
        /// </summary>
        public static string GetFileName(string filePath)
        {
            return Path.GetFileName(filePath);
        }

        public static void Copy(string sourceFilePath, string destFilePath)
        {
            File.Copy(sourceFilePath, destFilePath, true);
        }
    }
}
