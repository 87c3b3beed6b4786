/*
 * Shows one notification message in a read-only text box and lets the user step forward through
 * more messages. The caller sets msg before the form loads; the constructor supplies an empty
 * default. On load the form renders msg and keeps its msgCount. When that count is zero, the Next
 * button is hidden. Next asks ServiceNotify for the message after the current msgId and updates
 * the display, msg and the count in step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Log;
using TraceFramework;

namespace Melrorix.Windows {
    public partial class FormNotify : Melrorix.MyControl.MyDialogForm {
        private ServiceNotify notifyService = new ServiceNotify();
        string deviceId = TraceUtil.GetDeviceId();
        static string pathRalveDor = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor");
        private string pathConfig = Path.Combine(pathRalveDor, "RalveDorConfig.json");


        public const int WM_USER = 0x0400;
        public const int EM_GETPARAFORMAT = WM_USER + 61;
        public const int EM_SETPARAFORMAT = WM_USER + 71;
        public const long MAX_TAB_STOPS = 32;
        public const UInt32 PFM_LINESPACING = 0x00000100;

        public FormNotify() {
            InitializeComponent();
            msg = new NotifyMessage();
        }
        public NotifyMessage msg { get; set; }

        private int msgCount;
        private void FormNotify_Load(object sender, EventArgs e) {
            msgCount = msg.msgCount;
            SetTitleAndContent(msg);
            if (msgCount == 0) {
                this.btn_NextMsg.Visible = false;
            }
        }

        public void SetTitleAndContent(NotifyMessage msg) {
            // The layout is the title, a blank line, the content indented five spaces, another
            // blank line, then createTime as yyyy-MM-dd HH:mm:ss pushed right by padding spaces.
            tb_Content.Text = msg.msgTitle + "\r\n\n" + "     " + msg.msgContent + "\r\n\n" + "                                              " + string.Format("{0:yyyy-MM-dd HH:mm:ss}", msg.createTime);
        }

        private void btnOk_Click(object sender, EventArgs e) {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnNext_Click(object sender, EventArgs e) {
            try {
                // The current msgId tells the service which message to follow. An unsuccessful
                // result leaves the form unchanged.
                var result = notifyService.GetLastestMessage(deviceId, deviceId, msg.msgId);
                if (!result.success) {
                    return;
                }
                // A successful result with null data keeps the current message and count, so Next
                // stays visible.
                if (result.data != null) {
                    SetTitleAndContent(result.data);
                    msg = result.data;
                    msgCount = result.data.msgCount;
                }
                if (msgCount == 0) {
                    this.btn_NextMsg.Visible = false;
                }
            }
            catch (Exception ex) {
                // Exceptions are logged rather than shown to the user, so the dialog stays open on
                // its current message.
                MyLog.APIMelrorix.Print.Error("获取下一条推送消息失败，错误:{0}", ex);
            }
        }

    }
}
