/*
 * Carries out cut, copy, paste, delete and restore on a set of ad groups together with their
 * keywords and ideas, for one account. Cut and Copy load each group's keywords and ideas from the
 * store and pass them to MyKeywordEdit and MyIdeaEdit, which build the new objects. They also
 * collect the loaded originals into oldKeys and oldIdeas so that Paste can later pair them with
 * the new objects by group id. Delete and Restore run the child editors group by group before
 * acting on the groups in batch calls. The _myKey and _myIdea fields are rebuilt for every group,
 * so after a call they hold only the last group's editors.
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
    public class MyGroupEdit
    {
        private MyKeywordEdit _myKey;
        private MyIdeaEdit _myIdea;
        public List<MGroup> Groups { get; private set; }
        /// <summary>
        /// Only Paste reads Keys and Ideas, which there hold the new keywords and ideas to share
        /// out among the groups. The other operations never touch them, so callers may pass null
        /// for both.
        /// </summary>
        public List<MKeyWord> Keys { get; private set; }
        public List<MIdea> Ideas { get; private set; }
        /// <summary>
        /// Starts with a tab-separated header row ending in CRLF; Cut and Copy append each source
        /// group's ToString after it.
        /// </summary>
        public StringBuilder SelectedGroupToString { get; private set; }
        public event EventHandler<EditProgressArgs> OnProgressChanged;
        private DBKey aDbkey;
        public MyGroupEdit(List<MGroup> groups, List<MKeyWord> keys, List<MIdea> ideas)
        {
            // Bound to the account of the user signed in when the object is built; every store
            // call in this class goes through it.
            aDbkey = new DBKey() { Type = DBType.Account, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };

            Groups = groups;
            Keys = keys;
            Ideas = ideas;
            SelectedGroupToString = new StringBuilder("推广组名称\t推广组最高出价\t否定关键词\t精确否定关键词\t暂停状态\t推广组状态\r\n");
        }
        public void Cut(ref List<MGroup> newGroups, ref List<MIdea> newIdeas, ref List<MKeyWord> newKeywords, ref List<MKeyWord> oldKeys, ref List<MIdea> oldIdeas, MyGroup myGroup, MyKeyWord myKeyword, MyIdea myIdea)
        {
            // Every group adds its new copy, its new children and its loaded originals to the
            // caller's lists, so one call can fill them for many groups.
            foreach (MGroup oldGroup in Groups)
            {
                _myKey = new MyKeywordEdit(BKeyWord.GetKeywordsByGroupId(aDbkey, oldGroup));
                _myIdea = new MyIdeaEdit(BIdea.GetIdeaByGroupuuid(aDbkey, oldGroup.Groupuuid));

                MGroup group = new MGroup();
                GroupValue.Cut(oldGroup, ref group);
                newGroups.Add(group);

                // The child editors append their cut results for this group's keywords and ideas
                // to newKeywords and newIdeas.
                _myKey.Cut(ref newKeywords, myKeyword);
                _myIdea.Cut(ref newIdeas, myIdea);

                // The loaded originals are kept so that Paste can find each group's keywords and
                // ideas by GroupID.
                oldKeys.AddRange(_myKey.KeyWords);
                oldIdeas.AddRange(_myIdea.Ideas);

                SelectedGroupToString.Append(oldGroup.ToString());
            }
        }

        public void Copy(ref List<MGroup> newGroups, ref List<MIdea> newIdeas, ref List<MKeyWord> newKeywords, ref List<MKeyWord> oldKeys, ref List<MIdea> oldIdeas)
        {
            foreach (MGroup oldGroup in Groups)
            {
                _myKey = new MyKeywordEdit(BKeyWord.GetKeywordsByGroupId(aDbkey, oldGroup));
                _myIdea = new MyIdeaEdit(BIdea.GetIdeaByGroupuuid(aDbkey, oldGroup.Groupuuid));

                MGroup group = new MGroup();
                // Copy goes through GroupValue.CopyWithNoNegativeWords where Cut uses
                // GroupValue.Cut, and the child editors likewise use their Copy methods.
                GroupValue.CopyWithNoNegativeWords(oldGroup, ref group);
                newGroups.Add(group);

                _myKey.Copy(ref newKeywords);
                _myIdea.Copy(ref newIdeas);

                oldKeys.AddRange(_myKey.KeyWords);
                oldIdeas.AddRange(_myIdea.Ideas);

                SelectedGroupToString.Append(oldGroup.ToString());
            }
        }

        public void Paste(List<MGroup> oldGroups, List<MKeyWord> oldKeys, List<MIdea> oldIdeas, MyGroup myGroup, MyKeyWord myKeyword, MyIdea myIdea, long newPlanID)
        {
            // Groups and oldGroups are paired by position. If their lengths differ, the whole
            // paste does nothing: no deletes, tags or progress events.
            if (oldGroups.Count != Groups.Count)
                return;

            int i = 0;
            foreach (MGroup group in Groups)
            {
                // A source group tagged Deleted is handled first. A negative id, such as -1, is
                // removed from the store; any other id, zero included, is written back with its
                // tag.
                if (oldGroups[i].Tag == OnlineType.Deleted)
                {
                    if (oldGroups[i].GroupID < 0)
                        BGroup.DeleteByGroupId(aDbkey, new string[] { oldGroups[i].GroupID.ToString() });
                    else
                        BGroup.Update(aDbkey, oldGroups[i]);
                }
                // The target group is marked new whatever happened to its source.
                group.Tag = OnlineType.NewAdd;

                // The source group's keywords and ideas (matched on its id) are pasted as the new
                // group's, into the new plan.
                var oldGroupKeywords = oldKeys.FindAll(k => k.GroupID == oldGroups[i].GroupID);
                // The target group's own id picks its share of Keys. The keyword editor then pairs
                // that share with the source keywords by index.
                var newGroupkeywords = Keys.FindAll(k => k.GroupID == group.GroupID);


                _myKey = new MyKeywordEdit(newGroupkeywords);
                _myKey.Paste(oldGroupKeywords, myKeyword, newPlanID, group.GroupID);

                var oldGroupIdeas = oldIdeas.FindAll(idea => idea.GroupID == oldGroups[i].GroupID);
                var newGroupIdeas = Ideas.FindAll(idea => idea.GroupID == group.GroupID);
                _myIdea = new MyIdeaEdit(newGroupIdeas);
                _myIdea.Paste(oldGroupIdeas, myIdea, newPlanID, group.GroupID);

                // The group's plan id is set after its children, which get newPlanID passed in
                // directly.
                group.CpcPlanId = newPlanID;

                i++;
                EditProgressArgs arg = new EditProgressArgs();
                // Integer percentage of groups done: with 3 groups the handler sees 33, 66 and
                // 100. An empty Groups never reaches the division.
                arg.Persentage = i * 100 / Groups.Count;
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(this, arg);
                }
            }

            RefreshList(myGroup);
        }


        /// <summary>
        /// Groups with a positive id are tagged Deleted and kept for an update; the others are
        /// deleted outright by uuid. Their keywords and ideas are handled the same way through their
        /// own editors.
        /// </summary>
        public void Delete()
        {
            List<MGroup> deleteGroup = new List<MGroup>();
            List<string> deleteUid = new List<string>();

            List<MGroup> updatedRemoteGroup = new List<MGroup>();

            foreach (MGroup group in Groups)
            {
                // A GroupID of zero counts as local here and goes to the uuid delete.
                if (group.GroupID > 0)
                {
                    group.Tag = OnlineType.Deleted;
                    updatedRemoteGroup.Add(group);
                }
                else
                {
                    deleteGroup.Add(group);
                    deleteUid.Add(group.Groupuuid);
                }

                // Each group's children are loaded from the store and deleted inside the loop,
                // before the groups themselves go out in two batch calls.
                _myKey = new MyKeywordEdit(BKeyWord.GetKeywordsByGroupId(aDbkey, group));
                _myIdea = new MyIdeaEdit(BIdea.GetIdeaByGroupuuid(aDbkey, group.Groupuuid));

                _myKey.Delete();
                _myIdea.Delete();
            }
            
            BGroup.DeleteByGroupuuid(aDbkey, deleteUid.ToArray());

            BGroup.Update(aDbkey, updatedRemoteGroup);
        }

        private void RefreshList(MyGroup myGroup)
        {
        }


        public void Restore()
        {
            // Each group's ideas, then its keywords, are restored before all groups are restored
            // in one call.
            foreach (MGroup group in Groups)
            {
                _myIdea = new MyIdeaEdit(BIdea.GetIdeaByGroupuuid(aDbkey, group.Groupuuid));

                _myIdea.Restore();

                _myKey = new MyKeywordEdit(BKeyWord.GetKeywordsByGroupId(aDbkey, group));

                _myKey.Restore();
            }
            BGroup.Restore(aDbkey, Groups);

            RefreshList(MyApplication.C_Group);
        }
    }
}
