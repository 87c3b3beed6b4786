/*
 * Gives list-screen view models header-click sorting and a WinForms filter popup. A header click
 * looks up the clicked header text in columnTextNameDic, flips that DataGrid column's sort arrow
 * and clears the others. It then empties _orderColumns, passes the mapped column name and
 * direction to the derived class, and calls Loading to reload. The popup is rebuilt around the
 * given FilterPopupForm on every GetPopup call, with the previous one disposed, so only one
 * dropdown exists at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using Melrorix.MyControl;
using RENNOTIA.Model;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using Melrorix.Controls.Extensions;

namespace Melrorix.StartUp.Views
{
    public abstract class BaseEditorViewModel : BaseViewModel
    {
        protected Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by the header text shown in the grid, its value is the name passed to
        /// SetOrderColumnsAfterHeaderClick; a header missing from it is not sortable.
        /// </summary>
        protected Dictionary<string, string> columnTextNameDic = new Dictionary<string, string>();

        protected DBKey _dbKey;

        protected ILogService _log;
        /// <summary>
        /// Must be non-null before any header click, because the click handler clears it before
        /// asking the derived class to refill it.
        /// </summary>
        protected List<OrderColumn> _orderColumns;

        private bool isEnabled;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        public abstract void Loading();
        public abstract void SetOrderColumnsAfterHeaderClick(string name, bool isAsc);


        private System.Windows.Forms.ToolStripDropDown mPopup;

        public void ShowFilterPopupWindow(FilterPopupForm filter, Point point)
        {
            if (filter == null)
                return;

            // With a non-null filter, GetPopup always builds a fresh, hidden dropdown, so this
            // check passes and the new popup is shown.
            if (!GetPopup(filter).Visible)
            {
                filter.Popup = mPopup;
                // Centres the popup horizontally on the point and puts it 20 pixels below it; e.g.
                // point (300,100) with a 200-wide filter gives (200,120).
                mPopup.Show(new System.Drawing.Point(
                    (int) point.X - filter.Width/2,
                    (int) point.Y + 20));
            }
        }

        public System.Windows.Forms.ToolStripDropDown GetPopup(FilterPopupForm filter)
        {
            if (filter != null)
            {
                // Disposes the previous dropdown so repeated calls do not pile up popups.
                if (mPopup != null)
                {
                    mPopup.Items.Clear();
                    mPopup.Dispose();
                }
                mPopup = new System.Windows.Forms.ToolStripDropDown();
                var toolStrip = new System.Windows.Forms.ToolStripControlHost(filter);
                toolStrip.Padding = System.Windows.Forms.Padding.Empty;
                toolStrip.Margin = System.Windows.Forms.Padding.Empty;
                toolStrip.AutoSize = false;
                mPopup.Padding = System.Windows.Forms.Padding.Empty;
                mPopup.Items.Add(toolStrip);
            }

            // With a null filter, the current popup is returned unchanged and may be null.
            return mPopup;
        }

        private void SetFilterFormBounds(FilterPopupForm filter)
        {
        }

        public void DGList_HeaderClick(object sender, RoutedEventArgs e)
        {
            var header = ((ContentPresenter)sender).DataContext.ToString();
            if (this.columnTextNameDic.ContainsKey(header))
            {
                bool isAsc = true;
               
                var columnParent = ((ContentPresenter) sender).ParentOfType<DataGrid>();
                if (columnParent == null)
                    return;

                // string.Equals(object) matches only headers that are strings with the same text
                // as the clicked header.
                var column = columnParent.Columns.FirstOrDefault(m => m.Header!= null && header.Equals(m.Header));
                // A null or descending direction becomes ascending, so the first click on a column
                // sorts ascending and the next one descending.
                if (column.SortDirection == null ||
                    column.SortDirection == ListSortDirection.Descending)
                {
                    column.SortDirection = ListSortDirection.Ascending;
                    isAsc = true;
                }
                else
                {
                    column.SortDirection = ListSortDirection.Descending;
                    isAsc = false;
                }
                // Clears the other columns' arrows so only the clicked column shows a direction.
                foreach (DataGridColumn col in columnParent.Columns)
                {
                    if (col.Header != null && col.Header.ToString() != column.Header.ToString())
                    {
                        col.SortDirection = null;
                    }
                }
                // Order matters: the list is emptied, the derived class adds the new order, and
                // then Loading reloads using it.
                _orderColumns.Clear();
                var column_name = columnTextNameDic[header];
                this.SetOrderColumnsAfterHeaderClick(column_name, isAsc);
                Loading();
            }
        }
    }
}
