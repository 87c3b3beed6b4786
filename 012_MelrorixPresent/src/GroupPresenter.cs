/*
 * Presents groups. The ShowGroup methods only wrap a group list in a new GroupView. Instances made
 * with a list or update view and a DBKey build sorted list queries and save field edits.
 * UpdateByField changes one field on every selected group, sets its tags from the backup values,
 * runs GetGroupValidate and then saves through BGroup.Update with the shared key. GetGroupValidate
 * records the outcome in the group's LocalState and reports it through OnValidateCompleted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.MyControl;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Model.Common;

namespace Melrorix.Present
{
    public class GroupPresenter
    {
        private DBKey _key;
        private IGroupListView _groupListView;
        private IGroupUpdateView _groupUpdateView;

        public event EventHandler<MyValidateArgs> OnValidateCompleted;
        public event EventHandler<MyGroupEditProgressArgs> OnUpdateProgressChanged;
        public event EventHandler<MySingleGroupUpdateArgs> OnSingleGroupUpdated;

        //提取对象
        public GroupPresenter() { }

        //管理列表调用
        public global::Melrorix.Present.GroupView ShowGroup(List<MGroup> groups)
        {
            var view = new GroupView(groups);
            return view;
        }

        /// <summary>
        /// 计划详情调用
        /// </summary>
        /// <param name="_accountId"></param>
        /// <returns></returns>
        public GroupView ShowGroupByPlan(long _accountId)
        {
            // The view starts with an empty group list.
            GroupView view = new GroupView(new List<MGroup>());
            return view;
        }

        /// <summary>
        /// 新建调用
        /// </summary>
        /// <returns></returns>
        public GroupView ShowGroup()
        {
            GroupView view = new GroupView(new List<MGroup>());
            return view;
        }

       
        /// <summary>
        /// 分离列表视图
        /// </summary>
        /// <param name="view">数据库视图</param>
        /// <param name="key">数据库Key</param>
        public GroupPresenter(IGroupListView view, DBKey key)
        {
            this._groupListView = view;
            this._key = key;
        }

        /// <summary>
        /// 分离编辑视图
        /// </summary>
        /// <param name="view">数据编辑视图</param>
        /// <param name="key">数据库Key</param>
        public GroupPresenter(IGroupUpdateView view, DBKey key)
        {
            this._groupUpdateView = view;
            this._key = key;
        }


        /// <summary>
        /// 绑定管理列表数据
        /// </summary>
        /// <param name="_sql"></param>
        /// <param name="_sorts"></param>
        public void BindingDataIndex(string _sql, List<SqlSort> _sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {

            StringBuilder _strSql = new StringBuilder(_sql);
            
            if (_sorts != null && _sorts.Count > 0)
            {
                _strSql.Append(" order by ");
                for (int i = 0; i < _sorts.Count; i++)
                {
                    SqlSort item = _sorts[i];

                    // Sorting on RImpression first puts rows with a nonzero value ahead of zero
                    // rows, because the CASE term has no direction and sorts ascending; then the
                    // column sorts in the chosen direction. Example: values 5, 0, 3 sorted
                    // descending give 5, 3, 0, and sorted ascending give 3, 5, 0.
                    if (item.ColumnName.Equals(EGroup.RImpression.ToString()))
                    {
                        _strSql.Append("CASE WHEN RImpression != 0 THEN 0 WHEN RImpression = 0 THEN 1 END, ");
                    }
                    _strSql.Append(item.ColumnName);
                    _strSql.Append(" ");
                    _strSql.Append(item.Order.ToString());
                    // A comma goes after every term but the last, so two sorts give " order by A
                    // x,B y", where x and y are the Order texts.
                    if (i < _sorts.Count - 1)
                    {
                        _strSql.Append(",");
                    }
                }
            }
            BGroup.GetBindingDataIndex(this._key, _strSql.ToString(), parameters);
        }

        /// <summary>
        /// 依次更新选中推广组的名称、出价或暂停状态：与备份不同的列标为修改，推广组的标记由 GroupValue.GetTag 定，校验后保存
        /// </summary>
        public void UpdateByField(GroupUpdateValue v)
        {
            // Groups are edited and saved one at a time. A failure part way, such as a value
            // Convert cannot parse, leaves the earlier groups already saved.
            foreach (MGroup group in v.SelectedGroups)
            {
                switch (v.Type)
                {
                    case GroupUpdateValue.EType.Name:
                        group.GroupName = v.Value.ToString();
                        // The tag returns to Default when the new value equals the backup, so
                        // setting a name back to its original clears the manual-edit mark.
                        group.GroupNameTag = group.GroupName == group.GroupNameBackup ? MelrorixEnum.ColumnState.Default : MelrorixEnum.ColumnState.ManuallyUpdate;
                        break;
                    case GroupUpdateValue.EType.Price:
                        group.MaxPrice = Convert.ToDouble(v.Value);
                        group.MaxPriceTag = group.MaxPrice == group.MaxPriceBackup ? MelrorixEnum.ColumnState.Default : MelrorixEnum.ColumnState.ManuallyUpdate;
                        break;
                    case GroupUpdateValue.EType.Pause:
                        group.Pause = Convert.ToBoolean(v.Value);
                        group.PauseTag = group.Pause == group.PauseBackup ? MelrorixEnum.ColumnState.Default : MelrorixEnum.ColumnState.ManuallyUpdate;
                        break;
                    // An unknown type returns before the first group is touched, so nothing is
                    // changed or saved.
                    default:
                        return;
                }
                // Tags are settled before validation and the save, so the stored group carries
                // both the column tags and the LocalState set by GetGroupValidate.
                ModelService.GroupValue.GetTag(group);
                GetGroupValidate(group);
                BGroup.Update(_key, group);
            }
        }

        /// <summary>
        /// 验证是否符合在线规范
        /// </summary>
        /// <param name="aModelGroup"></param>
        /// <returns></returns>
        private bool GetGroupValidate(MGroup aModelGroup)
        {
            bool result = true;
            // A null group, or one already online successfully, is left as is and raises no event;
            // every other call raises OnValidateCompleted exactly once.
            if (aModelGroup == null) return result;//不存在模型移除
            if (aModelGroup.Tag == MelrorixEnum.OnlineType.OnlineSuccess) return result;//在线成功，跳过验证
            MelrorixEnum.ErrorCode errorcode = ModelService.GroupValue.Validate(aModelGroup);
            if (errorcode != MelrorixEnum.ErrorCode.NoError)
            {
                aModelGroup.LocalState = errorcode;
                if (OnValidateCompleted != null)
                {
                    OnValidateCompleted(this, new MyValidateArgs() { Errorcode = errorcode });
                }
                return result;//数据验证不成功跳过
            }

            //单元名称重名检查
            var _sameNameGroups = BGroup.GetSameNameGroups(_key, aModelGroup);
            if (_sameNameGroups.Count > 0)
            {
                aModelGroup.LocalState = MelrorixEnum.ErrorCode.GroupNameConflict;
                errorcode = MelrorixEnum.ErrorCode.GroupNameConflict;
                if (OnValidateCompleted != null)
                {
                    OnValidateCompleted(this, new MyValidateArgs() { Errorcode = errorcode });
                }
                return result;//重名跳过
            }

            aModelGroup.LocalState = MelrorixEnum.ErrorCode.NoError;

            if (OnValidateCompleted != null)
            {
                OnValidateCompleted(this, new MyValidateArgs() { Errorcode = MelrorixEnum.ErrorCode.NoError });
            }
            return result;
        }

    }
}
