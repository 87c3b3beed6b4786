using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melrorix.Controls
{
    /// <summary>
    /// The toolbar button of the list views.
    /// </summary>
    public class MelrorixButton : Button
    {
    }

    /// <summary>
    /// Text box that raises Searched on Enter or when asked to.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        public event EventHandler Searched;

        public void SearchExplicit()
        {
            if (Searched != null)
                Searched(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter)
                SearchExplicit();
        }
    }

    /// <summary>
    /// Combo box the user can type in to find an entry.
    /// </summary>
    public class SearchComboBox : ComboBox
    {
        public SearchComboBox()
        {
            IsEditable = true;
        }
    }

    /// <summary>
    /// Busy indicator laid over a view while it loads.
    /// </summary>
    public class LoadingWait : ContentControl
    {
        public LoadingWait()
        {
            Content = "加载中...";
        }
    }
}
