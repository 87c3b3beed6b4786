/*
 * Keyword update view contract whose only member accepts a KeywordPresenter.
 */
using RENNOTIA.Model;


namespace Melrorix.Present
{
    public interface IKeywordUpdateView
    {
        void AttachPresenter(KeywordPresenter presenter);
    }
}
