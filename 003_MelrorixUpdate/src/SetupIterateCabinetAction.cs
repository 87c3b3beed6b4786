/*
 * Unsigned values telling cabinet iteration (0) apart from extraction (1).
 */
namespace Melrorix.Update
{
    public enum SetupIterateCabinetAction : uint
    {
        Extract = 1,
        Iterate = 0
    }
}
