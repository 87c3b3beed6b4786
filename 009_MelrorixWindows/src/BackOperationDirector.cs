/*
 * Gives background operations a common base that reports start, progress and completion through
 * three events, and defines the messages those events carry: a status text, a list of typed
 * display messages and a progress value. Subclasses implement Cancel and call the protected On
 * methods to raise the events. Each call runs the attached handlers synchronously on the caller's
 * thread and does nothing when no handler is attached. GetTypeDes turns a BackOperationType value
 * into the text of its Description attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melrorix.Windows
{
    public abstract class BackOperationDirector
    {
        public event MessageNotifyHandler UpdateNotify;

        public event CompleteHandler CompleteNotify;

        public event InitHandler InitNotify;
        

        public delegate void MessageNotifyHandler(object sender, BackOperationMessage msg);
        public delegate void CompleteHandler(object sender,string msg);
        public delegate void InitHandler(object sender, BackOperationMessage msg);
        /// <summary>
        /// Each subclass decides how its work stops and what the returned flag reports.
        /// </summary>
        public abstract bool Cancel();
        protected void OnUpdate(BackOperationMessage msg)
        {
            // The null check stops a raise with no subscribers from throwing.
            if (UpdateNotify != null) UpdateNotify(this,msg);
        }

        protected void OnComplete(string msg)
        {
            if (CompleteNotify != null) CompleteNotify(this,msg);
        }

        protected void OnInit(BackOperationMessage msg)
        {
            if (InitNotify != null) InitNotify(this,msg);
        }

      
        
    }


    public class ShowMessage
    {
        /// <summary>
        /// 显示信息
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 对容类型 Error,Info, Warning
        /// </summary>
        public string Type { get; set; }
    }

    public class BackOperationMessage
    {

        ///<summary>
        ///消息类型
        ///</summary>
        public BackOperationType MsgType { get; set; }

        ///<summary>
        /// 状态文本
        ///</summary>
        public string Status { get; set; }

        /// <summary>
        /// 消息组
        /// </summary>
        public List<ShowMessage> Msgs { get; set; }

        ///<summary>
        /// 当前进度
        ///</summary>
        public int Precentage { get; set; }



        /// <summary>
        /// Returns the Description of the matching enum value, or an empty string when the value is
        /// undefined or has no Description.
        /// </summary>
        public string GetTypeDes(BackOperationType type)
        {
            //得到所有的枚举
            foreach (Enum enumval in Enum.GetValues(typeof(BackOperationType)))
            {
                BackOperationType valueType = (BackOperationType)enumval;
                string val;
                if (valueType == type)
                {
                    object[] objs = enumval.GetType().GetField(enumval.ToString()).GetCustomAttributes(
                        typeof(DescriptionAttribute), true);
                    if (objs != null && objs.Length > 0)
                    {
                        DescriptionAttribute descriptionAttribute = objs[0] as DescriptionAttribute;
                        val = descriptionAttribute.Description;
                        return val;

                    }
                }
            }
            return string.Empty;
        }
    }
}
