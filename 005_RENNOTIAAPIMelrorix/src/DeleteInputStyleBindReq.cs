/*
 * Request body listing the keyword-group and template bindings to delete.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
	public class DeleteInputStyleBindReq
	{
        ///<summary>关键词组对输入法的Bind信息</summary>
        /// <type>List<AInputStyleBind></type>
        public List<AInputStyleBind> inputGrps { get; set; }
        
	}
}
