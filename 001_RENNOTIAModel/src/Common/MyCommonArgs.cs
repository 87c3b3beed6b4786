/*
 * Event arguments carrying a general number, object and string.
 */
using System;

namespace RENNOTIA.Model.Common
{
    public class MyCommonArgs : EventArgs
    {
        public int Num { get; set; }

        public object Obj { get; set; }

        public string Str { get; set; }
    }
}
