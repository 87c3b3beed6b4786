/*
 * One notification message with a title, content, id, creation time and a count.
 */
namespace RENNOTIA.API.Melrorix
{
    using System;

    public class NotifyMessage
    {
        public string msgContent { get; set; }
        public string msgTitle { get; set; }
        public int msgId { get; set; }
        public DateTime createTime { get; set; }
        public int msgCount { get; set; }
    }
}
