/*
 * A returned input style with its id, titles, check status and refusal reason, and a picture URL
 * instead of bytes.
 */
namespace RENNOTIA.API.Melrorix
{
    public class InputStyleResp
    {
        public long styleId { get; set; }

        public string mainTitle { get; set; }

        public string subtitle { get; set; }

        public int checkStatus { get; set; }

        public string refuseReason { get; set; }

        public string picUrl { get; set; }
    }
}
