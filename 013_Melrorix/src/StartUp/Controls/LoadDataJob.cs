/*
 * Holds a single text tag for a data-loading job.
 */
namespace Melrorix.StartUp.Controls
{
    class LoadDataJob
    {
        public string Tag { get; set; }
    }
}
