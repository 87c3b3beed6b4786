/*
 * Mobile crown list view contract: a grid DataTable, the MCrownList items, selected uuids as
 * Extraideauuids, and a MobileCrownListPresenter attach method.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface IMobileCrownListListView
    {

        DataTable CrownListDataSource { get; set; }
        List<MCrownList> CrownListToList { get; set; }
        List<string> Extraideauuids { get; set; }
        void AttachPresenter(MobileCrownListPresenter crownListPresenter);
    }
}
