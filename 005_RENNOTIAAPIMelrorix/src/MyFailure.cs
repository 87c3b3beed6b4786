/*
 * One failure entry with code, message, position and content; ToString prints them as labelled
 * brackets in the order code, content, message, position.
 */
namespace RENNOTIA.API.Melrorix
{
    using System.Xml.Serialization;    

    public class MyFailure
    {
        public int code { get; set; }

        public string message { get; set; }
     
        public string position { get; set; }       

        public string content { get; set; }
        public override string ToString()
        {
            return string.Format("[Code:{0}] [Content:{1}] [Message:{2}] [Position:{3}]", new object[] { this.code, this.content, this.message, this.position });
        }
    }
}
