using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    /// <summary>
    /// Mobile crown common-key update view contract; the MCrownCommonKey items to update are
    /// exposed as ExtraideasToUpdate.
    /// </summary>
    public interface IMobileCrownCommonKeyUpdateView
    {
        List<MCrownCommonKey> ExtraideasToUpdate { get; set; }

        void AttachPresenter(MobileCrownCommonKeyPresenter ideaPresenter);
    }
}
