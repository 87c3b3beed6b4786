/*
 * Shows a page guide. The close button closes it with false; the confirm button first reports the
 * guide as confirmed to the page guide API, using the account's auth header, and then closes it
 * with true.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Views.Main
{
    public class PageGuideViewModel : BaseViewModel
    {
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);            
        }

        public void BtnCloseClick()
        {
            TryClose(false);
        }

        public void BtnConfirmClick()
        {
            IPageGuideAPI pageApi = Caliburn.Micro.IoC.Get<IPageGuideAPI>();
            RENNOTIA.API.Melrorix.MyAuthHeader authHeader = BAccount.GetAuthHeader();
            // appMaterialRiskRemind-物料审核的确认弹窗
            pageApi.GetConfirmPageGuide(authHeader, new string[] { "appMaterialRiskRemind" });

            TryClose(true);
        }

    }
}
