/*
 * Prepares super crown ideas for UI binding and works out whether they carry unsent edits.
 * CompleteChainAndPic pads the subchain and picture lists with empty entries up to fixed counts
 * and orders subchains by rank. ValidateTag keeps an idea's tag while it is still being added;
 * otherwise it compares each field with its backup copy to choose Modifying or Nomodifying.
 * AddErrDiaplayName collects rank descriptions for subchains whose required text is missing.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using BaseType=RENNOTIA.Model.MSuperCrownidea;
using RENNOTIA.BizConst.Constants;
namespace RENNOTIA.Bll.ModelService
{
    public partial class SuperCrownideaValue
    {
        #region 

        #endregion
        #region property

        #endregion
        #region  


        /// <summary>
        /// 补全用于UI数据绑定的6个activity1-6和2个图片pic1-2
        /// 2015.09.01
        /// </summary>
        /// <param name="extraidea"></param>
        /// <returns></returns>
        public static SuperCrownidea CompleteChainAndPic(SuperCrownidea extraidea)
        {
            // A null idea is returned unchanged, with no lists created.
            if (null == extraidea)
            {
                return extraidea;
            }
            if (null == extraidea.SubchainList)
            {
                extraidea.SubchainList = new List<SuperCrownideaSubchain>();
            }
            // Padding starts at the current count and gives each new item Rank index+1. With 2
            // existing items and PC_CHAIN_COUNT 6, ranks 3 to 6 are appended; a list already at or
            // above the count is left as it is and never trimmed.
            for (int index = extraidea.SubchainList.Count; index < SuperCrownidea.PC_CHAIN_COUNT; index++)
            {
                var item = new SuperCrownideaSubchain()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Rank = (SupercrownideaSubchainRank)(index + 1),
                    Name = "",
                    Url = ""
                };
                extraidea.SubchainList.Add(item);
            }

            // The items are copied into a new list and sorted ascending by Rank through
            // subtraction of the enum values. List.Sort is not stable, so equal ranks may change
            // order.
            var res = new List<SuperCrownideaSubchain>();
            foreach (SuperCrownideaSubchain mscs in extraidea.SubchainList)//按顺排列
            {
                res.Add(mscs);
            }
            res.Sort(delegate(SuperCrownideaSubchain x, SuperCrownideaSubchain y)
            {
                return (int)x.Rank - (int)y.Rank;
            });
            // The sorted copy replaces the original list object.
            extraidea.SubchainList = res;
            if (null == extraidea.PicList)
            {
                extraidea.PicList = new List<SuperCrownideaPic>();
            }
            // Pictures are padded to PC_PIC_COUNT with empty strings but are not sorted.
            for (int index = extraidea.PicList.Count; index < SuperCrownidea.PC_PIC_COUNT; index++)
            {
                var item = new SuperCrownideaPic()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl = ""
                };
                extraidea.PicList.Add(item);
            }
            return extraidea;
        }
        #endregion
        #region 
        #region 

        /// <summary>
        /// Ranks 7 to 11 need only a Name, and ranks 12 to 26 need both Name and Url; other ranks
        /// never add anything. For example, rank 12 with a name but an empty Url adds its
        /// GetRankDes text to errDiaplayName.
        /// </summary>
        private static void AddErrDiaplayName(MSuperCrownideaSubchain r, List<string> errDiaplayName)
        {
            if ((int)r.Rank <= 11 && (int)r.Rank >= 7)
            {
                if (string.IsNullOrEmpty(r.Name))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                }
            }
            else if ((int)r.Rank >= 12 && (int)r.Rank <= 26)
            {
                if (string.IsNullOrEmpty(r.Name) || string.IsNullOrEmpty(r.Url))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                }
            }
        }
        /// <summary>
        /// 比较每行数据
        /// </summary>
        /// <param name="superCrownIdea"></param>
        /// <returns></returns>
        public static MelrorixEnum.OnlineType ValidateTag(SuperCrownidea superCrownIdea)
        {
            // Ideas tagged AddFail or Adding keep their current tag without any field comparison.
            if (CheckSuperCrownIdeaTag(superCrownIdea))
            {
                return superCrownIdea.Tag;
            }
            else
            {
                // The checks run in order (description, pause, pictures, subchains), and the first
                // difference returns Modifying.
                if (superCrownIdea.Description != superCrownIdea.DescriptionBackup)
                {
                    return OnlineType.Modifying;
                }
                if (superCrownIdea.Pause != superCrownIdea.PauseBackup)
                {
                    return OnlineType.Modifying;
                }
                // A null or empty PicList is skipped. SubchainList has no such guard, so it must
                // be non-null here, as CompleteChainAndPic leaves it.
                if (superCrownIdea.PicList != null && superCrownIdea.PicList.Count > 0)
                {
                    foreach (SuperCrownideaPic pic in superCrownIdea.PicList)
                    {
                        if (pic.Pic != pic.PicBackup)
                        {
                            return OnlineType.Modifying;
                        }
                        if (pic.PicUrl != pic.PicUrlBackup)
                        {
                            return OnlineType.Modifying;
                        }
                    }
                }
                foreach (SuperCrownideaSubchain c in superCrownIdea.SubchainList)
                {
                    if (c.Url != c.UrlBackup)
                    {
                        return OnlineType.Modifying;
                    }
                    if (c.Name != c.NameBackup)
                    {
                        return OnlineType.Modifying;
                    }
                }
                // Reached only when every value equals its backup; note that null versus "" counts
                // as a difference.
                return OnlineType.Nomodifying;
            }

        }

        /// <summary>
        /// True only for the AddFail and Adding tags.
        /// </summary>
        private static bool CheckSuperCrownIdeaTag(SuperCrownidea superCrownIdea)
        {
            return superCrownIdea.Tag == OnlineType.AddFail
                || superCrownIdea.Tag == OnlineType.Adding;
        }
        #endregion

        #endregion

    }
}
