/*
 * Group update view contract whose only member accepts a GroupPresenter.
 */
using RENNOTIA.Model;


namespace Melrorix.Present
{
    public interface IGroupUpdateView
    {
        void AttachPresenter(GroupPresenter groupPresenter);
    }
}
