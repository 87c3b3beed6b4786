/*
 * Runs a dialog that exports the selected plans and groups of a local account to a file the user
 * chooses. On load it fills the account combo box and has the tree view load that account. On OK
 * it reads the tree's selection into a TreeViewModel, asks for a target path and runs one export
 * callback inside a ShowValueProgress dialog. Three callbacks write text through an IExport
 * implementation; the fourth builds six DataTables from the database, writes them to a temporary
 * xlsx and copies it to the chosen path. The callbacks report back only through expDone and
 * expDataError, which button_okay_Click reads after the progress dialog closes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.Language;
using Melrorix.Present;
using RENNOTIA.DalSqlite.Common;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.StartUp.Core.Transfer.Export;
using System.Data;

namespace Melrorix.Windows
{
    /// <summary>
    /// 本地导出账户信息窗口
    /// </summary>
    public partial class MyExportAccount : MyDialogForm
    {
        /// <summary>
        /// Reusable warning dialog, created without a message; DowrkImp sets Message before showing
        /// it.
        /// </summary>
        MyMessageDialog m_Warning;

        private String expFilePath;                    //导出文件路径
        private String expTempFilePath;               //导出临时文件路径
        private TreeViewModel expModel;                     //导出的树形结构
        IExport export;                                     //导出接口
        /// <summary>
        /// Temporary xlsx that DowrkImp writes; it stays null in the other modes, so
        /// button_okay_Click deletes a file only after an import-style export.
        /// </summary>
        FileInfo fInfo;
        /// <summary>
        /// Database key for the account being exported; MyExportAccount_Load creates it and
        /// SelectLoading replaces its Key with the selected account id.
        /// </summary>
        DBKey aDbkey;
        /// <summary>
        /// An export callback sets this to true once the file is in place; button_okay_Click clears
        /// it before the progress dialog and shows the success message only when it is true
        /// afterwards.
        /// </summary>
        bool expDone;
        /// <summary>
        /// GetDataContent sets this when reading data fails, and DowrkImp then refuses to copy the
        /// temporary file.
        /// </summary>
        bool expDataError;

        /// <summary>
        /// Progress dialog that runs the chosen export callback; it is rebuilt on every OK click.
        /// </summary>
        ShowValueProgress show;

        /// <summary>
        /// 导出流
        /// </summary>
        StringBuilder sb = new StringBuilder();

        /// <summary>
        /// 账户呈现器
        /// </summary>
        AccountPresenter _accPresenter = null;

        public MyExportAccount()
        {
            // InitializeComponent must run first, because LanguageUpdate writes into the controls
            // it creates.
            InitializeComponent();

            this.LanguageUpdate();
            //create presenter
            _accPresenter = new AccountPresenter();
            // The tree view starts expanded; its AccountId keeps the designer value 0 until
            // SelectLoading sets it.
            U_ExportTreeView.IsCollapse = false;
            expFilePath = string.Empty;
            expTempFilePath = string.Empty;
            expModel = new TreeViewModel();
            m_Warning = new MyMessageDialog(AppErrors.System_Title_Pompt, DialogType.WARNING);
        }

        /// <summary>
        /// 语言更新
        /// </summary>
        private void LanguageUpdate()
        {
            // Replaces the designer texts with localized ones; radioButton_ExportImport, label2
            // and label_SelectAccount are not set here and keep their designer texts.
            this.HeaderText = AppLanguage.MyExportAccount;

            label_mess.Text = AppLanguage.MyExportAccount_Des;
            RadioButton_ExportBasic.Text = AppLanguage.MyExportAccount_RadioButton_ExportBasic;
            RadioButton_ExportStruct.Text = AppLanguage.MyExportAccount_Simple;
            RadioButton_ExportInfo.Text = AppLanguage.MyExportAccount_All;
            button_okay.Text = AppLanguage.System_Button_Ok;
            button_cancel.Text = AppLanguage.System_Button_Cancel;
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        private void SaveFile(String path)
        {
            try
            {
                // Append is false, so an existing file is overwritten; Encoding.Unicode writes
                // UTF-16 text.
                using (StreamWriter sw = new StreamWriter(path, false, Encoding.Unicode))
                {
                    sw.Write(sb.ToString());
                    MyMessageDialog d = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                    d.ShowDialog();
                    sb = null;
                }
            }
            catch (System.Exception ex)
            {
                // On failure the user can retry, and Retry calls SaveFile again recursively, so it
                // repeats until the write succeeds or the user picks Cancel, which ends without
                // further notice.
                if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    SaveFile(path);
                }
            }

        }

        /// <summary>
        /// 按钮-取消点击事件
        /// </summary>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void checkBox_simple_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing the structure-only export unchecks and disables the full-info option; any
            // other state enables it again.
            if (RadioButton_ExportStruct.Checked)
            {
                RadioButton_ExportInfo.Checked = false;
                this.RadioButton_ExportInfo.Enabled = false;
            }
            else
            {
                this.RadioButton_ExportInfo.Enabled = true;
            }
        }

        /// <summary>
        /// 按钮-确定点击事件
        /// </summary>
        private void button_okay_Click(object sender, EventArgs e)
        {
            // The tree selection is copied into expModel here, and the three text callbacks read
            // this snapshot.
            this.expModel = U_ExportTreeView.GetModel();
            // With no plan selected nothing is exported and the form stays open.
            if (this.expModel.Planuuids.Count <= 0)
            {
                MyMessageDialog d = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_SelPlanGroup_Content, DialogType.WARNING, MessageBoxButtons.OK);
                d.ShowDialog();
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The default name is the account text plus the date, e.g. an account shown as a.b
            // gives a．b_ followed by the eight-digit yyyyMMdd date; dots are replaced by the
            // full-width dot so the name has no dot ahead of the extension that AddExtension
            // appends.
            saveFileDialog.FileName = myComboBox_account.Text + "_" + DateTime.Now.ToString("yyyyMMdd");
            saveFileDialog.FileName = saveFileDialog.FileName.Replace(".", "．");
            saveFileDialog.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Title = "Save  file";
            // The import option replaces the CSV and text filters with a single xlsx filter.
            if (this.radioButton_ExportImport.Checked)
            {
                saveFileDialog.Filter = "Excel07 File|*.xlsx";
                saveFileDialog.Title = "Save file";
            }
            saveFileDialog.AddExtension = true;
            ManagerConnection.ReleaseMemory(aDbkey);

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.expFilePath = saveFileDialog.FileName;
                // Dowork (basic export) is the default, and each later check replaces the
                // callback, so if more than one option were checked the last matching branch would
                // win.
                show = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(Dowork));
                if (this.RadioButton_ExportStruct.Checked)
                {
                    show = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(DoworkSimple));
                }

                if (this.RadioButton_ExportInfo.Checked)
                {
                    show = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(DowrkAll));
                }
                if (this.radioButton_ExportImport.Checked)
                {
                    // The folder under the application base directory is created on first use; the
                    // temporary file name is fixed, so each import-style export reuses and
                    // overwrites the same file.
                    string tempPath = AppDomain.CurrentDomain.BaseDirectory + "DownTemp";
                    if (!Directory.Exists(tempPath))
                    {
                        Directory.CreateDirectory(tempPath);
                    }
                    this.expTempFilePath = tempPath + "\\" + "ExportTemplate.xlsx";
                    show = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(DowrkImp));
                }

                // Cleared before each run so that a success from an earlier click is not reported
                // again.
                this.expDone = false;
                // Modal: this blocks until the progress dialog closes, and only then is the
                // callback's expDone result read.
                show.ShowDialog(this);
                if (this.expDone)
                {
                    MyMessageDialog d = new MyMessageDialog(AppErrors.System_Title_Pompt,
                                    AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                    d.ShowDialog();
                }
                //删除缓存文件
                if (this.fInfo != null && this.fInfo.Exists)
                {
                    // Only DowrkImp assigns fInfo, so only the temporary xlsx is removed here, and
                    // it is removed even when its data was reported faulty.
                    fInfo.Delete();
                }
                // The form closes after any confirmed save dialog, whether or not the export
                // succeeded; cancelling the save dialog keeps it open.
                MyTools.FormClose(this);
            }
        }

        /// <summary>
        /// 仅导出账户结构（包含"账户、推广计划名称，推广组名称"）
        /// </summary>
        private void DoworkSimple()
        {
            // SimpleExport works on the expModel snapshot and decides the columns that are
            // written.
            export = new SimpleExport(expModel);
            try
            {
                // The target file is overwritten as UTF-16; the writer is disposed before expDone
                // is set, so a failure while flushing also counts as a failed export.
                using (StreamWriter sw = new StreamWriter(expFilePath, false, Encoding.Unicode))
                {
                    export.Export(sw);
                }
                expDone = true;
            }
            catch (System.Exception ex)
            {
                // Only one retry is made: if the second attempt throws, the exception leaves this
                // method, and Cancel returns with expDone still false.
                if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    using (StreamWriter sw = new StreamWriter(expFilePath, false, Encoding.Unicode))
                    {
                        export.Export(sw);
                    }
                    expDone = true;
                }
            }
        }

        /// <summary>
        /// 导出账户基本（除了账户、推广计划名称，推广组名称、预算、投放地区等）
        /// </summary>
        private void Dowork()
        {
            // Same write-and-retry sequence as DoworkSimple, with BasicExport producing the
            // content.
            export = new BasicExport(expModel);
            try
            {
                using (StreamWriter sw = new StreamWriter(expFilePath, false, Encoding.Unicode))
                {
                    export.Export(sw);
                }
                expDone = true;
            }
            catch (System.Exception ex)
            {
                if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    using (StreamWriter sw = new StreamWriter(expFilePath, false, Encoding.Unicode))
                    {
                        export.Export(sw);
                    }
                    expDone = true;
                }
            }
        }

        /// <summary>
        /// 导出账户所有信息（账户、推广计划名称，推广组名称、预算、投放地区）
        /// </summary>
        private void DowrkAll()
        {
            // Same write-and-retry sequence again, with AllExport producing the content.
            export = new AllExport(expModel);
            try
            {
                using (StreamWriter sw = new StreamWriter(expFilePath, false, Encoding.Unicode))
                {
                    export.Export(sw);
                }
                expDone = true;
            }
            catch (System.Exception ex)
            {
                if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    using (StreamWriter sw = new StreamWriter(expFilePath, false, Encoding.Unicode))
                    {
                        export.Export(sw);
                    }
                    expDone = true;
                }
            }
        }
        /// <summary>
        /// 导出Excel文件用于导入
        /// </summary>
        private void DowrkImp()
        {
            // The import-style export runs in three steps: build empty tables, fill them from the
            // database, then write them to the temporary xlsx.
            MyExcel tmpExcel = new MyExcel();
            DataTable dtPlan; DataTable dtGroup; DataTable dtIdea; DataTable dtKey; DataTable dtPcExtraidea; DataTable dtMobileExtraidea;
            this.GetDataSchema(out dtPlan, out dtGroup, out dtIdea, out dtKey, out dtPcExtraidea, out dtMobileExtraidea);
            // Cleared before filling so that an error from a previous run does not block this one.
            this.expDataError = false;
            this.GetDataContent(dtPlan, dtGroup, dtIdea, dtKey, dtPcExtraidea, dtMobileExtraidea);

            // The temporary file is written even when filling failed; the check below then keeps
            // it from reaching the chosen path.
            this.GetExcelFile(tmpExcel, dtPlan, dtGroup, dtIdea, dtKey, dtPcExtraidea, dtMobileExtraidea);
            this.fInfo = new FileInfo(this.expTempFilePath);
            // A missing temporary file or a data error shows the warning and leaves expDone false,
            // so no success message follows.
            if (!fInfo.Exists || this.expDataError)
            {
                this.m_Warning.Message = "文件未正确生成，请重试";
                m_Warning.ShowDialog();
                return;
            }
            // The copy overwrites any existing file at the chosen path; button_okay_Click deletes
            // the temporary file afterwards.
            fInfo.CopyTo(this.expFilePath, true);
            this.expDone = true;

        }
        /// <summary>
        /// 生成excel文件
        /// </summary>
        private void GetExcelFile(MyExcel myexcel, DataTable dtPlan, DataTable dtGroup, DataTable dtIdea, DataTable dtKey, DataTable dtPcExtraidea, DataTable dtMobileExtraidea)
        {
            // The old temporary file is removed first so that no content from an earlier export
            // remains in it.
            if (File.Exists(this.expTempFilePath))
            {
                File.Delete(this.expTempFilePath);
            }
            // All six tables go to the same path, in the order plan, group, idea, keyword, PC
            // extraidea, mobile extraidea.
            myexcel.ExportExcelFile(dtPlan, this.expTempFilePath);
            myexcel.ExportExcelFile(dtGroup, this.expTempFilePath);
            myexcel.ExportExcelFile(dtIdea, this.expTempFilePath);
            myexcel.ExportExcelFile(dtKey, this.expTempFilePath);
            myexcel.ExportExcelFile(dtPcExtraidea, this.expTempFilePath);
            myexcel.ExportExcelFile(dtMobileExtraidea, this.expTempFilePath);

        }
        /// <summary>
        /// 获取数据内容GetDataContent(dtPlan, dtGroup, dtIdea, dtKey, dtPcExtraidea, dtMobileExtraidea);
        /// </summary>
        private void GetDataContent(DataTable dtPlan, DataTable dtGroup, DataTable dtIdea, DataTable dtKey, DataTable dtPcExtraidea, DataTable dtMobileExtraidea)
        {
            //根据所选计划组获取所有创意、皇冠等数据

            //根据查询出来的计划遍历查询计划下的创意、关键词等
            try
            {
                // Reads the tree selection again instead of using expModel; Groupuuids maps a plan
                // uuid to the selected group uuids of that plan.
                TreeViewModel m_tvModel = this.U_ExportTreeView.GetModel();
                // These are row budgets: each written row decrements its counter, and a counter at
                // 0 skips its query and stops its loops. They start at long.MaxValue and never
                // reach 0 at any realistic row count, so every row is exported.
                long ideaCount = long.MaxValue;
                long PcXiCount = long.MaxValue; long MobileXiCount = long.MaxValue; ;
                long keyCount = long.MaxValue;
                // Only selected plans are loaded; a plan with no entry in Groupuuids still gets a
                // plan row below, but no group, keyword, idea or extraidea rows.
                List<MPlan> plans = BPlan.GetPlanByUuids(aDbkey, m_tvModel.Planuuids);
                foreach (MPlan mp in plans)
                {
                    if (m_tvModel.Groupuuids.ContainsKey(mp.Planuuid))
                    {
                        List<MGroup> mgList = BGroup.GetGroupByUuids(aDbkey, m_tvModel.Groupuuids[mp.Planuuid]);
                        // Children are fetched once per plan for all of its selected groups and
                        // come back keyed by group uuid, so there is no query per group.
                        Dictionary<string, List<MKeyWord>> kDic = keyCount == 0 ? new Dictionary<string, List<MKeyWord>>() : BKeyWord.GetKeywordsByPlanUuid(aDbkey, mp.Planuuid, m_tvModel.Groupuuids[mp.Planuuid].ToArray());
                        Dictionary<string, List<MIdea>> iDic = ideaCount == 0 ? new Dictionary<string, List<MIdea>>() : BIdea.GetIdeasByPlanUuid(aDbkey, mp.Planuuid, m_tvModel.Groupuuids[mp.Planuuid].ToArray());

                        Dictionary<string, List<MExtraidea>> pxiDic = PcXiCount == 0 ? new Dictionary<string, List<MExtraidea>>() : BExtraidea.GetExtraideasByPlanUuid(aDbkey, mp.Planuuid, m_tvModel.Groupuuids[mp.Planuuid].ToArray(), MelrorixEnum.DeviceType.PC);
                        Dictionary<string, List<MExtraidea>> mxiDic = MobileXiCount == 0 ? new Dictionary<string, List<MExtraidea>>() : BExtraidea.GetExtraideasByPlanUuid(aDbkey, mp.Planuuid, m_tvModel.Groupuuids[mp.Planuuid].ToArray(), MelrorixEnum.DeviceType.Mobile);

                        foreach (MGroup mg in mgList)
                        {

                            // A group with no keywords, ideas or extraideas has no key in the
                            // matching dictionary; TryGetValue then supplies an empty list and the
                            // loops below do nothing.
                            List<MKeyWord> ks = null;
                            if (!kDic.TryGetValue(mg.Groupuuid, out ks))
                                ks = new List<MKeyWord>();
                            List<MIdea> ideas = null;
                            if (!iDic.TryGetValue(mg.Groupuuid, out ideas))
                                ideas = new List<MIdea>();

                            List<MExtraidea> pxList = null;
                            if (!pxiDic.TryGetValue(mg.Groupuuid, out pxList))
                                pxList = new List<MExtraidea>();

                            List<MExtraidea> MowiList = null;
                            if (!mxiDic.TryGetValue(mg.Groupuuid, out MowiList))
                                MowiList = new List<MExtraidea>();
                            foreach (MIdea mi in ideas)
                            {
                                if (ideaCount == 0)
                                    break;
                                #region
                                DataRow dr = dtIdea.NewRow();
                                // These column names must match GetDataSchema exactly; an unknown
                                // name throws, and the catch at the end marks the whole export as
                                // failed.
                                dr["创意ID（必填）"] = mi.IdeaID.ToString();
                                dr["推广计划名称（必填）"] = mp.CpcPlanName;
                                dr["推广组（必填）"] = mg.GroupName;
                                dr["标题（必填）"] = mi.Title;
                                dr["描述1（必填）"] = mi.Description1;
                                dr["描述2（选填）"] = mi.Description2; ;
                                dr["默认访问url（必填）"] = mi.VisitUrl;
                                dr["默认显示url（选填）"] = mi.ShowUrl;
                                dr["移动访问url（选填）"] = mi.MobileVisitUrl;
                                dr["移动显示url（选填）"] = mi.MobileShowUrl;
                                dr["创意偏好（选填）"] = IdeaValue.PreferenceStr(mi.Preference); ;
                                dtIdea.Rows.Add(dr);
                                ideaCount--;
                                #endregion
                            }
                            foreach (MExtraidea pe in pxList)
                            {
                                if (PcXiCount == 0)
                                    break;
                                #region
                                DataRow dr = dtPcExtraidea.NewRow();
                                dr["皇冠样式加密ID（必填）"] = pe.ExtraideaId.ToString();
                                dr["推广计划名称（必填）"] = mp.CpcPlanName;
                                dr["推广组（必填）"] = mg.GroupName;
                                //子链
                                foreach (MExtraideaSubchain mes in pe.SubchainList)
                                {
                                    // Column names are built from Rank, e.g. Rank 3 fills
                                    // 子链3名称（选填） and 子链3访问URL（选填）; the PC table has columns for
                                    // ranks 1 to 5.
                                    dr["子链" + mes.Rank + "名称（选填）"] = mes.Name;
                                    dr["子链" + mes.Rank + "访问URL（选填）"] = mes.Url;
                                }
                                // Only the first picture is exported; an extraidea with an empty
                                // PicList throws here, and the catch turns that into expDataError.
                                dr["当前图片预览URL（选填）"] = pe.PicList[0].PicCdnUrl;
                                dr["修改后的图片（选填）"] = BAccount.GetLocalPath(pe.PicList[0].Pic);
                                dr["图片访问URL（选填）"] = pe.PicList[0].PicUrl;
                                dtPcExtraidea.Rows.Add(dr);
                                PcXiCount--;
                                #endregion
                            }
                            foreach (MExtraidea pe in MowiList)
                            {
                                if (MobileXiCount == 0)
                                    break;
                                #region
                                DataRow dr = dtMobileExtraidea.NewRow();
                                dr["移动皇冠样式加密ID（必填）"] = pe.ExtraideaId.ToString();
                                dr["推广计划名称（必填）"] = mp.CpcPlanName;
                                dr["推广组（必填）"] = mg.GroupName;
                                //子链
                                foreach (MExtraideaSubchain mes in pe.SubchainList)
                                {
                                    // The mobile table has subchain columns only for ranks 1 to 4,
                                    // so rank 5 and higher are skipped.
                                    if (mes.Rank >= 5)
                                        continue;
                                    dr["子链" + mes.Rank + "移动名称（选填）"] = mes.Name;
                                    dr["子链" + mes.Rank + "移动访问URL（选填）"] = mes.Url;

                                }

                                dr["当前移动图片预览URL（选填）"] = pe.PicList[0].PicCdnUrl;
                                dr["修改后的移动图片（选填）"] = BAccount.GetLocalPath(pe.PicList[0].Pic);
                                dr["图片移动访问URL（选填）"] = pe.PicList[0].PicUrl;
                                dtMobileExtraidea.Rows.Add(dr);
                                MobileXiCount--;
                                #endregion

                            }
                            foreach (MKeyWord mk in ks)
                            {
                                if (keyCount == 0)
                                    break;
                                #region
                                DataRow dr = dtKey.NewRow();
                                dr["推广计划名称（必填）"] = mp.CpcPlanName;
                                dr["推广组（必填）"] = mg.GroupName;
                                dr["关键词（必填）"] = mk.Cpc;
                                dr["匹配方式（必填）"] = KeywordValue.MatchTypeValue(mk.MatchType);
                                dr["默认访问url（选填）"] = mk.VisitUrl;
                                dr["移动访问url（选填）"] = mk.MobileVisitUrl; ;
                                // A keyword that uses the group price shows the group's MaxPrice
                                // in angle brackets, e.g. 1.5 becomes <1.50>; otherwise its own
                                // price is shown with two decimals.
                                dr["出价（选填）"] = (mk.IsGroupPrice ? "<" + mg.MaxPrice.ToString("0.00") + ">" : mk.Price.ToString("0.00"));
                                dr["是否使用组出价（必填）"] = (mk.IsGroupPrice ? "是" : "否");
                                dtKey.Rows.Add(dr);
                                keyCount--;
                                #endregion
                            }
                            {
                                #region

                                // Each selected group gets exactly one group row, written after
                                // its ideas, extraideas and keywords.
                                DataRow dr = dtGroup.NewRow();
                                dr["推广计划名称（必填）"] = mp.CpcPlanName;
                                dr["推广组（必填）"] = mg.GroupName;
                                dr["推广组出价（必填）"] = GroupValue.MaxPriceStr(mg.MaxPrice);
                                dtGroup.Rows.Add(dr);
                                #endregion
                            }
                        }
                    }
                    // Every loaded plan gets a row, whether or not it had selected groups.
                    DataRow dPlan = dtPlan.NewRow();

                    #region 地区
                    String regions = "";
                    // Accounts that match IsSmallAccountOrFullAccount for "region_city" have their
                    // regions converted by SmallAccountCitiesToProvince; the others use
                    // GetAreaToString.
                    if (BAccount.IsSmallAccountOrFullAccount(mp.AccountID, "region_city"))
                    {
                        regions = RegionService.SmallAccountCitiesToProvince(mp.Regions);
                    }
                    else
                    {
                        regions = RegionService.GetAreaToString(mp.Regions);
                    }
                    #endregion                  
                    dPlan["推广计划名称（必填）"] = mp.CpcPlanName;
                    dPlan["推广计划每日预算（选填）"] = PlanValue.BudgetValue(MyTools.MyToInt64(mp.Budget));
                    // When the plan uses the account regions, the AppSetting.UseAccountRegions
                    // text is written instead of the computed regions.
                    dPlan["推广计划投放地区（选填）"] = (Convert.ToBoolean(mp.IsAccountRegions) == true ? AppSetting.UseAccountRegions : regions);
                    dPlan["是否内容关联（选填）"] = PlanValue.JoinUnionStr(mp.JoinUnion);
                    dPlan["移动出价比例（选填）"] = mp.MobilePriceRate;
                    dtPlan.Rows.Add(dPlan);
                }

            }
            catch (Exception ex)
            {
                // Any failure stops filling all six tables. The export is then not copied to the
                // chosen path.
                this.expDataError = true;
                MyLog.Windows.Print.Error("error:{0}", ex);
            }


        }
        /// <summary>
        /// 获取数据架构GetDataSchema
        /// </summary>
        private void GetDataSchema(out DataTable dtPlan, out DataTable dtGroup, out DataTable dtIdea, out DataTable dtKey, out DataTable dtPcExtraidea, out DataTable dtMobileExtraidea)
        {
            //推广计划基本信息
            dtPlan = new DataTable("修改推广计划设置");
            // The column names set here fix the names GetDataContent must use, and every column
            // holds a string.
            dtPlan.Columns.Add("推广计划名称（必填）", typeof(string));
            dtPlan.Columns.Add("推广计划每日预算（选填）", typeof(string));
            dtPlan.Columns.Add("推广计划投放地区（选填）", typeof(string));
            dtPlan.Columns.Add("是否内容关联（选填）", typeof(string));
            dtPlan.Columns.Add("移动出价比例（选填）", typeof(string));
            //推广组信息
            dtGroup = new DataTable("修改推广组设置");
            dtGroup.Columns.Add("推广计划名称（必填）", typeof(string));
            dtGroup.Columns.Add("推广组（必填）", typeof(string));
            dtGroup.Columns.Add("推广组出价（必填）", typeof(string));

            //创意信息
            dtIdea = new DataTable("修改创意设置");
            dtIdea.Columns.Add("创意ID（必填）", typeof(string));
            dtIdea.Columns.Add("推广计划名称（必填）", typeof(string));
            dtIdea.Columns.Add("推广组（必填）", typeof(string));
            dtIdea.Columns.Add("标题（必填）", typeof(string));
            dtIdea.Columns.Add("描述1（必填）", typeof(string));
            dtIdea.Columns.Add("描述2（选填）", typeof(string));
            dtIdea.Columns.Add("默认访问url（必填）", typeof(string));
            dtIdea.Columns.Add("默认显示url（选填）", typeof(string));
            dtIdea.Columns.Add("移动访问url（选填）", typeof(string));
            dtIdea.Columns.Add("移动显示url（选填）", typeof(string));
            dtIdea.Columns.Add("创意偏好（选填）", typeof(string));

            //PC皇冠
            dtPcExtraidea = new DataTable("修改皇冠样式");
            dtPcExtraidea.Columns.Add("皇冠样式加密ID（必填）", typeof(string));
            dtPcExtraidea.Columns.Add("推广计划名称（必填）", typeof(string));
            dtPcExtraidea.Columns.Add("推广组（必填）", typeof(string));
            //子链
            dtPcExtraidea.Columns.Add("子链1名称（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链1访问URL（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链2名称（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链2访问URL（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链3名称（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链3访问URL（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链4名称（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链4访问URL（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链5名称（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("子链5访问URL（选填）", typeof(string));

            dtPcExtraidea.Columns.Add("当前图片预览URL（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("修改后的图片（选填）", typeof(string));
            dtPcExtraidea.Columns.Add("图片访问URL（选填）", typeof(string));

            //Mobile皇冠
            dtMobileExtraidea = new DataTable("修改移动皇冠样式");
            dtMobileExtraidea.Columns.Add("移动皇冠样式加密ID（必填）", typeof(string));
            dtMobileExtraidea.Columns.Add("推广计划名称（必填）", typeof(string));
            dtMobileExtraidea.Columns.Add("推广组（必填）", typeof(string));
            //子链
            dtMobileExtraidea.Columns.Add("子链1移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链1移动访问URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链2移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链2移动访问URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链3移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链3移动访问URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链4移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链4移动访问URL（选填）", typeof(string));
            // The mobile table stops at subchain 4, which matches the Rank check in
            // GetDataContent.
            dtMobileExtraidea.Columns.Add("当前移动图片预览URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("修改后的移动图片（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("图片移动访问URL（选填）", typeof(string));

            //关键词信息
            dtKey = new DataTable("修改关键词设置");
            // The keyword table is created last here, but GetExcelFile writes it fourth.
            dtKey.Columns.Add("推广计划名称（必填）", typeof(string));
            dtKey.Columns.Add("推广组（必填）", typeof(string));
            dtKey.Columns.Add("关键词（必填）", typeof(string));
            dtKey.Columns.Add("匹配方式（必填）", typeof(string));
            dtKey.Columns.Add("默认访问url（选填）", typeof(string));
            dtKey.Columns.Add("移动访问url（选填）", typeof(string));
            dtKey.Columns.Add("出价（选填）", typeof(string));
            dtKey.Columns.Add("是否使用组出价（必填）", typeof(string));
        }

        private void U_ExportTreeView_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel border in the control's own coordinates; subtracting one keeps the
            // right and bottom edges inside, e.g. a view 413 pixels wide gets its right edge at x
            // = 412.
            using (Pen pen = new Pen(Color.FromArgb(161, 190, 206)))
            {
                e.Graphics.DrawRectangle(
                       pen,
                       0,
                       0,
                       U_ExportTreeView.Width - 1,
                       U_ExportTreeView.Height - 1);
            }
        }

        private void MyExportAccount_Load(object sender, EventArgs e)
        {
            // With no users there is no account to export, and the combo box and tree are left
            // unfilled.
            if (BUser.CurrentUsers == null)
                return;

            // The key is first set to the current user's account; SelectLoading then replaces it
            // with the combo box value.
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            //为账户下拉框添加账户信息  
            _accPresenter.ShowAccount(BUser.CurrentUsers)
                  .ShowDropdownlist(this.myComboBox_account);
            // The current account must be selected before SelectLoading, which reads SelectedItem
            // and SelectedValue.
            myComboBox_account.SelectedValue = BUser.CurrentUser.AccountID;

            SelectLoading();
            
        }
        /// <summary>
        /// 加载查询过滤量
        /// </summary>
        private void SelectLoading()
        {
            // Returns without calling Loading when nothing is selected or the value is -1, which
            // leaves the tree's AccountId unchanged.
            if (this.myComboBox_account.SelectedItem == null)
                return;
            if (-1 == Convert.ToInt32(this.myComboBox_account.SelectedValue))
                return;

            // aDbkey and the tree view are pointed at the same account, so the data queried during
            // export matches the account the tree was loaded from.
            this.aDbkey.Key = this.myComboBox_account.SelectedValue.ToString();
            this.U_ExportTreeView.AccountId = MyTools.MyToInt64(this.myComboBox_account.SelectedValue);
            this.U_ExportTreeView.Loading();
        }
    }
}
