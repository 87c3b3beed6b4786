/*
 * Shows a status message with a progress bar as an overlay centred over another control. It stays
 * hidden until ShowMessge is called and is hidden again by HideMessage. Both methods move their
 * placement and visibility changes onto the control's UI thread through Invoke when they are
 * called from another thread.
 */
using System.Windows.Forms;
using Melrorix.MyControl;
using System.Drawing;

namespace Melrorix.Windows.MyControl
{
    public class StateProgress : Panel
    {
        private Control iParentControl;
        private Control iControl;
        private System.ComponentModel.IContainer components = null;
        private MyProgressBar progressBar_state;
        private Label label_message;

        public string MessageText
        {
            get;
            set;
        }

        public StateProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds itself to the parent's controls and moves to child index 0 so it draws above its
        /// siblings. It starts hidden at the target control's location.
        /// </summary>
        public StateProgress(Control aParentControl, Control aControl)
            : this()
        {
            Location = aControl.Location;
            iControl = aControl;
            iParentControl = aParentControl;
            iParentControl.Controls.Add(this);
            iParentControl.Controls.SetChildIndex(this, 0);
            Hide();
        }

        public void ShowMessge(string aMessage)
        {            
            // The text is set before the position is computed; the marshalled branch and the
            // direct branch place the overlay identically.
            MessageText = aMessage;
            MyControlDelegate.Control_Text(label_message, aMessage);
            if (InvokeRequired)
                Invoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    // Centres horizontally within iControl and places the top edge at half its
                    // height. For example, width 560 and overlay width 293 give x = 133 past iControl's left edge.
                    Location = new Point(iControl.Left + (iControl.Width - Width) / 2, iControl.Top + iControl.Height / 2);
                    Show();
                }));
            else
            {
                Location = new Point(iControl.Left + (iControl.Width - Width) / 2, iControl.Top + iControl.Height / 2);
                Show();
            }
            MyControlDelegate.Control_Refresh(this);
        }

        /// <summary>
        /// Hides the overlay from any thread, using the same InvokeRequired check as ShowMessge.
        /// </summary>
        public void HideMessage()
        {
            if (InvokeRequired)
                Invoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    Hide();
                }));
            else
                Hide();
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
        /// Designer layout: the label sits on top and a 288-pixel progress bar sits below at y 16,
        /// inside a transparent 293 by 32 panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar_state = new MyProgressBar();
            this.label_message = new Label();
            this.SuspendLayout();
            // 
            // progressBar_state
            // 
            this.progressBar_state.Font = new Font("SimSun", 10F, FontStyle.Bold);
            this.progressBar_state.ForeColor = Color.FromArgb(50, 120, 172);
            this.progressBar_state.Location = new Point(0, 16);
            this.progressBar_state.Margin = new Padding(0);
            this.progressBar_state.Name = "progressBar_state";
            this.progressBar_state.Size = new Size(288, 25);
            this.progressBar_state.Style = ProgressBarStyle.Continuous;
            this.progressBar_state.TabIndex = 0;
            this.progressBar_state.Text = "0%";
            // 
            // label_message
            // 
            this.label_message.AutoSize = true;
            this.label_message.Font = new Font("SimSun", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label_message.Location = new Point(0, 0);
            this.label_message.Name = "label_message";
            this.label_message.Size = new Size(53, 12);
            this.label_message.TabIndex = 1;
            this.label_message.Text = "状态信息";
            // 
            // StateProgress
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.progressBar_state);
            this.Font = new Font("SimSun", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Size = new Size(293, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
