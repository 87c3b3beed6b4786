/*
 * Reads daily report rows from a file using the given encoding, and saves such a list.
 */
using System.Collections.Generic;
using System.Text;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyClass
{
    interface IResolveReport
    {
        List<MReportDay> GetReportContent(string filename, Encoding encoding);

        void SaveReport(List<MReportDay> report);
    }
}
