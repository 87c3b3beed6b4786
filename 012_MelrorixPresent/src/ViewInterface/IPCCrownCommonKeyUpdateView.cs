/*
 * PCCrownCommonKey update view contract; the MCrownCommonKey items to update are exposed as
 * ExtraideasToUpdate.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface IPCCrownCommonKeyUpdateView
    {
        List<MCrownCommonKey> ExtraideasToUpdate { get; set; }

        void AttachPresenter(PCCrownCommonKeyPresenter ideaPresenter);
    }
}
