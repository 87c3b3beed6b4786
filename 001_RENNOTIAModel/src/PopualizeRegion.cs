/*
 * Maps region names to codes for two kinds of account. Provinces become a character mask built
 * from a fixed name order. Cities of small accounts are looked up in a table read from an XML file
 * beside the program, which is kept in a static field for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace RENNOTIA.Model
{
    public class PopualizeRegion
    {
        /// <summary>
        /// 省份顺序列表，共34个地区，第一个为“所有地区”
        /// </summary>
        private static List<string> provinceCodeOrderList = new List<string>()
           {
            "所有地区",
            "北京",
            "上海",
            "天津",
            "重庆",
            "安徽",
            "福建",
            "甘肃",
            "广东",
            "广西",
            "贵州",
            "海南",
            "河北",
            "河南",
            "黑龙江",
            "湖北",
            "湖南",
            "吉林",
            "江苏",
            "江西",
            "辽宁",
            "内蒙古",
            "宁夏",
            "青海",
            "山东",
            "山西",
            "陕西",
            "四川",
            "西藏",
            "新疆",
            "云南",
            "浙江",
            "无地区",
            "港澳台及其他地区"
           };
        public static string GetProvinceCodeForDaphane(string strProvince, bool isSmallAccount)
        {
            // Each position stands for the list entry of the same index, and the matched name
            // turns that position to '1'. For example, 上海 sits at index 2, so the result is "001"
            // followed by zeros. A small account, or a name not in the list, including null,
            // leaves the mask all zeros.
            string code = "0000000000000000000000000000000000";//code,有34个地区
            if (!isSmallAccount)
            {
                int provinceIndex = provinceCodeOrderList.IndexOf(strProvince);
                if (provinceIndex > -1)
                {
                    char[] codeChars = code.ToCharArray();
                    codeChars[provinceIndex] = '1';
                    code = new string(codeChars);
                }
            }
            return code;
        }
        private static Dictionary<string, int> smallAccountCityDic;
        /// <summary>
        /// 获取城市编码字段
        /// </summary>
        private static Dictionary<string, int> GetSmallAccountCityDic()
        {
            // Loaded once and cached in a static field. The cache is set only after a complete
            // load, so a failed load is tried again on the next call.
            if (smallAccountCityDic != null)
                return smallAccountCityDic;
            //检查内存中是否已经存储该文件
            //如果没有存储过该文件
            Dictionary<string, int> dic = new Dictionary<string, int>();
            //加载XML文件
            XmlDocument doc = new XmlDocument();
            // With no resolver set, the loader does not fetch external resources the file refers
            // to.
            doc.XmlResolver = null;
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "popualize_smallaccount_city-config.xml"));
            foreach (XmlNode node in doc.DocumentElement.GetElementsByTagName("REGION_CITYS")[0].ChildNodes)
            {
                // Attributes are read by position: the second is the city name used as the key,
                // and the first is parsed as the integer code. A repeated name makes Add throw, so
                // the load fails and nothing is cached.
                dic.Add(node.Attributes[1].Value, Convert.ToInt32(node.Attributes[0].Value));
            }

            smallAccountCityDic = dic;
            return smallAccountCityDic;
        }
        /// <summary>
        /// 获取城市编码字段
        /// </summary>
        /// <param name="strCity">城市</param>
        /// <param name="isSmallAccount">是否是小三方</param>
        /// <returns></returns>
        public static string GetSmallAccountCityCode(string strCity, bool isSmallAccount)
        {
            if (isSmallAccount)
            {
                Dictionary<string, int> dic = GetSmallAccountCityDic();
                if (dic != null)
                {
                    // The integer code comes back as text, so 110 gives "110". A null city makes
                    // ContainsKey throw.
                    if (dic.ContainsKey(strCity))
                        return dic[strCity].ToString();
                }
            }
            //如果不是小三方或未找到该城市，那么就返回""
            return "";
        }
    }
}
