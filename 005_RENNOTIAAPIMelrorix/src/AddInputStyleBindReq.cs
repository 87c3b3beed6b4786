///**
// * Service : AddInputStyleBind
// * 描述: 添加输入法模板与关键词组的绑定关系。
// * 
// * 创建时间：2016-05-17
// */

using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
	public class AddInputStyleBindReq
	{
       ///<summary>关键词组对输入法的Bind信息</summary>
        /// <type>List<AInputStyleBind></type>
        public List<AInputStyleBind> inputGrps { get; set; }
        
        ///<summary>模板Id</summary>
        /// <type>Long</type>
        public long styleId { get; set; }
        
	}
}
