using System;
using Melrorix.Language;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 关于: name, version, description and copyright of the program.
    /// </summary>
    public partial class Frm_AboutMelrorix : MyDialogForm
    {
        public Frm_AboutMelrorix()
        {
            InitializeComponent();
            HeaderText = AppLanguage.AboutMelrorix;
            label_Assistant.Text = AppLanguage.About_Melrorix_Assistant;
            label_Version.Text = AppLanguage.About_Melrorix_Version;
            label_Description.Text = AppLanguage.About_Melrorix_Description;
            label_Company.Text = AppLanguage.About_Melrorix_Company;
            label_Copyright.Text = AppLanguage.About_Melrorix_Copyright;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
