/*
 * Pairs a filter with the ConnectionSign that joins it to the others in a list.
 */
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    public class UnoinFilterPara
    {
        public BaseFilter Filter { get; set; }
        public ConnectionSign Connect { get; set; }
    }
}
