/*
 * Defines the response header, its failure entries and an exception carrying an error code.
 * ReturnError logs an exception and turns it into a failed header with one failure of code 1 and
 * the exception message; every numeric field stays 0.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Log;
namespace RENNOTIA.API.Melrorix
{
    public class MyResHeader
    {
        public bool IsFail { get; set; }
        public string desc { get; set; }
        public List<MyFailure> failures { get; set; }
        public int oprs { get; set; }
        public int oprtime { get; set; }
        public int quota { get; set; }
        public int rquota { get; set; }
        public int status { get; set; }

        /// <summary>
        /// With failures null, falls back to the default type-name text; otherwise each failure's
        /// text is joined with no separator, and an empty list gives an empty string.
        /// </summary>
        public override string ToString()
        {
            if (failures == null)
                return base.ToString();
            string result = string.Empty;
            foreach (MyFailure item in failures)
            {
                result += item.ToString();
            }
            return result;
        }

        public static MyResHeader ReturnError(Exception e)
        {
            MyLog.APIMelrorix.Print.Error(e);
            return new MyResHeader()
            {
                IsFail = true,
                failures = new List<MyFailure>() { 
                new MyFailure(){
                    code=1,
                    message=e.Message
                }
                }
            };
        }
    }

    public class MyFailure
    {
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
        /// <summary>
        /// Null fields print as empty; for example code 5, content "a", message "b" and no position
        /// give "[Code:5] [Content:a] [Message:b] [Position:]".
        /// </summary>
        public override string ToString()
        {
            string result = String.Format("[Code:{0}] [Content:{1}] [Message:{2}] [Position:{3}]", code, content, message, position);
            return result;
        }
    }

    public class MyException : Exception
    {
        public int ErrorCode { get; set; }//错误代码

        public MyException(int aErrorCode, string aErrorMessage)
            : base(aErrorMessage)
        {
            this.ErrorCode = aErrorCode;
        }


    }
}
