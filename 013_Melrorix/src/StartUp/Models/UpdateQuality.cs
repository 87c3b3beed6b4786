/*
 * Runs a quality update with a modal progress dialog. DoUpdateQuality makes sure the user is
 * logged in, throws away any earlier dialog, builds a new status subject, subscribes to its init,
 * update and complete events, and then calls MyApplication.Loading. The init event creates and
 * shows the dialog. Update and complete events go to that dialog while it exists, and closing the
 * dialog closes the subject.
 */
using System;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using System.Windows.Forms;

namespace Melrorix.StartUp.Models
{
  public class UpdateQuality
  {
    #region 优质量下载
    private Melrorix.Windows.MyBackOperationMessageDialog updateQualityStatusDlg;
    private Melrorix.Windows.UpdateQualityStatusSubject updateQualityStatusSubject;

    public void DoUpdateQuality()
    {
        RENNOTIA.Model.MUser muser = null;
        muser = RENNOTIA.Bll.BUser.LoginUserDicsGet(RENNOTIA.Bll.BUser.CurrentUser);
        // If the user is not logged in, a login form is shown; any result other than OK returns
        // before the dialog or subject are touched.
        if (BAccount.GetAuthHeader().State != RENNOTIA.API.Melrorix.MyAuthHeader.UserState.Login)
        {
            Melrorix.Windows.MyUserLogin form = new Melrorix.Windows.MyUserLogin(muser);
            form.LabelText = "客户账号：";
            form.TitleText = "账户登录";
            DialogResult loginResult = form.ShowDialog();
            form.Dispose();
            if (DialogResult.OK != loginResult)
            {
                return;
            }
        }
      // The old dialog is disposed and cleared so the null check in the init handler builds a new
      // one.
      if (null != updateQualityStatusDlg)
      {
        updateQualityStatusDlg.Dispose();
        updateQualityStatusDlg = null;
      }

      updateQualityStatusSubject = new Melrorix.Windows.UpdateQualityStatusSubject();
      updateQualityStatusSubject.InitNotify += new Melrorix.Windows.BackOperationSubject.InitHandler(updateQualityStatusSubject_InitNotify);
      updateQualityStatusSubject.UpdateNotify += new Melrorix.Windows.BackOperationSubject.UpdateHandler(updateQualityStatusSubject_UpdateNotify);
      updateQualityStatusSubject.CompleteNotify += new Melrorix.Windows.BackOperationSubject.CompleteHandler(updateQualityStatusSubject_CompleteNotify);

      Melrorix.Windows.MyApplication.Loading();
    }

    private void updateQualityStatusSubject_CompleteNotify(object sender, string msg)
    {
      // A message that arrives while no dialog exists is dropped.
      if (null != updateQualityStatusDlg)
      {
        updateQualityStatusDlg.Complete(msg);
      }
    }

    private void updateQualityStatusSubject_UpdateNotify(object sender, Melrorix.Windows.BackOperationMessage msg)
    {
      if (null != updateQualityStatusDlg)
      {
        updateQualityStatusDlg.Update(msg);
      }
    }

    private void updateQualityStatusSubject_InitNotify(object sender, Melrorix.Windows.BackOperationMessage msg)
    {
      // Only one dialog is built. ShowDialog blocks this handler until that dialog closes.
      if (null == updateQualityStatusDlg)
      {
        updateQualityStatusDlg = new Melrorix.Windows.MyBackOperationMessageDialog(msg);
        updateQualityStatusDlg.CloseNotify += new EventHandler(updateQualityStatusDlg_CloseNotify);
        updateQualityStatusDlg.ShowDialog(Melrorix.Windows.MyApplication.C_MainFormOwner);
      }
    }

    private void updateQualityStatusDlg_CloseNotify(object sender, EventArgs e)
    {
      // The subject field is not cleared here.
      if (null != updateQualityStatusSubject)
      {
        updateQualityStatusSubject.Close();
      }
    }

    #endregion
  }
}
