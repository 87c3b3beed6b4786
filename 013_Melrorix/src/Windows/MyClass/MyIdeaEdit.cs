/*
 * Performs cut, copy, paste, delete and restore on a list of ideas for one account; MyGroupEdit
 * drives it group by group. Cut and Copy only build new MIdea objects into the caller's list and
 * append each source to SelectedIdeaToString. Paste moves the new ideas under a given plan and
 * group after settling source ideas tagged Deleted. Delete and Restore write to the store.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;


using RENNOTIA.Bll;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Common;
using Melrorix.Language;
using Melrorix.Language;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll.ModelService;


namespace Melrorix.Windows.MyClass
{
    public class MyIdeaEdit
    {
        private DBKey aDbkey;
        public List<MIdea> Ideas { get; private set; }
        public StringBuilder SelectedIdeaToString { get; private set; }
        public event EventHandler<EditProgressArgs> OnProgressChanged;
        public MyIdeaEdit(List<MIdea> ideas)
        {
            Ideas = ideas;
            // A tab-separated header row; Cut and Copy append one ToString per source idea after
            // it.
            SelectedIdeaToString = new StringBuilder("创意标题\t创意描述1\t创意描述2\t访问Url\t显示Url\t暂停状态\t创意状态\r\n");

            // The account comes from BAccount.CurrentAccount, while the group, keyword and plan
            // editors take it from BUser.CurrentUser.
            aDbkey = new DBKey() { Type = DBType.Account, Key = BAccount.CurrentAccount.AccountID.ToString() };
        }
        public void Cut(ref List<MIdea> newIdeas, MyIdea myIdea)
        {
            foreach (MIdea old in Ideas)
            {
                MIdea current = new MIdea();
                IdeaValue.Cut(old, ref current);
                newIdeas.Add(current);

                SelectedIdeaToString.Append(old.ToString());
            }
        }
        public void Copy(ref List<MIdea> newIdeas)
        {
            foreach (MIdea old in Ideas)
            {
                MIdea current = new MIdea();
                IdeaValue.Copy(old, ref current);
                newIdeas.Add(current);

                SelectedIdeaToString.Append(old.ToString());
            }
        }
        public void Paste(List<MIdea> oldIdeas, MyIdea myIdea, long newPlanID, long newGroupID)
        {
            // Ideas and oldIdeas are paired by index. If their counts differ nothing happens, not
            // even the deletes.
            if (oldIdeas.Count != Ideas.Count)
                return;

            int i = 0;

            foreach (MIdea idea in Ideas)
            {
                // A cut source idea is removed if its id is zero or negative and written back with its
                // Deleted tag otherwise.
                if (oldIdeas[i].Tag == OnlineType.Deleted)
                {
                    //根据IdeaID 删除 新增 or 还原 数据库
                    if (oldIdeas[i].IdeaID <= 0)
                        BIdea.DeleteById(aDbkey, new string[] { oldIdeas[i].Ideauuid.ToString() });
                    else
                        BIdea.Update(aDbkey, oldIdeas[i]);
                }
                // Each new idea is tagged NewAdd and moved under the plan and group the caller
                // passes, whatever ids it carried before.
                idea.Tag = OnlineType.NewAdd;
                idea.CpcPlanId = newPlanID;
                idea.GroupID = newGroupID;

                i++;
                EditProgressArgs arg = new EditProgressArgs();
                // Integer percentage: 4 ideas give 25, 50, 75 and 100. An empty list skips the
                // loop, so it never divides by zero.
                arg.Persentage = i * 100 / Ideas.Count;
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(this, arg);
                }

                // Set on every pass, so after the loop the control holds the last idea pasted.
                myIdea.PropertyIdea = idea;
            }

            RefreshList(myIdea);
        }
        private void RefreshList(MyIdea myIdea)
        {
        }
        public void Delete()
        {
            List<MIdea> updatedIdeas = new List<MIdea>();
            foreach (MIdea idea in Ideas)
            {
                // Ideas with a positive id are tagged and written back in one batch after the
                // loop. Ideas with a zero or negative id are removed one call at a time by uuid.
                if (idea.IdeaID > 0)
                {
                    idea.Tag = OnlineType.Deleted;
                    updatedIdeas.Add(idea);
                }
                else
                {
                    BIdea.DeleteById(aDbkey, new string[] { idea.Ideauuid });
                }
            }

            BIdea.Update(aDbkey, updatedIdeas);
        }
        public void Restore()
        {

            BIdea.Restore(aDbkey, Ideas);

            RefreshList(MyApplication.C_Idea);
        }
    }
}
