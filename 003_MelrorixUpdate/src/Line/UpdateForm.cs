namespace Melrorix.Update.Line
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The updater's window: Version shows the local and the new version; "升级" swaps in Update, which
    /// downloads and installs the package.
    /// </summary>
    public class UpdateForm : Form
    {
        private readonly Melrorix.Update.Update.Version versionControl = new Melrorix.Update.Update.Version();
        private readonly Melrorix.Update.Update.Update updateControl = new Melrorix.Update.Update.Update();
        private readonly Button buttonOk = new Button { Text = "升级", Size = new Size(75, 25) };
        private readonly Button buttonCancel = new Button { Text = "取消", Size = new Size(75, 25) };

        public UpdateForm()
        {
            this.Text = "升级";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(438, 266);
            this.versionControl.Location = this.updateControl.Location = Point.Empty;
            this.versionControl.Size = this.updateControl.Size = new Size(438, 226);
            this.buttonOk.Location = new Point(270, 234);
            this.buttonCancel.Location = new Point(355, 234);
            this.updateControl.Visible = false;
            this.Controls.AddRange(new Control[] { this.versionControl, this.updateControl, this.buttonOk, this.buttonCancel });
            this.buttonOk.Click += this.ButtonOk_Click;
            this.buttonCancel.Click += (s, e) => this.Close();
            this.updateControl.SuccessEvent += (s, e) => this.Finish(null);
            this.updateControl.ErrorEvent += (s, e) => this.Finish(e.ErrorInfo);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            UpdateVersion version = UpdateConfig.Load();
            this.versionControl.OldVersion = version.OldVersion;
            this.versionControl.NewVersion = version.NewVersion;
            this.versionControl.Desc = version.Desc;
            this.buttonOk.Enabled = !string.IsNullOrEmpty(version.UpdateUrl);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (this.updateControl.Visible)
            {
                if (this.updateControl.ReStar)
                {
                    Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melrorix.exe"));
                }
                this.Close();
                return;
            }
            this.versionControl.Visible = false;
            this.updateControl.Visible = true;
            this.buttonOk.Enabled = this.buttonCancel.Enabled = false;
            new Thread(this.updateControl.DownloadInstall) { IsBackground = true }.Start(null);
        }

        /// <summary>
        /// Raised on the download thread; the buttons change on the window's thread, and an error's text is shown there.
        /// </summary>
        private void Finish(string error)
        {
            this.BeginInvoke(new Action(() =>
            {
                this.buttonOk.Text = "完成";
                this.buttonOk.Enabled = this.buttonCancel.Enabled = true;
                if (error != null)
                {
                    MessageBox.Show(this, error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }));
        }
    }
}
