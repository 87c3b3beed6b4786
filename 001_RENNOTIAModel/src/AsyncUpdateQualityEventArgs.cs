/*
 * Carries the progress of an asynchronous quality update: a state, a progress type, an untyped
 * payload and any exception raised.
 */
using RENNOTIA.Model.MelrorixEnum;
using System;

namespace RENNOTIA.Model
{
    public class AsyncUpdateQualityEventArgs
    {
        public RENNOTIA.Model.EnumState State { get; set; }

        public RENNOTIA.Model.EnumUpdateQualityProgressType ProgressType { get; set; }

        public object Data { get; set; }

        public Exception MyException { get; set; }
    }
}
