/*
 * Request body carrying bindings plus one isPause value; isPause is a plain int, so it is 0 when
 * unassigned.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
	public class UpdateInputStyleBindReq
	{
        ///<summary>关键词组对输入法的Bind信息</summary>
        /// <type>List<AInputStyleBind></type>
        public List<AInputStyleBind> inputGrps { get; set; }
        
        ///<summary>是否暂停投放</summary>
        /// <type>int</type>
        public int isPause { get; set; }
        
	}
}
