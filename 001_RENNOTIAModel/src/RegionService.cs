using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Region names and codes. ALL_REG (1) is "所有地区"; each province has the code of its place in
    /// PopualizeRegion's order plus one (北京 2, 上海 3, ...). No city table ships with the client, so
    /// the city lists are empty and a city name is not a known region.
    /// </summary>
    public static class RegionService
    {
        public const int ALL_REG = 1;
        public const string AllRegionName = "所有地区";

        private static readonly string[] provinces = { "北京", "上海", "天津", "重庆", "安徽", "福建", "甘肃", "广东", "广西", "贵州", "海南", "河北", "河南", "黑龙江", "湖北", "湖南", "吉林", "江苏", "江西", "辽宁", "内蒙古", "宁夏", "青海", "山东", "山西", "陕西", "四川", "西藏", "新疆", "云南", "浙江", "无地区", "港澳台及其他地区" };

        public static readonly string[] huabei = { "北京", "天津", "河北", "山西", "内蒙古" };
        public static readonly string[] dongbei = { "辽宁", "吉林", "黑龙江" };
        public static readonly string[] huadong = { "上海", "江苏", "浙江", "安徽", "福建", "江西", "山东" };
        public static readonly string[] huazhong = { "河南", "湖北", "湖南" };
        public static readonly string[] huanan = { "广东", "广西", "海南" };
        public static readonly string[] xinan = { "重庆", "四川", "贵州", "云南", "西藏" };
        public static readonly string[] xibei = { "陕西", "甘肃", "青海", "宁夏", "新疆" };
        public static readonly string[] qita = { "港澳台及其他地区", "无地区" };
        public static readonly string[] shenghui = { "石家庄", "太原", "呼和浩特", "沈阳", "长春", "哈尔滨", "南京", "杭州", "合肥", "福州", "南昌", "济南", "郑州", "武汉", "长沙", "广州", "南宁", "海口", "成都", "贵阳", "昆明", "拉萨", "西安", "兰州", "西宁", "银川", "乌鲁木齐" };

        public static readonly ModelRegion Regions = new ModelRegion
        {
            ID = 0,
            Code = ALL_REG,
            Name = AllRegionName,
            ModelRegions = provinces.Select((name, i) => new ModelRegion { ID = i + 1, ParentID = ALL_REG, Code = i + 2, Name = name, ModelRegions = new List<ModelRegion>() }).ToList()
        };

        public static Dictionary<string, int> getRegionsCodeDic()
        {
            var dic = new Dictionary<string, int> { { AllRegionName, ALL_REG } };
            foreach (ModelRegion region in Regions.ModelRegions)
                dic[region.Name] = region.Code;
            return dic;
        }

        public static Dictionary<int, List<int>> getProviceCodeCityCodeDic()
        {
            return Regions.ModelRegions.ToDictionary(m => m.Code, m => m.ModelRegions.Select(c => c.Code).ToList());
        }

        public static Dictionary<string, List<int>> getProvinceStrCityCodeDic()
        {
            return Regions.ModelRegions.ToDictionary(m => m.Name, m => m.ModelRegions.Select(c => c.Code).ToList());
        }

        public static Dictionary<string, List<string>> GetProvinceStrCityStrDic()
        {
            return Regions.ModelRegions.ToDictionary(m => m.Name, m => m.ModelRegions.Select(c => c.Name).ToList());
        }

        public static bool IsProvince(int code)
        {
            return Regions.ModelRegions.Any(m => m.Code == code);
        }

        /// <summary>
        /// Names of the regions, joined by ","; no regions, or ALL_REG among them, is "所有地区".
        /// </summary>
        public static string GetAreaToString(int[] regions)
        {
            if (regions == null || regions.Length == 0 || regions.Contains(ALL_REG))
                return AllRegionName;
            var names = getRegionsCodeDic().ToDictionary(m => m.Value, m => m.Key);
            return string.Join(",", regions.Where(names.ContainsKey).Select(code => names[code]));
        }

        /// <summary>
        /// A small account's cities shown by province; with no city table these are the province names.
        /// </summary>
        public static string SmallAccountCitiesToProvince(int[] regions)
        {
            return GetAreaToString(regions);
        }

        /// <summary>
        /// Reads region names separated by "," (full-width commas and ";" too) into codes. False when
        /// a name is not a known region.
        /// </summary>
        public static bool MyRegionValidata(ref List<int> result, string input)
        {
            if (input == null)
                return false;
            var dic = getRegionsCodeDic();
            foreach (string name in input.Replace('，', ',').Replace(';', ',').TrimEnd(',').Split(','))
            {
                int code;
                if (!dic.TryGetValue(name.Trim(), out code))
                    return false;
                result.Add(code);
            }
            return true;
        }

        /// <summary>
        /// Keeps the known region names of input; the names it cannot place go to strCity.
        /// </summary>
        public static string ProvinceToCity(string input, ref string strCity)
        {
            var dic = getRegionsCodeDic();
            var names = (input ?? string.Empty).Replace('，', ',').Replace(';', ',').Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(m => UnifyOtherPlatCityName(m.Trim())).ToList();
            strCity = string.Join(",", names.Where(m => !dic.ContainsKey(m)));
            return string.Join(",", names.Where(dic.ContainsKey));
        }

        /// <summary>
        /// Other platforms write "北京市", "河北省" or "广西壮族自治区"; this gives the plain name.
        /// </summary>
        public static string UnifyOtherPlatCityName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            foreach (string province in provinces)
            {
                if (name != province && name.StartsWith(province))
                    return province;
            }
            return name;
        }
    }
}
