using System;
using System.IO;

namespace Melrorix.Windows
{
    /// <summary>
    /// The working folder of the exports and the batch upload, and the files they write there.
    /// </summary>
    public static class ComData
    {
        /// <summary>
        /// RalveDor\temp under the user's local application data; ends with a separator, since
        /// callers append names to it.
        /// </summary>
        public static readonly string _pubPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor", "temp") + Path.DirectorySeparatorChar;
        public static readonly string fileAddPath = _pubPath + "batchAdd.csv";
        public static readonly string fileUpdatePath = _pubPath + "batchUpdate.csv";
        public static readonly string ZipFilePath = _pubPath + "batchAdd.zip";
        public static readonly string upFilePath = _pubPath + "batchUpdate.zip";
        public static readonly string addResultPath = _pubPath + "batchAddResult.csv";
        public static readonly string upResultPath = _pubPath + "batchUpdateResult.csv";
    }
}
