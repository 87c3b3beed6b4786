/*
 * Event arguments carrying one MyKRQueryModel to the handler.
 */
using System;

namespace RENNOTIA.Model.Common
{
    public class MyKRQueryArgs : EventArgs
    {
        public MyKRQueryModel QueryModel { get; set; }
    }
}
