/*
 * Ten connective names, with case variants kept distinct, each fixed to one value from 0 to 9.
 */
namespace RENNOTIA.Model
{
    public enum ConnectionSign
    {
        OR = 0,
        And = 1,
        AND = 2,
        Or = 3,
        Join = 4,
        Union = 5,
        OrNext = 6,
        并且 = 7,
        RelationAnd = 8,
        and = 9
    }
}
