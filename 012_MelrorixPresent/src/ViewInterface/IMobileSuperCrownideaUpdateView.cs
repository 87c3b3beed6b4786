/*
 * Mobile super crown idea update view contract: the MSuperCrownidea items to update, plus a way to
 * attach a presenter.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface IMobileSuperCrownideaUpdateView
    {
        List<MSuperCrownidea> ExtraideasToUpdate { get; set; }

        void AttachPresenter(MobileSuperCrownideaPresenter ideaPresenter);
    }
}
