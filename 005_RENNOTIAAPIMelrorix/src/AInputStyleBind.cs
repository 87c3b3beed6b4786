///**
// * AInputStyleBind.cs
// *
// * 输入法快捷绑定实体类
// *
// */
namespace RENNOTIA.API.Melrorix
{
    /// <summary>
    /// Pairs one keyword group with one input-style template; both ids are non-nullable longs, so
    /// an unset id reads as 0, while isPause stays null unless assigned.
    /// </summary>
    public class AInputStyleBind
    {
        ///<summary>关键词组ID，必填</summary>
        /// <type>Long</type>
        public long cpcGrpId { get; set; }


        ///<summary>输入法ID，必填</summary>
        /// <type>Long</type>
        public long styleId { get; set; }


        ///<summary>是否暂停投放[2:暂停投放,3:开始投放;上限时使用]</summary>
        /// <type>Integer</type>
        public int? isPause { get; set; }
    }
}
