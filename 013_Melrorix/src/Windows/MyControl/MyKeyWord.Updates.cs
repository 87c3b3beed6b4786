/*
 * Applies batch edits to the keywords selected in the grid and then refreshes the grid and its
 * menus. Each single-field setter builds a column-to-value dictionary and a starting error code,
 * then calls BatchKeywordUpdate. That method runs two progress dialogs in turn: the first writes
 * keyword rows in pages of 50,000, and the second refreshes counts and account nodes for the
 * affected groups. Group-price toggling takes a similar path through SetKeywordGroupPrice and
 * UpdateKeywordData. The progress callbacks read the shared fields iShowStateProgress, curPageNo,
 * totalPageNo and totalNum. The scroll handler loads rows into BKeyWord.BindingDataKey, and the
 * update paths remove the rows they changed from that cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using Melrorix.MyControl;
using Melrorix.Present.ViewInterface;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    public partial class MyKeyWord : UserControl, IKeywordListView, IMyKeyWord
    {
        #region 关键词更新

        /// <summary>
        ///     批量关键词更新
        /// </summary>
        /// <param name="updateValue"></param>
        /// <param name="localState"></param>
        /// <param name="uuids"></param>
        /// <param name="setNewValue"></param>
        private void BatchKeywordUpdate(Dictionary<string, object> updateValue, ErrorCode localState,
            List<int> uuids, Action<MKeyWord> setNewValue)
        {
            // Captures the first visible row before anything is written, so that the second dialog
            // can scroll back to the same place after the grid is rebuilt.
            var CurrentRowIndex = myDGV_keywords.FirstDisplayedScrollingRowIndex;
            // Assigned at the end of the first dialog's work and read by the second dialog's work,
            // so the two ShowDialog calls must stay in this order.
            HashSet<string> groupUuids = null;
            iShowStateProgress = new ShowStateProgress("关键词修改中...", () =>
            {
                // One model object is reused for every progress report; CurrentNumber counts
                // processed ids and is capped at Totality.
                var model = new UpdateAsyncCallbackEvnetResult();
                model.State = MyAsyncCallbackModel.StateType.Processing;
                model.Totality = uuids.Count;
                model.CurrentNumber = 0;
                // With pages of 50,000, 120,000 ids give three pages of 50,000, 50,000 and 20,000,
                // so totalPageNo is 3.
                List<List<int>> totalidlist = MyTools.SplitList(uuids, 50000);
                totalPageNo = totalidlist.Count(); //总页数
                curPageNo = 0;
                //每批数据5万
                InsertAsyncCallback(new MyAsyncResult(model));
                // The flag is set when any update key is visiturl or mobilevisiturl, compared
                // case-insensitively; keywords in Site-type plans are then skipped, so they are
                // neither revalidated nor written.
                var isvisitorUrl = false;
                foreach (var key in updateValue)
                {
                    if (new[] {"visiturl", "mobilevisiturl"}.Contains(key.Key.ToLower()))
                    {
                        isvisitorUrl = true;
                        break;
                    }
                }
                for (var i = 0; i < totalPageNo; i++)
                {
                    curPageNo = i + 1;
                    // Reloads the current stored rows for this page, and builds a map from plan
                    // uuid to plan type for the distinct plans on the page.
                    var kwlist = BKeyWord.GetKeywordByIDs(aDbkey, totalidlist[i]);
                    var planuuids = kwlist.Select(m => m.Planuuid).Distinct();
                    var planType = IoC.Get<IPlanBusiness>().GetPlanType(aDbkey, planuuids);
                    //列表更新
                    var stateGroups = new Dictionary<ErrorCode, List<int>>();
                    foreach (var mKeyWord in kwlist)
                    {
                        // A keyword whose plan is missing from planType is not skipped.
                        if (isvisitorUrl && planType.ContainsKey(mKeyWord.Planuuid) &&
                            planType[mKeyWord.Planuuid] == PlanType.Site)
                        {
                            continue;
                        }
                        // Keywords already in ClearLocalState keep the caller's code. Every other
                        // keyword gets the new value applied to its in-memory copy first, so
                        // Validate checks the post-update value.
                        var kwState = localState;
                        if (mKeyWord.LocalState != ErrorCode.ClearLocalState)
                        {
                            if (setNewValue != null) setNewValue.Invoke(mKeyWord);
                            // Each revalidated keyword keeps its own code, and keywords are
                            // written grouped by that code.
                            kwState = KeywordValue.Validate(mKeyWord, BAccount.CurrentAccount.domains);
                        }
                        // Example: ids 1 and 2 are clear and take the caller's code X, while id 3
                        // revalidates to Y; the page then produces two write calls, one for [1,2]
                        // and one for [3].
                        if (!stateGroups.ContainsKey(kwState)) stateGroups[kwState] = new List<int>();
                        stateGroups[kwState].Add(mKeyWord.KeyWorduuid);
                    }
                    // Each call writes the same updateValue columns; only the state code and the
                    // id list differ between calls.
                    foreach (var stateGroup in stateGroups)
                        BKeyWord.UpdateByIndexes(aDbkey, updateValue, stateGroup.Key, stateGroup.Value);
                    // The count advances by a full page and is then capped. For 120,345 ids it
                    // reads 50,000, 100,000, then 120,345; that last value is not a multiple of
                    // 1000, so InsertAsyncCallback does not report it.
                    model.CurrentNumber += 50000;
                    if (model.CurrentNumber > model.Totality) model.CurrentNumber = model.Totality;
                    InsertAsyncCallback(new MyAsyncResult(model));
                }
                // A value of -1 marks that no paging is in progress, for the callbacks that read
                // these fields.
                totalPageNo = -1;
                curPageNo = -1; ////总数据结束

                #region 刷新数据
                // The filter covers every requested id, including any skipped for Site plans, so
                // their groups are refreshed as well.
                var whereList = new List<SqlWhere>
                {
                    new SqlWhere
                    {
                        ColumnName = EKeyWord.KeyWorduuid.ToString(),
                        // A list of ids goes through In, as the advanced price update's list does.
                        Search = SearchSign.In,
                        Value = uuids.ToArray()
                    }
                };
                List<string> listDisGroup = BKeyWord.GetDistinctGroupUuids(aDbkey, whereList);
                groupUuids = new HashSet<string>(listDisGroup);
                #endregion
            });
            iShowStateProgress.ShowDialog();

            // Second dialog: for each chunk of up to 50,000 group uuids, it refreshes local-state
            // counts, tag counts and the account tree nodes of those groups.
            iShowStateProgress = new ShowStateProgress("账户数据更新中...", () =>
            {
                foreach (var list in MyTools.SplitList(groupUuids.ToList(), 50000))
                {
                    BOther.UpdateLocalStateCount(aDbkey, list);
                    BOther.UpdateTagCount(aDbkey, list);
                    MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, list);
                }
                // MyDelegateEvent runs the scroll restore on the grid's thread.
                MyControlDelegate.MyDelegateEvent(myDGV_keywords, () =>
                {
                    myDGV_keywords.FirstDisplayedScrollingRowIndex = CurrentRowIndex;
                });

                // Takes the same lock the other update paths use, and drops the cached row of each
                // requested id, so the rows with the old values are not kept.
                lock (BKeyWord.BindingDataKey)
                {
                    foreach (var uuid in uuids)
                    {
                        BKeyWord.BindingDataKey.Remove(uuid);
                    }
                }
                
                groupUuids.Clear();
                // Redraws the grid and recomputes buttons and the error tab only after the cache
                // entries have been removed.
                MyControlDelegate.MyDelegateEvent(myDGV_keywords, () =>
                {
                    myDGV_keywords.Refresh();
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                });
            });
            iShowStateProgress.ShowDialog();
        }

        /// <summary>
        ///     更新价格
        /// </summary>
        /// <param name="price"></param>
        private void UpdatePrice(double price)
        {
            // With no selection nothing is written and no dialog opens; the other setters below
            // have the same guard.
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            // The code stays ClearLocalState unless ValidateCpcPriceError flags the price. It is
            // used only for keywords that are already clear; the rest are revalidated after the
            // lambda sets Price.
            var newErrorCode = ErrorCode.ClearLocalState;
            if (KeywordValue.ValidateCpcPriceError(price)) newErrorCode = ErrorCode.KeywordValidatePriceInvalid;
            var updateValue = new Dictionary<string, object>();
            updateValue.Add("price", price);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids,
                m => m.Price = price);
        }

        /// <summary>
        ///     设置批量全部关键词组出价-更新批量表
        /// </summary>
        /// <param name="isGroupPrice"></param>
        /// <param name="list"></param>
        /// <param name="groupuuids"></param>
        /// <returns></returns>
        private List<int> SetKeywordGroupPrice(bool isGroupPrice, List<MKeyWord> list, HashSet<string> groupuuids)
        {
            // Changes only the keywords whose IsGroupPrice differs from the requested value. It
            // writes just those keywords, adds their group uuids to the caller's set and returns
            // their ids.
            var listNew = new List<MKeyWord>();
            // Remembers the last group looked up, so consecutive keywords of the same group reuse
            // tempGroup without another dictionary lookup.
            var groupUuidTag = string.Empty;
            var tempGroup = new MGroup();
            // Maps each group uuid found for these keywords to its group; the indexer below needs
            // every keyword's group to be present in this map.
            var dis = BKeyWord.GetDistinctGroups(aDbkey, list.ConvertAll(kwd => kwd.KeyWorduuid))
                .ToDictionary(g => g.Groupuuid);

            foreach (var aKeyword in list)
            {
                if (isGroupPrice != aKeyword.IsGroupPrice)
                {
                    aKeyword.IsGroupPrice = isGroupPrice;
                    // Example: with backup true, setting true gives DataOk and setting false gives
                    // DataAlert; the same rule sets PriceTag against PriceBackup.
                    aKeyword.IsGroupPriceTag = isGroupPrice == aKeyword.IsGroupPriceBackup
                        ? ColumnState.DataOk
                        : ColumnState.DataAlert;
                    if (aKeyword.IsGroupPrice)
                    {
                        //自动获取组出价
                        if (aKeyword.Groupuuid != groupUuidTag)
                        {
                            groupUuidTag = aKeyword.Groupuuid;
                            tempGroup = dis[aKeyword.Groupuuid];
                        }
                        aKeyword.Price = tempGroup.MaxPrice;
                        //大数-表示自动获取组出价-批量表中价格为空
                        _keyPrice = 999999;
                    }
                    else
                    {
                        // Turning group price off gives the keyword the current keyPrice value.
                        aKeyword.Price = keyPrice;
                    }
                    aKeyword.PriceTag = aKeyword.Price == aKeyword.PriceBackup ? ColumnState.DataOk : ColumnState.DataAlert;
                    GetUpdateTag(aKeyword);
                    listNew.Add(aKeyword);
                    groupuuids.Add(aKeyword.Groupuuid);
                }
            }
            // Writes only the changed keywords; InsertPartAsyncCallback reports progress for this
            // page.
            BKeyWord.Update(aDbkey, listNew, InsertPartAsyncCallback, false);
            // The returned ids let the caller remove exactly the changed rows from the cache.
            return listNew.Select(k => k.KeyWorduuid).ToList();
        }

        /// <summary>
        ///     设置点击关键词组出价
        /// </summary>
        /// <param name="isGroupPrice"></param>
        private void UpdateIsGroupPrice(bool isGroupPrice)
        {
            // The selection check sits inside the work delegate, so the dialog is still created
            // and shown when nothing is selected.
            iShowStateProgress = new ShowStateProgress("设置组出价...", () =>
            {
                if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
                List<int> uuidlist = SelectedUuids.ToList();
                // totalNum is the denominator InsertPartAsyncCallback uses for the whole run,
                // across all pages.
                totalNum = uuidlist.Count;
                //每批数据5万
                List<List<int>> totalidlist = MyTools.SplitList(uuidlist, 50000);
                totalPageNo = totalidlist.Count(); //总页数
                var allgroupUuids = new HashSet<string>();
                var allKeywordUuids = new List<int>();
                for (var i = 0; i < totalPageNo; i++)
                {
                    curPageNo = i + 1;
                    var listKeyWord = BKeyWord.GetListIsGroupPriceByIndex(aDbkey, totalidlist[i].ToArray(),isGroupPrice);
                    // allgroupUuids collects groups across every page, so UpdateKeywordData runs
                    // once for the whole run.
                    allKeywordUuids.AddRange(SetKeywordGroupPrice(isGroupPrice, listKeyWord, allgroupUuids));
                }
                //更改解析状态
                UpdateKeywordData(allgroupUuids.ToList(), new List<string>(), new List<string>());
                curPageNo = -1;
                totalPageNo = -1;
                totalNum = -1;

                lock (BKeyWord.BindingDataKey)
                {
                    allKeywordUuids.ForEach(k => BKeyWord.BindingDataKey.Remove(k));
                }

                // Runs after the cache removal, so the redraw does not reuse the removed rows.
                RefreshGridAndUI();
            });
            iShowStateProgress.ShowDialog();
        }

        /// <summary>
        /// Marshals the button, error-tab, grid and control-info refresh onto this control's
        /// thread, so it may be called from the progress worker.
        /// </summary>
        public void RefreshGridAndUI()
        {
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                UpdateButtonState();
                UpdateTabErrorInfo();
                myDGV_keywords.Refresh();
                SetKeyWordControlInfo();
            });
        }

        /// <summary>
        ///     更新URL
        /// </summary>
        /// <param name="url"></param>
        /// <param name="aTextBox"></param>
        private void UpdateUrl(string url, TextBox aTextBox)
        {
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            // The code is computed from the URL as typed, before any prefix is added. For example,
            // "abc" is validated as "abc" but stored with the HTTP protocol constant in front of
            // it.
            var newErrorCode = KeywordValue.ValidateVisitUrl(url, BAccount.CurrentAccount.domains);
            var updateValue = new Dictionary<string, object>();
            // The case-insensitive check leaves URLs that already start with the http or https
            // constant in any letter case unchanged.
            if(!string.IsNullOrEmpty(url) &&
                !url.ToLower().StartsWith(CpcConstants.HTTP_URL_PROTOCOL) &&
                !url.ToLower().StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
            {
                url = CpcConstants.HTTP_URL_PROTOCOL + url;
            }
            // The key "visiturl" makes BatchKeywordUpdate skip keywords in Site-type plans.
            updateValue.Add("visiturl", url);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids,
                k => k.VisitUrl=url);
            // Shows the stored, possibly prefixed, value in the text box and records it in
            // _tempTxt.
            aTextBox.Text = url;
            _tempTxt = url;
        }

        /// <summary>
        ///     更新移动Url
        /// </summary>
        /// <param name="mobileurl"></param>
        /// <param name="aTextBox"></param>
        private void UpdateMobileVisitUrl(string mobileurl, TextBox aTextBox)
        {
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            // Same flow as UpdateUrl, using the mobile validator and the "mobilevisiturl" key,
            // which also triggers the Site-plan skip.
            var newErrorCode = KeywordValue.ValidateMobileVisitUrl(mobileurl, BAccount.CurrentAccount.domains);
            var updateValue = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(mobileurl) &&
                !mobileurl.ToLower().StartsWith(CpcConstants.HTTP_URL_PROTOCOL) &&
                !mobileurl.ToLower().StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
            {
                mobileurl = CpcConstants.HTTP_URL_PROTOCOL + mobileurl;
            }
            updateValue.Add("mobilevisiturl", mobileurl);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids,
                k => k.MobileVisitUrl=mobileurl);
            aTextBox.Text = mobileurl;
            _tempTxt = mobileurl;
        }

        /// <summary>
        ///     更新AppUrl
        /// </summary>
        /// <param name="appUrl"></param>
        private void UpdateAppInvokeUrl(string appUrl)
        {
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            // The invoke URL is validated together with the trimmed package text box, because the
            // two fields are checked as a pair.
            var appPackage = textBox_appPackage.Text.Trim();
            var newErrorCode = KeywordValue.ValidateAppInvokeUrl(appUrl, appPackage);
            var updateValue = new Dictionary<string, object>();
            updateValue.Add("AppInvokeUrl", appUrl);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids,
                k => k.AppInvokeUrl = appUrl);
            _tempTxt = appUrl;
        }

        /// <summary>
        ///     更新AppPackage
        /// </summary>
        /// <param name="appPackage"></param>
        private void UpdateAppPackage(string appPackage)
        {
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            var appUrl = textBox_appInvokeUrl.Text.Trim();
            // The mirror of UpdateAppInvokeUrl: the package is validated against the trimmed
            // invoke-URL text box.
            var newErrorCode = KeywordValue.ValidateAppPackage(appPackage, appUrl);
            var updateValue = new Dictionary<string, object>();
            updateValue.Add("AppPackage", appPackage);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids,
                k => k.AppPackage = appPackage);
            _tempTxt = appPackage;
        }

        /// <summary>
        ///     更改暂停状态
        /// </summary>
        /// <param name="pause"></param>
        private void UpdatePause(bool pause)
        {
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            // Pause, match type and color all start from ClearLocalState; keywords that are not
            // already clear are revalidated.
            var newErrorCode = ErrorCode.ClearLocalState;
            var updateValue = new Dictionary<string, object>();
            updateValue.Add("pause", pause);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids,
                k => k.Pause = pause);
        }

        /// <summary>
        ///     更新匹配方式
        /// </summary>
        /// <param name="matchtype"></param>
        private void UpdateMatchType(MatchType matchtype)
        {
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            var newErrorCode = ErrorCode.ClearLocalState;
            var updateValue = new Dictionary<string, object>();
            updateValue.Add("matchtype", matchtype);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids,
                k => k.MatchType = matchtype);
        }

        /// <summary>
        ///     更改标记状态
        /// </summary>
        /// <param name="color"></param>
        private void UpdateColorTag(int color)
        {
            if ((SelectedUuids == null) || (SelectedUuids.Count == 0)) return;
            var newErrorCode = ErrorCode.ClearLocalState;
            var updateValue = new Dictionary<string, object>();
            updateValue.Add("color", color);
            BatchKeywordUpdate(updateValue, newErrorCode, SelectedUuids, k => k.Color = color);
        }

        /// <summary>
        /// Reports only when CurrentNumber is a multiple of 1000; BatchKeywordUpdate always
        /// advances it in steps of 50,000 unless it is capped.
        /// </summary>
        private void InsertAsyncCallback(IAsyncResult result)
        {
            var eventmodel = (UpdateAsyncCallbackEvnetResult) result.AsyncState;
            if (eventmodel.CurrentNumber%1000 == 0)
                iShowStateProgress.ReportProgress(0, string.Format(UpdateProgress, eventmodel.CurrentNumber, eventmodel.Totality));
        }

        /// <summary>
        /// Turns a count within one page into a count for the whole run: on page 2 with 300 done,
        /// it reports 50,300 of totalNum.
        /// </summary>
        private void InsertPartAsyncCallback(IAsyncResult result)
        {
            var eventmodel = (UpdateAsyncCallbackEvnetResult) result.AsyncState;
            iShowStateProgress.ReportProgress(0,
                string.Format(UpdateProgress, 50000*(curPageNo - 1) + eventmodel.CurrentNumber, totalNum));
        }

        /// <summary>
        /// Reads the scroll position on the grid thread and reruns Repeat validation for the given
        /// groups and tags. It then refreshes counts, restores the scroll position and updates
        /// account nodes. Finally it removes cached rows for keywords that carry either tag list.
        /// </summary>
        private void UpdateKeywordData(List<string> groupuuids, List<string> aRepTags, List<string> bRepTags,
            params EValidationcolumn[] columns)
        {
            var currentRowIndex = -1;
            MyControlDelegate.MyDelegateEvent(myDGV_keywords,
                () => { currentRowIndex = myDGV_keywords.FirstDisplayedScrollingRowIndex; });
            //关键词修改后-同步更改重复状态
            BKeyWord.DataValidation(aDbkey, groupuuids.ToArray(),
                aRepTags.ToArray(),bRepTags.ToArray(), EValidationcolumn.Repeat);
            BOther.UpdateLocalStateCount(aDbkey, groupuuids);
            BOther.UpdateTagCount(aDbkey, groupuuids);
            //关键词列表显示
            MyControlDelegate.MyDelegateEvent(myDGV_keywords,
                () => { myDGV_keywords.FirstDisplayedScrollingRowIndex = currentRowIndex; });
            //账户数据进行更新
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
            MyControlDelegate.MyDelegateEvent(myDGV_keywords, () =>
            {
                var listIndex = new List<int>();
                // Appends bRepTags to the caller's aRepTags list itself, so the caller sees the
                // merged list afterwards.
                aRepTags.AddRange(bRepTags);
                listIndex = BKeyWord.GetKeywordUuidsByRepeatTags(aDbkey, aRepTags.ToArray());
                lock (BKeyWord.BindingDataKey)
                {
                    foreach (var index in listIndex)
                    {
                        BKeyWord.BindingDataKey.Remove(index);
                    }
                }
            });
        }

        #endregion

        #region 控件

            /// <summary>
        /// 滚轮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myDGV_keywords_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling loads rows.
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }
            try
            {
                // The window covers up to 50 rows from the new position, capped at the list
                // length: NewValue 980 with 1000 entries covers rows 980 to 999.
                var preloadEnd = e.NewValue + 50 > BKeyWord.UuidIndexList.Count ? BKeyWord.UuidIndexList.Count : e.NewValue + 50;
                var range = new List<int>();
                var length = e.NewValue;
                while (length < preloadEnd)
                {
                    // A zero entry is treated as not yet filled; the handler waits in 100 ms steps
                    // until the entry becomes nonzero.
                    while (BKeyWord.UuidIndexList[length] == 0)
                    {
                        Thread.Sleep(100);
                    }
                    range.Add(BKeyWord.UuidIndexList[length]);
                    length++;
                }
                // Fetches all rows in the window with one call.
                var dt = BKeyWord.GetTableAll(aDbkey, null, range.ToArray());
                foreach (DataRow row in dt.Rows)
                {
                    // If Remove fails, the row is added; if Remove succeeds, the indexer stores it
                    // again. Either way the uuid ends up mapped to the fresh row.
                    if (!BKeyWord.BindingDataKey.Remove(MyConvert.ToInt(row["KeyWorduuid"])))
                    {
                        BKeyWord.BindingDataKey.Add(MyConvert.ToInt(row["KeyWorduuid"]), row);
                    }
                    else
                    {
                        BKeyWord.BindingDataKey[MyConvert.ToInt(row["KeyWorduuid"])] = row;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so one failed preload leaves scrolling
                // working.
                _log.Error("myDGV_keywords_Scroll", ex);
            }
        }

        public void UpdateButtonState()
        {
            try
            {
                // With nothing selected no keyword data is read, so every selection-dependent
                // menu and button is turned off.
                var hasSelection = (SelectedUuids != null) && (SelectedUuids.Count > 0);
                // Paste needs a non-empty edit model, and is refused only when the current type is
                // Pc and the source database is Site.
                var hasEditAdplan = !MyApplication.EditModel.IsEmpty && (BAccount.CurrentAdType != MelrorixAdTypes.Pc ||
                                                                         MyApplication.EditModel.FromDBKey.AdType !=
                                                                         MelrorixAdTypes.Site);
                //ADD一直显示
                var aDel = false;
                var aSelectAll = false;
                var aCopy = false;
                var aCut = false;
                var aRecover = false;
                var aExport = false;
                var aReport = false;
                var aPaste = hasEditAdplan;
                var aUrlTrace = false;
                if (hasSelection)
                {
                    // Select-all is hidden once the selected row count reaches the number of
                    // indexed keywords.
                    aSelectAll = myDGV_keywords.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BKeyWord.UuidIndexList.Count;
                }
                #region 设置过滤标记

                // Marks each filterable header whose column name has an entry in CurrentFilters.
                foreach (DataGridViewColumn column in myDGV_keywords.Columns)
                {
                    var myfilter = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                    if (myfilter != null)
                    {
                        myfilter.Filtered = BKeyWord.CurrentFilters.ContainsKey(column.Name);
                    }
                }

                #endregion

                List<List<int>> totalidlist = hasSelection ? MyTools.SplitList(SelectedUuids, 50000) : new List<List<int>>(); //每批数据5万
                myErrorMessagecs_content.ListMessageClear();
                #region 网页Url诊断异常信息

                // Collects the distinct LocalState values of the selection chunk by chunk; each
                // code other than ClearLocalState is listed as an error message.
                var eunmlists = new HashSet<int>();
                foreach (var ids in totalidlist) //拆分获取状态
                {
                    eunmlists.UnionWith(BKeyWord.GetDistinctColumnValuesByUuids(aDbkey, ids, EKeyWord.LocalState));
                }
                foreach (int i in eunmlists)
                {
                    if (i == (int) ErrorCode.ClearLocalState) continue;
                    myErrorMessagecs_content.ErrorMessageAdd((ErrorCode) i);
                }

                #endregion

                #region 网页Url状态

                // The flags are ORed over all selected keywords: one AuditPass keyword turns on
                // delete even if every other keyword is Auditing.
                foreach (var aKeywords in totalidlist) //拆分状态
                {
                    var eunmlist = BKeyWord.GetDistinctColumnValuesByUuids(aDbkey, aKeywords,
                        EKeyWord.Tag);
                    foreach (OnlineType onlinetype in eunmlist)
                    {
                        switch (onlinetype)
                        {
                            //暂停不是根据onlinestatus来区分的-是根据pause是否暂停
                            case OnlineType.ClearState: //数据已清除
                                // ClearState turns on no action.
                                break;
                            case OnlineType.AuditNoPass: //审查不通过
                                aCut = true;
                                aCopy = true;
                                aDel = true;
                                aExport = true;
                                aReport = true;
                                aUrlTrace = true;
                                break;
                            case OnlineType.OnlineState: //上线
                            case OnlineType.BindDestUrlState: //已绑定落地页
                                aCut = true;
                                aCopy = true;
                                aDel = true;
                                aRecover = true;
                                aExport = true;
                                aUrlTrace = true;
                                break;
                            case OnlineType.AuditPass: //审查通过
                                aCut = true;
                                aCopy = true;
                                aDel = true;
                                aRecover = true;
                                aExport = true;
                                aReport = true;
                                aUrlTrace = true;
                                break;
                            // Setting and Auditing keywords allow cut, copy, recover and report,
                            // but not delete, export or URL trace.
                            case OnlineType.Setting: //设置中
                            case OnlineType.Auditing: //审查中
                                aCut = true;
                                aCopy = true;
                                aRecover = true;
                                aReport = true;
                                break;
                        }
                    }
                }

                #endregion
                // BeginInvoke queues the visibility changes on the control's thread, using the
                // flags computed above.
                BeginInvoke(new MyDelegate(() =>
                {
                    TSMI_Add.Visible = true;
                    TSMI_All.Visible = !aSelectAll;
                    TSMI_Copy.Visible = aCopy;
                    TSMI_Cut.Visible = aCut;
                    TSMI_Paste.Visible = aPaste;
                    TSMI_Del.Visible = aDel;
                    button_delete.Enabled = aDel;
                    TSMI_Recover.Visible = aRecover;
                    button_restore.Enabled = aRecover;
                    TSMI_ExportALL.Visible = aExport;
                    TSMI_SearchReport.Visible = aReport;
                    TSMI_TraceUrl.Visible = aUrlTrace;
                    UrlTrace = aUrlTrace;
                    myErrorMessagecs_content.RefreshErrorMessage();
                }));
            }
            catch (Exception ex)
            {
                // Errors are logged, and the menus keep their previous state.
                this._log.Error("UpdateButtonState时出问题", ex);
            }
        }

        #endregion
    }
}
