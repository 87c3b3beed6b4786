/*
 * Mobile crown list update view contract; the MCrownList items to update are exposed as
 * ExtraideasToUpdate.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;


namespace Melrorix.Present.ViewInterface
{
    public interface IMobileCrownListUpdateView
    {
        List<MCrownList> ExtraideasToUpdate { get; set; }

        void AttachPresenter(MobileCrownListPresenter crownListPresenter);
    }
}
