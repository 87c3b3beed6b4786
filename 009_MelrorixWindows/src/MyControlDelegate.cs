/*
 * Runs common control operations on the thread that owns the control, so background work can
 * update the UI. Each method casts its sender to the control type it needs and returns silently
 * when the cast fails. If InvokeRequired is true, the method wraps itself in a private delegate of
 * the same signature and calls itself on the owning thread, where the second pass takes the direct
 * branch. Most use Invoke, which blocks until the change is done; Control_Text, ProgressBar_Value
 * and MyDelegateBeginEvent use BeginInvoke and return at once.
 */
using System;
using System.Windows.Forms;
using Melrorix.Windows.MyControl;
using Melrorix.MyControl;
namespace Melrorix.Windows
{
    public static class MyControlDelegate
    {
        #region Delegate
        /// <summary>
        /// Each private delegate matches the signature of a public method that re-invokes itself
        /// through it. Changing a method's parameters means changing its delegate too, or the code
        /// does not compile.
        /// </summary>
        private delegate void DisplayHandlerControl(object sender);
        private delegate void Delegate_ProgressBar_Maximum(object sender, int value);
        private delegate void DisplayHandlerControlValue(object sender, object value);
        private delegate DialogResult DisplayHandlerMyMessageDialogShowDialog(object owner, string title, string message, DialogType type, MessageBoxButtons aMessageBoxButtons);
        private delegate void DisplayHandlerMyTreeViewValue(object sender, MyTreeNode aMyTreeNode, string value, int count);
        private delegate void DisplayHandlerMyTreeViewSelectedNode(MyTreeView aaMyTreeView, MyTreeNode aMyTreeNode);
        public delegate void DisplayHandler();
        public delegate void DisplayHandlerEventCallBack(object sender, DisplayHandler EventCallBack);
        #endregion
        #region 消除控件
        /// <summary>
        /// Invoke blocks until the control has been disposed on its own thread, so the caller can
        /// rely on it being gone when this returns.
        /// </summary>
        public static void Control_Dispose(object sender)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControl handler = new DisplayHandlerControl(Control_Dispose);
                aControl.Invoke(handler, new object[] { sender });
            }
            else
            {
                aControl.Dispose();
            }
        } 
        #endregion

        #region 控件可见性
        /// <summary>
        /// Convert.ToBoolean accepts a bool, a number or a "True"/"False" string. Null gives false,
        /// which hides the control.
        /// </summary>
        public static void Control_Visible(object sender, object bl)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(Control_Visible);
                aControl.Invoke(handler, new object[] { sender, bl });
            }
            else
            {
                aControl.Visible = Convert.ToBoolean(bl);
            }
        } 
        #endregion

        #region 修改控件文本
        /// <summary>
        /// BeginInvoke only queues the change, so off the UI thread this returns before the text is
        /// set. A null value sets empty text.
        /// </summary>
        public static void Control_Text(object sender, object value)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(Control_Text);
                aControl.BeginInvoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.Text = value == null ? "" : value.ToString();
            }
        } 
        #endregion

        #region 追加控件文本
        /// <summary>
        /// Appends rather than replaces. Unlike Control_Text, a null value is not mapped to empty,
        /// and value.ToString() throws.
        /// </summary>
        public static void Control_TextAdd(object sender, object value)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(Control_TextAdd);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.Text += value.ToString();
            }
        }
        #endregion

        #region 控件可用
        /// <summary>
        /// Uses the same conversion rules as Control_Visible, so a null value disables the control.
        /// </summary>
        public static void Control_Enabled(object sender, object value)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(Control_Enabled);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.Enabled = Convert.ToBoolean(value);
            }
        } 
        #endregion

        #region TextBox 只读
        /// <summary>
        /// TextBox 只读
        /// </summary>
        public static void TextBox_ReadOnly(object sender, object value)
        {
            // Senders that are not a TextBox are ignored.
            TextBox aControl = sender as TextBox;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(TextBox_ReadOnly);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.ReadOnly = Convert.ToBoolean(value);
            }
        }
        #endregion

        #region 控件刷新
        /// <summary>
        /// Refresh repaints the control at once instead of waiting for the next paint message.
        /// </summary>
        public static void Control_Refresh(object sender)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControl handler = new DisplayHandlerControl(Control_Refresh);
                aControl.Invoke(handler, new object[] { sender });
            }
            else
            {
                aControl.Refresh();
            }
        } 
        #endregion

        #region 控件增减
        /// <summary>
        /// value is cast directly to Control, so anything else throws InvalidCastException on the
        /// owning thread, and Invoke passes that exception back to the caller.
        /// </summary>
        public static void Control_Add(object sender, object value)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(Control_Add);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.Controls.Add((Control)value);
            }
        }
        #endregion

        #region 控件获取焦点
        /// <summary>
        /// 控件获取焦点
        /// </summary>
        public static void Control_Focus(object sender)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControl handler = new DisplayHandlerControl(Control_Focus);
                aControl.Invoke(handler, new object[] { sender });
            }
            else
            {
                aControl.Focus();
            }
        } 
        #endregion

        #region 修改控件高度
        /// <summary>
        /// Convert.ToInt32 accepts ints, numeric strings and doubles; for example, "120" and 120.0
        /// both give 120.
        /// </summary>
        public static void Control_Height(object sender, object value)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(Control_Height);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.Height = Convert.ToInt32(value);
            }
        }
        #endregion

        #region 清除控件集合
        /// <summary>
        /// 清除控件集合
        /// </summary>
        public static void Control_Clear(object sender)
        {
            // Controls.Clear removes the child controls without disposing them.
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControl handler = new DisplayHandlerControl(Control_Clear);
                aControl.Invoke(handler, new object[] { sender });
            }
            else
            {
                aControl.Controls.Clear();
            }
        } 
        #endregion

        #region CheckBox Checked状态值 委托

        /// <summary>
        /// Unlike Control_Enabled, value is unboxed with a direct cast, so it must be a boxed bool.
        /// A string such as "true", or null, throws.
        /// </summary>
        public static void CheckBox_Checked(object sender, object value)
        {
            CheckBox aControl = sender as CheckBox;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(CheckBox_Checked);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.Checked = (bool)value;
            }
        } 
        #endregion

        #region Label 赋值
        /// <summary>
        /// Only Label senders are handled, and a null value throws on ToString.
        /// </summary>
        public static void Lable_Text(object sender, object value)
        {
            Label aControl = sender as Label;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(Lable_Text);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.Text = value.ToString();
            }
        }
        #endregion

        #region DataGridView dgv属性
        /// <summary>
        /// DataGridView 数据源
        /// </summary>
        public static void DataGridView_DataSource(object sender, object value)
        {
            // Any object is assigned as the data source; null unbinds the grid.
            DataGridView aControl = sender as DataGridView;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerControlValue handler = new DisplayHandlerControlValue(DataGridView_DataSource);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                aControl.DataSource = value;
            }
        }
        #endregion

        #region ProgressBar

        /// <summary>
        /// 进度条最大值
        /// </summary>
        public static void ProgressBar_Maximum(object sender, int value)
        {
            ProgressBar aControl = sender as ProgressBar;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                Delegate_ProgressBar_Maximum handler = new Delegate_ProgressBar_Maximum(ProgressBar_Maximum);
                aControl.Invoke(handler, new object[] { sender, value });
            }
            else
            {
                // Value is reset to 0 after the new Maximum, so a new run starts from an empty
                // bar.
                aControl.Maximum = value;
                aControl.Value = 0;
            }
        }

        public static void ProgressBar_Value(object sender, int value)
        {
            // Every exception is swallowed, so a failed update leaves the bar unchanged without
            // telling the caller.
            try
            {
                ProgressBar aControl = sender as ProgressBar;
                if (aControl == null)
                    return;
                // The range test reads Minimum and Maximum on the calling thread, before the call
                // is moved to the UI thread. Out-of-range values are dropped; for example, with
                // Maximum 100, a value of 101 changes nothing.
                if (value < aControl.Minimum || value > aControl.Maximum)
                    return;
                if (aControl.InvokeRequired)
                {
                    Delegate_ProgressBar_Maximum handler = new Delegate_ProgressBar_Maximum(ProgressBar_Value);
                    // BeginInvoke returns without waiting. The queued call runs this method again
                    // on the UI thread inside the same try, so exceptions there are swallowed too.
                    aControl.BeginInvoke(handler, new object[] { sender, value });
                }
                else
                {
                    aControl.Value = value;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region MyTreeNode
        /// <summary>
        /// Null or empty text keeps the node's current MyText, and a count of zero or below keeps
        /// its Count, so this method cannot set Count to 0. The thread is chosen from sender, not
        /// from the node.
        /// </summary>
        public static void MyTreeNode_Text(object sender, MyTreeNode aMyTreeNode, string value, int count)
        {
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerMyTreeViewValue handler = new DisplayHandlerMyTreeViewValue(MyTreeNode_Text);
                aControl.Invoke(handler, new object[] { sender, aMyTreeNode, value, count });
            }
            else
            {
                if (!string.IsNullOrEmpty(value))
                {
                    aMyTreeNode.MyText = value.ToString();
                }

                if (count > 0)
                {
                    aMyTreeNode.Count = count;
                }
            }
        }
        #endregion

        #region MyTreeView
        /// <summary>
        /// Only the view is null-checked; the node is assigned as given.
        /// </summary>
        public static void MyTreeNode_SelectedNode(MyTreeView aMyTreeView, MyTreeNode aMyTreeNode)
        {
            if (aMyTreeView == null)
                return;
            if (aMyTreeView.InvokeRequired)
            {
                DisplayHandlerMyTreeViewSelectedNode handler = new DisplayHandlerMyTreeViewSelectedNode(MyTreeNode_SelectedNode);
                aMyTreeView.Invoke(handler, new object[] { aMyTreeView, aMyTreeNode });
            }
            else
            {
                aMyTreeView.SelectedNode = aMyTreeNode;
            }
        }
        #endregion

        #region 事件处理委托

        /// <summary>
        /// As an extension on object, any value can call this, but the callback runs only when
        /// sender is a Control. A null callback or a non-control sender skips it silently. Off the
        /// UI thread, Invoke waits for the callback to finish.
        /// </summary>
        public static void MyDelegateEvent(this object sender, DisplayHandler EventCallBack)
        {
            if (EventCallBack == null)
            {
                return;
            }
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerEventCallBack handler = new DisplayHandlerEventCallBack(MyDelegateEvent);
                aControl.Invoke(handler, new object[] { sender, EventCallBack });
            }
            else
            {
                EventCallBack();
            }

        }

        /// <summary>
        /// Works like MyDelegateEvent, but off the UI thread BeginInvoke returns at once. On the UI
        /// thread the callback runs synchronously before returning.
        /// </summary>
        public static void MyDelegateBeginEvent(this object sender, DisplayHandler EventCallBack)
        {
            if (EventCallBack == null)
            {
                return;
            }
            Control aControl = sender as Control;
            if (aControl == null)
                return;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerEventCallBack handler = new DisplayHandlerEventCallBack(MyDelegateBeginEvent);
                aControl.BeginInvoke(handler, new object[] { sender, EventCallBack });
            }
            else
            {
                EventCallBack();
            }
        } 
        #endregion
        
        #region MyMessageDialogShowDialog
        /// <summary>
        /// A non-control owner returns DialogResult.None without showing anything. Off the UI
        /// thread, BeginInvoke followed by EndInvoke still waits until the dialog closes, then
        /// returns its result. The owner only picks the thread: the dialog is shown without an
        /// owner window and disposed once it closes.
        /// </summary>
        public static DialogResult MyMessageDialogShowDialog(object owner, string title, string message, DialogType type, MessageBoxButtons aMessageBoxButtons)
        {
            Control aControl = owner as Control;
            if (aControl == null)
                return DialogResult.None;
            if (aControl.InvokeRequired)
            {
                DisplayHandlerMyMessageDialogShowDialog handler = new DisplayHandlerMyMessageDialogShowDialog(MyMessageDialogShowDialog);
                IAsyncResult result = aControl.BeginInvoke(handler, new object[] { owner, title, message, type, aMessageBoxButtons });//异步调用
                return (DialogResult)aControl.EndInvoke(result);//获取异步调用返回的结果
            }
            else
            {
                using (MyMessageDialog aDialog = new MyMessageDialog(title, message, type, aMessageBoxButtons))
                {
                    return aDialog.ShowDialog();
                }
            }
        } 
        #endregion
    }
}
