/*
 * Non-generic response header holding a failure flag, a failures list and counters. ReturnError
 * logs an exception through MyLog and wraps it as a failed header with one failure of code 1
 * carrying the exception's message. Unlike in ApiResponse, IsFail here is a stored flag, not
 * derived from status, and ReturnError leaves status at 0.
 */
namespace RENNOTIA.API.Melrorix
{
    using RENNOTIA.Log;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class MyResHeader
    {
        public static MyResHeader ReturnError(Exception e)
        {
            MyLog.APIMelrorix.Print.Error(e);
            return new MyResHeader
            {
                IsFail = true,
                failures = new List<MyFailure> { 
                    new MyFailure { 
                        code = 1, 
                        message = e.Message 
                    } 
                }
            };
        }

        /// <summary>
        /// 本次请求是否失败
        /// </summary>
        public bool IsFail { get; set; }

        public string desc { get; set; }

        public List<MyFailure> failures { get; set; }

        public int oprs { get; set; }

        public int oprtime { get; set; }

        public int quota { get; set; }

        public int rquota { get; set; }

        public int status { get; set; }

        public override string ToString()
        {
            // A null list gives the default object text, the type's full name. An empty list gives
            // an empty string, and otherwise each failure's text is joined with no separator.
            if (this.failures == null)
            {
                return base.ToString();
            }
            string str = string.Empty;
            foreach (MyFailure failure in this.failures)
            {
                str = str + failure.ToString();
            }
            return str;
        }
    }
}
