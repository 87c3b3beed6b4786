/*
 * Mobile crown common-key list view contract: a grid DataTable, the MCrownCommonKey items,
 * selected uuids held under the name Extraideauuids, and a presenter attach method.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface IMobileCrownCommonKeyListView
    {

        DataTable CrownCommonKeyDataSource { get; set; }
        List<MCrownCommonKey> CrownCommonKeyToList { get; set; }
        List<string> Extraideauuids { get; set; }
        void AttachPresenter(MobileCrownCommonKeyPresenter crownCommonKeyPresenter);
    }
}
