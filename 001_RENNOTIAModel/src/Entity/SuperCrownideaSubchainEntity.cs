/*
 * Holds one link of a SuperCrownidea plus static helpers that classify a
 * SupercrownideaSubchainRank. Two lookups read each rank member's Description attribute by
 * reflection, mapping a rank to its text and back. Other helpers test a rank either against
 * numeric ranges of its underlying value (PC links 1–4, PC activities 5–6, PC columns 7–26) or
 * against fixed hash sets of mobile activity, mobile subchain and PC column members. The mobile
 * activity checks also depend on the idea's SuperCrownideaStyle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Common;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 超级皇冠推广链接
    /// </summary>
    public class SuperCrownideaSubchain : BaseEntity, IEntity
    {
        /// <summary>
        /// Extraideauuid refers to the owning idea by the same column name that SuperCrownidea uses
        /// for its UUID key.
        /// </summary>
        [Column("Subchainuuid", Key = ColumnKey.Primary)]
        public string UUID { get; set; }

        public string Extraideauuid { get; set; }
        public long SubchainId { get; set; }
        /// <summary>
        /// 链接名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 缓存时候使用，无实际意义
        /// </summary>
        public string NameBackup { get; set; }
        /// <summary>
        /// 链接名操作标识
        /// </summary>
        public MelrorixEnum.ColumnState NameTag { get; set; }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 缓存时候使用，无实际意义
        /// </summary>
        public string UrlBackup { get; set; }
        /// <summary>
        /// 链接地址操作标识
        /// </summary>
        public MelrorixEnum.ColumnState UrlTag { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public SupercrownideaSubchainRank Rank { get; set; }
    }


    public static class SuperCrownideaSubchainExt
    {

        /// <summary>
        /// 获取排序value
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static string GetRankDes(SupercrownideaSubchainRank rank)
        {
            // Walks every member until one equals rank. If that member has no
            // DescriptionAttribute, the loop finds no other match, so the result is an empty
            // string, as it is for a value that names no member.
            foreach (var value in Enum.GetValues(typeof(SupercrownideaSubchainRank)))
            {
                if (((SupercrownideaSubchainRank)value) == rank)
                {
                    var attributes = value.GetType().GetField(value.ToString())
                        .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
                    if (attributes != null && attributes.Length > 0)
                    {
                        return (attributes[0] as System.ComponentModel.DescriptionAttribute).Description;
                    }
                }
            }
            return String.Empty;
        }
        /// <summary>
        /// 获取排序enum通过value
        /// </summary>
        /// <param name="des"></param>
        /// <returns></returns>
        public static SupercrownideaSubchainRank GetRankEnumValuebyDes(string des)
        {
            // Returns the first member, in Enum.GetValues order, whose Description equals des
            // exactly; the comparison is case-sensitive.
            foreach (var value in Enum.GetValues(typeof(SupercrownideaSubchainRank)))
            {
                var attributes = value.GetType().GetField(value.ToString())
                    .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
                if (attributes != null && attributes.Length > 0)
                {
                    if ((attributes[0] as System.ComponentModel.DescriptionAttribute).Description == des)
                    {
                        return (SupercrownideaSubchainRank)value;
                    }
                }
            }
            // None doubles as the not-found result, so a miss looks the same as a match on None.
            return SupercrownideaSubchainRank.None;
        }


        /// <summary>
        /// 是否pc推广链接 也是排序
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static bool IsPcSubchain(SupercrownideaSubchainRank rank)
        {
            // Range test on the underlying int: 1 through 4 pass, while 0 and 5 fail.
            return (int)rank > 0 && (int)rank <= 4;
        }

        /// <summary>
        /// 是否pc活动  也是排序
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static bool IsPcActivity(SupercrownideaSubchainRank rank)
        {
            // Only the values 5 and 6 pass.
            return (int)rank >= 5 && (int)rank <= 6;
        }

        /// <summary>
        /// 是否pc栏变 也是排序
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static bool IsPcColumns(SupercrownideaSubchainRank rank)
        {
            // 7 through 26 is twenty values. Together the three ranges cover 1 to 26 with no
            // overlap, 26 being the PC_CHAIN_COUNT of the idea entities.
            return (int)rank >= 7 && (int)rank <= 26;
        }

        /// <summary>
        /// 是否为移动活动1  也是排序
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static bool IsMbActivity1(SupercrownideaSubchainRank rank, SuperCrownideaStyle style)
        {
            // StrongStyle accepts Activity1 and its three mobile subchain ranks; any other style
            // accepts only Activity1 itself.
            if (style == SuperCrownideaStyle.StrongStyle)
            {
                return mbActivity1Set.Contains(rank);
            }
            else
            {
                return rank == SupercrownideaSubchainRank.Activity1;
            }
        }

        /// <summary>
        /// Each mobile activity set holds the activity rank plus its three subchain ranks. Listing
        /// order carries no meaning in a HashSet.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> mbActivity1Set = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity1Subchain3 ,
            SupercrownideaSubchainRank.MobileActivity1Subchain1 ,
            SupercrownideaSubchainRank.MobileActivity1Subchain2 ,
            SupercrownideaSubchainRank.Activity1 };
        private static HashSet<SupercrownideaSubchainRank> mbActivity2Set = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity2Subchain3 ,
            SupercrownideaSubchainRank.MobileActivity2Subchain1 ,
            SupercrownideaSubchainRank.MobileActivity2Subchain2 ,
            SupercrownideaSubchainRank.Activity2  };
        /// <summary>
        /// Each pcColumnN set holds rows 1 to 4 of column N, twenty members over the five sets.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> pcColumn1 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column1,
            SupercrownideaSubchainRank.Row2Column1,
            SupercrownideaSubchainRank.Row3Column1,
            SupercrownideaSubchainRank.Row4Column1  };
        private static HashSet<SupercrownideaSubchainRank> pcColumn2 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column2,
            SupercrownideaSubchainRank.Row2Column2,
            SupercrownideaSubchainRank.Row3Column2,
            SupercrownideaSubchainRank.Row4Column2  };
        private static HashSet<SupercrownideaSubchainRank> pcColumn3 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column3,
            SupercrownideaSubchainRank.Row2Column3,
            SupercrownideaSubchainRank.Row3Column3,
            SupercrownideaSubchainRank.Row4Column3  };
        private static HashSet<SupercrownideaSubchainRank> pcColumn4 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column4,
            SupercrownideaSubchainRank.Row2Column4,
            SupercrownideaSubchainRank.Row3Column4,
            SupercrownideaSubchainRank.Row4Column4  };
        private static HashSet<SupercrownideaSubchainRank> pcColumn5 = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.Row1Column5,
            SupercrownideaSubchainRank.Row2Column5,
            SupercrownideaSubchainRank.Row3Column5,
            SupercrownideaSubchainRank.Row4Column5 };
        /// <summary>
        /// The getters hand out the shared static sets themselves, not copies, so adding to or
        /// removing from one changes every later check that uses it.
        /// </summary>
        public static HashSet<SupercrownideaSubchainRank> MbActivity1Set { get { return mbActivity1Set; } }

        public static HashSet<SupercrownideaSubchainRank> MbActivity2Set { get { return mbActivity2Set; } }

        /// <summary>
        /// Unlike mbActivity1Set and mbActivity2Set, these leave out Activity1 and Activity2 and
        /// hold only the subchain ranks.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> mbActivity1SubchainSet = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity1Subchain3 ,
            SupercrownideaSubchainRank.MobileActivity1Subchain1 ,
            SupercrownideaSubchainRank.MobileActivity1Subchain2 };
        private static HashSet<SupercrownideaSubchainRank> mbActivity2SubchainSet = new HashSet<SupercrownideaSubchainRank>() {
            SupercrownideaSubchainRank.MobileActivity2Subchain3 ,
            SupercrownideaSubchainRank.MobileActivity2Subchain1 ,
            SupercrownideaSubchainRank.MobileActivity2Subchain2 };
        /// <summary>
        /// subchainSet backs IsMbSubchain. pcActivitySet is only reachable through PcActivitySet.
        /// </summary>
        private static HashSet<SupercrownideaSubchainRank> subchainSet = new HashSet<SupercrownideaSubchainRank>() { SupercrownideaSubchainRank.Subchain1,
            SupercrownideaSubchainRank.Subchain2 ,
            SupercrownideaSubchainRank.Subchain3 ,
            SupercrownideaSubchainRank.Subchain4 };
        private static HashSet<SupercrownideaSubchainRank> pcActivitySet = new HashSet<SupercrownideaSubchainRank>() { SupercrownideaSubchainRank.Activity2, SupercrownideaSubchainRank.Activity1 };
        public static HashSet<SupercrownideaSubchainRank> SubchainSet { get { return subchainSet; } }
        public static HashSet<SupercrownideaSubchainRank> PcActivitySet { get { return pcActivitySet; } }
        public static HashSet<SupercrownideaSubchainRank> PcColumn5 { get { return pcColumn5; } }
        public static HashSet<SupercrownideaSubchainRank> PcColumn4 { get { return pcColumn4; } }
        public static HashSet<SupercrownideaSubchainRank> PcColumn3 { get { return pcColumn3; } }
        public static HashSet<SupercrownideaSubchainRank> PcColumn2 { get { return pcColumn2; } }
        public static HashSet<SupercrownideaSubchainRank> PcColumn1 { get { return pcColumn1; } }
        /// <summary>
        /// 是否为移动活动2  也是排序
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static bool IsMbActivity2(SupercrownideaSubchainRank rank, SuperCrownideaStyle style)
        {
            // StrongStyle accepts Activity2 and its three mobile subchain ranks; any other style
            // accepts only Activity2.
            if (style == SuperCrownideaStyle.StrongStyle)
            {
                return mbActivity2Set.Contains(rank);
            }
            else
            {
                return rank == SupercrownideaSubchainRank.Activity2;
            }
        }

        /// <summary>
        /// 是否为移动活动1或者活动2描述  也是排序
        /// </summary>
        /// <param name="rank"></param>
        /// <returns></returns>
        public static bool IsMbActivityDes(SupercrownideaSubchainRank rank)
        {
            // Whatever the style, true only for Activity1 and Activity2, the ranks IsMbActivity1
            // and IsMbActivity2 accept for non-strong styles.
            return rank == SupercrownideaSubchainRank.Activity1 ||
                   rank == SupercrownideaSubchainRank.Activity2;
        }

        public static bool IsMbActivitySubchain(SupercrownideaSubchainRank rank)
        {
            // True for any of the six mobile activity subchain ranks; the activity ranks
            // themselves return false.
            return mbActivity1SubchainSet.Contains(rank) || mbActivity2SubchainSet.Contains(rank);
        }

        public static bool IsMbActivity2Subchain(SupercrownideaSubchainRank rank)
        {
            return mbActivity2SubchainSet.Contains(rank);
        }
        public static bool IsMbActivity1Subchain(SupercrownideaSubchainRank rank)
        {
            return mbActivity1SubchainSet.Contains(rank);
        }

        public static bool IsMbSubchain(SupercrownideaSubchainRank rank)
        {
            // Tests membership of Subchain1 to Subchain4 by set, not by numeric range.
            return subchainSet.Contains(rank);
        }
    }
}
