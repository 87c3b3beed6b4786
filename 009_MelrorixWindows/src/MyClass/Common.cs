/*
 * Static helpers shared by the Windows forms: grid and context-menu handling, star images for
 * quality scores, login and redirect flows, and startup loading of users and the current account.
 * The column-visibility menus form one cycle. InitContextMenuStrip builds one check item per
 * column from saved settings or from defaults, and SaveDataGridViewSettings writes the checked
 * states back through Setting. Each item is named "Menu_" plus its column name, so the column is
 * found again by dropping the first five characters. AddContextReportItem, RemoveContextReportItem
 * and ContainContextReportItem keep that menu in step as report columns come and go.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using Melrorix.Language;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Melrorix.Windows.MyClass
{
    public class Common
    {
        /// <summary>
        /// Each call gives the row a fresh style with a pale green background, replacing whatever
        /// row style it had.
        /// </summary>
        public static void SetDataGridViewRowStyleGreen(DataGridViewRow aRow)
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            aRow.DefaultCellStyle = style;
        }

        /// <summary>
        /// Cache for ReportColumns, filled on the first read and reused afterwards.
        /// </summary>
        static List<string> _reportColumns;

        /// <summary>
        /// 目前报表只有基本信息的5个数字：花费	单次点击花费	点击量	展现量	点击率
        /// </summary>
        public static List<string> ReportColumns
        {
            get
            {
                if (_reportColumns == null)
                {
                    // The five grid column names for the report metrics named in the summary, in
                    // the same order.
                    _reportColumns = new List<string>();
                    _reportColumns.Add("C_RCost");
                    _reportColumns.Add("C_RCpc");
                    _reportColumns.Add("C_RClick");
                    _reportColumns.Add("C_RImpression");
                    _reportColumns.Add("C_RCtr");
                }
                return _reportColumns;
            }
        }

        /// <summary>
        /// Trims spaces and tabs from both ends of each entry, in place. Entries must not be null,
        /// since Trim is called on each one.
        /// </summary>
        public static void TirmStringArray(string[] stringArray)
        {
            for (int i = 0; i < stringArray.Length; i++)
            {
                string str = stringArray[i];
                stringArray[i] = str.Trim(new char[] { ' ', '\t' });
            }
        }


        /// <summary>
        /// Probes for a lock by opening the file for reading with FileShare.None: if another handle
        /// is open, the open fails with IOException and the method returns true. The not-found
        /// catches must stay ahead of IOException, which both derive from, or a missing path would
        /// be reported as locked. A successful open is closed at once by the using block.
        /// </summary>
        public static bool IsFileLocked(string filePath)
        {
            try
            {
                using (File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                { }
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (DirectoryNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            return false;
        }

        public static string GetImportResultFilePath(string accountID, string opDateTime)
        {
            // opDateTime must parse with Convert.ToDateTime, otherwise this throws. The parsed
            // time is formatted as yyyyMMddHHmmss after the account ID and an underscore.
            return Application.StartupPath + @"\ImportRecordTemp\" + accountID + "_" + Convert.ToDateTime(opDateTime).ToString(@"yyyyMMddHHmmss") + ".xlsx";
        }

        public static void InitContextMenuStrip(DataGridView view, ContextMenuStrip strip)
        {
            // The strip is rebuilt from scratch on each call, so earlier items and their click
            // handlers are dropped.
            strip.Items.Clear();

            Config config = Setting.ReadConfig();
            TabColumnsSetting ts = null;

            if (config.TabSetting != null)
                ts = config.TabSetting.Tab.Find((m) => { return m.TabName.Equals(view.Name); });

            if (ts == null)/*第一次使用，而配置文件中设定为缺省，因此没有该样式 */
            {
                // Default path: one checked item is added for each visible column that has a
                // header; hidden or untitled columns get no item.
                foreach (DataGridViewColumn col in view.Columns)
                {
                    if (col.Visible && col.HeaderText.Length > 0)
                    {
                        var item = new ToolStripMenuItem();
                        item.Text = col.HeaderText;
                        item.Name = "Menu_" + col.Name;
                        item.CheckOnClick = true;
                        item.Checked = true;
                        // CheckOnClick has already flipped Checked by the time this runs. If
                        // exactly three columns are visible and this click unchecked one, the
                        // check is restored and a warning is shown, and no column is hidden.
                        // Otherwise the column named by the item name minus "Menu_" takes the new
                        // checked state.
                        item.Click += (sender, args) =>
                            {
                                ToolStripMenuItem btn = sender as ToolStripMenuItem;
                                if (view.Columns.GetColumnCount(DataGridViewElementStates.Visible) == 3 && !btn.Checked)
                                {
                                    btn.Checked = true;
                                    new MyMessageDialog("提示", "表格不能为空,请至少在表格中保留一列。", DialogType.WARNING).ShowDialog();
                                    return;
                                }

                                foreach (DataGridViewColumn v in view.Columns)
                                {
                                    if (v.Name == btn.Name.Substring(5))
                                    {
                                        v.Visible = btn.Checked;
                                    }
                                }
                            };
                        strip.Items.Add(item);
                    }
                }
            }
            else
            {
                // Saved path: items follow the stored column order, and each stored ColumnName
                // keeps its "Menu_" prefix, which is stripped to find the grid column. A stored
                // name with no matching grid column makes view.Columns[key] null, and reading its
                // HeaderText throws.
                foreach (TabColumnSetting tc in ts.Columns)
                {
                    var key = tc.ColumnName.Substring(5);
                    var item = new ToolStripMenuItem();
                    item.Text = view.Columns[key].HeaderText;
                    item.Name = tc.ColumnName;
                    item.CheckOnClick = true;
                    // The chained assignment applies the saved visibility to both the menu item
                    // and the grid column.
                    view.Columns[key].Visible = item.Checked = tc.ColumnVisible;
                    item.Click += (sender, args) =>
                    {
                        ToolStripMenuItem btn = sender as ToolStripMenuItem;
                        // When reverting an uncheck, this branch also sets the column visible
                        // again as well as re-checking the item.
                        if (view.Columns.GetColumnCount(DataGridViewElementStates.Visible) == 3 && !btn.Checked)
                        {
                            btn.Checked = true;
                            view.Columns[btn.Name.Substring(5)].Visible = true;
                            new MyMessageDialog("提示", "表格不能为空,请至少在表格中保留一列。", DialogType.WARNING).ShowDialog();
                            return;
                        }
                        view.Columns[btn.Name.Substring(5)].Visible = btn.Checked;
                    };

                    strip.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Only items whose names are listed under the case for materialType are changed: they are
        /// shown when the current ad type is melrorix_ad and hidden otherwise. All other items keep
        /// their visibility. The foreach casts every item to ToolStripMenuItem, so the strip must
        /// hold only menu items.
        /// </summary>
        public static void HideContextMenuStrip(ContextMenuStrip strip, AdvancedEditMaterialType materialType)
        {

            bool IsMelrorixAdType = BAccount.CurrentAdType == MelrorixAdTypes.melrorix_ad;

            foreach (ToolStripMenuItem item in strip.Items)
            {
                switch (materialType)
                {
                    case AdvancedEditMaterialType.TYPE_ADD_PLANS:
                        if (item.Name == "Menu_C_CpcQuality" ||
                            item.Name == "Menu_C_destinationUrl" ||
                            item.Name == "Menu_C_Color" ||
                            item.Name == "Menu_C_RImpression" ||
                            item.Name == "Menu_C_RCtr")
                            item.Visible = IsMelrorixAdType;
                        break;
                    case AdvancedEditMaterialType.TYPE_ADD_GROUPS:
                        if (item.Name == "Menu_C_MobileVisitUrl" ||
                            item.Name == "Menu_C_MobileShowUrl" ||
                            item.Name == "Menu_C_Color" ||
                            item.Name == "Menu_C_Preference" ||
                            item.Name == "Menu_C_RImpression" ||
                            item.Name == "Menu_C_RCtr")
                            item.Visible = IsMelrorixAdType;
                        break;
                    case AdvancedEditMaterialType.TYPE_NEW_IDEAS:
                        if (item.Name == "Menu_C_RImpression" ||
                            item.Name == "Menu_C_RCtr")
                            item.Visible = IsMelrorixAdType;
                        break;
                    case AdvancedEditMaterialType.TYPE_NEW_KEYWORDS:
                        if (item.Name == "Menu_C_joinUnion" ||
                            item.Name == "Menu_C_MobilePriceRate" ||
                            item.Name == "Menu_C_RImpression" ||
                            item.Name == "Menu_C_RCtr")
                            item.Visible = IsMelrorixAdType;
                        break;
                    default:
                        break;
                }

            }

        }

        /// <summary>
        /// Both wrappers draw the score with its label shown; they differ only in background
        /// colour.
        /// </summary>
        public static Bitmap GetGridQualityImage(object value)
        {
            return GetQualityImage(value, Color.White, true);
        }

        public static Bitmap GetDetailQualityImage(object value)
        {
            return GetQualityImage(value, Color.FromArgb(0xf4, 0xf9, 0xff), true);
        }

        public static Bitmap GetQualityImage(object value, Color backColor, bool showScore)
        {
            // The value is converted with MyConvert.ToInt and a StarRating control with StarIn
            // fixed at 2 is rendered to a bitmap.
            int v = MyConvert.ToInt(value);
            var star = new Melrorix.MyControl.StarRating
            {
                ShowScore = showScore,
                StarScore = v,
                StarIn = 2,
                BackColor = backColor
            };
            return star.ToBitmap();
        }

        public static bool LoginIfNeedByUser(MUser user)
        {
            // Returns true at once if already logged in. Otherwise the login dialog opens for
            // user; only an OK result records the login through RememberCurrentUserLogin and
            // returns true, and any other result returns false with nothing recorded.
            if (BAccount.HasLogined()) return true;
            MyUserLogin dialog = new MyUserLogin(user);
            dialog.LabelText = "账号：";
            dialog.TitleText = "登录账户";
            if (dialog.ShowDialog() != DialogResult.OK) return false;
            BAccount.RememberCurrentUserLogin();
            return true;
        }

        public static bool LoginIfNeed()
        {
            return LoginIfNeedByUser(BUser.CurrentUser);
        }

        public static void AccessUrl(string url)
        {
            // Opens url with the shell's default handler; a null or empty url does nothing.
            if (!string.IsNullOrEmpty(url)) Process.Start(url);
        }

        public static void RedirectUrl(string specialUrl, Object owner)
        {
            // Asks the redirect service for a URL that depends on the current user's role, then
            // opens it. The admin/agent, agent-query and system/mobile roles each request an agent
            // redirect with a different ad type. The user role also sends specialUrl and the
            // password joined to a timestamp with "@@@", encrypted with EncryptDesECB under a key
            // from MyKeys.
            ServiceRedirect service = new ServiceRedirect();
            MyAuthHeader auth = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            string redirectUrl = string.Empty;
            MyResHeader resHeader = null;

            try
            {
                switch (BUser.CurrentUser.Role)
                {
                    case MyRole.ROLE_ADMIN:
                    case MyRole.ROLE_AGENT:
                        resHeader = service.GetAgentRedirectInfo(auth, (int)MelrorixAdTypes.sem_360, out redirectUrl);
                        break;
                    case MyRole.ROLE_USER:
                        {
                            string password = string.Format(@"{0}@@@{1}", BUser.CurrentUser.Password, UpdateConfig.GetTimestamp());
                            var ecrypted = RENNOTIA.Common.MyEncrypt.EncryptDesECB(password, MyKeys.Popualize);
                            resHeader = service.GetUserRedirectInfo(auth, (int)MelrorixAdTypes.sem_360, specialUrl, ecrypted, out redirectUrl);
                        }
                        break;
                    case MyRole.ROLE_AGENT_USER_QUERY:
                        resHeader = service.GetAgentRedirectInfo(auth, (int)MelrorixAdTypes.that_melrorix_ad_type, out redirectUrl);
                        break;
                    case MyRole.ROLE_SYSTEM:
                    case MyRole.ROLE_MOBILE_USER:
                        resHeader = service.GetAgentRedirectInfo(auth, (int)MelrorixAdTypes.no_melrorix_sem, out redirectUrl);
                        break;
                    // Any other role leaves resHeader null, so the method returns below without
                    // opening anything.
                    default:
                        break;
                }
            }
            catch(Exception ex)
            {
                // A thrown service error is logged with the full exception and reported in a
                // warning dialog, and nothing is opened.
                MyLog.APIMelrorix.Print.Error("跳转到后台失败:" + ex.ToString());
                MyControlDelegate.MyMessageDialogShowDialog(owner, AppErrors.System_Title_Pompt, "跳转到后台失败", DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }
            
            if (resHeader == null) return;
            // On failure the dialog shows the mapped message for the first failure code when one
            // exists, and resHeader.ToString() otherwise.
            if (resHeader.IsFail)
            {
                string message = resHeader.ToString();
                if (resHeader.failures != null && resHeader.failures.Count > 0)
                {
                    message = MyExceptionErrorCode.GetErrorMessage(resHeader.failures[0].code);
                }
                MyControlDelegate.MyMessageDialogShowDialog(owner, AppErrors.System_Title_Pompt, message, DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }

            // Reached only for a response that did not fail; redirectUrl is the out value from
            // whichever call in the switch ran.
            Process.Start(redirectUrl);
        }

        public static void OpenHelpUrl()
        {
            // Opens the fixed help page through AccessUrl, so an empty address would simply do
            // nothing.
            Common.AccessUrl("http://help.example/xbfw/guanjia_help_function.html");
        }

        public static void SaveDataGridViewSettings(DataGridView view, ContextMenuStrip strip)
        {
            // Nothing is written when the strip is empty. A missing TabSetting, Tab list or entry
            // for view.Name is created. Existing column entries are matched by item name and
            // updated, and new item names are appended. Saved columns that have no menu item stay
            // as stored.
            if (strip.Items.Count > 0)
            {
                Config config = Setting.ReadConfig();

                if (config.TabSetting == null) config.TabSetting = new TabSetting();
                if (config.TabSetting.Tab == null) config.TabSetting.Tab = new List<TabColumnsSetting>();

                TabColumnsSetting ts = config.TabSetting.Tab.Find((m) => { return m.TabName.Equals(view.Name); });
                if (ts == null)
                {
                    ts = new TabColumnsSetting();
                    ts.TabName = view.Name;
                    ts.Columns = new List<TabColumnSetting>();
                    // Names are saved with their "Menu_" prefix, which InitContextMenuStrip strips
                    // when reading them back.
                    foreach (ToolStripMenuItem item in strip.Items)
                    {
                        var tc = new TabColumnSetting();
                        tc.ColumnName = item.Name;
                        tc.ColumnVisible = item.Checked;
                        ts.Columns.Add(tc);
                    }
                    config.TabSetting.Tab.Add(ts);
                }
                else
                {
                    if (ts.Columns == null) ts.Columns = new List<TabColumnSetting>();
                    foreach (ToolStripMenuItem item in strip.Items)
                    {
                        var tc = ts.Columns.Find((m) => { return m.ColumnName.Equals(item.Name); });
                        if (tc == null)
                        {
                            tc = new TabColumnSetting();
                            tc.ColumnName = item.Name;
                            tc.ColumnVisible = item.Checked;
                            ts.Columns.Add(tc);
                        }
                        else
                        {
                            tc.ColumnVisible = item.Checked;
                        }
                    }

                }

                // The whole config, not just this grid's entry, is written back.
                Setting.WriteConfig(config);
                
            }
        }
        /// <summary>
        /// 添加右键菜单
        /// 注意：如果已存在则只设置为选中不添加
        /// </summary>
        public static void AddContextReportItem(DataGridViewColumn column, ContextMenuStrip strip, DataGridView view)
        {
            // Only visible columns with a header get an item. If an item named "Menu_" plus the
            // column name already exists, it is just re-checked, so repeated calls never duplicate
            // items.
            if (column.Visible && column.HeaderText.Length > 0)
            {
                var item = ContainContextReportItem("Menu_" + column.Name, strip);
                if (item != null)
                {
                    item.Checked = true;
                    return;
                }
                item = new ToolStripMenuItem();
                item.Text = column.HeaderText;
                item.Name = "Menu_" + column.Name;
                item.CheckOnClick = true;
                item.Checked = true;
                // The click rule is the same as on the default path of InitContextMenuStrip: with
                // three visible columns, an uncheck is reverted and a warning is shown.
                item.Click += (sender, args) =>
                {
                    ToolStripMenuItem btn = sender as ToolStripMenuItem;
                    if (view.Columns.GetColumnCount(DataGridViewElementStates.Visible) == 3 && !btn.Checked)
                    {
                        btn.Checked = true;
                        new MyMessageDialog("提示", "表格不能为空,请至少在表格中保留一列。", DialogType.WARNING).ShowDialog();
                        return;
                    }

                    foreach (DataGridViewColumn v in view.Columns)
                    {
                        if (v.Name == btn.Name.Substring(5))
                        {
                            v.Visible = btn.Checked;
                        }
                    }
                };
                strip.Items.Add(item);
            }
        }

        /// <summary>
        /// 删除右键菜单
        /// </summary>
        public static void RemoveContextReportItem(DataGridViewColumn column, ContextMenuStrip strip)
        {
            // Removes the matching item if there is one; the grid column's own visibility is left
            // unchanged.
            ToolStripMenuItem item = ContainContextReportItem("Menu_" + column.Name, strip);
            if (item != null)
            {
                strip.Items.Remove(item);
            }
        }

        /// <summary>
        /// 包含右键菜单
        /// </summary>
        public static ToolStripMenuItem ContainContextReportItem(string itemName, ContextMenuStrip strip)
        {
            // Linear search by exact, case-sensitive Name that returns the first match, or null
            // when none matches. Every item in the strip is cast to ToolStripMenuItem.
            ToolStripMenuItem result = null;
            if (strip.Items.Count > 0)
            {
                foreach (ToolStripMenuItem item in strip.Items)
                {
                    if (itemName == item.Name)
                    {
                        result = item;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 设置计划treeView样式
        /// </summary>
        /// <param name="aOnlineType"></param>
        /// <returns></returns>
        public static Font GetTreeViewFontStyle(OnlineType aOnlineType)
        {
            // Only ONLINE_DELETE gets the strike-through font; every other value, including any
            // not listed here, falls back to the regular font.
            switch (aOnlineType)
            {
                case OnlineType.ONLINE_NO:
                case OnlineType.ONLINE_YES:
                case OnlineType.ONLINE_NULL:
                case OnlineType.ONLINE_IGNORE:
                    return MyFont.Regular;
                case OnlineType.ONLINE_DELETE:
                    return MyFont.Strike;
            }
            return MyFont.Regular;
        }


        public static DataGridViewCell[] GetAllDataGridCells(Melrorix.MyControl.MyDataGirdView girdView)
        {
            // Flattens the grid row by row, each row's cells in Cells collection order, into one
            // array.
            var result = new List<DataGridViewCell>();
            foreach (DataGridViewRow gridRow in girdView.Rows)
            {
                foreach (DataGridViewCell cell in gridRow.Cells)
                {
                    result.Add(cell);
                }
            }
            return result.ToArray();
        }


        public static string GetDstName(string typeName,string srcName,out bool isFind)
        {
            // The first configured type whose TypeName matches and whose Converts hold an entry
            // with SrcName srcName supplies DstName, with isFind set to true. With no match,
            // srcName comes back unchanged and isFind is false, so the result is usable either
            // way.
            var config = RENNOTIA.Common.Setting.ConfigInfo;
            var types = config.OtherPlatformSetting.Types;
            if (types != null && types.Count > 0)
            {
                foreach (var type in types)
                {
                    if (type.TypeName == typeName && type.Converts != null)
                    {
                        foreach (var convert in type.Converts)
                        {
                            if (convert.SrcName == srcName)
                            {
                                isFind = true;
                                return convert.DstName;
                            }
                        }
                    }
                }
            }
            isFind = false;
            return srcName;
        }

        /// <summary>
        /// 检查数据是否损坏
        /// 如果损坏显示对应的对话框，用户确认后进行操作
        /// 如果检查损坏没有损坏，或者损坏且用户进行了修复操作，则返回损坏的状态
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public static bool CheckIfDbMalformed(object owner,DBKey dbKey)
        {
            // Returns false at once when the database checks as sound. Otherwise the user is
            // warned that the repair loses data: Cancel returns false and keeps the database,
            // while OK deletes it and returns true. Callers such as LoadingUsers then refresh the
            // account.
            if (!ManagerConnection.CheckIfDbMalformed(dbKey)) return false;
            string message = "客户端数据库异常，点击确定进行修复。" + Environment.NewLine + "注：该操作会导致数据丢失。";

            var result = MyControlDelegate.MyMessageDialogShowDialog(owner, AppErrors.System_Title_Pompt, message, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (result != DialogResult.OK) return false;


            ManagerConnection.DeleteDataBase(dbKey);

            return true;
        }


        /// <summary>
        /// 加载用户信息
        /// </summary>
        /// <returns></returns>
        public static List<MUser> LoadingUsers(Object owner)
        {
            // When no current user is set yet, the first loaded user becomes current.
            List<MUser> users = BUser.LoadingUsers();
            if (users != null && BUser.CurrentUser == null && users.Count > 0)
            {
                BUser.CurrentUser = users[0];
            }
            // With no current user, or with an account ID of 0, CurrentAccount is cleared.
            if (BUser.CurrentUser != null && BUser.CurrentUser.AccountID != 0L)
            {
                var dbKey = new DBKey { Type = DBType.DB_AD, Key = BUser.CurrentUser.AccountID.ToString() };
                if(CheckIfDbMalformed(owner, dbKey))
                {
                    // After the repair deleted the local database, the account is refreshed
                    // through UpdateAccountByUser before it is read.
                    BUser.UpdateAccountByUser(BUser.CurrentUser);
                }
                BAccount.CurrentAccount = BAccount.GetAccountByAccountId(dbKey, BUser.CurrentUser.AccountID);
                //如果没有，则进行更新请求操作
                if (BAccount.CurrentAccount == null)
                {
                    // If the lookup finds no account, one refresh is requested and the lookup is
                    // retried once, so CurrentAccount can still end up null.
                    BUser.UpdateAccountByUser(BUser.CurrentUser);
                    BAccount.CurrentAccount = BAccount.GetAccountByAccountId(dbKey, BUser.CurrentUser.AccountID);
                }

            }
            else
            {
                BAccount.CurrentAccount = null;
            }

            // Returns the loaded list as given, which may be null or empty.
            return users;
        }

    }
}
