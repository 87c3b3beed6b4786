using System;
using Melrorix.MyControl;
using RENNOTIA.Common;

namespace Melrorix.Windows.MyControl.StartConfig
{
    /// <summary>
    /// 初始设置, shown at start while ConfigShow is set: the close behaviour and automatic
    /// update of 系统设置. Saving turns ConfigShow off.
    /// </summary>
    public partial class StartConfig : MyDialogForm
    {
        private readonly Config config = Setting.ReadConfig();

        public StartConfig()
        {
            InitializeComponent();
            radioMin.Checked = config.SystemSetting.CloseType == Setting.radio_Min;
            radioClose.Checked = config.SystemSetting.CloseType == Setting.radio_Close;
            radioShow.Checked = !radioMin.Checked && !radioClose.Checked;
            cbAutoUpdate.Checked = config.SystemSetting.AutoUpdate;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            config.SystemSetting.CloseType = radioMin.Checked ? Setting.radio_Min : radioClose.Checked ? Setting.radio_Close : Setting.radio_Show;
            config.SystemSetting.AutoUpdate = cbAutoUpdate.Checked;
            config.SystemSetting.ConfigShow = false;
            Setting.WriteConfig(config);
            this.Close();
        }
    }
}
