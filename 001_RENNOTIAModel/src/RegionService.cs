using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Region names and codes, as the region service (MyConfig.GetCityCode) gives them and
    /// UpdateConfig.LoadingCityCode loads them at start: one flat list in which a province's ParentID
    /// is its area (ShowRegions' area nodes 1 to 8) and a city's ParentID is its province's Code.
    /// ALL_REG (1) is "所有地区". Until the table is loaded it is empty.
    /// </summary>
    public static class RegionService
    {
        public const int ALL_REG = 1;
        public const string AllRegionName = "所有地区";

        public static readonly string[] huabei = { "北京", "天津", "河北", "山西", "内蒙古" };
        public static readonly string[] dongbei = { "辽宁", "吉林", "黑龙江" };
        public static readonly string[] huadong = { "上海", "江苏", "浙江", "安徽", "福建", "江西", "山东" };
        public static readonly string[] huazhong = { "河南", "湖北", "湖南" };
        public static readonly string[] huanan = { "广东", "广西", "海南" };
        public static readonly string[] xinan = { "重庆", "四川", "贵州", "云南", "西藏" };
        public static readonly string[] xibei = { "陕西", "甘肃", "青海", "宁夏", "新疆" };
        public static readonly string[] qita = { "港澳台及其他地区", "无地区" };
        // ShowRegions looks a city up as "<name>市".
        public static readonly string[] shenghui = { "石家庄市", "太原市", "呼和浩特市", "沈阳市", "长春市", "哈尔滨市", "南京市", "杭州市", "合肥市", "福州市", "南昌市", "济南市", "郑州市", "武汉市", "长沙市", "广州市", "南宁市", "海口市", "成都市", "贵阳市", "昆明市", "拉萨市", "西安市", "兰州市", "西宁市", "银川市", "乌鲁木齐市" };

        public static readonly ModelRegion Regions = new ModelRegion { ID = 0, Code = ALL_REG, Name = AllRegionName, ModelRegions = new List<ModelRegion>() };

        /// <summary>
        /// Takes the region table the region service gave.
        /// </summary>
        public static void Load(List<ModelRegion> regions)
        {
            Regions.ModelRegions = regions;
        }

        private static List<ModelRegion> Provinces()
        {
            var all = Regions.ModelRegions;
            return all.Where(r => !all.Any(p => p.Code == r.ParentID)).ToList();
        }

        private static List<ModelRegion> Cities(ModelRegion province)
        {
            return Regions.ModelRegions.Where(r => r.ParentID == province.Code).ToList();
        }

        public static Dictionary<string, int> getRegionsCodeDic()
        {
            var dic = new Dictionary<string, int> { { AllRegionName, ALL_REG } };
            // Cities first, so that a province keeps its name where a city shares it.
            var provinces = Provinces();
            foreach (ModelRegion region in Regions.ModelRegions.OrderBy(r => provinces.Contains(r)))
                dic[region.Name] = region.Code;
            return dic;
        }

        public static Dictionary<int, List<int>> getProviceCodeCityCodeDic()
        {
            return Provinces().ToDictionary(m => m.Code, m => Cities(m).Select(c => c.Code).ToList());
        }

        public static Dictionary<string, List<int>> getProvinceStrCityCodeDic()
        {
            return Provinces().ToDictionary(m => m.Name, m => Cities(m).Select(c => c.Code).ToList());
        }

        public static Dictionary<string, List<string>> GetProvinceStrCityStrDic()
        {
            return Provinces().ToDictionary(m => m.Name, m => Cities(m).Select(c => c.Name).ToList());
        }

        public static bool IsProvince(int code)
        {
            return Provinces().Any(m => m.Code == code);
        }

        /// <summary>
        /// Names of the regions (provinces and cities), joined by ","; no regions, or ALL_REG among them, is "所有地区".
        /// </summary>
        public static string GetAreaToString(int[] regions)
        {
            if (regions == null || regions.Length == 0 || regions.Contains(ALL_REG))
                return AllRegionName;
            var names = getRegionsCodeDic().ToDictionary(m => m.Value, m => m.Key);
            return string.Join(",", regions.Where(names.ContainsKey).Select(code => names[code]));
        }

        /// <summary>
        /// A small account's regions by name, its cities' names among them.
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
            foreach (string province in Provinces().Select(p => p.Name))
            {
                if (name != province && name.StartsWith(province))
                    return province;
            }
            return name;
        }
    }
}
