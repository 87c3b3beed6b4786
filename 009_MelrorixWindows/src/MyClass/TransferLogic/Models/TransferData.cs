/*
 * Plain data holder for a transfer's counts, type, state, result text and timestamps; it has no
 * logic of its own.
 */
using System;

namespace Melrorix.Windows.MyClass.TransferLogic.Models
{
    public class TransferData
    {
        public int Total { get; set; }
        public int Process { get; set; }
        public string Type { get; set; }
        public RENNOTIA.Model.MelrorixEnum.TransferState State { get; set; }
        public string Result { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Nullable, unlike CreateTime, so it can stay unset.
        /// </summary>
        public DateTime? UpdateTime { get; set; }

    }
}
