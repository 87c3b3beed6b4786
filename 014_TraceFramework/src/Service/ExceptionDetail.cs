/*
 * Holds an exception's type name, source, message and stack trace as settable strings.
 */
using System.Collections.Generic;

namespace TraceFramework.Service
{
    class ExceptionDetail
    {
        public string TypeName { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
        public string Stack { get; set; }
    }
}
