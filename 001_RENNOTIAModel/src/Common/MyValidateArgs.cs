using System;

namespace RENNOTIA.Model.Common
{
    public class MyValidateArgs : EventArgs
    {
        /// <summary>
        /// Error code defined by MelrorixEnum, reported during validation.
        /// </summary>
        public MelrorixEnum.ErrorCode Errorcode { get; set; }
    }
}
