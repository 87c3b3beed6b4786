/*
 * Declares a dialog that only sets its client size, header text, caption and icon; it holds no
 * controls and no logic beyond standard disposal.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    public class ShowBudgetOfflineTime : Melrorix.MyControl.MyDialogForm
    {
        private IContainer components;

        public ShowBudgetOfflineTime()
        {
            InitializeComponent();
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
        /// Builds no child controls; layout is suspended only around the form's own properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShowBudgetOfflineTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 200);
            this.HeaderText = "ShowBudgetOfflineTime";
            this.Name = "ShowBudgetOfflineTime";
            this.Text = "ShowBudgetOfflineTime";
            this.ResumeLayout(false);
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
        }
    }
}
