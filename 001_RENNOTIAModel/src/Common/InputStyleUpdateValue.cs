/*
 * Pairs a field selector, Type, with an untyped Value, so one object can describe a change to the
 * pause state, the main title, the subtitle or the picture.
 */
using System;

namespace RENNOTIA.Model.Common
{
    public class InputStyleUpdateValue
    {
        public enum EType
        {
            Pause,
            /// <summary>
            /// 主标题
            /// </summary>
            MainTitle,
            /// <summary>
            /// 副标题
            /// </summary>
            SubTitle,
            /// <summary>
            /// 图片
            /// </summary>
            Pic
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



    }
}
