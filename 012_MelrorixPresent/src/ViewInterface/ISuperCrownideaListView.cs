/*
 * Super crown idea list view contract: a grid DataTable, the MSuperCrownidea items, selected
 * uuids, and a SuperCrownideaPresenter attach method.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface ISuperCrownideaListView
    {

        DataTable ExtraideaDataSource { get; set; }
        List<MSuperCrownidea> ExtraideaToList { get; set; }
        List<string> Extraideauuids { get; set; }
        void AttachPresenter(SuperCrownideaPresenter extraIdeaPresenter);
    }
}
