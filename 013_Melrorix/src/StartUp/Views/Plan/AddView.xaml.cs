/*
 * Code-behind for a plan-adding window that shows the store-type combo box only for qualifying
 * accounts, routes plan-type selection changes to view-model methods, and keeps a remaining-byte
 * tip for the selected type's name box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// AddView.xaml 的交互逻辑
    /// </summary>
    public partial class AddView : BaseWindow
    {
        private string[] cboPlanItem = new[] { "网站推广", "商品推广", "门店推广" };

        /// <summary>
        /// Resolved from the Caliburn.Micro container by the field initializer, which runs before
        /// the constructor body that calls into it.
        /// </summary>
        private AddViewModel VM = IoC.Get<AddViewModel>();

        /// <summary>
        /// True only when the store_plan_sample account check passes and the current ad type is Pc.
        /// </summary>
        private bool hasPlantimeSample;

        public AddView()
        {
            this.InitializeComponent(); 
            // Placed after InitializeComponent because the check below sets CboStoreType, which
            // exists only once the XAML has loaded.
            this.hasPlantimeSample = BAccount.IsSmallAccountOrFullAccount("store_plan_sample") && RENNOTIA.Bll.BAccount.CurrentAdType == MelrorixAdTypes.Pc;

            CheckIsSmallAccountOrFullAccount();

            this.CboType.SelectedValuePath = this.cboPlanItem[0];

        }
        private void CheckIsSmallAccountOrFullAccount()
        {
            if (hasPlantimeSample)
            {
                CboStoreType.Visibility = System.Windows.Visibility.Visible;
                this.VM.AddViewWebSiteType();
            }
            else
            {
                CboStoreType.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        /// <summary>
        /// 计划类型选择 改变
        /// </summary>
        private void CboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexes 0, 1 and 2 pick the website, material and store setups; any other index,
            // such as -1 with nothing selected, changes nothing.
            if (this.CboType.SelectedIndex.ToString().Equals("0"))
            {
                this.VM.AddViewWebSiteType();
                return;
            }

            if (this.CboType.SelectedIndex.ToString().Equals("1"))
            {
                this.VM.AddViewMaterialType();
                return;
            }

            if (this.CboType.SelectedIndex.ToString().Equals("2"))
            {
                this.VM.AddViewStoreType();
                return;
            }
        }

        private void TbName_TextChanged(object sender, TextChangedEventArgs e)
        {
            Byte[] byteArr = new Byte[0];
            // The selected type, not the box that raised the event, decides which box is measured;
            // for example, a five-letter ASCII name under index 0 is 5 bytes, so the tip shows 31.
            switch (this.CboType.SelectedIndex)
            {
                case 0:
                    byteArr = System.Text.Encoding.Default.GetBytes(this.TbName.Text ?? "");
                    this.LbNameTip.Content = string.Format("还可以输入{0}字节", 36 - byteArr.Length);
                    break;
                case 1:
                    byteArr = System.Text.Encoding.Default.GetBytes(this.TbMaterialName.Text ?? "");
                    this.LbMaterialNameTip.Content =string.Format( "还可以输入{0}字节", 30 - byteArr.Length);
                    break;
                case 2:
                    byteArr = System.Text.Encoding.Default.GetBytes(this.TbStoreName.Text ?? "");
                    this.LbStoreNameTip.Content = string.Format("还可以输入{0}字节", 30 - byteArr.Length);
                    break;
            }
        }
    }
}
