/*
 * One row of a transfer list bound to an ITransfer. The constructor shows the account name with
 * its ad type, subscribes to the transfer's PropertyChanged and draws the current state. When
 * Process or State changes, RefreshProgress maps the state to the progress bar's text, colours and
 * value, and marshals the update to the UI thread when called from another thread. It also raises
 * the show-result callback the first time a finished transfer matches the current user. The
 * operator link hands the transfer to the operate callback. Owners should call
 * RemovePropertyChangedDelegate before dropping a row, because the subscription keeps the transfer
 * referencing the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melrorix.Windows.MyClass.TransferLogic;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.Windows.MyClass.TransferLogic.Models;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Log;
using TransferState = RENNOTIA.Model.MelrorixEnum.TransferState;
using TransferType = RENNOTIA.Model.MelrorixEnum.TransferType;

namespace Melrorix.Windows.MyControl.Transfer
{
    /// <summary>
    /// 传输条目控件
    /// </summary>
    public partial class TransferItemControl : UserControl
    {
        /// <summary>
        /// Set true the first time the result callback condition holds and never reset, so each row
        /// reports its result at most once.
        /// </summary>
        private bool _hasShowResult = false;

        /// <summary>
        /// 操作回调
        /// </summary>
        public TransferDelegate TransferOperateCallback;

        /// <summary>
        /// 显示结果回调
        /// </summary>
        public TransferResultDelegate TransferShowResultCallback;

        /// <summary>
        /// Assigned once in the constructor; every handler reads the transfer's state from here.
        /// </summary>
        public ITransfer Transfer;

        public TransferItemControl(ITransfer transfer)
        {
            InitializeComponent();

            this.Transfer = transfer; //设置传输项目

            //显示当前账户名称
            string adTypeName = transfer.AccountState.AdType == MelrorixAdTypes.Pc ? "搜索" : "生态";
            // MelrorixAdTypes.Pc maps to 搜索 and any other type to 生态, so an account "a" of Pc type
            // shows as "a(搜索)".
            this.lbAccountName.Text = String.Format("{0}({1})", this.Transfer.AccountName, adTypeName);

            //显示当前账户
            this.lbCurrentTip.Visible = false;

            //添加属性变化
            this.Transfer.PropertyChanged += new PropertyChangedEventHandler(_transfer_PropertyChanged);

            //刷新
            this.RefreshProgress();
        }

        /// <summary>
        /// 移除属性变化的事件处理
        /// </summary>
        public void RemovePropertyChangedDelegate()
        {
            // Removes the same handler method the constructor added. Removing a handler that is
            // not attached does nothing, so repeated calls are harmless.
            this.Transfer.PropertyChanged -= _transfer_PropertyChanged;
        }

        /// <summary>
        /// 属性变化
        /// </summary>
        private void _transfer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string pName = e.PropertyName;
            // Only these two names redraw the row, and all other notifications are ignored. The
            // event may arrive on the transfer's own thread, which is why RefreshProgress checks
            // InvokeRequired.
            if (pName == "Process" || pName == "State")
            {
                this.RefreshProgress();
            }
        }

        /// <summary>
        /// 刷新进度条
        /// </summary>
        public void RefreshProgress()
        {
            // Relies on the enum order: Error and every state declared after it count as finished
            // and show 打开, while earlier states show ×.
            string operatorText = Transfer.State >= TransferState.Error ? "打开" : "×";
            MyControlDelegate.Control_Text(this.lbOperator, operatorText);

            //进度条
            bool pbShowText = false;
            Color pbOverlayColor = Color.White;
            Color pbBarColor = MyColor.RibbonContentNorth;
            string pbText = "";
            // Doing keeps the real ProgressValue, Waiting forces 0, and Stop, Error and Success
            // force 100. For example, a stopped transfer at 40 shows a full yellow bar with the
            // transfer's Result text.
            int pbValue = Transfer.ProgressValue;
            if (Transfer.State == TransferState.Waiting)
            {
                pbShowText = true;
                pbText = Transfer.TransferType == TransferType.Up ? "等待上传" : "等待下载";
                pbValue = 0;
            }
            else if (Transfer.State == TransferState.Stop)
            {
                pbShowText = true;
                pbOverlayColor = MyColor.FormHeaderNorth;
                pbBarColor = Color.FromArgb(255, 205, 66);
                pbText = Transfer.Result;
                pbValue = 100;
            }
            else if (Transfer.State == TransferState.Doing)
            {
            }
            else if (Transfer.State == TransferState.Error)
            {
                pbShowText = true;
                pbBarColor = Color.FromArgb(255, 0, 0);
                pbText = Transfer.TransferType == TransferType.Up ? "上传出错" : "下载出错";
                pbValue = 100;
            }
            else if (Transfer.State == TransferState.Success)
            {
                pbValue = 100;
            }

            try
            {
                //控制进度条   
                if (this.pbProgress.InvokeRequired)
                {
                    // BeginInvoke queues the update and returns at once. The lambda captures the
                    // locals computed above, so this update draws the state as read at that
                    // moment.
                    this.pbProgress.BeginInvoke(new EventHandler((a, b) => 
                    {
                        pbProgress.ShowText = pbShowText;
                        pbProgress.OverlayColor = pbOverlayColor;
                        pbProgress.BarColor = pbBarColor;
                        pbProgress.Text = pbText;
                        pbProgress.Value = pbValue;
                    }));
                }
                else
                {
                    pbProgress.ShowText = pbShowText;
                    pbProgress.OverlayColor = pbOverlayColor;
                    pbProgress.BarColor = pbBarColor;
                    pbProgress.Text = pbText;
                    pbProgress.Value = pbValue;
                }

                // Fires only for a finished transfer (same enum order as above) whose account name
                // equals the logged-in user's name, once the handle exists, and only once.
                if (Transfer.State >= TransferState.Error && BUser.CurrentUser.Name == Transfer.AccountName
                    && this.IsHandleCreated && !_hasShowResult)
                {
                    _hasShowResult = true;
                    if (this.TransferShowResultCallback != null)
                    {
                        this.TransferShowResultCallback(Transfer.TransferType, Transfer.AccountName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the marshalling or from the callback are logged and swallowed,
                // so a failed redraw does not stop the caller.
                MyLog.Windows.Print.Error(ex);
            }
        }

        /// <summary>
        /// 设置标识的可见性
        /// </summary>
        /// <param name="visible"></param>
        public void SetCurrentTipVisible(bool visible)
        {
            // Uses the same thread check as RefreshProgress: it queues the change when off the UI
            // thread and applies it directly otherwise.
            if (this.lbCurrentTip.InvokeRequired)
            {
                this.lbCurrentTip.BeginInvoke(new EventHandler((a, b) => this.lbCurrentTip.Visible = visible));
            }
            else
            {
                this.lbCurrentTip.Visible = visible;
            }
        }

        #region controls
        /// <summary>
        /// 停止
        /// </summary>
        private void lbOperator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscriber a click does nothing. What stop or open means is decided by the
            // owner of the callback.
            if (this.TransferOperateCallback != null)
            {
                this.TransferOperateCallback(Transfer);
            }
        }
        #endregion
    }
}
