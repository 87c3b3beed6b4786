/*
 * Batch contract: a pre-check, and IsNew, which may replace the model through ref.
 */
using System.Windows.Forms;

using log4net;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyClass
{
    internal interface IBatch<T>
    {
        bool PreCheck();
        bool IsNew(ref T model);
    }
}
