/*
 * Shows a borderless splash window while a background worker calls Common.LoadingUsers, checks for
 * a newer version and initializes the UUID generator. The constructor reads the update
 * configuration and the local settings once. The worker classifies the result into an UpdateType.
 * The completion handler, back on the UI thread, prompts as needed, raises UpdateEvent and sets
 * DialogResult.OK when an update should start. In every case it then enables timer_hide, which
 * fades and closes the form, while painting adds a rounded white border and a short version label
 * over the background image.
 */
using config = Melrorix.Update.VersionInfo;
using Melrorix.Windows.MyClass;
using RENNOTIA.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    public class ShowLogo : Form
    {
        private config config;
        /// <summary>
        /// None means no newer version was found; DoWork picks the other three in the priority
        /// SilentUpdate, NeedUpdate, Update.
        /// </summary>
        public enum UpdateType { None, Update, NeedUpdate,SilentUpdate };
        private int arcWidth = 15;//圆弧宽度
        private int arcHeight = 15;//圆弧高度
        private IContainer components;
        private System.Windows.Forms.Timer timer_hide;
        private BackgroundWorker backgroundWorker_update;

        public ShowLogo()
        {
            InitializeComponent();
            this.DialogResult = DialogResult.Cancel;

            config = UpdateConfig.Loading();

            local = Setting.ReadConfig();
            if (config != null && local != null && UpdateConfig.hasNewVersion(config, local))
            {
                // With a silent update pending, the splash starts fully transparent and is never
                // seen; the fade timer closes it on its first tick, since 0 is not above 0.6.
                this.Opacity = UpdateConfig.IfSilentUpdate(config)?0:1;
            }

        }

        RENNOTIA.Common.Config local;
        public event EventHandler UpdateEvent;
        private void timer_hide_Tick(object sender, EventArgs e)
        {
            // Each 10 ms tick lowers opacity by 0.03. Starting from 1, it takes 14 ticks to reach
            // about 0.58, and the next tick closes the form, so the fade covers only the upper
            // part of the range.
            if (this.Opacity > 0.6)
            {
                this.Opacity -= 0.03;
            }
            else
            {
                this.Close();
                if (this.ParentForm != null)
                {
                    this.ParentForm.Visible=true;
                }
            }
        }

        private void ShowLogo_Load(object sender, EventArgs e)
        {
            // Running the work off the UI thread lets the splash keep painting; RunWorkerAsync
            // throws if the worker is already busy.
            backgroundWorker_update.RunWorkerAsync();
        }

        private void backgroundWorker_update_DoWork(object sender, DoWorkEventArgs e)
        {
            Common.LoadingUsers(this);
            // Result starts at None, so the completion handler's cast still has a value when no
            // newer version exists or either config failed to load.
            e.Result = UpdateType.None;

            if (config != null && local != null && UpdateConfig.hasNewVersion(config,local))
            {
                // Silent beats forced, and forced beats optional, so only one prompt style is ever
                // chosen.
                if (UpdateConfig.IfSilentUpdate(config))
                {
                    e.Result = UpdateType.SilentUpdate;
                }
                else if (UpdateConfig.IfNeedUpdate(config))
                {
                    e.Result = UpdateType.NeedUpdate;
                }
                else
                e.Result = UpdateType.Update;
            }

            // Runs whatever the update outcome.
            RENNOTIA.Bll.BUpdateDB.InitializeUUIDGenerator();
        }

        private void backgroundWorker_update_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool startUpdate = false;

            UpdateType updateType = (UpdateType)e.Result;

            switch (updateType)
            {
                case UpdateType.SilentUpdate:
                    startUpdate = true;
                    break;
                case UpdateType.Update:
                    MyMessageDialog message = new MyMessageDialog("提示", "软件发现新的版本，请更新", DialogType.WARNING,MessageBoxButtons.OKCancel);
                    if (message.ShowDialog() == DialogResult.OK)
                    {
                        startUpdate = true;
                    }
                    message.Dispose();
                    break;
                case UpdateType.NeedUpdate:
                    // Offers only an OK button, but startUpdate is still set only when the dialog returns
                    // OK.
                    MyMessageDialog message2 = new MyMessageDialog("提示", "软件发现新的版本，请更新", DialogType.WARNING, MessageBoxButtons.OK);
                    if (message2.ShowDialog() == DialogResult.OK)
                     {
                         startUpdate = true;
                     }
                    message2.Dispose();
                    break;
                case UpdateType.None:
                    
                    break;
                default:
                    break;
            }

            if(startUpdate)
            {
                // Raised inside the completion handler, so subscribers run on the UI thread before
                // DialogResult becomes OK.
                if (UpdateEvent != null)
                {
                    this.UpdateEvent(this, new EventArgs());
                }
                this.DialogResult = DialogResult.OK;
            }

            // The fade starts in every case; after a declined or absent update, DialogResult stays
            // Cancel.
            timer_hide.Enabled = true;
        }

        private void label1_Paint(object sender, PaintEventArgs e)
        {
           
        }

        //绘制版本号
        private void DrawVersion(Graphics graph)
        {
            graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            SolidBrush fishBrush = new SolidBrush(Color.Gray);
            SolidBrush fishBrush2 = new SolidBrush(Color.White);

            Point p = new Point(400, 62);
            string version=string.Empty;
			// Paint already runs on the UI thread, so Invoke runs the delegate synchronously and
			// version is set before the check below.
			this.Invoke(new MyControlDelegate.DisplayHandler(() =>
			{
				version= Setting.ConfigInfo.VersionCode;
			}));

            if (!string.IsNullOrEmpty(version))
            {
                // For example, "3.2.15" becomes "V3.2"; a version with no dot is drawn unchanged
                // without the V, and an empty one draws nothing.
                string[] versions = version.Split(".".ToCharArray());
                if (versions != null && versions.Length >= 2)
                {
                    version = "V" + versions[0] + "." + versions[1];
                }
            }


            Font myFont = new Font("SimSun", 18, FontStyle.Bold);
             graph.DrawString(version, myFont, fishBrush2, p);
            myFont.Dispose();
            fishBrush.Dispose();
            fishBrush2.Dispose();
        }


        private void ShowLogo_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(Color.White, 5))
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    // Arcs added to one figure are joined by straight segments, and CloseFigure
                    // adds the left edge, giving a rounded-rectangle outline with 15x15 corners.
                    path.AddArc(new Rectangle(0, 0, arcWidth, arcHeight), 180, 90);//左上角圆弧
                    path.AddArc(new Rectangle(this.Width - arcWidth, 0, arcWidth, arcHeight), 270, 90);//右上角圆弧
                    path.AddArc(new Rectangle(this.Width - arcWidth, this.Height - arcHeight, arcWidth, arcHeight), 0, 90);//右下角圆弧
                    path.AddArc(new Rectangle(0, this.Height - arcHeight, arcWidth, arcHeight), 90, 90);//左下角圆弧
                    //闭合路径
                    path.CloseFigure();
                    e.Graphics.DrawPath(p, path);//绘制Path图像
                }

                // The path's bottom edge runs at y = Height, just past the last visible row, so
                // this line redraws the bottom edge where it can be seen.
                e.Graphics.DrawLine(p, 0, this.Height - 1, this.Width, this.Height - 1);
                DrawVersion(e.Graphics);

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer_hide is created disabled and is started only by the worker's completion handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_hide = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker_update = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // timer_hide
            // 
            this.timer_hide.Interval = 10;
            this.timer_hide.Tick += new System.EventHandler(this.timer_hide_Tick);
            // 
            // backgroundWorker_update
            // 
            this.backgroundWorker_update.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_update_DoWork);
            this.backgroundWorker_update.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_update_RunWorkerCompleted);
            // 
            // ShowLogo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = Melrorix.Windows.Properties.Resources.starting3;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(533, 192);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximumSize = new System.Drawing.Size(1603, 860);
            this.Name = "ShowLogo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "搜狗推广管家";
            this.Load += new System.EventHandler(this.ShowLogo_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ShowLogo_Paint);
            this.ResumeLayout(false);
        }

    }
}
