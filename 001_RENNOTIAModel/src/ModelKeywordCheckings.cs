/*
 * Holds keyword check results in three lists: Keywords and Errors of ModelKeywordChecking entries,
 * and KeyList of MKeyWord items.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class ModelKeywordCheckings
    {
        /// <summary>
        /// Creating all three lists here lets callers add items at once without null checks, though
        /// the public setters can still replace them.
        /// </summary>
        public ModelKeywordCheckings()
        {
            this.Keywords = new List<ModelKeywordChecking>();
            this.Errors = new List<ModelKeywordChecking>();
            this.KeyList = new List<MKeyWord>();
        }

        /// <summary>
        /// 正确关键词对象集合
        /// </summary>
        public List<ModelKeywordChecking> Keywords { get; set; }

        /// <summary>
        /// 正确的关键词集合
        /// </summary>
        public List<MKeyWord> KeyList { get; set; }

        /// <summary>
        /// 错误关键词对象集合
        /// </summary>
        public List<ModelKeywordChecking> Errors { get; set; }
    }
}
