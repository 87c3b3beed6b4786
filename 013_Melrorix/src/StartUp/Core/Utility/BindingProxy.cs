using System.Windows;

namespace Melrorix.StartUp.Core.Utility
{
	/// <summary>
	/// 父容器数据转子容器 示例：Microsoft.Windows.Controls数据-SomeData Grid.Colums数据-SomeProperty  Microsoft.Windows.Controls.Column.Header="{Binding Data.SomeData,Resource="{StaticResource SomeBindingProxy}"
	/// </summary>
	public class BindingProxy : Freezable
	{
		/// <summary>
		/// Freezable requires this override. It returns a fresh, empty proxy.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new BindingProxy();
		}
		#region Data Property
		/// <summary>
		/// As a Freezable in resources, the proxy gets the inherited DataContext, so elements
		/// outside the visual tree can bind through Data.
		/// </summary>
		public object Data
		{
			get { return GetValue(DataProperty); }
			set { SetValue(DataProperty, value); }
		}

		// Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty DataProperty =
			DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));
		#endregion
	}
}
