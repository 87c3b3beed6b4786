using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.Windows.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Common;
using Melrorix.Language;
using Melrorix.Language;
using RENNOTIA.Bll.ModelService;
namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// Edits a selection of campaign plans and cascades each action to the plan's groups, keywords
    /// and ideas.
    /// </summary>
    public class MyPlanEdit
    {
        private MyGroupEdit _myGroup;
        public List<MPlan> Plans { get; private set; }
        public StringBuilder SelectedPlanToString { get; private set; }
        private DBKey aDbkey;
        public event EventHandler<EditProgressArgs> OnProgressChanged;
        public MyPlanEdit(List<MPlan> plans)
        {
            Plans = plans;
            SelectedPlanToString = new StringBuilder("推广计划名称\t计划预算\t投放地区\t排除IP\t否定关键词\t精确否定关键词\t暂停状态\t是否内容关联\t内容关联出价\t推广计划状态\r\n");
            aDbkey = new DBKey() { Type = DBType.Account, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };
        }
        public void Copy(ref List<MPlan> newPlans, ref List<MGroup> newGroups, ref List<MKeyWord> newKeywords, ref List<MIdea> newIdeas, ref List<MGroup> oldGroups, ref List<MKeyWord> oldKeywords, ref List<MIdea> oldIdeas)
        {
            foreach (MPlan plan in Plans)
            {
                // oldGroups is replaced on each pass, so after the loop it holds only the groups
                // of the last plan. Keywords and ideas, by contrast, collect across all plans.
                oldGroups = BGroup.GetGroupByPlanuuid(aDbkey,plan.Planuuid);

                // Keyword and idea lists are null here; MyGroupEdit.Copy reads them from the store
                // for each group.
                _myGroup = new MyGroupEdit(oldGroups, null, null);

                _myGroup.Copy(ref newGroups,ref newIdeas, ref newKeywords, ref oldKeywords, ref oldIdeas);

                MPlan newPlan = new MPlan();
                PlanValue.Copy(plan, ref newPlan);
                newPlans.Add(newPlan);

                SelectedPlanToString.Append(plan.ToString());
            }
        }
        /// <summary>
        /// oldPlans must match Plans in count. Groups, keywords and ideas are split by the
        /// CpcPlanId of the plan being pasted.
        /// </summary>
        public void Paste(List<MPlan> oldPlans, List<MGroup> oldGroups, List<MKeyWord> oldKeys, List<MIdea> oldIdeas, List<MGroup> newGroups, List<MKeyWord> newKeys, List<MIdea> newIdeas, MyPlan myPlan, MyGroup myGroup, MyKeyWord myKeword, MyIdea myIdea)
        {
            if (oldPlans.Count != Plans.Count)
                return;

            int i = 0;
            List<MGroup> oldPlanGroups, newPlanGroups;
            List<MKeyWord> oldPlanKeywords, newPlanKeywords;
            List<MIdea> oldPlanIdeas, newPlanIdeas;
            foreach (MPlan plan in Plans)
            {
                oldPlanGroups = oldGroups.FindAll(group => group.CpcPlanId == plan.CpcPlanId);
                newPlanGroups = newGroups.FindAll(group => group.CpcPlanId == plan.CpcPlanId);

                oldPlanKeywords = oldKeys.FindAll(key => key.CpcPlanId == plan.CpcPlanId);
                newPlanKeywords = newKeys.FindAll(key => key.CpcPlanId == plan.CpcPlanId);


                oldPlanIdeas = oldIdeas.FindAll(idea => idea.CpcPlanId == plan.CpcPlanId);
                newPlanIdeas = newIdeas.FindAll(idea => idea.CpcPlanId == plan.CpcPlanId);

                i++;
                _myGroup = new MyGroupEdit(newPlanGroups, newPlanKeywords, newPlanIdeas);

                EditProgressArgs arg = new EditProgressArgs();
                // Progress is reported once per plan, for example 50 and then 100 for two plans.
                arg.Persentage = i * 100 / Plans.Count;
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(this, arg);
                }

                plan.Tag = OnlineType.NewAdd;
            }

            RefreshList(myPlan);
        }


        private void RefreshList(MyPlan myPlan)
        {
        }
        /// <summary>
        /// Groups, keywords and ideas of each plan are deleted first. Plans with a positive id are
        /// only tagged Deleted and are not written here; the others are removed by id in one batch.
        /// </summary>
        public void Delete(MyPlan myPlan, MyGroup myGroup, MyKeyWord myKeword, MyIdea myIdea)
        {
            List<string> deleteUid = new List<string>();
            foreach (MPlan plan in Plans)
            {

                _myGroup = new MyGroupEdit(BGroup.GetGroupByPlanuuid(aDbkey, plan.Planuuid), BKeyWord.GetKeywordsByPlan(aDbkey,plan), BIdea.GetIdeaByPlanuuid(aDbkey,plan.Planuuid));
                _myGroup.Delete();

                if(plan.CpcPlanId>0)
                {
                    plan.Tag = OnlineType.Deleted;
                }
                else
                {
                    deleteUid.Add(plan.CpcPlanId.ToString());
                }
            }
            BPlan.DeleteByCpcPlanId(aDbkey, deleteUid.ToArray());


            RefreshList(myPlan);
        }

        public void Restore()
        {
            foreach (MPlan plan in Plans)
            {
                _myGroup = new MyGroupEdit(BGroup.GetGroupByPlanuuid(aDbkey,plan.Planuuid), null, null);

                _myGroup.Restore();
            }

            BPlan.Restore(aDbkey, Plans);

            RefreshList(MyApplication.C_Plan);
        }
    }

    /// <summary>
    /// A row carrying plan and group names whose missing ids are filled in from the store.
    /// </summary>
    public class MyCommonModel
    {
        protected static DBKey aDbkey;

        public long PlanID { get; set; }
        public long GroupID { get; set; }
        public string PlanName { get; set; }
        public string GroupName { get; set; }

        /// <summary>
        /// Fills PlanID and GroupID where they are 0, using names looked up in two batch queries.
        /// Ids that are already set are kept.
        /// </summary>
        public static void UpdateID(List<MyCommonModel> list)
        {
            aDbkey = new DBKey() { Type = DBType.Account, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };
            
            MPlan tempPlan = new MPlan();
            MGroup tempGroup = new MGroup();

            HashSet<string> planNames = new HashSet<string>();
            HashSet<string> groupNames = new HashSet<string>();

            foreach (MyCommonModel model in list)
            {
                if (!string.IsNullOrEmpty(model.PlanName))
                    planNames.Add(model.PlanName);
                if (!string.IsNullOrEmpty(model.GroupName))
                    groupNames.Add(model.GroupName);
            }

            //获取数据库记录
            Dictionary<string, MPlan> plans = BPlan.GetPlansByNames(aDbkey, new List<string>(planNames).ToArray());

            List<string> planUuids = new List<string>();
            // Collects the uuids of the plans that were found, so the group lookup only returns
            // groups under those plans.
            foreach (string planName in plans.Keys)
            {
                MPlan plan;
                plans.TryGetValue(planName, out plan);
                planUuids.Add(plan.Planuuid);
            }

            //获取数据库记录
            Dictionary<string, List<MGroup>> groups = BGroup.GetGroupsByNames(aDbkey, new List<string>(groupNames).ToArray(), planUuids.ToArray());

            foreach (MyCommonModel model in list)
            {
                // tempPlan and tempGroup carry over between rows. A row whose name is empty or not
                // found reuses the last match, or the blank initial objects if there was none yet.
                MPlan lastPlan = tempPlan;
                if (!string.IsNullOrEmpty(model.PlanName) && model.PlanName != tempPlan.CpcPlanName)
                {
                    MPlan foundPlan;
                    plans.TryGetValue(model.PlanName, out foundPlan);
                    if (foundPlan != null)
                        tempPlan = foundPlan;
                }

                // The group is looked up again only when the plan or group name differs from the
                // previous match. Among groups with the same name, the one under the current plan
                // is chosen.
                if (model.PlanName != lastPlan.CpcPlanName || model.GroupName != tempGroup.GroupName)
                {
                    if (!string.IsNullOrEmpty(model.GroupName) && groups.ContainsKey(model.GroupName))
                    {
                        List<MGroup> sameNameGroups;
                        groups.TryGetValue(model.GroupName, out sameNameGroups);
                        MGroup foundGroup = sameNameGroups.Find(grp => grp.Planuuid == tempPlan.Planuuid);
                        if (foundGroup != null)
                            tempGroup = foundGroup;
                    }
                }

                //此时都已获取到匹配元组 填入空值
                model.PlanID = (model.PlanID == 0) ? tempPlan.CpcPlanId : model.PlanID;
                model.GroupID = (model.GroupID == 0) ? tempGroup.GroupID : model.GroupID;
            }
        }
    }
}
