/*
 * Counts, on a background thread, how many items of each kind can and cannot be published for a
 * list of plan uuids, and shows one grid row per kind as each count finishes. The constructor
 * builds the account key, deep-copies the plan list and wires a BackgroundWorker that starts when
 * the control loads. Bgworker_DoWork queries the account, plans and groups first, then ideas and
 * keywords, then either the crown kinds or the input styles, depending on the ad type. Failed
 * plans are removed from planAllUUids and failed groups are collected in notInGroupUUids, and both
 * lists are passed to every later query, so the order of the queries matters. Rows reach the grid
 * through DGV_Refresh, which marshals to the UI thread. When the worker finishes, the completion
 * handler raises completeloading and shows the export label if anything failed; that label exports
 * the errors in a retry loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.ExportLogic;
using Melrorix.Language;
using Melrorix.Windows.Properties;
using Melrorix.MyControl;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType;

namespace Melrorix.Windows.Upload
{
    public partial class Check : UserControl
    {
        /// <summary>
        /// Receives the uuid of every plan the plan query returns, because the Add runs before the
        /// plan's state is tested, so it holds failed plans as well as passed ones.
        /// </summary>
        List<string> passedPlanUUid = new List<string>();

        public List<string> PassedPlanUUid
        {
            get { return passedPlanUUid; }
            set { passedPlanUUid = value; }
        }
        /// <summary>
        /// Plans that are not ONLINE and whose LocalState is not NONE; the same uuids are also
        /// removed from planAllUUids.
        /// </summary>
        List<string> failedPlanUuids = new List<string>();

        public List<string> FailedPlanUuids
        {
            get { return failedPlanUuids; }
            set { failedPlanUuids = value; }
        }

        /// <summary>
        /// Receives the same uuids as notInGroupUUids, one per group that is not ONLINE and has a
        /// LocalState other than NONE.
        /// </summary>
        List<string> groupFailedUUids = new List<string>();

        public List<string> GroupFailedUUids
        {
            get { return groupFailedUUids; }
            set { groupFailedUUids = value; }
        }
        /// <summary>
        /// Filled during the group pass and then passed as an argument to every later query (ideas,
        /// keywords, crown kinds, input style binds), so it must be complete before those queries
        /// run.
        /// </summary>
        List<string> notInGroupUUids = new List<string>();

        public List<string> NotInGroupUUids
        {
            get { return notInGroupUUids; }
            set { notInGroupUUids = value; }
        }



        //remove the plans confirmed to be faulty.
        public List<string> planAllUUids = new List<string>();
        /// <summary>
        /// Holds the caller's list reference itself, not a copy; the export uses it, so it includes
        /// plans that the check found faulty.
        /// </summary>
        public List<string> selectedPlanuuids = new List<string>();
        /// <summary>
        /// One model per kind that produced a row, added in the same order as the grid rows.
        /// </summary>
        public List<UploadInfoModel> results = new List<UploadInfoModel>();
        StringBuilder sb_PlansIN = new StringBuilder();
        StringBuilder sb_GroupsNotIn = new StringBuilder();
        /// <summary>
        /// Set from the save dialog just before the export and cleared again after the export
        /// succeeds or the user cancels.
        /// </summary>
        string expFilePath = String.Empty;

  
        /// <summary>
        /// Private backing delegate; the public event below only forwards add and remove to it, so
        /// only this class can invoke it.
        /// </summary>
        private event ComplelteLoading complelteloading;

        /// <summary>
        /// Handlers added here are called once, from Bgworker_RunWorkerCompleted.
        /// </summary>
        public event ComplelteLoading completeloading
        {
            add { complelteloading += value; }
            remove { complelteloading -= value; }
        }
        /// <summary>
        /// Account-scoped key built in the constructor and passed to every query and to the export.
        /// </summary>
        DBKey dbkey;
        /// <summary>
        /// Read only in the non-ComputerAd branch, where it decides whether input styles are
        /// counted.
        /// </summary>
        bool ifUploadInputStyle;
        /// <summary>
        /// planuuids must not be null, because Clone calls GetType on it and that throws on null.
        /// Creating the worker here and starting it only on Load means the counts never begin
        /// before the grid can accept Invoke calls.
        /// </summary>
        public Check(List<string> planuuids, bool ifUploadInputStyle)
        {
            InitializeComponent();
            dbkey = new DBKey()
            {
                Type = DBType.USER_ID,
                Key = BUser.CurrentUser.AccountID.ToString()
            };
            selectedPlanuuids = planuuids;
            this.ifUploadInputStyle = ifUploadInputStyle;
            // The deep copy keeps planAllUUids.Remove from changing planuuids, which
            // selectedPlanuuids shares with the caller.
            planAllUUids = Clone(planuuids) as List<string>;

            // Hidden until the completion handler finds at least one failure.
            lbl_importFailed.Visible = false;
            bgworker = new BackgroundWorker();
            // Lets code outside the class call CancelAsync on the public bgworker; Bgworker_DoWork
            // itself runs through every query without stopping.
            bgworker.WorkerSupportsCancellation = true;
            bgworker.DoWork += new DoWorkEventHandler(Bgworker_DoWork);
            bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgworker_RunWorkerCompleted);
            // Counting starts once the control is shown: each row is added through the grid's Invoke,
            // which needs its window handle.
            Load += (s, e) => bgworker.RunWorkerAsync();
        }
        /// <summary>
        /// Copies ldc by serializing it with DataContractSerializer into a memory stream and
        /// reading it back, so the result shares no references with the input. It works only for
        /// types that serializer can handle; List&lt;string&gt; is one of them.
        /// </summary>
        public object Clone(object ldc) // 深层拷贝
        {
            System.Runtime.Serialization.DataContractSerializer b = new System.Runtime.Serialization.DataContractSerializer(ldc.GetType());
            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
            b.WriteObject(memStream, ldc);
            // Rewinds to the start so ReadObject reads what WriteObject just wrote, rather than
            // starting at the end of the stream.
            memStream.Position = 0;
            object newobj = b.ReadObject(memStream);
            memStream.Close();
            return newobj;
        }

        /// <summary>
        /// Runs after Bgworker_DoWork returns. Because DoWork catches every exception itself, this
        /// handler also runs after a failed query, and then reports whatever partial totals were
        /// reached.
        /// </summary>
        private void Bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Replaces the loading image on label3 with the finished image.
            this.label3.Image = Resources.complete;
            // Subscribers receive total_Success. UploadForm unsubscribes a check it has replaced.
            if (complelteloading != null)
                complelteloading(this.total_Success);
            // Replaces the in-progress text; lbl_loading keeps this text for the rest of the
            // control's life.
            lbl_loading.Text = "检查完成";
            // For example, with 3 passed and 0 failed the export label stays hidden; with one
            // failure anywhere it appears.
            if (total_Failed > 0)
            {
                lbl_importFailed.Visible = true;
            }
        }

        /// <summary>
        /// Public, so code outside the class can reach the worker directly.
        /// </summary>
        public BackgroundWorker bgworker;
        /// <summary>
        /// Both totals add up across every kind and are never reset, so each Check instance is
        /// meant to run its count only once.
        /// </summary>
        private int total_Failed = 0;
        private int total_Success = 0;

        /// <summary>
        /// 检查账户、推广计划、推广组、创意、关键词及各类样式的可发布和不可发布数量
        /// </summary>
        private void Bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts a performance trace named UploadALL. It is stopped after the last query, or
            // reset in the catch block if any query throws.
            TraceFramework.TraceUtil.TracePerformanceReStart("UploadALL");
            try
            {
                // The account row is added only when the account's Tag is not NONE, and it always
                // counts exactly one item.
                MAccount maccount = BAccount.GetAccountByAccountId(dbkey, BUser.CurrentUser.AccountID);
                if (maccount.Tag != OnlineType.NONE)
                {
                    // A LocalState of NONE counts as passed; any other value counts as failed. The
                    // model below mirrors this with a 1/0 or 0/1 pair.
                    if (maccount.LocalState == MelrorixEnum.ErrorCode.NONE) total_Success += 1; else total_Failed += 1;
                    UploadInfoModel AccountModel = new UploadInfoModel();
                    AccountModel.CpcType = "用户账户";
                    AccountModel.PassedCount = (maccount.LocalState == MelrorixEnum.ErrorCode.NONE) ? 1 : 0;
                    AccountModel.FailedCount = (maccount.LocalState == MelrorixEnum.ErrorCode.NONE) ? 0 : 1;                    
                    DGV_Refresh(AccountModel);
                }

                // Uses planAllUUids, which at this point still equals the caller's list.
                List<MPlan> plans = BPlan.GetPlansUpload(dbkey, planAllUUids);
                if (plans != null && plans.Count > 0)
                {
                    // One model collects the whole kind. CpcType is set on every pass to the same
                    // text, and the row is added after the loop only when the query returned at
                    // least one item.
                    UploadInfoModel AdConditionModel = new UploadInfoModel();
                    foreach (MPlan plan in plans)
                    {
                        PassedPlanUUid.Add(plan.Planuuid.ToString());
                        AdConditionModel.CpcType = "推广计划";
                        // Counting rule used for every kind below: ONLINE always counts as passed
                        // whatever its LocalState; otherwise an item passes only when LocalState
                        // is NONE. For example, an ONLINE plan with an error counts as passed,
                        // while a non-ONLINE plan with an error counts as failed.
                        if (plan.Tag == OnlineType.ONLINE)
                        {
                            AdConditionModel.PassedCount += 1;
                            total_Success += 1;
                        }
                        else
                        {
                            if (plan.LocalState != MelrorixEnum.ErrorCode.NONE)
                            {
                                // Safe inside the foreach because the loop walks plans, not
                                // planAllUUids. Removing the uuid means the group query and every
                                // later query no longer receive this plan.
                                planAllUUids.Remove(plan.Planuuid);
                                AdConditionModel.FailedCount += 1;
                                total_Failed += 1;
                                failedPlanUuids.Add(plan.Planuuid);
                            }
                            else
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                        }
                    }
                    DGV_Refresh(AdConditionModel);
                }

                //仅仅检测推广组就可以了
                List<MGroup> mgroups = BGroup.GetUploadGroupsCount(dbkey, planAllUUids);
                // The group query receives planAllUUids after failed plans have been removed from
                // it.
                if (mgroups != null && mgroups.Count > 0)
                {
                    UploadInfoModel AdConditionModel = new UploadInfoModel();
                    foreach (MGroup mgroup in mgroups)
                    {
                        AdConditionModel.CpcType = "推广组";
                        if (mgroup.Tag == OnlineType.ONLINE)
                        {
                            AdConditionModel.PassedCount += 1;
                            total_Success += 1;
                        }
                        else
                        {
                            if (mgroup.LocalState != MelrorixEnum.ErrorCode.NONE)
                            {
                                // A group that fails here is added to notInGroupUUids, which is
                                // passed as an argument to every later query.
                                notInGroupUUids.Add(mgroup.Groupuuid);
                                AdConditionModel.FailedCount += 1;
                                total_Failed += 1;
                                groupFailedUUids.Add(mgroup.Groupuuid);
                            }
                            else
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                        }
                    }
                    DGV_Refresh(AdConditionModel);
                }
                // Ideas are queried with both the pruned plan list and the failed group list.
                List<MIdea> mideas = BIdea.GetUploadIdeasCount(dbkey, planAllUUids, notInGroupUUids);
                if (mideas != null && mideas.Count > 0)
                {
                    UploadInfoModel AdConditionModel = new UploadInfoModel();
                    foreach (MIdea midea in mideas)
                    {
                        AdConditionModel.CpcType = "创意";

                        if (midea.Tag == OnlineType.ONLINE)
                        {
                            AdConditionModel.PassedCount += 1;
                            total_Success += 1;
                        }
                        else
                        {
                            if (midea.LocalState != MelrorixEnum.ErrorCode.NONE)
                            {
                                AdConditionModel.FailedCount += 1;
                                total_Failed += 1;
                            }
                            else
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                        }
                    }
                    DGV_Refresh(AdConditionModel);
                }
                ////////关键词
                List<MKeyWord> mkeywords = BKeyWord.GetUploadLKeywordCount(dbkey, planAllUUids, notInGroupUUids);
                // Keywords use the same two lists and the same counting rule as ideas.
                if (mkeywords != null && mkeywords.Count > 0)
                {
                    UploadInfoModel AdConditionModel = new UploadInfoModel();
                    foreach (MKeyWord mkeyword in mkeywords)
                    {
                        AdConditionModel.CpcType = "关键词";
                        if (mkeyword.Tag == OnlineType.ONLINE)
                        {
                            AdConditionModel.PassedCount += 1;
                            total_Success += 1;
                        }
                        else
                        {
                            if (mkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                            {
                                total_Failed += 1;
                                AdConditionModel.FailedCount += 1;
                            }
                            else
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                        }
                    }
                    DGV_Refresh(AdConditionModel);
                }
                // ComputerAd accounts count the crown kinds for both devices; any other ad type
                // counts input styles and their binds instead.
                if (BAccount.CurrentAdType == MelrorixAdTypes.ComputerAd)
                {
                    // Only the ComputerAd branch counts these.
                    List<MExtraidea> mextraideas = BExtraidea.GetUploadLExtraIDeaCount(dbkey, planAllUUids, notInGroupUUids);
                    if (mextraideas != null && mextraideas.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MExtraidea mextraidea in mextraideas)
                        {
                            AdConditionModel.CpcType = "皇冠样式";
                            if (mextraidea.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (mextraidea.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {                                 
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    //////////检查皇冠词数目接口
                    List<MCrownCommonKey> mCommonPc = BCrownCommonKey.GetUploadCrownCommonCount(dbkey, planAllUUids,
                       notInGroupUUids, DeviceType.Mobile);
                    // The mobile query runs before the PC query here, so the mobile row appears
                    // above the PC row in the grid.
                    if (mCommonPc != null && mCommonPc.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MCrownCommonKey modelkeyword in mCommonPc)
                        {
                            AdConditionModel.CpcType = "移动皇冠通用词";
                            if (modelkeyword.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (modelkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    List<MCrownCommonKey> mCommons = BCrownCommonKey.GetUploadCrownCommonCount(dbkey, planAllUUids,
                        notInGroupUUids, DeviceType.PC);
                    // The same query as the one above, but for DeviceType.PC.
                    if (mCommons != null && mCommons.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MCrownCommonKey modelkeyword in mCommons)
                        {
                            AdConditionModel.CpcType = "计算机皇冠通用词";
                            if (modelkeyword.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (modelkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    List<MCrownList> mCrownpc = BCrownList.GetUploadCrownListCount(dbkey, planAllUUids,
                       notInGroupUUids, DeviceType.PC);
                    // Crown lists are queried PC first, then Mobile, so the PC row comes first for
                    // this kind.
                    if (mCrownpc != null && mCrownpc.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MCrownList modelkeyword in mCrownpc)
                        {
                            AdConditionModel.CpcType = "计算机皇冠列表";
                            if (modelkeyword.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (modelkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    List<MCrownList> mCrownmb = BCrownList.GetUploadCrownListCount(dbkey, planAllUUids,
                       notInGroupUUids, DeviceType.Mobile);
                    // Mobile crown lists follow the same counting rule as the PC list.
                    if (mCrownmb != null && mCrownmb.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MCrownList modelkeyword in mCrownmb)
                        {
                            AdConditionModel.CpcType = "移动皇冠列表";
                            if (modelkeyword.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (modelkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    List<MSuperCrownidea> mSCideaPc = BSuperCrownidea.GetUploadSuperCrownideasCount(dbkey,
                         planAllUUids, notInGroupUUids, DeviceType.PC);
                    // Super crown ideas are counted per device, PC first, with the same two filter
                    // lists.
                    if (mSCideaPc != null && mSCideaPc.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MSuperCrownidea modelkeyword in mSCideaPc)
                        {
                            AdConditionModel.CpcType = "计算机超级皇冠创意";
                            if (modelkeyword.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (modelkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }

                    List<MSuperCrownidea> mSCideaMb = BSuperCrownidea.GetUploadSuperCrownideasCount(dbkey,
                        planAllUUids, notInGroupUUids, DeviceType.Mobile);
                    // The mobile super crown idea count ends the idea-like kinds; the keywords
                    // follow.
                    if (mSCideaMb != null && mSCideaMb.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MSuperCrownidea mSCidea in mSCideaMb)
                        {
                            AdConditionModel.CpcType = "移动超级皇冠创意";
                            if (mSCidea.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (mSCidea.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    //到这一步，创意就已检查完毕
                    List<MSuperCrownkeyword> mSCkeywordpc = BSuperCrownkeyword.GetUploadSuperCrownkeywordsCount(dbkey,
                        planAllUUids, notInGroupUUids, DeviceType.PC);
                    // Super crown keywords are counted PC first, then Mobile.
                    if (mSCkeywordpc != null && mSCkeywordpc.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MSuperCrownkeyword modelkeyword in mSCkeywordpc)
                        {
                            AdConditionModel.CpcType = "计算机超级皇冠关键词";
                            if (modelkeyword.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (modelkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    List<MSuperCrownkeyword> mSCkeywordMb = BSuperCrownkeyword.GetUploadSuperCrownkeywordsCount(dbkey,
                       planAllUUids, notInGroupUUids, DeviceType.Mobile);
                    // The last count in the ComputerAd branch.
                    if (mSCkeywordMb != null && mSCkeywordMb.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MSuperCrownkeyword mSCkeyword in mSCkeywordMb)
                        {
                            AdConditionModel.CpcType = "移动超级皇冠关键词";
                            if (mSCkeyword.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (mSCkeyword.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }

                }
                else
                {
                    // Collects the uuids of styles that failed while their Tag is SYNC; the bind
                    // count below marks a bind as failed only when its style is in this list.
                    List<string> redinputstyles = new List<string>();
                    List<MInputStyle> inputstyleresult = BInputStyle.GetUploadInputStyles(dbkey);
                    // When ifUploadInputStyle is false no style row is added, redinputstyles stays
                    // empty, and every bind below then counts as passed.
                    if (ifUploadInputStyle && inputstyleresult != null && inputstyleresult.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MInputStyle minputsty in inputstyleresult)
                        {
                            AdConditionModel.CpcType = "高级样式";
                            if (minputsty.Tag == OnlineType.ONLINE)
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                            else
                            {
                                if (minputsty.LocalState != MelrorixEnum.ErrorCode.NONE)
                                {
                                    total_Failed += 1;
                                    AdConditionModel.FailedCount += 1;
                                    // Reached only for non-ONLINE items, so only a SYNC tag among
                                    // those puts the style on the list.
                                    if (minputsty.Tag == OnlineType.SYNC)
                                    {
                                        redinputstyles.Add(minputsty.Styleuuid);
                                    }
                                }
                                else
                                {
                                    AdConditionModel.PassedCount += 1;
                                    total_Success += 1;
                                }
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                    List<string> validInputStyleuuids = BInputStyle.GetUploaduuIds(dbkey, OnlineType.SYNC);
                    List<MInputStyleBind> inputStylebindresult = BInputStyleBind.GetUploadInputStyleBinds(dbkey,
                        planAllUUids, notInGroupUUids);
                    // Binds are filtered by the pruned plan list and the failed group list, like
                    // the other kinds.
                    if (inputStylebindresult != null && inputStylebindresult.Count > 0)
                    {
                        UploadInfoModel AdConditionModel = new UploadInfoModel();
                        foreach (MInputStyleBind minputsty in inputStylebindresult)
                        {
                            AdConditionModel.CpcType = "高级样式绑定";
                            //如果，样式标签为失败，
                            if (redinputstyles.Contains(minputsty.Styleuuid))
                            {
                                // The bind's own Tag and LocalState are not read; its result comes
                                // only from whether its style failed in the loop above.
                                AdConditionModel.FailedCount += 1;
                                total_Failed += 1;
                            }
                            else
                            {
                                AdConditionModel.PassedCount += 1;
                                total_Success += 1;
                            }
                        }
                        DGV_Refresh(AdConditionModel);
                    }
                }
                // Reached only when every query finished without throwing.
                TraceFramework.TraceUtil.TracePerformanceStop("UploadALL");
            }
            catch (Exception error)
            {
                // Rows already added stay in the grid, and the totals keep the partial counts that
                // the completion handler will report.
                TraceFramework.TraceUtil.TracePerformanceReset("UploadALL");
                // The exception is logged and not rethrown, so the worker completes normally.
                MyLog.Windows.Print.Error("获取可上传物料时失败：原因" + error.ToString());
            }
        }
        /// <summary>
        /// Called on the worker thread. results is updated on that thread, then Invoke blocks until
        /// the UI thread has added the row, so rows appear in call order.
        /// </summary>
        private void DGV_Refresh(UploadInfoModel model)
        {
            results.Add(model);
            DGV_UploadInfo.Invoke(new Action(() =>
            {
                DataGridViewRow row = new DataGridViewRow();
                // Creates one cell per grid column; the cells are filled in the column order of
                // the grid, which is name, passed count, failed count.
                row.CreateCells(DGV_UploadInfo);
                row.Cells[0].Value = model.CpcType;
                row.Cells[1].Value = model.PassedCount;
                row.Cells[2].Value = model.FailedCount;
                DGV_UploadInfo.Rows.Add(row);
                // Leaves no row highlighted after each insertion.
                DGV_UploadInfo.ClearSelection();
            }));
        }

        /// <summary>
        /// Handles clicks on the export label. The suggested file name is the user name plus a
        /// timestamp; every dot is then replaced, so a user name such as a.b becomes a_b in the
        /// name.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = BUser.CurrentUser.Name + "_发布检查错误_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            sfd.FileName = sfd.FileName.Replace(".", "_");
            // Offers csv and txt; AddExtension appends the extension of the chosen filter when the
            // name has none.
            sfd.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            sfd.AddExtension = true;
            sfd.Title = "Save  file";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                expFilePath = sfd.FileName;
                // Opens a modal progress dialog, passing Dowork as its callback.
                show = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(Dowork));
                show.ShowDialog(this);
            }
            // Checked after the dialog returns. The flag is reset after the message so that a
            // later cancelled export does not show success again.
            if (exportSuccess)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                dialog.ShowDialog();
                exportSuccess = false;
            }
            
        }
        private bool exportSuccess = false;
        private ShowValueProgress show;
        /// <summary>
        /// Retries GridExport.ExportCheckFailed until it succeeds or the user chooses Cancel in the
        /// error box. Any other answer, such as Retry, runs the export again with the same path.
        /// </summary>
        private void Dowork()
        {
            while (true)
            {
                try
                {
                    // Exports for selectedPlanuuids, the original list, not the pruned
                    // planAllUUids.
                    GridExport.ExportCheckFailed(dbkey, expFilePath, selectedPlanuuids);
                    expFilePath = string.Empty;
                    // Set only after the export call returns without throwing.
                    exportSuccess = true;
                    break;
                }
                catch (Exception error)
                {
                    // The user is asked to close the file and retry, since an open target file can
                    // make the write fail.
                    if (MessageBox.Show(error.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                    {
                        expFilePath = string.Empty;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the highlight when focus moves away from the grid.
        /// </summary>
        private void DGV_UploadInfo_Leave(object sender, EventArgs e)
        {
            DGV_UploadInfo.ClearSelection();
        }

        /// <summary>
        /// Declared inside Check, so subscribers outside the class name it as
        /// Check.ComplelteLoading; handlers take a single int.
        /// </summary>
        public delegate void ComplelteLoading(int Failedcount);
       


    }
}
