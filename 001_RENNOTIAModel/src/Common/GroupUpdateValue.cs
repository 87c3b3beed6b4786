using System;
using System.Collections.Generic;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// 更新参数
    /// </summary>
    public class GroupUpdateValue
    {
        /// <summary>
        /// Members take their numbers from their position, so inserting one shifts every later
        /// value.
        /// </summary>
        public enum EType
        {
            /// <summary>
            /// 推广组名称
            /// </summary>
            Name,
            /// <summary>
            /// 推广组价格
            /// </summary>
            Price,
            /// <summary>
            /// 推广组暂停状态
            /// </summary>
            Pause,
            /// <summary>
            /// 推广组DeepLink
            /// </summary>
            DeepLink,
            /// <summary>
            /// 推广组否定词
            /// </summary>
            NegativeWords,
        }
        public EType Type
        {
            get;
            set;
        }
        public object Value
        {
            get;
            set;
        }

        /// <summary>
        /// Negative words are passed in these arrays. They are separate from Value, and exact
        /// matches go in ExactNegativeWords.
        /// </summary>
        public string[] NegativeWords
        {
            get;
            set;
        }

        public string[] ExactNegativeWords { get; set; }

        /// <summary>
        /// 选择的组(否定词批量推广)
        /// </summary>
        public List<MGroup> SelectedGroups { get; set; }
    }
}
