/*
 * Contract for writing an export through a caller-supplied StreamWriter.
 */
using System.IO;

namespace Melrorix.Windows.MyClass
{
    interface IExport
    {
        void Export(StreamWriter sw);
    }
}
