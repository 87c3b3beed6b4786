using System;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// Told when a seventh filter is added: at most six filters apply at once.
    /// </summary>
    public partial class FilterMoreTip : MyDialogForm
    {
        public FilterMoreTip()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
