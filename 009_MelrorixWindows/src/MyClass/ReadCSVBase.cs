using System.Collections.Generic;
using System.IO;
using System.Text;
using RENNOTIA.Bll;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// CSV reading of the import and download files (GB2312): comma-separated fields, optionally
    /// quoted, as RENNOTIA.Bll.ReadCSV splits them.
    /// </summary>
    public class ReadCSVBase
    {
        private static readonly ReadCSV reader = new ReadCSV();

        public static string[] GetReadLine(string line)
        {
            return reader.GetReadLine(line);
        }

        public static string[] GetLineItem(string line)
        {
            return reader.GetReadLine(line);
        }

        /// <summary>
        /// Appends the file's non-empty lines to lines.
        /// </summary>
        public static void ImportCsv(string fileName, ref List<string> lines)
        {
            foreach (string line in File.ReadAllLines(fileName, Encoding.GetEncoding("GB2312")))
            {
                if (!string.IsNullOrEmpty(line))
                {
                    lines.Add(line);
                }
            }
        }
    }
}
