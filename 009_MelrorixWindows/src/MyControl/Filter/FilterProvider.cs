using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;

namespace Melrorix.Windows.MyControl.Filter
{
    /// <summary>
    /// Base for one column's search input: holds the column's names and search type, lazily builds
    /// one control, and turns the user's choice into a BaseFilter with display text.
    /// </summary>
    public abstract class FilterProvider
    {
        #region Fileds

        /// <summary>
        /// 内容
        /// </summary>
        protected string content = string.Empty;

        /// <summary>
        ///选择的搜索标志的下标
        /// </summary>
        protected int selectSearchSignIndex = -1;

        /// <summary>
        /// 代表的控件
        /// </summary>
        protected Control control;

        #endregion

        #region Properties

        /// <summary>
        /// 字段描述
        /// </summary>
        public string FieldDescription { get; set; }

        /// <summary>
        /// 字段列名（界面用）
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 字段名（数据库用）
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 属性类型
        /// </summary>
        public EMAdvanceSearchType SearchType { get; set; }

        /// <summary>
        /// 绑定控件需要的参数
        /// </summary>
        public string Parameter { get; set; }

        #endregion

        #region 实现

        /// <summary>
        /// 获取控件
        /// </summary>
        /// <returns></returns>
        public Control GetControl()
        {
            // The control is built once and reused, so later calls keep what the user entered;
            // AfterCreateControl runs only on that first build.
            if (control == null)
            {
                control = CreateControl();
                // Runs after the field is assigned, so subclasses can read this.control here;
                // content must be set before the first GetControl call to be applied.
                AfterCreateControl();
            }
            return control;
        }

        /// <summary>
        /// 获取过滤筛选
        /// </summary>
        /// <returns></returns>
        public abstract BaseFilter GetFilter();

        /// <summary>
        /// 获取过滤筛选
        /// </summary>
        /// <returns></returns>
        public abstract BaseFilter GetFilter(EMAdvanceSearchType searchType);

        /// <summary>
        /// 获取内容
        /// </summary>
        /// <returns></returns>
        public abstract string GetContent();

        /// <summary>
        /// 设置内容
        /// </summary>
        /// <param name="content"></param>
        public void SetContent(string content)
        {
            // Only stored; a subclass reads it when the control is first created, so a call after
            // GetControl has no effect on the control shown.
            this.content = content;
        }

        /// <summary>
        /// 设置选择的搜索标志
        /// </summary>
        /// <param name="selectIndex"></param>
        public void SetSelectSearchSign(int selectIndex)
        {
            // The index must address both GetSearchSigns and GetSearchSignDescriptions, which
            // subclasses keep in the same order; -1 means nothing chosen.
            selectSearchSignIndex = selectIndex;
        }

        /// <summary>
        /// 获取搜索标志描述
        /// </summary>
        /// <returns></returns>
        public abstract List<string> GetSearchSignDescriptions();

        #endregion

        #region 子类实现

        /// <summary>
        /// 创建控件
        /// </summary>
        /// <returns></returns>
        protected abstract Control CreateControl();

        /// <summary>
        /// 创建完成控件后的操作
        /// </summary>
        protected abstract void AfterCreateControl();

        /// <summary>
        /// 获取搜索标志
        /// </summary>
        /// <returns></returns>
        protected abstract List<SearchSign> GetSearchSigns();

        /// <summary>
        /// 获取选择的搜索标志
        /// </summary>
        /// <returns></returns>
        protected SearchSign GetSelectSearchSign()
        {
            if (selectSearchSignIndex != -1)
            {
                // An index outside the subclass's list throws here; only -1 is treated as no
                // choice.
                return GetSearchSigns()[selectSearchSignIndex];
            }
            // With no choice the comparison falls back to Equal.
            return SearchSign.Equal;
        }

        /// <summary>
        /// 获取选择的搜索标志描述
        /// </summary>
        /// <returns></returns>
        protected string GetSelectSearchSignDescription()
        {
            if (selectSearchSignIndex != -1)
            {
                // Same index as GetSelectSearchSign, so the text shown matches the sign used.
                return GetSearchSignDescriptions()[selectSearchSignIndex];
            }
            return string.Empty;
        }
        #endregion
    }
}
