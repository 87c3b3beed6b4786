/*
 * Idea update view contract: a settable list of MIdea items to update, plus a way to attach an
 * IdeaPresenter.
 */
using System.Collections.Generic;
using RENNOTIA.Model;


namespace Melrorix.Present
{
    public interface IIdeaUpdateView
    {
        List<MIdea> IdeasToUpdate { get; set; }

        void AttachPresenter(IdeaPresenter ideaPresenter);
    }
}
