/*
 * Connects plan screens to the business layer (BPlan, BAccount, BGroup) through the database key
 * _key. Each view constructor sets one view field. Methods that read a view need the matching
 * constructor: AddPlans needs the add view, and UpdateByField with its helpers needs the update
 * view. A batch edit goes through UpdateByField, which applies the change to each selected plan
 * and compares it with the plan's Backup value to set that column's tag. GetPlanInfoUpdate then
 * validates the plan, works out its online Tag, saves it and copies it into the view's
 * PlansToUpdate entry before raising OnSinglePlanUpdated. AddPlans checks names, sets every Backup
 * to the current value so all column tags start at Default, and then inserts the plans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.Model;using RENNOTIA.Bll;using RENNOTIA.Bll.ModelService;
using Melrorix.Present.ViewInterface;
using System.Data;
using RENNOTIA.Common;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;


namespace Melrorix.Present
{
    /// <summary>
    /// Presenter whose behaviour depends on which constructor built it. The events are raised
    /// synchronously on the calling thread from inside the update and add methods.
    /// </summary>
    public class PlanPresenter
    {
        /// <summary>
        /// Each constructor that takes a view sets exactly one of these four view fields and leaves
        /// the other three null.
        /// </summary>
        private IPlanListView _planListView;
        private IPlanUpdateView _planUpdateView;
        private IPlanDeleteView _planDeleteView;
        private IPlanAddView _planAddView;
        /// <summary>
        /// Passed unchanged to every BPlan and BAccount call, so all reads and writes go to the
        /// database it identifies.
        /// </summary>
        private DBKey _key;

        /// <summary>
        /// Leaves every field null. Only the ShowPlan and ShowAllPlan methods can be used on an
        /// instance built this way, because they read no field.
        /// </summary>
        public PlanPresenter()
        { 
        
        }
        # region 显示计划
        /// <summary>
        /// 显示主题推广计划
        /// </summary>
        /// <param name="plans"></param>
        public PlanView ShowPlan(List<MPlan> plans)
        {
            // Wraps the caller's list directly, without going through _key or the database.
            return new PlanView(plans);
        }

        /// <summary>
        /// 显示所有CPC计划
        /// </summary>
        /// <returns></returns>
        public PlanView ShowPlan()
        {
            // This overload and ShowAllPlan both build the view from a new empty list and read
            // nothing through _key.
            return new PlanView(new List<MPlan>());
        }

        /// <summary>
        /// 显示所有主题推广计划
        /// </summary>
        /// <returns></returns>
        public PlanView ShowAllPlan()
        {
            return new PlanView(new List<MPlan>());
        }
        # endregion

        # region 事件
        /// <summary>
        /// 更新进度条事件
        /// </summary>
        public event EventHandler<MyPlanEditProgressArgs> OnUpdateProgressChanged;

        /// <summary>
        /// 有效性验证
        /// </summary>
        public event EventHandler<MyValidateArgs> OnValidateCompleted;

        /// <summary>
        /// 计划更新完成
        /// </summary>
        public event EventHandler<MySinglePlanUpdateArgs> OnSinglePlanUpdated;

        /// <summary>
        /// 计划删除
        /// </summary>
        public event EventHandler<MyPlanDeleteArgs> OnPlanDeleted;

        /// <summary>
        /// 添加计划
        /// </summary>
        public event EventHandler<MyPlanAddArgs> OnPlanAdded;
        #endregion


        /// <summary>
        /// The list, update, delete and add constructors all follow the same pattern: store the
        /// view and the key.
        /// </summary>
        public PlanPresenter(IPlanListView view, DBKey key)
        {
            _planListView = view;
            _key = key;
        }
        public PlanPresenter(IPlanUpdateView view, DBKey key)
        {
            _planUpdateView = view;
            _key = key;
        }
        public PlanPresenter(IPlanDeleteView view, DBKey key)
        {
            _planDeleteView = view;
            _key = key;
        }

        public PlanPresenter(IPlanAddView view, DBKey key)
        {
            _planAddView = view;
            _key = key;
        }

        /// <summary>
        /// 用指定的sql语句进行SQLite查询
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <param name="sorts">排序</param>
        public void BindingDataIndex(string sql, List<SqlSort> sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // Builds the final query from the caller's SQL plus an optional ORDER BY. Example:
            // sorts [CpcPlanName ascending, Budget descending] produce sql + " order by
            // CpcPlanName COLLATE PinYin  <order>,Budget <order>", where each <order> is the name
            // of sort.Order. The parameters are passed on unchanged.
            StringBuilder sb = new StringBuilder(sql);
            if (sorts != null && sorts.Count > 0)//对查询结果排序
            {
                sb.Append(" order by ");
                for (int i = 0; i < sorts.Count; i++)
                {
                    SqlSort sort = sorts[i];
                    // For an ROnlineProblems sort, a CASE key goes first: rows with RImpression
                    // not equal to 0 get 0 and rows with RImpression equal to 0 get 1. Because the
                    // key has no direction, SQLite sorts it ascending, so rows with impressions
                    // come first and ROnlineProblems orders rows only within each group.
                    if (sort.ColumnName.Equals("ROnlineProblems"))    //如果是在线问题排序，将其他状态忽略
                        sb.Append("CASE WHEN RImpression != 0 THEN 0 WHEN RImpression = 0 THEN 1 END, ");
                    sb.Append(sort.ColumnName);
                    // The plan name column sorts with the PinYin collation. SQLite rejects the
                    // statement if no collation of that name is registered on the connection.
                    if (sort.ColumnName == EPlan.CpcPlanName.ToString())
                        sb.Append(" COLLATE PinYin ");
                    sb.Append(" ");
                    sb.Append(sort.Order.ToString());
                    // Adds a comma only between items, so the clause never ends with a trailing
                    // separator.
                    if (i < sorts.Count - 1)
                        sb.Append(",");
                }
            }
            // This method returns nothing; any result is handled by BPlan.GetBindingDataIndex.
            BPlan.GetBindingDataIndex(_key, sb.ToString(), parameters);
        }

        # region 更新
        /// <summary>
        /// 依次更新选中的某个字段
        /// </summary>
        /// <param name="v"></param>
        public void UpdateByField(PlanUpdateValue v)
        {
            #region MyRegion
            // Negative words chosen for two or more plans are merged into each plan's existing
            // lists. For a single plan, BackWorker_Update replaces the lists instead. Every other
            // update type also goes through BackWorker_Update.
            if (v.Type == PlanUpdateValue.EType.NegativeWords && v.SelectedPlans.Count > 1)
            {
                foreach (MPlan plan in v.SelectedPlans)
                {
                    BackWorker_NegativeWords_Update(v, plan);
                    // CurrentProgress is the 1-based position of the plan found by IndexOf. With
                    // three selected plans the events report 1/3, 2/3 and 3/3.
                    OnUpdateProgressChanged(this, new MyPlanEditProgressArgs()
                    {
                        AccountUuid = plan.Accountuuid,
                        PlanUuid = plan.Planuuid,
                        CurrentProgress = (v.SelectedPlans.IndexOf(plan) + 1),
                        TotalProgress = v.SelectedPlans.Count
                    });
                }
            }
            else
            {
                foreach (MPlan plan in v.SelectedPlans)
                {
                    BackWorker_Update(v, plan);
                    OnUpdateProgressChanged(this, new MyPlanEditProgressArgs()
                    {
                        AccountUuid = plan.Accountuuid,
                        PlanUuid = plan.Planuuid,
                        CurrentProgress = (v.SelectedPlans.IndexOf(plan) + 1),
                        TotalProgress = v.SelectedPlans.Count
                    });
                }
            }
            // Clearing has to wait until every plan is done, because GetPlanInfoUpdate looks up
            // each plan's cached copy in this list during the loop.
            _planUpdateView.PlansToUpdate.Clear();
            #endregion
        }

        /// <summary>
        /// 添加计划
        /// </summary>
        /// <returns></returns>
        public bool AddPlans()
        {
            #region MyRegion
            // Stops at the first plan whose name clashes. That plan gets ECA_DuplicatedName and
            // the method returns false, but the plans before it are already inserted and
            // announced, and the plans after it are left untouched.
            foreach (MPlan addPlan in _planAddView.PlansToAdd)
            {
                if (BPlan.GetSameNamePlans(_key, addPlan).Count > 0)
                {
                    addPlan.LocalState = ErrorCode.ECA_DuplicatedName;
                    return false;
                }
                addPlan.LocalState = ErrorCode.Default;

                //当状态级别为计划时，继承自账户
                if (addPlan.Regions == null)
                {
                    // A plan without regions takes the regions of the current user's account. If
                    // that account is not found, Regions stays null.
                    MAccount account = BAccount.GetAccountByAccountId(_key, BUser.CurrentUser.AccountID);
                    if (account != null)
                     addPlan.Regions = account.Regions;

                }

                // Replaces a null schedule with an empty list before ScheduleBackup copies it, so
                // later JSON comparisons start from a list.
                if (addPlan.Schedule == null)
                    addPlan.Schedule = new List<MPlan.MSchedule>();


                // Each Backup is set to the current value and each column tag to Default.
                // BackWorker_Update later compares edits against these values, so an edit that
                // restores a value turns its tag back to Default.
                addPlan.BudgetBackup = addPlan.Budget;
                addPlan.BudgetTag = ColumnState.Default;
                addPlan.CpcPlanNameBackup = addPlan.CpcPlanName;
                addPlan.CpcPlanNameTag = ColumnState.Default;
                addPlan.ExactNegativeWordsBackup = addPlan.ExactNegativeWords;
                addPlan.ExactNegativeWordsTag = ColumnState.Default;
                addPlan.ExcludeIpsBackup = addPlan.ExcludeIps;
                addPlan.ExcludeIpsTag = ColumnState.Default;
                addPlan.JoinUnionBackup = addPlan.JoinUnion;
                addPlan.JoinUnionTag = ColumnState.Default;
                addPlan.NegativeWordsBackup = addPlan.NegativeWords;
                addPlan.NegativeWordsTag = ColumnState.Default;
                addPlan.PauseBackup = addPlan.Pause;
                addPlan.PauseTag = ColumnState.Default;
                addPlan.RegionsBackup = addPlan.Regions;
                addPlan.RegionsTag = ColumnState.Default;
                addPlan.MobilePriceRateBackUp = addPlan.MobilePriceRate;
                addPlan.MobilePriceRateTag = ColumnState.Default;
                addPlan.ScheduleBackup = addPlan.Schedule;
                addPlan.ScheduleTag = ColumnState.Default;
                addPlan.ShowProbBackup = addPlan.ShowProb;
                addPlan.ShowProbTag = ColumnState.Default;

                // RepeatTag is derived from the plan name alone, through PlanValue.
                addPlan.RepeatTag = PlanValue.GetPlanRepeatTag(addPlan.CpcPlanName);
                BPlan.Insert(_key, addPlan);
                //把选中的内容加到cache里面去,点击分组管理的时候，选中该计划
                BPlan.CurrentPlan = addPlan;
                BGroup.CurrentGroup = null;
                
                if (OnPlanAdded != null)
                    OnPlanAdded(this, new MyPlanAddArgs()
                    {
                        Accountuuid = addPlan.Accountuuid,
                        Planuuid = addPlan.Planuuid,
                    });
            }

            // Reached only when no name clashed. An empty PlansToAdd also returns true, with
            // nothing inserted and no event raised.
            return true;//添加成功
            #endregion
        }

        /// <summary>
        /// 更新否定词选项时的操作
        /// </summary>
        /// <param name="v"></param>
        /// <param name="aMPlan"></param>
        private void BackWorker_NegativeWords_Update(PlanUpdateValue v, MPlan aMPlan)
        {
            // Only the NegativeWords type does anything here; every other type falls through with
            // no change.
            switch (v.Type)
            {
                case PlanUpdateValue.EType.NegativeWords:
                    // Merges the new words into each list without case-insensitive duplicates,
                    // using DealNewNegativeWords. Example: existing {a} with new {A,b} gives
                    // {a,b}.
                    aMPlan.NegativeWords = DealNewNegativeWords(aMPlan.NegativeWords, v.NegativeWords);
                    aMPlan.ExactNegativeWords = DealNewNegativeWords(aMPlan.ExactNegativeWords, v.ExactNegativeWords);
                    // MyTools.NegsArrayCompare decides whether the merged list still matches the
                    // backup; a match leaves the column unchanged.
                    if (!MyTools.NegsArrayCompare(aMPlan.NegativeWordsBackup, aMPlan.NegativeWords))
                        aMPlan.NegativeWordsTag = ColumnState.ManuallyUpdate;
                    else
                        aMPlan.NegativeWordsTag = ColumnState.Default;

                    if (!MyTools.NegsArrayCompare(aMPlan.ExactNegativeWordsBackup, aMPlan.ExactNegativeWords))
                        aMPlan.ExactNegativeWordsTag = ColumnState.ManuallyUpdate;
                    else
                        aMPlan.ExactNegativeWordsTag = ColumnState.Default;

                    // If both lists match their backups again and no other column is changed, the
                    // plan is saved directly without validation. A plan still being added keeps the
                    // Adding state, and any other plan returns to Default. A draft or a plan with
                    // other changes goes through GetPlanInfoUpdate, which keeps its state.
                    if (aMPlan.NegativeWordsTag == ColumnState.Default && aMPlan.ExactNegativeWordsTag ==  ColumnState.Default
                        && aMPlan.Tag != OnlineType.Draft && !aMPlan.GetAllTags().Contains(ColumnState.ManuallyUpdate))
                    {
                        aMPlan.Tag = aMPlan.Tag == OnlineType.Adding ? OnlineType.Adding : OnlineType.Default;
                        BPlan.Update(_key, aMPlan);
                    }
                    else
                        GetPlanInfoUpdate(aMPlan);

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 后台线程用于执行批量编辑
        /// </summary>
        private void BackWorker_Update(PlanUpdateValue v, MPlan aMPlan)
        {
            switch (v.Type)
            {
                case PlanUpdateValue.EType.Name:
                    // Nothing happens when the name is unchanged. Otherwise UpdateOldName runs
                    // while the plan still has its old name, so it clears the duplicate-name error
                    // of the plans that GetSameNamePlans returns for that old name.
                    if (aMPlan.CpcPlanName == v.Value.ToString()) //和cache相等  更新成功
                        break;
                    UpdateOldName(aMPlan);
                    aMPlan.CpcPlanName = v.Value.ToString();
                    // After the rename, GetPlanInfoUpdate runs the duplicate check again with the
                    // new name.
                    if (aMPlan.CpcPlanNameBackup.Equals(aMPlan.CpcPlanName))
                        aMPlan.CpcPlanNameTag = ColumnState.Default;
                    else
                        aMPlan.CpcPlanNameTag = ColumnState.ManuallyUpdate;
                    GetPlanInfoUpdate(aMPlan);
                    break;

                case PlanUpdateValue.EType.Budget:
                    // A value equal to AppSetting.DonotLimitAmount is replaced by "0" for the
                    // no-change check below.
                    string value = v.Value.ToString();
                    if (AppSetting.DonotLimitAmount.Equals(value))
                        value = "0";
                    
                    if (aMPlan.Budget == MyTools.MyToDouble(value) )
                        break;
                    aMPlan.Budget = MyTools.MyToDouble(v.Value);
                    // Budgets are compared as doubles with exact equality, so the tag returns to
                    // Default only when the budget matches the backup exactly.
                    if (aMPlan.BudgetBackup.Equals(aMPlan.Budget))
                        aMPlan.BudgetTag = ColumnState.Default;
                    else
                        aMPlan.BudgetTag = ColumnState.ManuallyUpdate;
                    GetPlanInfoUpdate(aMPlan);
                    break;

                case PlanUpdateValue.EType.Pause:
                    // An unchanged pause flag skips the update. JoinUnion below has no such early
                    // exit, so it is revalidated and saved even when the value is the same.
                    if (aMPlan.Pause == Convert.ToBoolean(v.Value))
                        break;
                    aMPlan.Pause = Convert.ToBoolean(v.Value);
                    if (aMPlan.PauseBackup.Equals(aMPlan.Pause))
                        aMPlan.PauseTag = ColumnState.Default;
                    else
                        aMPlan.PauseTag = ColumnState.ManuallyUpdate;
                    GetPlanInfoUpdate(aMPlan);
                    break;

                case PlanUpdateValue.EType.JoinUnion:
                    aMPlan.JoinUnion = Convert.ToBoolean(v.Value);
                    if (aMPlan.JoinUnionBackup.Equals(aMPlan.JoinUnion))
                        aMPlan.JoinUnionTag = ColumnState.Default;
                    else
                        aMPlan.JoinUnionTag = ColumnState.ManuallyUpdate;
                    GetPlanInfoUpdate(aMPlan);
                    break;

                case PlanUpdateValue.EType.NegativeWords:
                    // A single-plan edit replaces both lists. ComparePlanNegativeWords treats
                    // null, an empty array and {""} as equal when it compares them with the
                    // backup.
                    aMPlan.NegativeWords = v.NegativeWords;
                    aMPlan.NegativeWordsTag = ComparePlanNegativeWords(aMPlan.NegativeWords, aMPlan.NegativeWordsBackup);
                    aMPlan.ExactNegativeWords = v.ExactNegativeWords;
                    aMPlan.ExactNegativeWordsTag = ComparePlanNegativeWords(aMPlan.ExactNegativeWords, aMPlan.ExactNegativeWordsBackup);
                    GetPlanInfoUpdate(aMPlan);
                    break;

                case PlanUpdateValue.EType.Regions:
                    aMPlan.Regions = v.Regions;
                    // The flag is stored as an Int16, so true becomes 1 and false becomes 0.
                    aMPlan.IsAccountRegions = Convert.ToInt16(v.IsAccountRegions);

                    // The tag stays Default when the plan uses the account's regions (value 1) and
                    // had no regions of its own, or when MyTools.ArrayCompare finds the new
                    // regions equal to the backup.
                    if ((aMPlan.IsAccountRegions == 1 && (aMPlan.RegionsBackup == null || aMPlan.RegionsBackup.Length == 0) )|| MyTools.ArrayCompare(aMPlan.RegionsBackup, aMPlan.Regions))
                        aMPlan.RegionsTag = ColumnState.Default;
                    else
                        aMPlan.RegionsTag = ColumnState.ManuallyUpdate;
                    GetPlanInfoUpdate(aMPlan);
                    break;

                case PlanUpdateValue.EType.MobilePriceRate:

                    if (string.IsNullOrEmpty(v.Value.ToString()))
                    {
                        aMPlan.MobilePriceRate = 1;
                    }
                    else
                        aMPlan.MobilePriceRate = Convert.ToDouble(v.Value);

                    if (aMPlan.MobilePriceRateBackUp == aMPlan.MobilePriceRate)
                        aMPlan.MobilePriceRateTag = ColumnState.Default;
                    else
                        aMPlan.MobilePriceRateTag = ColumnState.ManuallyUpdate;
                    GetPlanInfoUpdate(aMPlan);
                    break;
                case PlanUpdateValue.EType.Schedule:
                    aMPlan.Schedule = v.Schedules;
                    // Schedules are compared by their JSON text, so the same entries in a
                    // different order count as a change.
                    if (MyJson.SerializeObject(aMPlan.ScheduleBackup) == MyJson.SerializeObject(aMPlan.Schedule))
                        aMPlan.ScheduleTag = ColumnState.Default;
                    else
                        aMPlan.ScheduleTag = ColumnState.ManuallyUpdate;
                    GetPlanInfoUpdate(aMPlan);
                    break;

                case PlanUpdateValue.EType.BudgetOfflineTime:
                    // The offline time has no backup and no column tag, so it never affects the
                    // Tag that GetPlanInfoUpdate works out.
                    aMPlan.OfflineTime = v.BudgetOfflineTime;
                    GetPlanInfoUpdate(aMPlan);
                    break;

                default:
                    break;
            }
        }
        # endregion
       
        /// <summary>
        /// 计划否定词状态比较
        /// </summary>
        /// <param name="negativeSource"></param>
        /// <param name="negativeCompare"></param>
        /// <returns></returns>
        private ColumnState ComparePlanNegativeWords(string[] negativeSource, string[] negativeCompare)
        {
            // Callers pass the current list as the source and the backup as the compare. An empty
            // source (null or length 0) matches an empty compare: null, length 0, or a single "".
            // A non-empty source must match the compare element by element, in order and
            // case-sensitively. For example, {a,b} against {b,a} gives ManuallyUpdate, and so does
            // {""} against a null backup.
            if (negativeSource == null)
            {
                if (negativeCompare == null)
                    return ColumnState.Default;
                else if (negativeCompare.Length == 0)
                    return ColumnState.Default;
                else if (negativeCompare.Length == 1)
                {
                    if (negativeCompare[0] == string.Empty)
                        return ColumnState.Default;
                    else
                        return ColumnState.ManuallyUpdate;
                }
                else
                    return ColumnState.ManuallyUpdate;
            }
            else if (negativeSource.Length == 0)
            {
                if (negativeCompare == null)
                    return ColumnState.Default;
                else if (negativeCompare.Length == 0)
                    return ColumnState.Default;
                else if (negativeCompare.Length == 1)
                {
                    if (negativeCompare[0] == string.Empty)
                        return ColumnState.Default;
                    else
                        return ColumnState.ManuallyUpdate;
                }
                else
                    return ColumnState.ManuallyUpdate;
            }

            // The source has at least one entry here, so a null or empty backup means the list was
            // changed.
            if (negativeCompare == null || negativeCompare.Length == 0)
                return ColumnState.ManuallyUpdate;

            if (negativeSource.Length != negativeCompare.Length)
                return ColumnState.ManuallyUpdate;
            else
            {
                for (int i = 0; i < negativeSource.Length; i++)
                {
                    if (!negativeSource.GetValue(i).Equals(negativeCompare.GetValue(i)))
                        return ColumnState.ManuallyUpdate;
                }
                return ColumnState.Default;
            }
        }

        /// <summary>
        /// Merges the words in newWords into words without case-sensitive duplicates. Example: words
        /// {a,b} with newWords {B,c} gives {a,b,c}. A null or empty newWords returns words as it is, and
        /// empty words returns newWords.
        /// </summary>
        private string[] DealNewNegativeWords(string[] words, string[] newWords)
        {
            if (newWords == null || newWords.Length == 0)
                return words;
            if (words != null && words.Length > 0)
            {
                // The trailing ";" makes every word, including the last, end with the separator
                // that the Contains check looks for.
                string joinedWords = MyTools.StrsToString(words, ";") + ";";
                foreach (string word in newWords)
                {
                    // The lower-cased search also covers words appended earlier in this loop, so a
                    // word repeated within newWords is added only once.
                    if (!(joinedWords.ToLower()).Contains(word.ToLower() + ";"))
                        joinedWords = joinedWords + word + ";";
                }
                // Trailing separators are removed before Split, so the result has no empty last
                // entry.
                joinedWords = joinedWords.TrimEnd(';');
                return joinedWords.Split(';');
            }
            return newWords;
        }

        /// <summary>
        /// 更新计划状态
        /// </summary>
        /// <param name="aMPlan"></param>
        private void GetPlanInfoUpdate(MPlan aMPlan)
        {
            #region 赋值
            // A draft skips validation, the Tag calculation and the save, but its cached copy is
            // still refreshed and the event is still raised. A plan in the Adding state is
            // validated and saved but keeps Adding. For any other plan, a validation error gives
            // Updating, all eleven column tags at Default give Default, and any changed column
            // gives Updating.
            if (aMPlan.Tag != OnlineType.Draft)//如果原状态是草稿 状态更新之后 仍为草稿
            {
                GetPlanInfoValidate(aMPlan);//只改变错误状态
                if (aMPlan.Tag != OnlineType.Adding)//如果该计划已经添加成功
                {
                    if (aMPlan.LocalState != ErrorCode.Default)//发生错误
                        aMPlan.Tag = OnlineType.Updating;
                    else
                    {
                        if (aMPlan.BudgetTag == ColumnState.Default &&
                    aMPlan.CpcPlanNameTag == ColumnState.Default &&
                    aMPlan.ExactNegativeWordsTag == ColumnState.Default &&
                    aMPlan.ExcludeIpsTag == ColumnState.Default &&
                    aMPlan.JoinUnionTag == ColumnState.Default &&
                    aMPlan.NegativeWordsTag == ColumnState.Default &&
                    aMPlan.PauseTag == ColumnState.Default &&
                    aMPlan.RegionsTag == ColumnState.Default &&
                    aMPlan.ScheduleTag == ColumnState.Default &&
                    aMPlan.ShowProbTag == ColumnState.Default &&
                            aMPlan.MobilePriceRateTag == ColumnState.Default)
                            aMPlan.Tag = OnlineType.Default;
                        else//没发生错误 判断是否修改
                            aMPlan.Tag = OnlineType.Updating;
                    }
                }
                BPlan.Update(_key, aMPlan);//同时更新计划和数据库
            }



            // The cached copy is found by Planuuid. If it is missing, nothing more happens and no
            // event is raised.
            MPlan cachePlan = _planUpdateView.PlansToUpdate.Find(M => M.Planuuid == aMPlan.Planuuid);//更新run的计划
            if (cachePlan == null)
                return;

            // Copies the edited values and states into the cached copy. Column tags, ExcludeIps
            // and ShowProb are not copied.
            cachePlan.Tag = aMPlan.Tag;
            cachePlan.LocalState = aMPlan.LocalState;
            cachePlan.CpcPlanName = aMPlan.CpcPlanName;
            cachePlan.Budget = aMPlan.Budget;
            cachePlan.Pause = aMPlan.Pause;
            cachePlan.JoinUnion = aMPlan.JoinUnion;
            cachePlan.Regions = aMPlan.Regions;
            cachePlan.MobilePriceRate = aMPlan.MobilePriceRate;
            cachePlan.Schedule = aMPlan.Schedule;
            cachePlan.OfflineTime = aMPlan.OfflineTime;
            cachePlan.ExactNegativeWords = aMPlan.ExactNegativeWords;
            cachePlan.NegativeWords = aMPlan.NegativeWords;
            cachePlan.UpdateTime = DateTime.Now;
            #endregion
            // Subscribers receive the cached copy, not the plan that was saved.
            if (OnSinglePlanUpdated != null)
                OnSinglePlanUpdated(this, new MySinglePlanUpdateArgs() { UpdatedPlan = cachePlan });
        }

        /// <summary>
        /// 更改计划状态
        /// </summary>
        /// <param name="aMPlan"></param>
        /// <returns>true是验证通过</returns>
        private bool GetPlanInfoValidate(MPlan aMPlan)
        {
            // The result depends on LocalState and OnValidateCompleted. A null plan or a draft
            // returns true, leaves LocalState as it is and raises no event. Any other plan raises
            // exactly one OnValidateCompleted event.
            bool isValid = true;
            if (aMPlan == null)
                return isValid;
            //计划没有执行更新命令 草稿 
            if (aMPlan.Tag == OnlineType.Draft)
                return isValid;
            // 验证格式 计划名称、预算、排除IP 否定词 抢占盘
            ErrorCode aErrorCode = PlanValue.Validate(aMPlan);//验证格式
            // Format errors from PlanValue.Validate are reported before the duplicate-name check,
            // which is then skipped.
            if (aErrorCode != ErrorCode.Default)//验证没有通过
            {
                if (OnValidateCompleted != null)
                    OnValidateCompleted(this, new MyValidateArgs() { Errorcode = aErrorCode });
                aMPlan.LocalState = aErrorCode;
                isValid = false;
                return isValid;
            }
            else //验证通过 再判断计划名称是否重复 更新状态
            {
                // Any plan returned for the same name counts as a clash.
                int sameNameCount = BPlan.GetSameNamePlans(_key, aMPlan).Count;
                if (sameNameCount > 0)
                {
                    aMPlan.LocalState = ErrorCode.ECA_DuplicatedName;
                    aErrorCode = ErrorCode.ECA_DuplicatedName;
                    if (OnValidateCompleted != null)
                        OnValidateCompleted(this, new MyValidateArgs() { Errorcode = aErrorCode });
                    isValid = false;
                    return isValid;
                }
                // Passing both checks clears any earlier error on the plan.
                aMPlan.LocalState = ErrorCode.Default;
                if (OnValidateCompleted != null)
                    OnValidateCompleted(this, new MyValidateArgs() { Errorcode = ErrorCode.Default });
                return isValid;
            }

        }

        /// <summary>
        /// 修改重名计划的名称
        /// </summary>
        /// <param name="model"></param>
        private void UpdateOldName(MPlan model)
        {
            // Clears the error on every plan that shares this plan's current name, saves each one,
            // and raises one OnSinglePlanUpdated event per plan. The view's pending plans are
            // matched by name, not by id.
            List<MPlan> oldPlans = BPlan.GetSameNamePlans(_key, model);
            foreach (MPlan oldPlan in oldPlans)
            {
                oldPlan.LocalState = ErrorCode.Default;
                BPlan.Update(_key, oldPlan);
                foreach (MPlan plan in _planUpdateView.PlansToUpdate)
                {
                    if (plan.CpcPlanName == oldPlan.CpcPlanName)
                        plan.LocalState = ErrorCode.Default;
                }
                //通知左侧刷新计划下专区
                if (OnSinglePlanUpdated != null)
                    OnSinglePlanUpdated(this, new MySinglePlanUpdateArgs() { UpdatedPlan = oldPlan });
            }
        }

        /// <summary>
        /// Builds a schedule with seven entries, WeekDay 1 to 7, each running from hour 0 to hour
        /// 24.
        /// </summary>
        private List<MPlan.MSchedule> GetScheduleType()
        {
            List<MPlan.MSchedule> _model = new List<MPlan.MSchedule>();

            for (int i = 1; i <= 7; i++)
            {
                MPlan.MSchedule msc = null;

                msc = new MPlan.MSchedule();
                msc.WeekDay = i;
                msc.StartHour = 0;
                msc.EndHour = 24;

                _model.Add(msc);
            }
            return _model;
        }
    }
}
