/*
 * Exception that carries an integer error code alongside the message given to the base Exception.
 */
namespace RENNOTIA.API.Melrorix
{
    using System;

    public class MyException : Exception
    {
        public int ErrorCode { get; set; }

        public MyException(int aErrorCode, string aErrorMessage)
            : base(aErrorMessage)
        {
            this.ErrorCode = aErrorCode;
        }
    }
}
