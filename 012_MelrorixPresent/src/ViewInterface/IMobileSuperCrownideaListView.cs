/*
 * Mobile super crown idea list view contract: a grid DataTable, the MSuperCrownidea items,
 * selected uuids, and a MobileSuperCrownideaPresenter attach method.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface IMobileSuperCrownideaListView
    {

        DataTable ExtraideaDataSource { get; set; }
        List<MSuperCrownidea> ExtraideaToList { get; set; }
        List<string> Extraideauuids { get; set; }
        void AttachPresenter(MobileSuperCrownideaPresenter extraIdeaPresenter);
    }
}
