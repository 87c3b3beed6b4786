/*
 * Performs copy, paste, delete and restore on a selection of plans and hands each plan's groups to
 * MyGroupEdit. Copy fills the caller's lists with new plans, groups, keywords and ideas, and with
 * the loaded originals. Paste later splits those lists by CpcPlanId and pastes each plan's share
 * through a MyGroupEdit built for it. Delete and Restore act on each plan's groups, and through
 * them on keywords and ideas, before the plans themselves. All store calls use the account of the
 * user signed in when the object is built.
 */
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
            // A tab-separated header row; Copy appends each source plan's ToString after it.
            SelectedPlanToString = new StringBuilder("推广计划名称\t计划预算\t投放地区\t排除IP\t否定关键词\t精确否定关键词\t暂停状态\t是否内容关联\t内容关联出价\t推广计划状态\r\n");
            aDbkey = new DBKey() { Type = DBType.Account, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };
        }
        public void Copy(ref List<MPlan> newPlans, ref List<MGroup> newGroups, ref List<MKeyWord> newKeywords, ref List<MIdea> newIdeas, ref List<MGroup> oldGroups, ref List<MKeyWord> oldKeywords, ref List<MIdea> oldIdeas)
        {
            foreach (MPlan plan in Plans)
            {
                // oldGroups collects the groups of every plan, as keywords and ideas do.
                List<MGroup> planGroups = BGroup.GetGroupByPlanuuid(aDbkey,plan.Planuuid);
                // oldGroups may arrive null and is created on first use; the other ref lists are
                // used as given.
                if (oldGroups == null)
                    oldGroups = new List<MGroup>();
                oldGroups.AddRange(planGroups);

                // Keys and ideas are passed as null because MyGroupEdit.Copy loads each group's
                // keywords and ideas from the store itself.
                _myGroup = new MyGroupEdit(planGroups, null, null);

                _myGroup.Copy(ref newGroups,ref newIdeas, ref newKeywords, ref oldKeywords, ref oldIdeas);

                MPlan newPlan = new MPlan();
                // The plan is copied after its groups, through PlanValue.CopyWithNoNegativeWords.
                PlanValue.CopyWithNoNegativeWords(plan, ref newPlan);
                newPlans.Add(newPlan);

                SelectedPlanToString.Append(plan.ToString());
            }
        }
        public void Paste(List<MPlan> oldPlans, List<MGroup> oldGroups, List<MKeyWord> oldKeys, List<MIdea> oldIdeas, List<MGroup> newGroups, List<MKeyWord> newKeys, List<MIdea> newIdeas, MyPlan myPlan, MyGroup myGroup, MyKeyWord myKeword, MyIdea myIdea)
        {
            // Plans are the paste targets. oldPlans only has to match them in count, since each
            // target plan's share of the other lists is found by its CpcPlanId.
            if (oldPlans.Count != Plans.Count)
                return;

            int i = 0;
            List<MGroup> oldPlanGroups, newPlanGroups;
            List<MKeyWord> oldPlanKeywords, newPlanKeywords;
            List<MIdea> oldPlanIdeas, newPlanIdeas;
            foreach (MPlan plan in Plans)
            {
                // Old and new lists are both filtered by the target plan's CpcPlanId, which is
                // also passed on as the new plan id. Items whose plan id matches no target plan
                // are not pasted.
                oldPlanGroups = oldGroups.FindAll(group => group.CpcPlanId == plan.CpcPlanId);
                newPlanGroups = newGroups.FindAll(group => group.CpcPlanId == plan.CpcPlanId);

                oldPlanKeywords = oldKeys.FindAll(key => key.CpcPlanId == plan.CpcPlanId);
                newPlanKeywords = newKeys.FindAll(key => key.CpcPlanId == plan.CpcPlanId);


                oldPlanIdeas = oldIdeas.FindAll(idea => idea.CpcPlanId == plan.CpcPlanId);
                newPlanIdeas = newIdeas.FindAll(idea => idea.CpcPlanId == plan.CpcPlanId);

                // i is raised before the group paste, so the percentage counts the current plan as
                // done: 2 plans give 50, then 100.
                i++;
                _myGroup = new MyGroupEdit(newPlanGroups, newPlanKeywords, newPlanIdeas);
                _myGroup.Paste(oldPlanGroups, oldPlanKeywords, oldPlanIdeas, myGroup, myKeword, myIdea, plan.CpcPlanId);

                EditProgressArgs arg = new EditProgressArgs();
                arg.Persentage = i * 100 / Plans.Count;
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(this, arg);
                }

                // The plan is tagged NewAdd only after its groups have been pasted.
                plan.Tag = OnlineType.NewAdd;
            }

            RefreshList(myPlan);
        }


        private void RefreshList(MyPlan myPlan)
        {
        }
        public void Delete(MyPlan myPlan, MyGroup myGroup, MyKeyWord myKeword, MyIdea myIdea)
        {
            List<string> deleteUid = new List<string>();
            foreach (MPlan plan in Plans)
            {

                // MyGroupEdit.Delete reloads each group's keywords and ideas itself, so the
                // keyword and idea lists passed here are not read by it.
                _myGroup = new MyGroupEdit(BGroup.GetGroupByPlanuuid(aDbkey, plan.Planuuid), BKeyWord.GetKeywordsByPlan(aDbkey,plan), BIdea.GetIdeaByPlanuuid(aDbkey,plan.Planuuid));
                _myGroup.Delete();

                // A plan with a positive CpcPlanId has its tag set to Deleted. The others are
                // collected and removed together after the loop by CpcPlanId.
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
                // Null keys and ideas are enough because MyGroupEdit.Restore loads each group's
                // children itself.
                _myGroup = new MyGroupEdit(BGroup.GetGroupByPlanuuid(aDbkey,plan.Planuuid), null, null);

                _myGroup.Restore();
            }

            // Plans are restored only after all their groups.
            BPlan.Restore(aDbkey, Plans);

            RefreshList(MyApplication.C_Plan);
        }
    }
}
