using System;

namespace Melrorix.Windows.MyClass.BatchLogic
{
    /// <summary>The local file that a batch upload's material was downloaded to.</summary>
    public class BatchUploadEventArgs : EventArgs
    {
        public string Source { get; set; }
    }
}
