/*
 * Holds one input style's optional id, main title, subtitle and picture bytes as settable
 * properties.
 */
namespace RENNOTIA.API.Melrorix
{
    public class AInputStyle
    {
        public long? styleId { get; set; }

        public string mainTitle { get; set; }

        public string subtitle { get; set; }

        public byte[] picBytes { get; set; }
    }
}
