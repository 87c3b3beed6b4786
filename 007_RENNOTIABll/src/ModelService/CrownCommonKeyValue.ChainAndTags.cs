/*
 * Prepares and classifies a CrownCommonKey for editing. CompleteChainAndPic fills every missing
 * rank slot in the subchain list with an empty placeholder, sorts the list by rank and adds one
 * empty picture entry when there is no picture list. ValidateTag then compares the current pause
 * flag, subchain and picture fields with their backup copies to choose an OnlineType.
 * SetMCrownCommonKeyTag applies an already-known changed flag to an MCrownCommonKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using Melrorix.Language;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity;
using RENNOTIA.Common;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.API.Melrorix;

namespace RENNOTIA.Bll.ModelService
{
    public partial class CrownCommonKeyValue
    {

        /// <summary>
        /// 若无对应链条则自动补齐、若无图片信息则补充图片信息结构
        /// </summary>
        /// <param name="crownCommonKey"></param>
        /// <returns></returns>
        public static CrownCommonKey CompleteChainAndPic(CrownCommonKey crownCommonKey)
        {
            // A null key is returned unchanged, and no lists are created.
            if (crownCommonKey == null)
            {
                return crownCommonKey;
            }
            if (crownCommonKey.SubchainList == null)
            {
                crownCommonKey.SubchainList = new List<CrownCommonKeySubchain>();
            }
            // Each expected rank starts as absent. With a chain count of 3, the keys are 28, 29
            // and 30.
            Dictionary<int, bool> dicExists = new Dictionary<int, bool>();
            for (int i = 0; i < CrownCommonKey.PC_CHAIN_COUNT; i++)
            {
                dicExists.Add(i + 28, false);//28为rank最小值
            }
            foreach (var chain in crownCommonKey.SubchainList)
            {
                int rank = (int)chain.Rank;
                // Ranks outside the expected range are left in the list but fill no slot. A rank
                // that appears twice only marks its slot once.
                if (dicExists.ContainsKey(rank))
                {
                    dicExists[rank] = true;
                }
            }
            foreach (var pair in dicExists)
            {
                if (!pair.Value)
                {
                    // The placeholder is tied to its parent by UUID and has an empty name and URL.
                    CrownCommonKeySubchain chain = new CrownCommonKeySubchain()
                    {
                        Extraideauuid = crownCommonKey.UUID,
                        Rank = (CrownCommonKeySubchainRank)pair.Key,
                        Name = "",
                        Url = ""
                    };
                    crownCommonKey.SubchainList.Add(chain);
                }
            }
            // Placeholders were appended at the end, so sorting restores ascending rank order.
            crownCommonKey.SubchainList.Sort((x, y) => { return (int)x.Rank - (int)y.Rank; });

            // A picture placeholder is added only when the list is null. An existing empty list
            // stays empty.
            if (crownCommonKey.PicList == null)
            {
                crownCommonKey.PicList = new List<CrownCommonKeyPic>();
                CrownCommonKeyPic chain = new CrownCommonKeyPic() { Extraideauuid = crownCommonKey.UUID, Pic = "", PicUrl = "" ,PicCdnUrl=""};
                crownCommonKey.PicList.Add(chain);
            }
            return crownCommonKey;
        }


        private static void SetMCrownCommonKeyTag(MCrownCommonKey pcCrownCommonKey, bool isChanged)
        {
            if (isChanged)
            {
                pcCrownCommonKey.Tag = OnlineType.EDITED;
            }
            else
            {
                pcCrownCommonKey.Tag = OnlineType.DEFAILT;
            }
        }
            #region 校验url
            #endregion

            #region validate
            #endregion


        public static OnlineType ValidateTag(CrownCommonKey commonKey)
        {
            // Binding and LOCALNEW are returned as they are, before any field comparison.
            if (commonKey.Tag == OnlineType.Binding || commonKey.Tag == OnlineType.LOCALNEW)
            {
                return commonKey.Tag;
            }
            if (commonKey.Pause != commonKey.PauseBackup)
            {
                return OnlineType.EDITED;
            }

            // SubchainList must not be null here. The first difference found decides the result.
            foreach (var chain in commonKey.SubchainList)
            {
                if (chain.Name != chain.NameBackup)
                {
                    return OnlineType.EDITED;
                }
                // URLs are compared after GetFormatUrl, but names are compared raw.
                if (MyTools.GetFormatUrl(chain.Url) != MyTools.GetFormatUrl(chain.UrlBackup))
                {
                    return OnlineType.EDITED;
                }
            }
            if (commonKey.PicList != null)
            {
                foreach (var pic in commonKey.PicList)
                {
                    if (pic.Pic != pic.PicBackup)
                    {
                        return OnlineType.EDITED;
                    }
                    if (MyTools.GetFormatUrl(pic.PicUrl) != MyTools.GetFormatUrl(pic.PicUrlBackup))
                    {
                        return OnlineType.EDITED;
                    }
                }
            }
            // No field differs from its backup.
            return OnlineType.DEFAILT;
        }

    }

}
