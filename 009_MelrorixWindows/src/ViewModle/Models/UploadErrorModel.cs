using Caliburn.Micro;

namespace Melrorix.Windows.ViewModle.Models
{
    /// <summary>
    /// Plain record with no change notification, so a bound view does not refresh when these
    /// properties are changed later.
    /// </summary>
    public class UploadErrorModel
    {
        public string CpcType { get; set; }
        public string Name { get; set; }
        public string Reason { get; set; }
    }
}
