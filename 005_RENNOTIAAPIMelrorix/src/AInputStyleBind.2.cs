/*
 * Pairs a group id with a style id and an optional pause value.
 */
namespace RENNOTIA.API.Melrorix
{
    public class AInputStyleBind
    {
        public long cpcGrpId { get; set; }

        public long styleId { get; set; }

        public int? isPause { get; set; }
    }
}
