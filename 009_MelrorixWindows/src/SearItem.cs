/*
 * Describes the options of a search filter. SearItem names a table column with a display text, the
 * comparison operators offered for it (SearItemWhere) and any preset values to choose from
 * (SearItemEnum). SearItemWhere turns an operator enum into a localized label through AppLanguage.
 * All three return Text from ToString, so any control that shows items through ToString displays
 * their labels.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Language;
namespace Melrorix.Windows
{
    public class SearItem
    {
        /// <summary>
        /// ID数据库ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// SearItemType类型id化
        /// </summary>
        public MelrorixEnum.SearItemType Type { get; set; }
        /// <summary>
        /// 数据库表名
        /// </summary>
        public string Table { get; set; }
        /// <summary>
        /// 表的列名
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// 显示的名称
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 查找类型
        /// </summary>
        public List<SearItemWhere> Where { get; set; }
        /// <summary>
        /// 查找的参数
        /// </summary>
        public List<SearItemEnum> Object { get; set; }
        /// <summary>
        /// 必备代码
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Text;
        }
        /// <summary>
        /// Both lists start empty so callers can add to them directly. The public setters can still
        /// replace them with null.
        /// </summary>
        public SearItem()
        {
            this.Where = new List<SearItemWhere>();
            this.Object = new List<SearItemEnum>();
        }
    }

    public class SearItemEnum
    {
        public int ID { get; set; }
        public string Text { get; set; }
        public object Value { get; set; }
        public string Column { get; set; }
        /// <summary>
        /// 必备代码
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Text;
        }
    }
    public class SearItemWhere
    {
        /// <summary>
        /// ID is set from the enum's integer value here, but both properties have public setters,
        /// so later changes to one do not update the other.
        /// </summary>
        public SearItemWhere(MelrorixEnum.SearItemWhereType type)
        {
            this.ID = (int)type;
            this.Type = type;
        }
        public int ID { get; set; }
        public string Text
        {
            get
            {
                // The label is looked up on every read from the current Type, so it follows the
                // active AppLanguage strings. Any operator not listed here yields an empty string.
                switch (Type)
                {
                    case MelrorixEnum.SearItemWhereType.Equal:
                        return AppLanguage.Equal;
                    case MelrorixEnum.SearItemWhereType.NotEqual:
                        return AppLanguage.NotEqual;
                    case MelrorixEnum.SearItemWhereType.Include:
                        return AppLanguage.Include;
                    case MelrorixEnum.SearItemWhereType.NotInclude:
                        return AppLanguage.NotInclude;
                    case MelrorixEnum.SearItemWhereType.GreaterThan:
                        return AppLanguage.GreaterThan;
                    case MelrorixEnum.SearItemWhereType.LesserThan:
                        return AppLanguage.LesserThan;
                    default:
                        return "";
                }
            }
        }
        public MelrorixEnum.SearItemWhereType Type { get; set; }

        /// <summary>
        /// 必备代码
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
