/*
 * Pairs a message string with the exception object it describes.
 */
using System;

namespace TraceFramework.Service
{
    class ExceptionInfo
    {
        public string Message { get; set; }
        public Exception ExceptionObj { get; set; }
    }
}
