/*
 * An exception carrying an integer error code; each constructor stores the code and passes any
 * given message and inner exception to the base.
 */
using System;

namespace Melrorix.Windows.MyClass
{
    public class MyException: System.Exception
    {
        public int ErrorCode { get; set; }
        public MyException(int aErrorCode) { ErrorCode = aErrorCode; }

        public MyException(int aErrorCode, string message) : base(message)
        {
            ErrorCode = aErrorCode;
        }

        public MyException(int aErrorCode, string message, System.Exception e) : base(message, e)
        {
            ErrorCode = aErrorCode;
        }
    }
}
