/*
 * Carries one background operation's progress report: a state, a message type, a single status
 * text or a batch of messages, a percentage and a free user object. It can also turn a
 * BackOperationType value into the text of its Description attribute.
 */
using RENNOTIA.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melrorix.StartUp
{
    public class BackOperationMessage
    {
        public MyAsyncCallbackModel.StateType State { get; set; }

        // 附加的用户数据
        public object Tag { get; set; }

        // 消息类型
        public BackOperationType MsgType { get; set; }

        // 消息内容
        public string Status { get; set; }

        // 批量消息内容
        public List<ShowMessage> Msgs { get; set; }

        public int Precentage { get; set; }
        
        // 得到enum的 Description 属性
        public string GetTypeDes(BackOperationType type)
        {
            // Walks every enum value and reads the Description of the field whose value equals
            // type. Returns an empty string when no value matches or that field has no
            // Description.
            var enumTypes = System.Enum.GetValues(typeof(BackOperationType));
            foreach (var item in enumTypes)
            {
                var info = item.GetType().GetField(item.ToString());

                if ((BackOperationType)item == type)
                {
                    var objArr = info.GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if (objArr != null && objArr.Length > 0)
                    {

                        return (objArr[0] as DescriptionAttribute).Description;
                    }
                }
            }
            return string.Empty;
        }
    }
}
