/*
 * Contract for types that expose a read-only SearchSign through ScCondition.
 */
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    public interface ICondition
    {
        SearchSign ScCondition { get; }
    }
}
