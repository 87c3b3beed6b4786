/*
 * Drives an account export window: BtnNextClick takes the plans and groups picked in the export
 * tree, asks for a target path and runs one of four work methods inside a modal progress window,
 * picked by the radio buttons. Three of them stream a text file in UTF-16 through an IExport
 * (BasicExport, SimpleExport or AllExport). The fourth fills six DataTables from the business
 * services, writes them into a temporary workbook under DownTemp and copies it to the chosen path.
 * Every work method reports through the shared succeed flag, which BtnNextClick resets before the
 * run and reads after it. OnViewAttached must run first, since it loads the user, the DB key and
 * the radio buttons the later steps read.
 */
using Caliburn.Micro;
using ModelService = RENNOTIA.Bll.ModelService;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.StartUp.Core.Transfer.Export;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Windows;
using RadioButton = Melrorix.StartUp.Models.RadioButton;

namespace Melrorix.StartUp.Views.Transfer.Export
{
    using Group = RENNOTIA.Model.Entity.Group;
    using Idea = RENNOTIA.Model.Entity.Idea;
    /// <summary>
    /// Single-instance view model; its state lives in fields that later runs of BtnNextClick reuse
    /// instead of recreating.
    /// </summary>
    public class ExportAccountViewModel : BaseViewModel, ISingleInstance
    {
        #region MyRegion

        /// <summary>
        /// Set from BUser.CurrentUser when the view attaches; its Name seeds AccountName and so the
        /// suggested file name.
        /// </summary>
        public MUser CurrentUser { get; set; }
        #endregion

        #region 文件类型、定向类型
        /// <summary>
        /// ExportBasic starts checked and the other three unchecked. SetShowValueProgress reads
        /// them to pick the work method, and ExportImport also switches the save filter to xlsx.
        /// </summary>
        public RadioButton ExportBasic { get; set; }
        public RadioButton ExportStruct { get; set; }
        public RadioButton ExportInfo { get; set; }
        public RadioButton ExportImport { get; set; }
        #endregion

        /// <summary>
        /// 日志类
        /// </summary>
        private ILogService _log = IoC.Get<ILogService>();
        /// <summary>
        /// Replaced by ExportTreeViewModel.GetModel() at the start of each BtnNextClick; the work
        /// methods read the plan and group UUIDs from it.
        /// </summary>
        private TreeViewModel expModel = new TreeViewModel();
        /// <summary>
        /// Holds whichever IExport the last text export built; the retry path reuses that instance.
        /// </summary>
        private IExport export;

        /// <summary>
        /// Resolved from the IoC container on every read, not cached here.
        /// </summary>
        public ExportTreeViewModel ExportTreeViewModel { get { return IoC.Get<ExportTreeViewModel>(); } }

        /// <summary>
        /// Loaded once in OnViewAttached and passed to every business query and to
        /// BUpdateDB.ReleaseMemory.
        /// </summary>
        private DBKey aDbkey;

        /// <summary>
        /// Runs before any button handler can be used; everything the handlers read (user, key,
        /// radio buttons) is set here.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            CurrentUser = BUser.CurrentUser;
            AccountName = CurrentUser.Name;
            aDbkey = BAccount.GetDBKey();
            // Only ExportBasic starts checked, so with no change SetShowValueProgress keeps the
            // default Dowork method.
            ExportBasic = new RadioButton(true);
            ExportStruct = new RadioButton(false);
            ExportInfo = new RadioButton(false);
            ExportImport = new RadioButton(false);
        }

        #region 点击函数
        /// <summary>
        /// Runs the whole export in order: check the selection, ask for a path, run the chosen work
        /// method in the progress window, then report success and close.
        /// </summary>
        public void BtnNextClick()
        {
            // Reset because the flag is a field shared with the work methods; a failed earlier run
            // would otherwise block the success dialog here.
            succeed = true; // 成功标志
            expModel = ExportTreeViewModel.GetModel();
            // With no plan selected the user is warned and nothing is written or opened.
            if (expModel.Planuuids.Count <= 0)
            {
                MyMessageDialog cancelDlg = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_SelPlanGroup_Content, DialogType.WARNING, MessageBoxButtons.OK);
                cancelDlg.ShowDialog();
                return;
            }

            SaveFileDialog expSaveFileDialog = new SaveFileDialog();
            // Suggests the account name plus the current date in yyyyMMdd form, e.g. account "abc"
            // gives "abc_" followed by eight digits.
            expSaveFileDialog.FileName = AccountName + "_" + DateTime.Now.ToString("yyyyMMdd");
            // Every ASCII period in the suggested name becomes a full-width period, so "a.b_" plus
            // the date becomes "a．b_" plus the date.
            expSaveFileDialog.FileName = expSaveFileDialog.FileName.Replace(".", "．");
            expSaveFileDialog.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            expSaveFileDialog.AddExtension = true;
            expSaveFileDialog.Title = "Save  file";
            // Import mode replaces the csv/txt filter with xlsx; the other three modes keep the
            // text filter.
            if (ExportImport.IsChecked)
            {
                expSaveFileDialog.Filter = "Excel07 File|*.xlsx"; //文件格式
                expSaveFileDialog.Title = "Save file";
            }
            expSaveFileDialog.AddExtension = true;//设置扩展名
            BUpdateDB.ReleaseMemory(aDbkey);
            // Cancelling the save dialog ends the handler with nothing written and the window left
            // open.
            if (expSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                expFilePath = expSaveFileDialog.FileName;///导出文件路径
                // The success check below runs after the progress dialog returns, reading the
                // succeed value the chosen work method left.
                SetShowValueProgress();///绑定进度条

                #region 设置导出结果提示窗体
                // The export sets this to false when its file was not written (too many keywords,
                // a write or copy that failed or was cancelled). The window then stays open.
                if (succeed)
                {
                    MyMessageDialog doneDlg = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.MESSAGE, MessageBoxButtons.OK);
                    doneDlg.ShowDialog();

                    // fInfo is set only by DowrkImp, so after a text export it is null or still
                    // points at a temporary workbook from an earlier import run.
                    if (fInfo != null && fInfo.Exists)
                    {
                        // Removes the temporary workbook once its copy at the chosen path is
                        // confirmed.
                        fInfo.Delete();
                    }
                    TryClose(true);
                }
                #endregion
            }
        }

        /// <summary>
        /// Picks one work method and shows it in a modal progress window. Each check overwrites
        /// show, so the last checked option wins: import beats info, info beats struct, and with
        /// none of those checked Dowork runs.
        /// </summary>
        private void SetShowValueProgress()
        {
            show = new ShowValueProgress("导出中...", Dowork) { AutoProgressed = false };
            if (ExportStruct.IsChecked)
                show = new ShowValueProgress("导出中...", DoworkSimple) { AutoProgressed = false };
            if (ExportInfo.IsChecked)
                show = new ShowValueProgress("导出中...", DowrkAll) { AutoProgressed = false };

            if (ExportImport.IsChecked)
            {
                // The temporary folder sits under the application base directory and is created on
                // first use.
                string dir = System.AppDomain.CurrentDomain.BaseDirectory + "DownTemp";
                if (!System.IO.Directory.Exists(dir)) //target目录存在 
                {
                    System.IO.Directory.CreateDirectory(dir);
                }
                //导入模版文件路径,用于更改后导出到目标文件
                expTempFilePath = dir + @"\ExportTemplate.xlsx";
                show = new ShowValueProgress("导出中...", DowrkImp) { AutoProgressed = false };
            }
            show.ShowDialog();
        }

        /// <summary>
        /// 简单样式
        /// </summary>
        private void DoworkSimple()
        {
            export = new SimpleExport(expModel);
            try
            {
                using (StreamWriter sw = new StreamWriter(expFilePath, false, System.Text.Encoding.Unicode))
                {
                    export.Export(sw);
                }
            }
            catch (Exception ex)
            {
                // Cancel, or a retry that fails again, leaves succeed false: no success dialog.
                succeed = false;
                // The user is offered one retry; the retry writes the whole file again from the
                // start with the same export object.
                if (System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", System.Windows.Forms.MessageBoxButtons.RetryCancel) == System.Windows.Forms.DialogResult.Retry)
                {
                    using (StreamWriter sw = new StreamWriter(expFilePath, false, System.Text.Encoding.Unicode))
                    {
                        export.Export(sw);
                    }
                    succeed = true;
                }
            }
        }

        /// <summary>
        /// Same write and single-retry flow as DoworkSimple, with BasicExport producing the
        /// content.
        /// </summary>
        private void Dowork()
        {
            export = new BasicExport(expModel);
            try
            {
                using (StreamWriter sw = new StreamWriter(expFilePath, false, System.Text.Encoding.Unicode))
                {
                    export.Export(sw);
                }
            }
            catch (Exception ex)
            {
                // Cancel, or a retry that fails again, leaves succeed false: no success dialog.
                succeed = false;
                if (System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", System.Windows.Forms.MessageBoxButtons.RetryCancel) == System.Windows.Forms.DialogResult.Retry)
                {
                    using (StreamWriter sw = new StreamWriter(expFilePath, false, System.Text.Encoding.Unicode))
                    {
                        export.Export(sw);
                    }
                    succeed = true;
                }
            }
        }
        /// <summary>
        /// Same write and single-retry flow as DoworkSimple, with AllExport producing the content.
        /// </summary>
        private void DowrkAll()
        {
            export = new AllExport(expModel);
            try
            {
                using (StreamWriter sw = new StreamWriter(expFilePath, false, System.Text.Encoding.Unicode))
                {
                    export.Export(sw);
                }
            }
            catch (Exception ex)
            {
                // Cancel, or a retry that fails again, leaves succeed false: no success dialog.
                succeed = false;
                if (System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", System.Windows.Forms.MessageBoxButtons.RetryCancel) == System.Windows.Forms.DialogResult.Retry)
                {
                    using (StreamWriter sw = new StreamWriter(expFilePath, false, System.Text.Encoding.Unicode))
                    {
                        export.Export(sw);
                    }
                    succeed = true;
                }
            }
        }

        /// <summary>
        /// A single warning dialog kept as a field; DowrkImp sets its Message before showing it.
        /// </summary>
        MyMessageDialog m_Warning = new MyMessageDialog(AppErrors.System_Title_Pompt, DialogType.WARNING);
        private string expFilePath = string.Empty;///导出文件路径
        /// <summary>
        /// Set only in import mode by SetShowValueProgress; it is the workbook path GetExcelFile
        /// writes and DowrkImp copies from.
        /// </summary>
        private string expTempFilePath = string.Empty;
        private FileInfo fInfo;
        /// <summary>
        /// Limit on keyword rows in import mode; the check uses greater-than, so exactly 1,000,000
        /// rows still export and 1,000,001 stop.
        /// </summary>
        long excelSheetNum = 1000000;
        /// <summary>
        /// Import mode: builds the empty tables, fills them, checks the keyword count, writes the
        /// temporary workbook and copies it to the path the user chose.
        /// </summary>
        private void DowrkImp()
        {
            #region 创建表
            MyExcel myExcel = new MyExcel();
            DataTable dtPlan, dtGroup, dtIdea, dtKey, dtPcExtraidea, dtMobileExtraidea;
            GetDataSchema(out  dtPlan, out  dtGroup, out  dtIdea, out dtKey, out dtPcExtraidea, out dtMobileExtraidea);
            #endregion
            #region 获取数据
            GetDataContent(dtPlan, dtGroup, dtIdea, dtKey, dtPcExtraidea, dtMobileExtraidea);
            // The count is checked after all rows are loaded, so a large account is fully read
            // into memory before the limit stops it.
            if (dtKey.Rows.Count > excelSheetNum)
            {
                Form f = new MyMessageDialog(AppErrors.System_Title_Pompt, "关键词数量超过100万，请分批导出", DialogType.WARNING, MessageBoxButtons.OK);
                f.ShowDialog();
                // Only an OK answer stops the export here; if the dialog closes with any other
                // result, the workbook is written anyway.
                if (f.DialogResult == DialogResult.OK)
                {
                    succeed = false;
                    return;
                }
            }
            #endregion
            #region 生成excel文件
            GetExcelFile(myExcel, dtPlan, dtGroup, dtIdea, dtKey, dtPcExtraidea, dtMobileExtraidea);
            #endregion
            #region 创建文件
            // A missing temporary file means the workbook was never written, and succeed already
            // false means GetDataContent failed and the workbook lacks rows. Neither is copied;
            // succeed is then false, so no success dialog follows the warning.
            fInfo = new FileInfo(expTempFilePath);
            if (!fInfo.Exists || !succeed)
            {
                m_Warning.Message = "文件未正确生成，请重试";
                m_Warning.ShowDialog();
                succeed = false;
                return;
            }
            // Overwrite is allowed because the save dialog has already let the user choose an
            // existing file. A copy that throws (the chosen file open in another program) leaves
            // succeed false.
            succeed = false;
            fInfo.CopyTo(expFilePath, true);//更改目标文件名,并复制到选定目录,临时文件使用后删除
            succeed = true;
            #endregion
        }

        /// <summary>
        /// Deletes any workbook left at the shared temporary path, then hands the six tables to
        /// ExportExcelFile against that same path in the order plan, group, idea, keyword, PC
        /// extraidea, mobile extraidea.
        /// </summary>
        private void GetExcelFile(MyExcel myexcel, DataTable dtPlan, DataTable dtGroup, DataTable dtIdea, DataTable dtKey, DataTable dtPcExtraidea, DataTable dtMobileExtraidea)
        {
            // The temporary path is reused across runs, so rows from an earlier export cannot leak
            // into this one.
            if (File.Exists(expTempFilePath)) File.Delete(expTempFilePath);///暂时使用同一个模版路径,先删除
            myexcel.ExportExcelFile(dtPlan, expTempFilePath);
            myexcel.ExportExcelFile(dtGroup, expTempFilePath);
            myexcel.ExportExcelFile(dtIdea, expTempFilePath);
            myexcel.ExportExcelFile(dtKey, expTempFilePath);
            myexcel.ExportExcelFile(dtPcExtraidea, expTempFilePath);
            myexcel.ExportExcelFile(dtMobileExtraidea, expTempFilePath);
        }

        /// <summary>
        /// Fills the tables in place. A failure is logged and sets succeed to false, so DowrkImp
        /// does not copy the workbook the rows added before it were written to.
        /// </summary>
        private void GetDataContent(DataTable dtPlan, DataTable dtGroup, DataTable dtIdea,
            DataTable dtKey, DataTable dtPcExtraidea, DataTable dtMobileExtraidea)
        {
            // All tables are filled inside one try, so an exception mid-way leaves them partly
            // filled.
            try
            {
                TreeViewModel tvModel = this.expModel;
                // Each counter starts at long.MaxValue and is passed through every group and plan,
                // so the limit is per table over the whole export, not per group; the break at
                // zero is reached only after that many rows.
                long kwdNum = long.MaxValue;    //关键词标识
                long pcExtraideaNum = kwdNum;     //皇冠样式推广计划标识
                long groupNum = kwdNum;       //推广组标识
                long ideaNum = kwdNum;        //创意标识
                long mobileExtraideaNum = kwdNum; //移动皇冠样式标识
                #region 0.设置推广计划
                // Plans come from the selected UUIDs; each gets a plan row below, even when none
                // of its groups were selected.
                IEnumerable<PlanEntity> listPlan = IoC.Get<IPlanBusiness>().GetPlanByUuids(aDbkey, tvModel.Planuuids);
                foreach (PlanEntity p in listPlan)
                {
                    // Groupuuids maps a plan UUID to its selected group UUIDs; a plan missing from
                    // it adds no group, idea, extraidea or keyword rows.
                    if (tvModel.Groupuuids.ContainsKey(p.UUID))
                    {
                        #region 1.设置推广组
                        // Ideas, extraideas and keywords are fetched once per plan as dictionaries
                        // keyed by group UUID, then looked up per group below.
                        IEnumerable<Group> listGroup = IoC.Get<IGroupBusiness>().GetGroupByUuids(aDbkey, tvModel.Groupuuids[p.UUID]);

                        //创意
                        var dicIdea = IoC.Get<IIdeaBusiness>().GetIdeasByPlanUuid(aDbkey, p.UUID, tvModel.Groupuuids[p.UUID]);
                        //皇冠样式
                        var dicPcExtraidea = IoC.Get<IExtraideaBusiness>().GetExtraideasByPlanUuid(aDbkey, p.UUID, tvModel.Groupuuids[p.UUID], DeviceType.PC);
                        //移动皇冠样式
                        var dicMobileExtraidea = IoC.Get<IExtraideaBusiness>().GetExtraideasByPlanUuid(aDbkey, p.UUID, tvModel.Groupuuids[p.UUID], DeviceType.WIRELESS);

                        //关键词、创意 效果
                        var dicKeyword = IoC.Get<IKeyWordBusiness>().GetKeywordsByPlanUuid(aDbkey, p.UUID, tvModel.Groupuuids[p.UUID]);

                        foreach (Group g in listGroup)
                        {
                            #region 关键词设置

                            IEnumerable<KeyWord> listkeyword;
                            // A group missing from a dictionary gets an empty list, so it adds no
                            // rows to that table instead of failing the lookup.
                            if (!dicKeyword.TryGetValue(g.UUID, out listkeyword)) listkeyword = new List<KeyWord>();

                            #endregion

                            #region 创意设置
                            IEnumerable<Idea> listIdea;
                            if (!dicIdea.TryGetValue(g.UUID, out listIdea)) listIdea = new List<Idea>();

                            #endregion
                            #region PC皇冠样式设置
                            IEnumerable<Extraidea> listPcExtraidea;
                            if (!dicPcExtraidea.TryGetValue(g.UUID, out listPcExtraidea))
                            {
                                listPcExtraidea = new List<Extraidea>();
                            }
                            #endregion
                            #region 移动皇冠样式设置
                            IEnumerable<Extraidea> listMobileExtraidea;
                            if (!dicMobileExtraidea.TryGetValue(g.UUID, out listMobileExtraidea))
                            {
                                listMobileExtraidea = new List<Extraidea>();
                            }
                            #endregion


                            // Ideas are written inline here, while extraideas and keywords go
                            // through the static helpers that return the updated counter.
                            foreach (Idea i in listIdea)
                            {
                                if (ideaNum == 0)
                                {
                                    break;
                                }
                                #region 创意设置
                                DataRow rowIdea = dtIdea.NewRow();
                                rowIdea["创意ID（必填）"] = i.Id.ToString();
                                rowIdea["推广计划名称（必填）"] = p.CpcPlanName;
                                rowIdea["推广组（必填）"] = g.GroupName;
                                rowIdea["标题（必填）"] = i.Name;
                                rowIdea["描述1（必填）"] = i.Description1;
                                rowIdea["描述2（选填）"] = i.Description2;
                                rowIdea["默认访问url（必填）"] = i.VisitUrl;
                                rowIdea["默认显示url（选填）"] = i.ShowUrl;
                                rowIdea["移动访问url（选填）"] = i.MobileVisitUrl;
                                rowIdea["移动显示url（选填）"] = i.MobileShowUrl;
                                // Preference is turned into text by IdeaValue.PreferenceStr; every
                                // column in these tables holds strings.
                                rowIdea["创意偏好（选填）"] = RENNOTIA.Bll.ModelService.IdeaValue.PreferenceStr(i.Preference);
                                dtIdea.Rows.Add(rowIdea);
                                ideaNum--;
                                #endregion
                            }

                            // Each helper returns the remaining count so the next group continues
                            // from it.
                            pcExtraideaNum = AdddtPcExtraideaRows(dtPcExtraidea, pcExtraideaNum, p, g, listPcExtraidea);

                            mobileExtraideaNum = AdddtMobileExtraideaRows(dtMobileExtraidea, mobileExtraideaNum, p, g, listMobileExtraidea);

                            kwdNum = AdddtKeyRows(dtKey, kwdNum, p, g, listkeyword);

                            #region 推广组设置
                            // The group row is added after that group's child rows, so rows in
                            // dtGroup follow group order.
                            DataRow rowGroup = dtGroup.NewRow();
                            rowGroup["推广计划名称（必填）"] = p.CpcPlanName;
                            rowGroup["推广组（必填）"] = g.GroupName;
                            rowGroup["推广组出价（必填）"] = ModelService.GroupValue.MaxPriceStr(g.MaxPrice);
                            dtGroup.Rows.Add(rowGroup);
                            #endregion
                        } //推广组 遍历结束
                        #endregion
                    }
                    #region 推广计划转出
                    DataRow rowPlan = dtPlan.NewRow();
                    // Small or full accounts, checked by IsSmallAccountOrFullAccount with
                    // "region_city", turn cities into provinces; others go through
                    // GetAreaToString. The value is computed even when the plan uses account
                    // regions.
                    string regions = BAccount.IsSmallAccountOrFullAccount(p.AccountID, "region_city") ? RegionService.SmallAccountCitiesToProvince(p.RegionsArray) : RegionService.GetAreaToString(p.RegionsArray);
                    rowPlan["推广计划名称（必填）"] = p.CpcPlanName;
                    rowPlan["推广计划每日预算（选填）"] = ModelService.PlanValue.BudgetValue(p.Budget.MyToInt64());
                    // When IsAccountRegions converts to true, the cell holds
                    // AppSetting.UseAccountRegions instead of the region list.
                    rowPlan["推广计划投放地区（选填）"] = Convert.ToBoolean(p.IsAccountRegions) ? AppSetting.UseAccountRegions : regions;
                    rowPlan["是否内容关联（选填）"] = ModelService.PlanValue.JoinUnionStr(p.JoinUnion);
                    rowPlan["移动出价比例（选填）"] = p.MobilePriceRate;
                    dtPlan.Rows.Add(rowPlan);
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs and clears succeed rather than rethrowing, so DowrkImp goes on to write the
                // partial workbook and then refuses to copy it.
                _log.Error("error:{0}", ex);
                succeed = false;
            }
        }

        /// <summary>
        /// Appends one row per keyword until the shared counter reaches zero and returns what is
        /// left of it.
        /// </summary>
        private static long AdddtKeyRows(DataTable dtKey, long kwdNum, PlanEntity p, Group g, IEnumerable<KeyWord> listkeyword)
        {
            foreach (KeyWord k in listkeyword)
            {
                if (kwdNum == 0)
                {
                    break;
                }

                #region 关键词设置
                DataRow rowKwd = dtKey.NewRow();
                rowKwd["推广计划名称（必填）"] = p.CpcPlanName;
                rowKwd["推广组（必填）"] = g.GroupName;
                rowKwd["关键词（必填）"] = k.Name;
                rowKwd["匹配方式（选填）"] = ModelService.KeywordValue.MatchTypeValue(k.MatchType);
                rowKwd["默认访问url（选填）"] = k.VisitUrl;
                rowKwd["移动访问url（选填）"] = k.MobileVisitUrl;
                // A group-priced keyword shows the group's MaxPrice in angle brackets, e.g. 12.5
                // gives "<12.50>"; otherwise the keyword's own Price with two decimals, e.g. 3.5
                // gives "3.50".
                rowKwd["出价（选填）"] = k.IsGroupPrice ? "<" + g.MaxPrice.ToString("0.00") + ">" : k.Price.ToString("0.00");
                // The flag column follows IsGroupPrice, the same test as the price column above,
                // so the two cells agree.
                rowKwd["是否使用组出价（必填）"] = k.IsGroupPrice ? "是" : "否";
                dtKey.Rows.Add(rowKwd);
                kwdNum--;
                #endregion
            }
            return kwdNum;
        }

        /// <summary>
        /// Appends one row per mobile extraidea until the shared counter reaches zero and returns
        /// what is left.
        /// </summary>
        private static long AdddtMobileExtraideaRows(DataTable dtMobileExtraidea, long mobileExtraideaNum, PlanEntity p, Group g, IEnumerable<Extraidea> listMobileExtraidea)
        {
            foreach (var e in listMobileExtraidea)
            {
                if (mobileExtraideaNum == 0)
                {
                    break;
                }

                #region 移动皇冠样式设置
                DataRow rowMobileExtraidea = dtMobileExtraidea.NewRow();
                rowMobileExtraidea["移动皇冠样式加密ID（必填）"] = e.ExtraideaId.ToString();
                rowMobileExtraidea["推广计划名称（必填）"] = p.CpcPlanName;
                rowMobileExtraidea["推广组（必填）"] = g.GroupName;
                foreach (var es in e.SubchainList)
                {
                    // Only subchains with Rank below 5 are written; the mobile table defines
                    // subchain columns 1 to 4, and the column name is built from Rank.
                    if (es.Rank < 5)
                    {
                        rowMobileExtraidea["子链" + es.Rank + "移动名称（选填）"] = es.Name;
                        rowMobileExtraidea["子链" + es.Rank + "移动访问URL（选填）"] = es.Url;
                    }
                }
                // Only the first picture in PicList is exported; the modified-picture cell holds
                // BAccount.GetLocalPath of that picture's Pic.
                rowMobileExtraidea["当前移动图片预览URL（选填）"] = e.PicList[0].PicCdnUrl;
                rowMobileExtraidea["修改后的移动图片（选填）"] = BAccount.GetLocalPath(e.PicList[0].Pic);
                rowMobileExtraidea["图片移动访问URL（选填）"] = e.PicList[0].PicUrl;
                dtMobileExtraidea.Rows.Add(rowMobileExtraidea);
                mobileExtraideaNum--;
                #endregion
            }
            return mobileExtraideaNum;
        }

        /// <summary>
        /// Same row layout as the mobile helper with the PC column names; subchain ranks are
        /// written with no rank filter, matching the PC table's five subchain column pairs.
        /// </summary>
        private static long AdddtPcExtraideaRows(DataTable dtPcExtraidea, long pcExtraideaNum, PlanEntity p, Group g, IEnumerable<Extraidea> listPcExtraidea)
        {
            foreach (var e in listPcExtraidea)
            {
                if (pcExtraideaNum == 0)
                {
                    break;
                }

                #region 皇冠样式设置
                DataRow rowPcExtraidea = dtPcExtraidea.NewRow();
                rowPcExtraidea["皇冠样式加密ID（必填）"] = e.ExtraideaId.ToString();
                rowPcExtraidea["推广计划名称（必填）"] = p.CpcPlanName;
                rowPcExtraidea["推广组（必填）"] = g.GroupName;
                foreach (var es in e.SubchainList)
                {
                    // The column is looked up by name built from Rank, e.g. rank 3 fills the third
                    // name and URL columns.
                    rowPcExtraidea["子链" + es.Rank + "名称（选填）"] = es.Name;
                    rowPcExtraidea["子链" + es.Rank + "访问URL（选填）"] = es.Url;
                }
                rowPcExtraidea["当前图片预览URL（选填）"] = e.PicList[0].PicCdnUrl;
                rowPcExtraidea["修改后的图片（选填）"] = BAccount.GetLocalPath(e.PicList[0].Pic);
                rowPcExtraidea["图片访问URL（选填）"] = e.PicList[0].PicUrl;
                dtPcExtraidea.Rows.Add(rowPcExtraidea);
                pcExtraideaNum--;
                #endregion
            }
            return pcExtraideaNum;
        }

        /// <summary>
        /// Builds the six empty tables. Column names must match the keys used when rows are filled
        /// exactly, because a DataRow indexer given an unknown column name throws
        /// ArgumentException.
        /// </summary>
        private void GetDataSchema(out DataTable dtPlan, out DataTable dtGroup, out DataTable dtIdea, out DataTable dtKey,
            out DataTable dtPcExtraidea, out DataTable dtMobileExtraidea)
        {
            #region 构造推广计划设置数据结构
            // All columns are typed string; values are formatted to text before they are stored.
            dtPlan = new DataTable("修改推广计划设置");
            dtPlan.Columns.Add("推广计划名称（必填）", typeof(string));
            dtPlan.Columns.Add("推广计划每日预算（选填）", typeof(string));
            dtPlan.Columns.Add("推广计划投放地区（选填）", typeof(string));
            dtPlan.Columns.Add("是否内容关联（选填）", typeof(string));
            dtPlan.Columns.Add("移动出价比例（选填）", typeof(string));
            #endregion
            #region 构造推广组设置数据结构
            dtGroup = new DataTable("修改推广组设置");
            dtGroup.Columns.Add("推广计划名称（必填）", typeof(string));
            dtGroup.Columns.Add("推广组（必填）", typeof(string));
            dtGroup.Columns.Add("推广组出价（必填）", typeof(string));
            #endregion
            #region 构造创意设置数据结构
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
            #endregion
            #region 构造皇冠样式设置数据结构
            dtPcExtraidea = new DataTable("修改皇冠样式");
            dtPcExtraidea.Columns.Add("皇冠样式加密ID（必填）", typeof(string));
            dtPcExtraidea.Columns.Add("推广计划名称（必填）", typeof(string));
            dtPcExtraidea.Columns.Add("推广组（必填）", typeof(string));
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
            #endregion
            #region 构造移动皇冠样式设置数据结构
            dtMobileExtraidea = new DataTable("修改移动皇冠样式");
            dtMobileExtraidea.Columns.Add("移动皇冠样式加密ID（必填）", typeof(string));
            dtMobileExtraidea.Columns.Add("推广计划名称（必填）", typeof(string));
            dtMobileExtraidea.Columns.Add("推广组（必填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链1移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链1移动访问URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链2移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链2移动访问URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链3移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链3移动访问URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链4移动名称（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("子链4移动访问URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("当前移动图片预览URL（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("修改后的移动图片（选填）", typeof(string));
            dtMobileExtraidea.Columns.Add("图片移动访问URL（选填）", typeof(string));
            #endregion
            #region 构造关键词设置数据结构
            dtKey = new DataTable("修改关键词设置");
            dtKey.Columns.Add("推广计划名称（必填）", typeof(string));
            dtKey.Columns.Add("推广组（必填）", typeof(string));
            dtKey.Columns.Add("关键词（必填）", typeof(string));
            dtKey.Columns.Add("匹配方式（选填）", typeof(string));
            dtKey.Columns.Add("默认访问url（选填）", typeof(string));
            dtKey.Columns.Add("移动访问url（选填）", typeof(string));
            dtKey.Columns.Add("出价（选填）", typeof(string));
            dtKey.Columns.Add("是否使用组出价（必填）", typeof(string));
            #endregion
        }
        #endregion
        #region 定义全局变量
        ShowValueProgress show;
        bool succeed = true;
        #endregion
        #region 按钮
        /// <summary>
        /// Closes the window with a false dialog result and writes nothing.
        /// </summary>
        public void BtnCloseClick()
        {
            TryClose(false);
        }
        #endregion
        #region 控件绑定变量
        private string _accountName;
        /// <summary>
        /// Set from the current user's name in OnViewAttached; the setter raises a change
        /// notification so a bound view refreshes.
        /// </summary>
        public string AccountName
        {
            get
            {
                return _accountName;
            }
            set
            {
                _accountName = value;
                NotifyOfPropertyChange(() => AccountName);
            }
        }

        #endregion
    }
}
