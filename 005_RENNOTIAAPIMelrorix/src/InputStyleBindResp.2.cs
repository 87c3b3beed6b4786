/*
 * A returned binding with an optional id, a style id and an optional pause value.
 */
namespace RENNOTIA.API.Melrorix
{
    public class InputStyleBindResp
    {
        public long? id { get; set; }

        public long styleId { get; set; }

        public int? isPause { get; set; }
    }
}
