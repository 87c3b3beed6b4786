/*
 * Extraidea update view contract: a settable list of MExtraidea items to update, plus a way to
 * attach an ExtraideaPresenter.
 */
using System.Collections.Generic;
using RENNOTIA.Model;


namespace Melrorix.Present.ViewInterface
{
    public interface IExtraideaUpdateView
    {
        List<MExtraidea> ExtraideasToUpdate { get; set; }

        void AttachPresenter(ExtraideaPresenter ideaPresenter);
    }
}
