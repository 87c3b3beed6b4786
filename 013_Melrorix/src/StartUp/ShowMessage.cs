/*
 * Plain data holder for a message's content and type, plus progress as CurrentNumber out of
 * Totality.
 */
using System;

namespace Melrorix.StartUp
{
    public class ShowMessage
    {
        public string Content { get; set; }
        public string Type { get; set; }
        //当前进度
        public int CurrentNumber { get; set; }
        //数量总计
        public int Totality { get; set; }
    }
}
