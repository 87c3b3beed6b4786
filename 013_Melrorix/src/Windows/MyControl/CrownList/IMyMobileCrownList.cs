/*
 * Contract through which other code reaches the mobile list view: handle and enabled state, its
 * grid, report-column visibility, the search bar and error-tab refresh.
 */
using Melrorix.Windows.MyClass;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.CrownList
{
    public interface IMyMobileCrownList
    {
        bool IsHandleCreated { get; }
          bool Enabled { get; set; }
        MyDataGirdView myDGV_MobileCrownList { get; }
        bool ReportVisible { set; }
        TabSearchListControl SearchControl { get; }
        void UpdateTabErrorInfo();

    }
}
