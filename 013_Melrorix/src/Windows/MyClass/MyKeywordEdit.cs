/*
 * Performs cut, copy, paste, delete and restore on a list of keywords; MyGroupEdit drives it group
 * by group. Cut and Copy build new MKeyWord objects into the caller's list and append each source
 * to SelectedKeyToString. Paste tags the new keywords NewAdd under a plan and group after settling
 * source keywords tagged Deleted. In both Paste and Delete, CpcId decides whether a keyword is
 * kept and updated or removed outright; removal goes by the integer KeyWorduuid.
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
	public class MyKeywordEdit
	{
        public List<MKeyWord> KeyWords { get; private set; }
        public StringBuilder SelectedKeyToString { get; private set; }
        /// <summary>
        /// The account of the user signed in when the object is built, as in MyGroupEdit.
        /// </summary>
        private DBKey aDbKey;
        public event EventHandler<EditProgressArgs> OnProgressChanged;
        public MyKeywordEdit (List<MKeyWord> keyWords)
        {
            aDbKey = new DBKey() { Type = DBType.Account, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };
            KeyWords = keyWords;
            // A tab-separated header row; Cut and Copy append one ToString per source keyword
            // after it.
            SelectedKeyToString = new StringBuilder("关键词\t关键词出价\t访问Url\t匹配方式\t暂停状态\t关键词状态\r\n");
        }
        public void Cut(ref List<MKeyWord> newKeywords, MyKeyWord myKeyword)
        {
            foreach (MKeyWord old in KeyWords)
            {
                MKeyWord current = new MKeyWord();

                KeywordValue.Cut(old, ref current);

                newKeywords.Add(current);

                SelectedKeyToString.Append(old.ToString());
            }

        }
        public void Copy(ref List<MKeyWord> newKeywords)
        {
            foreach (MKeyWord old in KeyWords)
            {
                MKeyWord current = new MKeyWord();

                KeywordValue.Copy(old, ref current);

                newKeywords.Add(current);

                SelectedKeyToString.Append(old.ToString());
            }

        }
        public void Paste(List<MKeyWord> oldKeys, MyKeyWord myKeyword, long newPlanID, long newGroupID)
        {
            // Pairing is by index, so unequal counts make Paste return before any store call or
            // tag change.
            if (oldKeys.Count != KeyWords.Count)
                return;

            int i = 0;

            foreach (MKeyWord key in KeyWords)
            {
                // A source keyword with a positive CpcId is written back with its Deleted tag; one
                // with a zero or negative CpcId is removed by uuid.
                if (oldKeys[i].Tag == OnlineType.Deleted)
                {
                    //根据CpcID 删除 新增 or 还原 数据库
                    if (oldKeys[i].CpcId > 0)
                        BKeyWord.Update(aDbKey,oldKeys[i]);
                    else
                        BKeyWord.DeleteById(aDbKey,new int[] { oldKeys[i].KeyWorduuid });
                }
                key.Tag = OnlineType.NewAdd;
                key.CpcPlanId = newPlanID;
                key.GroupID = newGroupID;

                i++;
                EditProgressArgs arg = new EditProgressArgs();
                // With 2 keywords the percentages are 50 and 100. An empty list skips the loop and
                // the division.
                arg.Persentage = i * 100 / KeyWords.Count;
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(this, arg);
                }
            }

            RefreshList(myKeyword);
        }
        public void Delete()
        {
            List<MKeyWord> updatedKeyWords = new List<MKeyWord>();
            List<int> deleteUuid = new List<int>();
            foreach (MKeyWord key in KeyWords)
            {
                // Keywords with a positive CpcId are kept, tagged and updated together. The rest
                // are removed in a single DeleteById call, which runs after the update.
                if (key.CpcId > 0)
                {
                    key.Tag = OnlineType.Deleted;
                    updatedKeyWords.Add(key);
                }
                else
                {
                    deleteUuid.Add(key.KeyWorduuid);
                }
            }
            BKeyWord.Update(aDbKey,updatedKeyWords);
            BKeyWord.DeleteById(aDbKey,deleteUuid.ToArray());
        }
        private void RefreshList(MyKeyWord myKeyword)
        {
        }

        public void Restore()
        {


            BKeyWord.Restore(aDbKey,KeyWords);

            RefreshList(MyApplication.C_KeyWord);
        }
    }
}
