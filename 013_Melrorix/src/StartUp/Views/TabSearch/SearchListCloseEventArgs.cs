/*
 * Carries the details of a search-list close event: IsAllClose says whether every list closes, and
 * LabelName names the one list closed when it is false.
 */
using System;

namespace Melrorix.StartUp.Views.TabSearch
{
    public class SearchListCloseEventArgs : EventArgs
    {
        public string LabelName
        {
            get
            {
                return labelname;
            }
        }
        public bool IsAllClose
        {
            get
            {
                return isAllClose;
            }
        }
        /// <summary>
        /// 创建 SearchListCloseEventArgs 的一个新实例
        /// </summary>
        /// <param name="isAllClose">是否全部关闭，true：全部， false：部分</param>
        /// <param name="labelname">部分关闭的标签</param>
        public SearchListCloseEventArgs(bool isAllClose, string labelname)
        {
            this.isAllClose = isAllClose;
            this.labelname = labelname;
        }
        

        /// <summary>
        /// The constructor always overwrites these defaults, so a null label passed in stays null.
        /// </summary>
        private bool isAllClose = false;
        private String labelname = string.Empty; 
    }
}
