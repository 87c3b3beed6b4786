/*
 * Super crown keyword update view contract: the MSuperCrownkeyword items to update, plus a
 * presenter attach method.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Present.MyPresenter;

namespace Melrorix.Present.ViewInterface
{
    public interface ISuperCrownkeywordUpdateView
    {
        List<MSuperCrownkeyword> KeywordsToUpdate { get; set; }

        void AttachPresenter(SupercrownkeywordPresenter keywordPresenter);
    }
}
