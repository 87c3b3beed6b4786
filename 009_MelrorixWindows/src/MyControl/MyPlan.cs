/*
 * Hosts the plan list grid: a virtual-mode DataGridView whose rows are keyed by the uuids in
 * BPlan.planIndexList and filled on demand from rows cached in BPlan.bindingDataKey. It also has
 * the toolbar and context-menu actions that act on the selected plans, namely prefix/suffix
 * editing, negative-word editing and CSV/TXT export. Click handlers open in-place editing or the
 * matching dialog only when the click lands on a cell's icon, and that icon is shown only while
 * exactly one plan is selected. Export runs Dowork inside a progress dialog, passing the target
 * path and result through the expFilePath and exportSuccess fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;

using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl
{
    public partial class MyPlan : UserControl, IPlanListView, IPlanUpdateView, IPlanDeleteView
    {
        #region 选中计划列表索引引
        public void SeniorEditorPreSuffix()
        {
            // With no plans selected there is nothing to edit, so the dialog is never opened.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            MyPreSuffix preSuffix = new MyPreSuffix(selectedUuids, planAddFix);
            if (preSuffix.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
            {
                // A copy creates new plans, so the whole list is reloaded; an in-place edit only
                // needs a repaint and refreshed button states.
                if (preSuffix.IsCopy)
                {
                    Loading();
                }
                else
                {
                    //高级修改点了确定刷新list
                    this.Refresh();
                    UpdateButtonState();
                }
                // Runs on both OK paths, because either kind of change can alter the plans' error
                // state.
                UpdateTabErrorInfo();
            }            
        }
        
        #endregion

        #region 计划列表属性绑定刷新
        private void myDGV_plans_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid can ask for a row beyond its current count. The check is deferred with
            // BeginInvoke and repeated once the row exists. Row 0 then stays visible only while
            // more than one row exists, and any other such row is hidden; for example, a lone row
            // 0 with RowCount 1 is hidden.
            if (e.RowIndex >= myDGV_plans.RowCount)
            {
                myDGV_plans.BeginInvoke(new MyDelegate(() =>
                {
                    if (e.RowIndex < myDGV_plans.RowCount)
                    {
                        myDGV_plans.Rows[e.RowIndex].Visible = e.RowIndex == 0 ? myDGV_plans.RowCount > 1 : false;
                    }
                }));
                return;
            }
            // Covers a grid with more rows than indexed plans; those extra cells are left empty.
            if (e.RowIndex > BPlan.planIndexList.Count - 1)
            {
                return;
            }
            string uuid = BPlan.planIndexList[e.RowIndex];
            DataRow dr = null;
            if (BPlan.bindingDataKey.ContainsKey(uuid))
            {
                dr = BPlan.bindingDataKey[uuid] as DataRow;
            }
            else
            {
                // On a cache miss, only this one uuid's row is queried and stored in
                // bindingDataKey, so the next call for it is served from the cache.
                DataTable dt = BPlan.GetTableALL( aDbKey,null, new string[] { uuid } );
                if (dt != null && dt.Rows.Count > 0)
                {
                    dr = dt.Rows[0];
                }
                // The uuid was just found absent, so Remove returns false and the queried row is
                // added under it. A null row is cached too, so later calls for that uuid skip the
                // query and leave the cell empty.
                if (!BPlan.bindingDataKey.Remove(uuid))
                {
                    BPlan.bindingDataKey.Add(uuid, dr);                    
                }
                else
                {
                    //替换
                    BPlan.bindingDataKey[dr["Planuuid"].ToString()] = dr;
                } 
            }
            // Columns map to row fields through DataPropertyName, not through the column Name that
            // the click handler switches on.
            string columnName = myDGV_plans.Columns[e.ColumnIndex].DataPropertyName;
            if ( dr!=null&&dr.Table.Columns.Contains( columnName ) )
            {
                e.Value = dr[columnName].ToString();
                MyDataGridViewTextAndImageCell cell = this.myDGV_plans[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                #region 设置当前图标
                if (cell != null)
                {
                    switch (columnName)
                    {
                        case "CpcPlanName":
                        case "Budget":
                        case "MobilePriceRate":
                        case "Schedule":
                        case "Regions":
                        case "NegativeWords":
                            // The edit icon appears only when exactly one plan is selected and
                            // this cell is itself selected, so multi-selection never shows icons.
                            cell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && cell.Selected;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MyDataGridViewImageDropDownCell dropCell = this.myDGV_plans[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (dropCell != null)
                    {
                        switch (columnName)
                        {
                            #region iamgedropdownColumn
                            case "Pause":
                            case "JoinUnion":
                                dropCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && dropCell.Selected;
                                break;
                                #endregion
                            default:
                                break;
                        }
                    }
                } 
                #endregion
                
            }
            if (dr != null)
            {
                // The row's Tag field, read as an OnlineType, picks the font for the whole row and
                // is reapplied on every value request.
                MelrorixEnum.OnlineType tag = (MelrorixEnum.OnlineType)RENNOTIA.Common.MyConvert.ToInt(dr["Tag"]);
                this.myDGV_plans.Rows[e.RowIndex].DefaultCellStyle.Font = Melrorix.Windows.MyClass.Common.GetTreeViewFontStyle( tag );
            }
        }
        private void myDGV_plans_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header row or header column clicks have index -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            MyDataGridViewTextAndImageCell cell = this.myDGV_plans[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            if (cell != null && cell.Image != null)
            {
                //获取RowCell的图片的坐标，尺寸。
                Point imglocationP = cell.ImageLocation;
                // The icon's hit area is its location plus the image size. The mouse position is
                // converted to grid client coordinates before it is compared with that area.
                Rectangle imgRect = new Rectangle(imglocationP, cell.Image.Size);
                //获取鼠标相对于RowCell左上角的坐标。
                Point p = this.myDGV_plans.PointToClient(Control.MousePosition);
                //判断如果图片包含该坐标。
                if (imgRect.Contains(p))
                {
                    string uuid = BPlan.planIndexList[e.RowIndex];
                    switch (myDGV_plans.Columns[e.ColumnIndex].Name)
                    {
                        // Name, budget and mobile price rate are edited in place in the cell;
                        // schedule, regions and negative words open their own dialogs through the
                        // button handlers.
                        case "C_CpcPlanName":
                            myDGV_plans.CurrentCell = cell;
                            myDGV_plans.BeginEdit(true);
                            break;
                        case "C_Budget":
                        case "C_MobilePriceRate":                            
                            myDGV_plans.CurrentCell = cell;
                            myDGV_plans.BeginEdit(true);
                            break;                        
                        case "C_ScheduleStates":
                            button_schedule_Click(sender, e);
                            break;
                        case "C_RegionsStates":
                            button_regions_Click(sender, e);
                            break;
                        case "C_NegativeWordsStates":
                            button_negativeWords_Click(sender, e);
                            break;
                        default:
                            break;
                    }
                }
                // A text-and-image cell with an icon ends here, whether or not the icon was hit,
                // so the dropdown branch is skipped.
                return;
            }
            // 下拉框列
            MyDataGridViewImageDropDownCell dropdownCell = this.myDGV_plans[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
            if (dropdownCell != null && dropdownCell.Image != null)
            {
                Point imglocationP = dropdownCell.ImageLocation;
                Rectangle imgRect = new Rectangle(imglocationP, dropdownCell.Image.Size);
                Point p = this.myDGV_plans.PointToClient(Control.MousePosition);
                if (imgRect.Contains(p))
                {
                    string uuid = BPlan.planIndexList[e.RowIndex];
                    switch (myDGV_plans.Columns[e.ColumnIndex].Name)
                    {
                        // The pause and join-union columns open their dropdown editor only when
                        // the icon itself is clicked.
                        case "C_Pause"://推广计划
                        case "C_joinUnion":
                            myDGV_plans.CurrentCell = dropdownCell;
                            myDGV_plans.BeginEdit(true);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        private void myDGV_plans_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The uuid is read from the C_ID cell, and the plan is expanded in the account tree
            // only if its row is already cached.
            string uuid = Convert.ToString(this.myDGV_plans["C_ID", e.RowIndex].Value);
            if (BPlan.bindingDataKey.ContainsKey(uuid))
            {
                //发送查看关键词请求
                MyApplication.C_Account.ExpandPlan(RENNOTIA.Bll.BAccount.CurrentAccount.Accountuuid, uuid, null);
            }
        }
        
        #endregion

        #region 右键菜单

        private void btNegwordsAdvancedEdit_Click(object sender, EventArgs e)
        {
            // The dialog is created with true; it does not use the current selection.
            Melrorix.Windows.MyControl.NegativeWords.MyPlanNegativeWordAdvanceEdit planNegWordAdvaneEditer = new Melrorix.Windows.MyControl.NegativeWords.MyPlanNegativeWordAdvanceEdit(true);
            planNegWordAdvaneEditer.ShowDialog(this);
            planNegWordAdvaneEditer.Dispose();

        }
        
        #endregion

        #region 计划导出
        internal void TSMI_ExportALL_Click(object sender, System.EventArgs e)
        {
            // Export needs at least one selected plan; otherwise a warning is shown and nothing is
            // written.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                #region 提示
                MyMessageDialog messageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择想要导出的推广计划", DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                messageDialog.ShowDialog();
                messageDialog.Dispose();
                return;
                #endregion
            }
            #region 保存文件
            System.Windows.Forms.SaveFileDialog FileDialog = new System.Windows.Forms.SaveFileDialog();
            // The default file name combines the user name, the ad type label and today's date.
            bool isSem = RENNOTIA.Bll.BAccount.CurrentAdType == MelrorixAdTypes.SEM推广;
            string name = isSem ? "输入与搜索生态推广_" : "网页搜索推广_";
            FileDialog.FileName = RENNOTIA.Bll.BUser.CurrentUser.Name + "_推广计划_" + name + DateTime.Now.ToString("yyyy-MM-dd");
            // Every dot in the suggested name, for instance from a dotted user name, becomes an
            // underscore so the dialog does not treat it as an extension.
            FileDialog.FileName = FileDialog.FileName.Replace(".", "_");            
            FileDialog.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            FileDialog.AddExtension = true;
            FileDialog.Title = "Save  file";
            if (FileDialog.ShowDialog() == DialogResult.OK)
            {
                expFilePath = FileDialog.FileName;
                #region 显示相对进度条
                // Dowork runs as the progress dialog's callback and reads the path from
                // expFilePath.
                show = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(Dowork));
                show.ShowDialog(this);
                show.Dispose();
                #endregion
            }
            FileDialog.Dispose();
            // exportSuccess is set only by Dowork. It is reset after the message, so the next
            // export starts from false; a cancelled or skipped export shows no message.
            if (exportSuccess)
            {
                MyMessageDialog message = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, System.Windows.Forms.MessageBoxButtons.OK);
                message.ShowDialog();
                message.Dispose();
                exportSuccess = false;
            } 
            #endregion
        }
        private void Dowork()
        {
            // Export is retried until it succeeds or the user picks Cancel, since a failure is
            // assumed to come from the file being open elsewhere.
            do
            {
                try
                {
                    Melrorix.Windows.MyClass.ExportLogic.GridExport.ExportPlan(this.aDbKey, expFilePath, selectedUuids);
                    // The path is cleared after success and after cancel, so a stale path is not
                    // carried into the next export.
                    expFilePath = string.Empty;
                    this.exportSuccess = true;
                }
                catch (Exception ex)
                {
                    if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                    {
                        expFilePath = string.Empty;
                        break;
                    }
                }
            }
            while (!exportSuccess);
        }   

        #endregion
                
        #region 右键菜单
        private void myDGV_plans_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            // A Shift+left press marks the grid as multi-selecting; this handler only ever sets
            // the flag to true.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && (ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                MultiSelected = true;
            }
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, before the base
            // control disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
