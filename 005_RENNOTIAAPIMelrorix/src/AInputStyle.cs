///**
// * AInputStyle.cs
// *
// * 输入法模板实体类
// *
// */
namespace RENNOTIA.API.Melrorix
{
    public class AInputStyle
    {
        ///<summary>输入法模板id</summary>
        /// <type>Long</type>
        public long? styleId { get; set; }
        
        ///<summary>主标题</summary>
        /// <type>String</type>
        public string mainTitle{ get; set; }
        
        ///<summary>副标题</summary>
        /// <type>String</type>
        public string subtitle{ get; set; }
        
        ///<summary>图片 - 可以为空</summary>
        /// <type>byte[]</type>
        public byte[] picBytes { get; set; }
    }
}
