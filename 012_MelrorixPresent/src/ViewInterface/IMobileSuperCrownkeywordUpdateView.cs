/*
 * Mobile super crown keyword update view contract: the MSuperCrownkeyword items to update, plus a
 * MobileSupercrownkeywordPresenter attach method.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;

namespace Melrorix.Present.ViewInterface
{
    public interface IMobileSuperCrownkeywordUpdateView
    {
        List<MSuperCrownkeyword> KeywordsToUpdate { get; set; }

        void AttachPresenter(MobileSupercrownkeywordPresenter keywordPresenter);
    }
}
