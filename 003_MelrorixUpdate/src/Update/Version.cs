/*
 * User control that shows the new and current version numbers and a read-only description. Each
 * setter stores its value and writes it into the matching control.
 */
namespace Melrorix.Update.Update {
    using Melrorix.Update.MyControl;
    using Melrorix.Update.Properties;
    using System;
    using System.Windows.Forms;

    public partial class Version : UserControl {
        private string _newVersion;
        private string _oldVersion;
        private string _desc;

        public Version() {
            this.InitializeComponent();
        }

        public string NewVersion {
            get {
                return this._newVersion;
            }
            // Appends to the label's current text rather than replacing it: with label text X,
            // setting 1 and then 2 leaves X12.
            set {
                this._newVersion = value;
                this.label_NewVersion.Text = this.label_NewVersion.Text + this._newVersion;
            }
        }

        public string OldVersion {
            get {
                return this._oldVersion;
            }
            // Appends in the same way as NewVersion.
            set {
                this._oldVersion = value;
                this.label_OldVersion.Text = this.label_OldVersion.Text + this._oldVersion;
            }
        }

        public string Desc {
            get {
                return this._desc;
            }
            // Replaces the description box text outright.
            set {
                this._desc = value;
                this.textBox_Desc.Text = this._desc;
            }
        }
    }
}
