/*
 * Super crown idea update view contract: the MSuperCrownidea items to update, plus a
 * SuperCrownideaPresenter attach method.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface ISuperCrownideaUpdateView
    {
        List<MSuperCrownidea> ExtraideasToUpdate { get; set; }

        void AttachPresenter(SuperCrownideaPresenter ideaPresenter);
    }
}
