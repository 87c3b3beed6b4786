/*
 * Keeps a registry that maps material types to Chinese display names and answers lookups by type,
 * by type name or by Chinese name. The static constructor fills AllMaterials once from the name
 * fields. GetTypeName, GetMaterial and GetMaterialByName then read from it and throw a plain
 * Exception when nothing matches. Two further methods return fresh lists of the material types
 * offered for plan-group creation and for styles, depending on whether the ad type is Pc.
 */
using RENNOTIA.Model.MelrorixEnum; 
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Language;
using System.Xml.Serialization;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 物料类别信息
    /// </summary>
    public static class Materials
    {
        /// <summary>
        /// 所有物料类型列表
        /// </summary>
        public static Dictionary<MaterialType, Material> AllMaterials { get; set; }

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string AccountChName = "用户账户";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string PlanChName = "推广计划";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string GroupChName = "推广组";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string KeyWordChName = "关键词";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string IdeaChName = "创意";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string ExtraideaChName = "皇冠样式";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string CrownCommonKeyPcChName = "计算机皇冠通用词";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string CrownCommonKeyMobileChName = "移动皇冠通用词";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string CrownListPcChName = "计算机皇冠列表";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string CrownListMobileChName = "移动皇冠列表";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SuperCrownideaPcChName = "计算机超级皇冠创意";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SuperCrownideaMobileChName = "移动超级皇冠创意";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SuperCrownkeywordPcChName = "计算机超级皇冠关键词";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SuperCrownkeywordMobileChName = "移动超级皇冠关键词";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SubchainSingleLongChName = "长子链单条";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SubchainGroupLongChName = "长子链组合";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SubchainSingleShortChName = "短子链单条";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SubchainGroupShortChName = "短子链组合";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string ListComponentChName = "列表";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string CommonKeyChName = "通用词";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string SingleImageChName = "单图";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string PicTextChName = "图文";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string PicSetChName = "图集";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string BigImageChName = "大图";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string InputStyleChName = "高级样式";

        /// <summary>
        /// 物料类型名称
        /// </summary>
        public static string InputStyleBindChName = "高级样式绑定";

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static Materials()
        {
            // Names are read from the static fields as the dictionary is built, so reassigning a
            // name field later leaves the registered Material unchanged. The public AllMaterials
            // setter lets code swap the whole dictionary, which every lookup below then uses.
            AllMaterials = new Dictionary<MaterialType, Material>();
            // Dictionary.Add throws on a repeated key, so adding a type twice here makes the
            // static constructor fail and the class unusable, with a TypeInitializationException
            // on first access.
            AllMaterials.Add(MaterialType.KeyWord, new Material(MaterialType.KeyWord, KeyWordChName));
            AllMaterials.Add(MaterialType.Idea, new Material(MaterialType.Idea, IdeaChName));
            AllMaterials.Add(MaterialType.Extraidea, new Material(MaterialType.Extraidea, ExtraideaChName));

            // Only the Pc variants of crown common key and crown list are registered, so their
            // mobile names have no entry; GetTypeName(Type, DeviceType?) redirects those to
            // CommonKey and ListComponent instead. Both super crown families are registered for Pc
            // and for Mobile.
            AllMaterials.Add(MaterialType.CrownCommonKeyPc, new Material(MaterialType.CrownCommonKeyPc, CrownCommonKeyPcChName));
            AllMaterials.Add(MaterialType.CrownListPc, new Material(MaterialType.CrownListPc, CrownListPcChName));
            AllMaterials.Add(MaterialType.SuperCrownideaPc, new Material(MaterialType.SuperCrownideaPc, SuperCrownideaPcChName));
            AllMaterials.Add(MaterialType.SuperCrownideaMobile, new Material(MaterialType.SuperCrownideaMobile, SuperCrownideaMobileChName));
            AllMaterials.Add(MaterialType.SuperCrownkeywordPc, new Material(MaterialType.SuperCrownkeywordPc, SuperCrownkeywordPcChName));
            AllMaterials.Add(MaterialType.SuperCrownkeywordMobile, new Material(MaterialType.SuperCrownkeywordMobile, SuperCrownkeywordMobileChName));

            AllMaterials.Add(MaterialType.SubchainSingleLong, new Material(MaterialType.SubchainSingleLong, SubchainSingleLongChName));
            AllMaterials.Add(MaterialType.SubchainGroupLong, new Material(MaterialType.SubchainGroupLong, SubchainGroupLongChName));
            AllMaterials.Add(MaterialType.SubchainSingleShort, new Material(MaterialType.SubchainSingleShort, SubchainSingleShortChName));
            AllMaterials.Add(MaterialType.SubchainGroupShort, new Material(MaterialType.SubchainGroupShort, SubchainGroupShortChName));

            AllMaterials.Add(MaterialType.CommonKey, new Material(MaterialType.CommonKey, CommonKeyChName));

            AllMaterials.Add(MaterialType.ListComponent, new Material(MaterialType.ListComponent, ListComponentChName));

            // Nineteen types are registered in total. The account, plan, group and input style
            // name fields are not added, so a lookup by those names throws.
            AllMaterials.Add(MaterialType.SingleImage, new Material(MaterialType.SingleImage, SingleImageChName));
            AllMaterials.Add(MaterialType.PicText, new Material(MaterialType.PicText, PicTextChName));
            AllMaterials.Add(MaterialType.PicSet, new Material(MaterialType.PicSet, PicSetChName));
            AllMaterials.Add(MaterialType.BigImage, new Material(MaterialType.BigImage, BigImageChName));
        }

        /// <summary>
        /// 获取Type的中文类型描述 如：keywordPc对应关键词  
        /// </summary>
        /// <param name="deviceType">如果该类型是皇冠类型（crowncommonkey） 可传入"计算机" "移动" 来区分类型</param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTypeName(Type type, DeviceType? deviceType = null)
        {
            // Builds the lookup key from the type's short name, without namespace, plus the member
            // name of deviceType, or nothing when it is null. For example, a type named KeyWord
            // with no device gives "KeyWord" and resolves to 关键词. If deviceType's name is Pc, a
            // type named CrownCommonKey gives "CrownCommonKeyPc".
            var typeStr = type.Name + (deviceType == null ? "" : deviceType.ToString());

            // The mobile crown key and crown list have no registry entries, so these two keys are
            // rewritten to CommonKey and ListComponent, giving 通用词 and 列表. Any other unmatched key
            // falls through and makes GetTypeName(string) throw.
            if (typeStr == "CrownCommonKeyMobile")
            {
                typeStr = "CommonKey";
            }
            if (typeStr == "CrownListMobile")
            {
                typeStr = "ListComponent";
            }
            return GetTypeName(typeStr);
        }

        /// <summary>
        /// 通过type的名称得到该类型的中文名称
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTypeName(string type)
        {
            // The enum member's name is compared to the argument with case-sensitive ordinal
            // equality, so "keyword" fails where "KeyWord" succeeds. The Any check guarantees that
            // FirstOrDefault below finds an entry. Without it, a miss would yield a default pair
            // whose null Value throws a NullReferenceException in place of the descriptive
            // exception.
            if (AllMaterials.Values.Any(m => m.MaterialType.ToString() == type))
            {
                return AllMaterials.FirstOrDefault(m => m.Value.MaterialType.ToString() == type).Value.TypeChName;
            }
            else
            {
                // Callers get a plain System.Exception, so only a catch of Exception handles an
                // unknown name.
                throw new Exception("不存在该类型的物料类别名称");
            }
        }

        /// <summary>
        /// 获取该类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Material GetMaterial(MaterialType type)
        {
            // Returns the shared registry instance, not a copy; since Material's properties are
            // settable, changing the returned object changes what every later lookup sees.
            if (AllMaterials.ContainsKey(type))
            {
                return AllMaterials[type];
            }
            else
            {
                // Thrown as a plain Exception rather than KeyNotFoundException, for any type
                // missing from the nineteen registered entries.
                throw new Exception("不存在该类型的物料类别");
            }
        }

        /// <summary>
        /// 根据物料类别名称 查找物料类别
        /// </summary>
        /// <param name="materialName"></param>
        /// <returns></returns>
        public static Material GetMaterialByName(string materialName)
        {
            // The Chinese name must match exactly. All registered names are distinct, so at most
            // one entry can match. As in GetTypeName, the Any check keeps FirstOrDefault from
            // returning a default pair with a null Value.
            if (AllMaterials.Values.Any(m => m.TypeChName == materialName))
            {
                return AllMaterials.FirstOrDefault(m => m.Value.TypeChName == materialName).Value;
            }
            else
            {
                throw new Exception("不存在该类型的物料类别");
            }
        }

        /// <summary>
        /// 得到简单创建方案组类型
        /// </summary>
        /// <returns></returns>
        public static List<MaterialType> GetPlanGroupMaterialTypes(MelrorixAdTypes adType)
        {
            // Pc accounts get nine types, including the mobile super crown idea and keyword types;
            // every other ad type gets only KeyWord and Idea. Each call builds a new list, so
            // callers may change it without affecting later calls.
            if (adType == MelrorixAdTypes.Pc)
            {
                return new List<MaterialType>() {MaterialType.KeyWord,
                                                MaterialType.Idea,
                                                MaterialType.Extraidea,
                                                MaterialType.CrownCommonKeyPc,
                                                MaterialType.CrownListPc,
                                                MaterialType.SuperCrownideaPc,
                                                MaterialType.SuperCrownideaMobile,
                                                MaterialType.SuperCrownkeywordPc,
                                                MaterialType.SuperCrownkeywordMobile};
            }
            else
            {
                return new List<MaterialType>() {MaterialType.KeyWord,
                                                MaterialType.Idea};
            }
        }

        /// <summary>
        /// 得到物料样式类型
        /// </summary>
        /// <returns></returns>
        public static List<MaterialType> GetMaterialStyleTypes(MelrorixAdTypes adType)
        {
            // Pc yields ten style types: the four subchain variants, CommonKey, ListComponent and
            // the four image layouts. All ten are registered, so GetMaterial succeeds for each.
            if (adType == MelrorixAdTypes.Pc)
            {
                return new List<MaterialType>() {
                                                MaterialType.SubchainSingleLong,
                                                MaterialType.SubchainGroupLong,
                                                MaterialType.SubchainSingleShort,
                                                MaterialType.SubchainGroupShort,
                                                MaterialType.CommonKey,
                                                MaterialType.ListComponent,
                                                MaterialType.SingleImage,
                                                MaterialType.PicText,
                                                MaterialType.PicSet,
                                                MaterialType.BigImage
                };
            }
            else
            {
                // Non-Pc ad types get an empty list rather than null, so callers can iterate it
                // without a null check.
                return new List<MaterialType>();
            }
        }
    }

    /// <summary>
    /// 物料类别信息
    /// </summary>
    public class Material
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="materialType"></param>
        /// <param name="typeChName"></param>
        public Material(MaterialType materialType , string typeChName)
        {
            // Both properties stay publicly settable after construction. Instances held in
            // Materials.AllMaterials are shared, so a change made through one reference shows up
            // everywhere.
            MaterialType = materialType;
            TypeChName = typeChName;
        }

        /// <summary>
        /// 物料类别
        /// </summary>
        public MaterialType MaterialType { get; set; }

        /// <summary>
        /// 中文字符描述
        /// </summary>
        public String TypeChName { get; set; }

    }
}
