using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        private static readonly RENNOTIA.Bll.ReadCSV reader = new RENNOTIA.Bll.ReadCSV();

        /// <summary>
        /// The account the file is read into (the importers of other platforms' files).
        /// </summary>
        protected long AccountID;

        protected ReadCSVBase(long accid, string accname)
        {
            AccountID = accid;
        }

        protected string[] getReadLine(string line)
        {
            return GetReadLine(line);
        }

        public static string[] GetReadLine(string line)
        {
            return reader.GetReadLine(line);
        }

        /// <summary>
        /// Splits a line of the batch dialogs, whose fields "♥" separates (typed-in lines, Excel rows, and
        /// the file lines that ImportCsv gives).
        /// </summary>
        public static string[] GetLineItem(string line)
        {
            return line.Split('♥');
        }

        /// <summary>
        /// Appends the file's non-empty lines after its first (the column titles) to lines, each line's CSV fields joined with "♥".
        /// </summary>
        public static void ImportCsv(string fileName, ref List<string> lines)
        {
            foreach (string line in File.ReadAllLines(fileName, Encoding.GetEncoding("GB2312")).Skip(1))
            {
                if (!string.IsNullOrEmpty(line))
                {
                    lines.Add(string.Join("♥", reader.GetReadLine(line)));
                }
            }
        }
    }
}
