/*
 * Returns a new UploadView on each call and holds no state of its own.
 */
namespace Melrorix.Present
{
    public class UploadPresenter
    {
        public UploadView ShowUploadView()
        {
            return new UploadView();
        }
    }
}
