/*
 * Three named unsigned values, 0 to 2, for file-operation results.
 */
namespace Melrorix.Update
{
    public enum FILEOP : uint
    {
        FILEOP_ABORT = 0,
        FILEOP_DOIT = 1,
        FILEOP_SKIP = 2
    }
}
