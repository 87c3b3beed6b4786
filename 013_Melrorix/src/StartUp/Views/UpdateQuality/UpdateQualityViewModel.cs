/*
 * Drives a progress window for a background quality-status update. With no plan id list,
 * DoUpdateQuality first checks the account state and shows a login dialog when it is not normal.
 * It then creates an UpdateQualityStatusSubject, subscribes to its init, update and complete
 * notifications, and starts it. Those handlers copy the header, percentage and status into bound
 * properties and keep one MsgModels row per message type. Completion shows the finish message and
 * closes without the cancel prompt; an earlier user close asks for confirmation and stops the
 * subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Bll;
using Melrorix.StartUp.Models;
using Melrorix.Windows;

namespace Melrorix.StartUp.Views.UpdateQuality
{
    public class UpdateQualityViewModel : BaseViewModel
    {
        private UpdateQualityStatusSubject updateQualityStatusSubject;

        private BindableCollection<UpdateQualityMsgModel> _msgModels;

        private Dictionary<string, string> MsgDic
        {
            get;
            set;
        }

        /// <summary>
        /// Stays true until completion; while true, a close request asks the user to confirm
        /// cancelling.
        /// </summary>
        private bool isHandleClose = true;

        private string _headerText = string.Empty;
        public string HeaderText
        {
            get
            {
                return _headerText;
            }
            set
            {
                _headerText = value;
                NotifyOfPropertyChange(() => HeaderText);
            }
        }

        public BindableCollection<UpdateQualityMsgModel> MsgModels
        {
            get { return _msgModels; }
            set
            {
                _msgModels = value;
                NotifyOfPropertyChange(() => MsgModels);
            }
        }

        private int _progressValue;
        public int ProgressValue
        {
            get
            {
                return _progressValue;
            }
            set
            {
                _progressValue = value;
                NotifyOfPropertyChange(() => ProgressValue);
            }
        }

        private string _lbStatus = string.Empty;
        public string LbStatus
        {
            get
            {
                return _lbStatus;
            }
            set
            {
                _lbStatus = value;
                NotifyOfPropertyChange(() => LbStatus);
            }
        }

        private string _progressText = string.Empty;
        public string ProgressText
        {
            get { return _progressText; }
            set
            {
                _progressText = value;
                NotifyOfPropertyChange(() => ProgressText);
            }
        }

        public UpdateQualityViewModel()
        {
            MsgModels = new BindableCollection<UpdateQualityMsgModel>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            // Loading(false) is called only on a real close, not on a plain deactivation.
            if (close)
            {
                MyApplication.Loading(false);
            }
        }

        public void BtnCloseClick(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // If the user confirms, the running subject is stopped before closing; declining
            // returns and leaves the window open.
            if (isHandleClose)
            {
                MyMessageDialog d = new MyMessageDialog("取消", "确定要取消该操作吗？", DialogType.QUESTION, MessageBoxButtons.OKCancel);
                if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    
                    updateQualityViewModel_CloseNotify(this, e);
                }
                else
                {
                    return;
                }
            }

            this.TryClose(true);
        }

        public bool DoUpdateQuality(List<long> planidList = null)
        {
            // A null list takes the interactive path with the account check; a supplied list skips
            // it.
            if (planidList == null)
            {
                RENNOTIA.Model.MUser userModel = RENNOTIA.Bll.BUser.LoginUserDicsGet(RENNOTIA.Bll.BUser.CurrentUser);

                if (RENNOTIA.Bll.BAccount.GetAuthHeader().State != RENNOTIA.API.Melrorix.MyAuthHeader.UserState.Normal)
                {
                    var dlg = new MyUserLogin(userModel)
                    {
                        LabelText = "客户账号：",
                        TitleText = "账户登录",
                    };
                    // Cancelling the login returns false, and nothing is started.
                    if (DialogResult.OK != dlg.ShowDialog())
                    {
                        return false;
                    }
                }
            }
            // A new subject is created on each call, and its handlers are attached before
            // DoUpdateQualityStatus starts it so that early notifications are handled.
            updateQualityStatusSubject = new UpdateQualityStatusSubject();
            updateQualityStatusSubject.InitNotify += new BackOperationSubject.InitHandler(updateQualityStatusSubject_InitNotify);
            updateQualityStatusSubject.UpdateNotify += new BackOperationSubject.UpdateHandler(updateQualityStatusSubject_UpdateNotify);
            updateQualityStatusSubject.CompleteNotify += new BackOperationSubject.CompleteHandler(updateQualityStatusSubject_CompleteNotify);
            updateQualityStatusSubject.DoUpdateQualityStatus(planidList);
            return true;
        }

        void updateQualityStatusSubject_InitNotify(object sender, BackOperationMessage message)
        {
            HeaderText = message.GetTypeDes(message.MsgType);
            ProgressValue = message.Precentage;
            // e.g. Precentage 45 shows "45%".
            ProgressText = ProgressValue.ToString() + "%";
            LbStatus = message.Status;

            // Rows are seeded only when the message has no Tag, one per entry in Msgs, each with
            // an empty state.
            if (message.Tag == null)
            {
                foreach (var item in message.Msgs)
                {
                    var model = new UpdateQualityMsgModel
                    {
                        Content = item.Content,
                        Type = item.Type,
                        StateType = string.Empty,
                    };
                    MsgModels.Add(model);
                }
            }


        }

        void updateQualityStatusSubject_UpdateNotify(object sender, BackOperationMessage message)
        {
            HeaderText = message.GetTypeDes(message.MsgType);
            ProgressValue = message.Precentage;
            ProgressText = ProgressValue.ToString() + "%";
            LbStatus = message.Status;

            // Tag must be non-null and name a message type, and Msgs needs an entry of that type,
            // because its Content is read below.
            var model = MsgModels.FirstOrDefault(m => m.Type == message.Tag.ToString());

            if (model != null)
            {
                var msgModel = message.Msgs.FirstOrDefault(m => m.Type == model.Type);
                model.Content = msgModel.Content;
                // An existing row gets the latest content and the message state as text.
                model.StateType = message.State.ToString();
            }
            else
            {
                var msgModel = message.Msgs.FirstOrDefault(m => m.Type == message.Tag.ToString());
                var modelTemp = new UpdateQualityMsgModel
                {
                    Content = msgModel.Content,
                    Type = msgModel.Type,
                    StateType = string.Empty,
                };

                // A new row whose current number has reached its total (e.g. 10 of 10) is marked
                // Normal at once; otherwise its state stays empty.
                if (msgModel.CurrentNumber == msgModel.Totality)
                {
                    modelTemp.StateType = RENNOTIA.Model.MyAsyncCallbackModel.StateType.Normal.ToString();
                }

                MsgModels.Add(modelTemp);
            }

        }

        /// <summary>
        /// The modal finish dialog must be dismissed before isHandleClose is cleared and the screen
        /// closes, so BtnCloseClick, if called afterwards, closes without asking.
        /// </summary>
        void updateQualityStatusSubject_CompleteNotify(object sender, string finishTip)
        {
            LbStatus = finishTip;
            var dlg = new MyMessageDialog("提示", finishTip, DialogType.MESSAGE, MessageBoxButtons.OK);
            Execute.OnUIThread(() =>
            {
                dlg.ShowDialog();
            });
            isHandleClose = false;
            TryClose();
        }

        private void updateQualityViewModel_CloseNotify(object sender, EventArgs e)
        {
            // The null check covers a close that happens before DoUpdateQuality has created a
            // subject.
            if (updateQualityStatusSubject != null)
            {
                updateQualityStatusSubject.Close();
            }
        }
    }
}
