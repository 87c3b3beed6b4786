/*
 * Holds a single settable integer, LastMsgId, which defaults to zero.
 */
namespace Melrorix.Windows.MyClass
{
    public class RalveDorConfig
    {
        public int LastMsgId { get; set; }
    }
}
