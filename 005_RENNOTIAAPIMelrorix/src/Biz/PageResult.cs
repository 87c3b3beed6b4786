/*
 * One page of T items plus totals for the whole query; list starts empty, so it is never null
 * unless replaced.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix.Biz
{
    public class PageResult<T>
    {
        public PageResult()
        {
            list = new List<T>();
        }

        //总行数
        public int totalNumber { get; set; }

        //总页数
        public int totalPages { get; set; }

        public List<T> list { get; set; }
    }
}
