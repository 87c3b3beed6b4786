/*
 * Turns the client's edited entities into Melrorix API request objects: ideas, extra ideas, input
 * styles, crown components, super crown items, keywords, groups, plans, account settings and
 * material styles. It also rewrites some entities' text fields in place before upload. Most
 * converters come in an update form that reads each column's ColumnState tag and leaves unedited
 * fields null, and an add form that copies every value. Picture fields get bytes from a local file
 * or a CDN address, and a failing picture is logged through Caliburn.Micro's IoC log service so
 * the batch continues. Several branches depend on BAccount state (current account, ad type, sample
 * checks), and list converters return null for null input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Request.Cpc;
using RENNOTIA.API.Melrorix.Request.CpcGrp;
using RENNOTIA.API.Melrorix.Request.CpcIdea;
using RENNOTIA.API.Melrorix.Request.CpcExtraIdea;
using RENNOTIA.API.Melrorix.Request.Account;
using RENNOTIA.API.Melrorix.Request.SuperCrown;
using RENNOTIA.API.Melrorix.Request.SuperCrownKey;
using RENNOTIA.API.Melrorix.Request.CrownCommonKey;

using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using static RENNOTIA.Model.MPlan;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.CpcPlan;
using Melrorix.Windows;
using RENNOTIA.API.Melrorix.Request.CrownList;

namespace Melrorix.Core
{
    /// <summary>
    /// API Model Convert
    /// </summary>
    public static partial class ApiModelConvert
    {
        /// <summary>
        /// Update form for ideas. The group and idea ids are always sent. Title, descriptions,
        /// visit and show URLs (desktop and mobile) and pause are each copied only when their tag
        /// is ColumnState.Change, and are otherwise left null. The opt map begins with the optional
        /// preference entry that AddOpts may add and always ends with the color entry. So it holds
        /// one or two items, in that order. The result list has one entry per input idea, in input
        /// order.
        /// </summary>
        public static List<CpcIdeaType> ModelIdeaToCpcIdeaType(List<Idea> models)
        {
            // A null input list yields null rather than an empty list, so callers see two
            // different "nothing" results.
            if (models == null) return null;

            var result = new List<CpcIdeaType>();

            foreach (var model in models)
            {
                var idea = new CpcIdeaType();
                idea.cpcGrpId = Convert.ToInt64(model.GroupId);

                // Each conditional leaves an unedited column null. The request then carries only
                // the edited values, and pause uses a nullable bool for the same reason. For
                // example, an idea whose only edit is its title sends a title, and null for both
                // descriptions, all four URLs and pause.
                idea.title = model.TitleTag == ColumnState.Change ? model.Name : null;
                idea.description1 = model.Description1Tag == ColumnState.Change ? model.Description1 : null;
                idea.description2 = model.Description2Tag == ColumnState.Change ? model.Description2 : null;
                idea.visitUrl = model.VisitUrlTag == ColumnState.Change ? model.VisitUrl : null;
                idea.showUrl = model.ShowUrlTag == ColumnState.Change ? model.ShowUrl : null;
                idea.mobileVisitUrl = model.MobileVisitUrlTag == ColumnState.Change ? model.MobileVisitUrl : null;
                idea.mobileShowUrl = model.MobileShowUrlTag == ColumnState.Change ? model.MobileShowUrl : null;
                idea.pause = model.PauseTag == ColumnState.Change ? model.Pause : (bool?)null;

                // A fresh opt list is built for every idea so entries never leak between ideas;
                // AddOpts runs before the color entry is appended, which fixes the tag-then-color
                // order.
                List<RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType> opts = new List<RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType>();
                AddOpts(model, opts);

                RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType color = new RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType();
                // The color entry is added unconditionally, so even an idea with no tagged column
                // still sends its current color value.
                color.key = "colorTagValue";
                color.value = model.Color;
                opts.Add(color);

                // The opt list is copied into a new array, so later changes to the local list
                // would not reach the request.
                idea.opt = new RENNOTIA.API.Melrorix.Request.CpcIdea.OptType();
                idea.opt.optInt = opts.ToArray();

                idea.cpcIdeaId = Convert.ToInt64(model.Id);

                result.Add(idea);

            }

            return result;
        }

        /// <summary>
        /// Adds the preference opt entry under key "tag" only when both conditions hold.
        /// BAccount.IsSmallAccountOrFullAccount must accept the current account for
        /// "normal_idea_sample", and the idea's PreferenceTag must be Change. The Preference enum
        /// is sent as its integer value. Otherwise the list is left as it came in. Because it reads
        /// BAccount.CurrentAccount.AccountID, a current account must be set before any idea is
        /// converted.
        /// </summary>
        private static void AddOpts(Idea model, List<RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType> opts)
        {
            if (BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample") &&
                model.PreferenceTag == ColumnState.Change)
            {
                RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType pre = new RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType();
                pre.key = "tag";
                pre.value = (int)model.Preference;
                opts.Add(pre);
            }
        }

        /// <summary>
        /// Add form for ideas. Every text, URL and pause value is copied without looking at any
        /// column tag. The opt map is built the same way as on update: an optional preference entry
        /// followed by the color entry. Group and idea ids are copied as on update.
        /// </summary>
        public static List<CpcIdeaType> ModelIdeaToCpcIdeaType(List<Idea> models, bool isNew)
        {
            if (models == null) return null;

            var result = new List<CpcIdeaType>();

            foreach (var model in models)
            {
                var idea = new CpcIdeaType();
                idea.cpcGrpId = Convert.ToInt64(model.GroupId);

                idea.title = model.Name;
                idea.description1 = model.Description1;
                idea.description2 = model.Description2;
                idea.visitUrl = model.VisitUrl;
                idea.showUrl = model.ShowUrl;
                idea.mobileVisitUrl = model.MobileVisitUrl;
                idea.mobileShowUrl = model.MobileShowUrl;
                idea.pause = model.Pause;

                List<RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType> opts = new List<RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType>();
                // Unlike AddOpts, this check ignores PreferenceTag. A new idea sends its
                // preference whenever the account passes the sample check, even if the preference
                // was never edited.
                if (BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample"))
                {
                    RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType pre = new RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType();
                    pre.key = "tag";
                    pre.value = (int)model.Preference;
                    opts.Add(pre);
                }

                // Color is appended after the optional tag entry, giving the same order as the
                // update form.
                RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType color = new RENNOTIA.API.Melrorix.Request.CpcIdea.IntMapItemType();
                color.key = "colorTagValue";
                color.value = model.Color;
                opts.Add(color);

                idea.opt = new RENNOTIA.API.Melrorix.Request.CpcIdea.OptType();
                idea.opt.optInt = opts.ToArray();

                idea.cpcIdeaId = Convert.ToInt64(model.Id);

                result.Add(idea);

            }

            return result;
        }

        /// <summary>
        /// Converts extra ideas for upload. Id, group, device type and pause are always copied.
        /// Sub-chains and the picture go through content and tag filters. Model.Id 0 is treated as
        /// a new extra idea, which sends every valid entry, while a nonzero Id sends only entries
        /// whose tags show an edit. SubchainList and PicList are read through Count, so both must
        /// be non-null.
        /// </summary>
        public static List<CpcExIdeaType> ModelExtraideaToCpcExIdeaType(List<Extraidea> models, bool isUpdate)
        {
            if (models == null) return null;

            var result = new List<CpcExIdeaType>();

            foreach (var model in models)
            {
                // A new CpcExIdeaType per model; the sub-chain and picture blocks below fill it
                // only when they find entries to send.
                var tmp = new CpcExIdeaType();
                tmp.cpcExtraIdeaId = Convert.ToInt64(model.Id);
                tmp.cpcGrpId = Convert.ToInt64(model.GroupId);
                tmp.cpcExtraIdeaDeviceType = model.DeviceType;
                tmp.pause = model.Pause;



                // Sub-chains are collected first and attached only when at least one survives the
                // filters, so exIdeaSubChains stays unset rather than empty when nothing
                // qualifies.
                if (model.SubchainList.Count > 0)
                {
                    List<ExIdeaSubChainType> subChains = new List<ExIdeaSubChainType>();
                    foreach (var subchain in model.SubchainList)
                    {
                        // A sub-chain qualifies when it is filled in (name and URL non-empty and a
                        // nonzero rank). It also qualifies when it has a nonzero SubchainId and
                        // both name and URL are empty. For example: name "A", a URL and rank 2
                        // passes; SubchainId 7 with empty name and URL passes too; name "A" with
                        // no URL fails both tests.
                        if ((!String.IsNullOrEmpty(subchain.Name) && !String.IsNullOrEmpty(subchain.Url) && subchain.Rank != 0) ||
                            (subchain.SubchainId != 0 && String.IsNullOrEmpty(subchain.Name) && String.IsNullOrEmpty(subchain.Url)))
                        {
                            // Of the qualifying entries, a new extra idea (Id 0) sends all of
                            // them, while an existing one sends only those whose name or URL tag
                            // is anything other than None.
                            if (model.Id == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                            {
                                ExIdeaSubChainType subChain = new ExIdeaSubChainType();
                                // Each sub-chain repeats the parent's id, which is already set on
                                // tmp above, so the order of those assignments matters.
                                subChain.cpcExtraIdeaId = tmp.cpcExtraIdeaId;
                                subChain.exIdeaSubChainId = subchain.SubchainId;
                                // Null name or URL become empty strings; this is how the second
                                // qualifying case (id set, name and URL empty) reaches the request
                                // as blanks instead of nulls.
                                subChain.name = subchain.Name ?? "";
                                subChain.url = subchain.Url ?? "";
                                subChain.rank = subchain.Rank;
                                subChains.Add(subChain);
                            }

                        }

                    }
                    if (subChains.Count > 0)
                    {
                        tmp.exIdeaSubChains = subChains.ToArray();
                    }
                }

                // Every picture runs through the filters below, but only pics[0] is attached to
                // exIdeaPic. With two qualifying pictures, the second is converted (its bytes may
                // even be read) and then discarded.
                if (model.PicList.Count > 0)
                {
                    List<ExIdeaPicType> pics = new List<ExIdeaPicType>();
                    // url only feeds the error log below and is assigned only on the CDN branch.
                    string url = String.Empty;
                    foreach (var pic in model.PicList)
                    {
                        // Each picture is wrapped on its own, so a failed download or file read is
                        // logged and the loop carries on with the next picture instead of aborting
                        // the whole conversion.
                        try
                        {

                            // A picture qualifies if it has both a Pic value and a visit URL, or
                            // if it carries a nonzero PicId.
                            if ((!String.IsNullOrEmpty(pic.Pic) && !String.IsNullOrEmpty(pic.PicUrl)) ||
                                pic.PicId != 0)
                            {

                                // Same rule as for sub-chains: a new extra idea sends every
                                // qualifying picture, an existing one only pictures whose Pic or
                                // PicUrl tag is not None.
                                if (model.Id == 0 || pic.PicTag != ColumnState.None || pic.PicUrlTag != ColumnState.None)
                                {
                                    ExIdeaPicType item = new ExIdeaPicType();
                                    item.cpcExtraIdeaId = tmp.cpcExtraIdeaId;
                                    item.exIdeaPicId = pic.PicId;
                                    // The byte source is chosen in order. An empty Pic sends an
                                    // empty array. A new extra idea whose picture was not edited
                                    // and has a CDN address downloads from that address. Otherwise
                                    // a new or changed picture reads the local file from
                                    // BAccount.GetLocalPath. If that file is missing, or an
                                    // existing picture only had PicUrl edited, picBytes stays
                                    // unset.
                                    if (String.IsNullOrEmpty(pic.Pic))
                                    {
                                        item.picBytes = new byte[0];
                                    }
                                    else if (model.Id == 0 && pic.PicTag == ColumnState.None && !String.IsNullOrEmpty(pic.PicCdnUrl))
                                    {
                                        url = pic.PicCdnUrl;
                                        item.picBytes = MyPicUtils.GetPicBytesbycdnUrl(pic.PicCdnUrl);
                                    }
                                    else if (model.Id == 0 || pic.PicTag == ColumnState.Change)
                                    {
                                        // Pic is resolved to a local path and checked with
                                        // File.Exists first, so a missing file leaves picBytes
                                        // unset instead of throwing.
                                        var localFile = BAccount.GetLocalPath(pic.Pic);
                                        if (System.IO.File.Exists(localFile))
                                        {
                                            item.picBytes = MyPicUtils.GetImageByte(localFile);
                                        }
                                    }

                                    // The visit URL is always sent for a kept picture, with null
                                    // turned into an empty string.
                                    item.picVisitUrl = pic.PicUrl ?? "";
                                    pics.Add(item);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The logger is resolved from Caliburn.Micro's IoC container at the
                            // moment of failure; the message records the url variable, the
                            // exception message and its stack trace.
                            Caliburn.Micro.IoC.Get<Framework.ILogService>().Error(String.Format("Url:{0},Message:{1},Stack:{2}", url, ex.Message, ex.StackTrace));
                        }


                    }
                    if (pics.Count > 0)
                    {
                        tmp.exIdeaPic = pics[0];
                    }
                }
                // The extra idea is added even when neither sub-chains nor a picture qualified, so
                // the result has one entry per input model.
                result.Add(tmp);
            }

            return result;
        }

        /// <summary>
        /// Extension method converting input styles. When isAdd is true both titles are copied;
        /// when false, only titles tagged Change are sent and the rest stay null. StyleId 0 behaves
        /// like a new record for the picture: only then, or when the first picture's PicTag is
        /// Change, are picture bytes read from disk. PicList must be non-null because its Count is
        /// read.
        /// </summary>
        public static List<AInputStyle> MInputStyleToAInputStyle(this List<InputStyle> models, bool isAdd)
        {
            if (models == null) return null;

            var result = new List<AInputStyle>();

            foreach (var model in models)
            {
                var tmp = new AInputStyle();
                // The style id is always sent, in both add and update mode.
                tmp.styleId = model.StyleId;
                if (isAdd)
                {
                    tmp.mainTitle = model.MainTitle;
                    tmp.subtitle = model.SubTitle;
                }
                else
                {
                    tmp.mainTitle = model.MainTitleTag == ColumnState.Change ? model.MainTitle : null;
                    tmp.subtitle = model.SubTitleTag == ColumnState.Change ? model.SubTitle : null;
                }


                if (model.PicList.Count > 0)
                {
                    // Only PicList[0] is looked at; any further pictures are ignored.
                    InputStylePic pic = model.PicList[0];
                    if (model.StyleId == 0 || pic.PicTag == ColumnState.Change)
                    {
                        var localFile = BAccount.GetLocalPath(pic.Pic);
                        // When the local file is missing picBytes stays unset; there is no
                        // empty-array fallback here as there is in the extra-idea converter.
                        if (System.IO.File.Exists(localFile))
                        {
                            tmp.picBytes = MyPicUtils.GetImageByte(localFile);
                        }
                    }
                }

                result.Add(tmp);
            }

            return result;
        }

        /// <summary>
        /// Converts style-to-group bindings. styleId and the group id are always sent. isPause is
        /// Convert.ToInt32 of the bool, giving 1 for paused and 0 otherwise, on add or when
        /// PauseTag is Change; in every other case it is null. For example, an unpaused binding on
        /// add sends 0, while on update with PauseTag None it sends null.
        /// </summary>
        public static List<AInputStyleBind> MInputStyleBindToAInputStyleBind(List<InputStyleBind> models, bool isAdd)
        {
            if (models == null) return null;

            var result = new List<AInputStyleBind>();

            foreach (var model in models)
            {
                var tmp = new AInputStyleBind();
                if (isAdd || model.PauseTag == ColumnState.Change)
                {
                    tmp.isPause = Convert.ToInt32(model.Pause);
                }
                else
                {
                    tmp.isPause = null;
                }

                tmp.styleId = model.StyleId;
                tmp.cpcGrpId = model.GroupId;
                result.Add(tmp);
            }

            return result;
        }

        /// <summary>
        /// Builds PC crown common key requests around a fixed four-row grid. Each row holds a title
        /// plus up to eight name/URL columns, and a sub-chain's Rank decides which row and column
        /// it fills. Id, group, plan, device type and pause (1 or 0) are copied unconditionally.
        /// All four rows are always sent even when empty. Every qualifying picture writes into
        /// row0.
        /// </summary>
        public static List<CrownCommonKeyType> ModelPcCrownCommonkeyToCrownCommonkeyType(List<CrownCommonKey> models, bool isUpdate)
        {
            if (models == null) return null;

            var result = new List<CrownCommonKeyType>();

            foreach (var model in models)
            {
                var tmp = new CrownCommonKeyType();
                tmp.crownCommonKeyId = model.Id;
                tmp.cpcGrpId =  model.GroupId;
                tmp.cpcPlanId = model.CpcPlanId;
                tmp.deviceType = (int)model.DeviceType;
                tmp.isPause = model.Pause ? 1 : 0;
                // The four rows exist before the loop so sub-chains can arrive in any order; their
                // position in rows (row0 first) is the row order in the request.
                CrownCommonKeyRowType row0 = new CrownCommonKeyRowType();
                CrownCommonKeyRowType row1 = new CrownCommonKeyRowType();
                CrownCommonKeyRowType row2 = new CrownCommonKeyRowType();
                CrownCommonKeyRowType row3 = new CrownCommonKeyRowType();
                List<CrownCommonKeyRowType> rows = new List<CrownCommonKeyRowType>();
                if (model.SubchainList.Count > 0)
                {
                    foreach (var subchain in model.SubchainList)
                    {
                        // Beyond the two extra-idea cases (filled in, or an existing entry with
                        // empty name and URL), a rank accepted by
                        // MCrownCommonKeySubchain.IsPCRowName with a non-empty name also
                        // qualifies, which lets name-only entries without a URL through.
                        if ((!String.IsNullOrEmpty(subchain.Name) && !String.IsNullOrEmpty(subchain.Url) && subchain.Rank != 0) ||
                            (subchain.SubchainId != 0 && String.IsNullOrEmpty(subchain.Name) && String.IsNullOrEmpty(subchain.Url) ||
                            MCrownCommonKeySubchain.IsPCRowName(subchain.Rank) && !String.IsNullOrEmpty(subchain.Name)))
                        {
                            // A new key (Id 0) takes every qualifying sub-chain; an existing key
                            // only those whose name or URL tag is not None.
                            if (model.Id == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                            {

                                // Rank selects one cell. Gray ranks fill row0, Gray_Link ranks
                                // row1, Black ranks row2 and Black_Link ranks row3. The column
                                // suffix 1 to 8 picks colN, and each RowName rank sets that row's
                                // title. A rank with no case here changes nothing. For example,
                                // PC_Col_Name_Black_Link_3 fills row3.col3Name and row3.col3Url.
                                switch (subchain.Rank)
                                {
                                    #region
                                    case CrownCommonKeySubchainRank.PC_RowName_Gray:
                                        // For an existing key a row title is sent only when its
                                        // NameTag is Change. continue inside a switch applies to
                                        // the enclosing foreach, so it skips straight to the next
                                        // sub-chain. A URL-only tag on a title entry therefore
                                        // leaves the title unset.
                                        if (subchain.NameTag != ColumnState.Change && model.Id != 0) continue;
                                        row0.title = subchain.Name;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_1:
                                        row0.col1Name = subchain.Name;
                                        row0.col1Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_2:
                                        row0.col2Name = subchain.Name;
                                        row0.col2Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_3:
                                        row0.col3Name = subchain.Name;
                                        row0.col3Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_4:
                                        row0.col4Name = subchain.Name;
                                        row0.col4Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_5:
                                        row0.col5Name = subchain.Name;
                                        row0.col5Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_6:
                                        row0.col6Name = subchain.Name;
                                        row0.col6Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_7:
                                        row0.col7Name = subchain.Name;
                                        row0.col7Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_8:
                                        row0.col8Name = subchain.Name;
                                        row0.col8Url = subchain.Url;
                                        break;

                                    #endregion
                                    // Row1's title follows the same Change-only rule for existing
                                    // keys.
                                    case CrownCommonKeySubchainRank.PC_RowName_Gray_1:
                                        if (subchain.NameTag != ColumnState.Change && model.Id != 0) continue;
                                        row1.title = subchain.Name;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_1:
                                        row1.col1Name = subchain.Name;
                                        row1.col1Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_2:
                                        row1.col2Name = subchain.Name;
                                        row1.col2Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_3:
                                        row1.col3Name = subchain.Name;
                                        row1.col3Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_4:
                                        row1.col4Name = subchain.Name;
                                        row1.col4Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_5:
                                        row1.col5Name = subchain.Name;
                                        row1.col5Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_6:
                                        row1.col6Name = subchain.Name;
                                        row1.col6Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_7:
                                        row1.col7Name = subchain.Name;
                                        row1.col7Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Gray_Link_8:
                                        row1.col8Name = subchain.Name;
                                        row1.col8Url = subchain.Url;
                                        break;

                                    // Same title rule for row2.
                                    case CrownCommonKeySubchainRank.PC_RowName_Black:
                                        if (subchain.NameTag != ColumnState.Change && model.Id != 0) continue;
                                        row2.title = subchain.Name;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_1:
                                        row2.col1Name = subchain.Name;
                                        row2.col1Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_2:
                                        row2.col2Name = subchain.Name;
                                        row2.col2Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_3:
                                        row2.col3Name = subchain.Name;
                                        row2.col3Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_4:
                                        row2.col4Name = subchain.Name;
                                        row2.col4Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_5:
                                        row2.col5Name = subchain.Name;
                                        row2.col5Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_6:
                                        row2.col6Name = subchain.Name;
                                        row2.col6Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_7:
                                        row2.col7Name = subchain.Name;
                                        row2.col7Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_8:
                                        row2.col8Name = subchain.Name;
                                        row2.col8Url = subchain.Url;
                                        break;

                                    // Same title rule for row3; column cells below it have no such
                                    // check and are written whenever the outer filters pass.
                                    case CrownCommonKeySubchainRank.PC_RowName_Black_Link:
                                        if (subchain.NameTag != ColumnState.Change && model.Id != 0) continue;
                                        row3.title = subchain.Name;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_1:
                                        row3.col1Name = subchain.Name;
                                        row3.col1Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_2:
                                        row3.col2Name = subchain.Name;
                                        row3.col2Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_3:
                                        row3.col3Name = subchain.Name;
                                        row3.col3Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_4:
                                        row3.col4Name = subchain.Name;
                                        row3.col4Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_5:
                                        row3.col5Name = subchain.Name;
                                        row3.col5Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_6:
                                        row3.col6Name = subchain.Name;
                                        row3.col6Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_7:
                                        row3.col7Name = subchain.Name;
                                        row3.col7Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.PC_Col_Name_Black_Link_8:
                                        row3.col8Name = subchain.Name;
                                        row3.col8Url = subchain.Url;
                                        break;
                                }




                            }

                        }

                    }

                }
                // Pictures use the same qualification and byte rules as extra ideas. Every kept
                // picture writes row0.picBytes and row0.picVisitUrl, so with several pictures the
                // last one processed wins.
                if (model.PicList.Count > 0)
                {
                    List<ExIdeaPicType> pics = new List<ExIdeaPicType>();
                    string url = String.Empty;
                    foreach (var pic in model.PicList)
                    {
                        try
                        {

                            if ((!String.IsNullOrEmpty(pic.Pic) && !String.IsNullOrEmpty(pic.PicUrl)) ||
                                pic.PicId != 0)
                            {

                                if (model.Id == 0 || pic.PicTag != ColumnState.None || pic.PicUrlTag != ColumnState.None)
                                {
                                    // picBytes starts as an empty array. A new picture whose local
                                    // file is missing therefore sends zero bytes instead of
                                    // leaving the field unset. The same happens for an existing
                                    // picture where only the URL tag changed.
                                    byte[] picBytes = new byte[0];
                                    // url starts as the visit URL and is replaced by the CDN
                                    // address only on the CDN branch, so on that branch
                                    // row0.picVisitUrl receives the CDN address.
                                    url = pic.PicUrl;
                                    if (String.IsNullOrEmpty(pic.Pic))
                                    {
                                        picBytes = new byte[0];
                                    }
                                    else if (model.Id == 0 && pic.PicTag == ColumnState.None && !String.IsNullOrEmpty(pic.PicCdnUrl))
                                    {
                                        url = pic.PicCdnUrl;
                                        picBytes = MyPicUtils.GetPicBytesbycdnUrl(pic.PicCdnUrl);
                                    }
                                    else if (model.Id == 0 || pic.PicTag == ColumnState.Change)
                                    {
                                        // The local path comes from BAccount.GetLocalPath; a
                                        // missing file keeps the empty array.
                                        var localFile = BAccount.GetLocalPath(pic.Pic);
                                        if (System.IO.File.Exists(localFile))
                                        {
                                            picBytes = MyPicUtils.GetImageByte(localFile);
                                        }
                                    }
                                    row0.picBytes = picBytes;
                                    row0.picVisitUrl = url;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing picture is logged with the url value in effect at that
                            // point, and conversion continues with the next picture.
                            Caliburn.Micro.IoC.Get<Framework.ILogService>().Error(String.Format("Url:{0},Message:{1},Stack:{2}", url, ex.Message, ex.StackTrace));
                        }


                    }
                }

                // The four rows are added in fixed order whether or not any cell was filled, so
                // crownCommonKeyRowList always has four elements.
                rows.Add(row0);
                rows.Add(row1);
                rows.Add(row2);
                rows.Add(row3);
                tmp.crownCommonKeyRowList = rows.ToArray();
                result.Add(tmp);
            }

            return result;
        }
        /// <summary>
        /// Mobile counterpart of the PC converter, built on a three-row grid. MB_ Gray ranks fill
        /// row0, Gray_Link ranks row1 and Black ranks row2. The name-only test uses
        /// MCrownCommonKeySubchain.IsMbPageName. Pictures are routed by PicType instead of all
        /// landing in row0. Id, group, plan, device type and pause are copied as on PC, and all
        /// three rows are always sent.
        /// </summary>
        public static List<CrownCommonKeyType> ModelMobileCrownCommonkeyToCrownCommonkeyType(List<CrownCommonKey> models, bool isUpdate)
        {
            if (models == null) return null;

            var result = new List<CrownCommonKeyType>();

            foreach (var model in models)
            {
                var tmp = new CrownCommonKeyType();
                tmp.crownCommonKeyId = model.Id;
                tmp.cpcGrpId = model.GroupId;
                tmp.cpcPlanId = model.CpcPlanId;
                tmp.deviceType = (int)model.DeviceType;
                tmp.isPause = model.Pause ? 1 : 0;
                CrownCommonKeyRowType row0 = new CrownCommonKeyRowType();
                CrownCommonKeyRowType row1 = new CrownCommonKeyRowType();
                CrownCommonKeyRowType row2 = new CrownCommonKeyRowType();

                List<CrownCommonKeyRowType> rows = new List<CrownCommonKeyRowType>();
                if (model.SubchainList.Count > 0)
                {
                    foreach (var subchain in model.SubchainList)
                    {
                        // Same three-way qualification as the PC form, with the name-only case
                        // keyed on IsMbPageName.
                        if ((!String.IsNullOrEmpty(subchain.Name) && !String.IsNullOrEmpty(subchain.Url) && subchain.Rank != 0) ||
                            (subchain.SubchainId != 0 && String.IsNullOrEmpty(subchain.Name) && String.IsNullOrEmpty(subchain.Url) ||
                            MCrownCommonKeySubchain.IsMbPageName(subchain.Rank) && !String.IsNullOrEmpty(subchain.Name)))
                        {
                            // A new key (Id 0) takes every qualifying sub-chain; an existing one
                            // only sub-chains with a name or URL tag other than None.
                            if (model.Id == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                            {
                                switch (subchain.Rank)
                                {
                                    case CrownCommonKeySubchainRank.MB_RowName_Gray:
                                        // As on PC, an existing key resends a row title only when
                                        // its NameTag is Change; continue moves on to the next
                                        // sub-chain.
                                        if (subchain.NameTag != ColumnState.Change && model.Id != 0) continue;
                                        row0.title = subchain.Name;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_1:
                                        row0.col1Name = subchain.Name;
                                        row0.col1Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_2:
                                        row0.col2Name = subchain.Name;
                                        row0.col2Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_3:
                                        row0.col3Name = subchain.Name;
                                        row0.col3Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_4:
                                        row0.col4Name = subchain.Name;
                                        row0.col4Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_5:
                                        row0.col5Name = subchain.Name;
                                        row0.col5Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_6:
                                        row0.col6Name = subchain.Name;
                                        row0.col6Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_7:
                                        row0.col7Name = subchain.Name;
                                        row0.col7Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_8:
                                        row0.col8Url = subchain.Url;
                                        break;
                                    // Row1's title follows the same Change-only rule.
                                    case CrownCommonKeySubchainRank.MB_RowName_Gray_1:
                                        if (subchain.NameTag != ColumnState.Change && model.Id != 0) continue;
                                        row1.title = subchain.Name;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_1:
                                        row1.col1Name = subchain.Name;
                                        row1.col1Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_2:
                                        row1.col2Name = subchain.Name;
                                        row1.col2Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_3:
                                        row1.col3Name = subchain.Name;
                                        row1.col3Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_4:
                                        row1.col4Name = subchain.Name;
                                        row1.col4Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_5:
                                        row1.col5Name = subchain.Name;
                                        row1.col5Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_6:
                                        row1.col6Name = subchain.Name;
                                        row1.col6Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_7:
                                        row1.col7Name = subchain.Name;
                                        row1.col7Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Gray_Link_8:
                                        row1.col8Url = subchain.Url;
                                        break;
                                    // Same title rule for row2.
                                    case CrownCommonKeySubchainRank.MB_RowName_Black:
                                        if (subchain.NameTag != ColumnState.Change && model.Id != 0) continue;
                                        row2.title = subchain.Name;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_1:
                                        row2.col1Name = subchain.Name;
                                        row2.col1Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_2:
                                        row2.col2Name = subchain.Name;
                                        row2.col2Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_3:
                                        row2.col3Name = subchain.Name;
                                        row2.col3Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_4:
                                        row2.col4Name = subchain.Name;
                                        row2.col4Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_5:
                                        row2.col5Name = subchain.Name;
                                        row2.col5Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_6:
                                        row2.col6Name = subchain.Name;
                                        row2.col6Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_7:
                                        row2.col7Name = subchain.Name;
                                        row2.col7Url = subchain.Url;
                                        break;
                                    case CrownCommonKeySubchainRank.MB_Col_Name_Black_8:
                                        row2.col8Url = subchain.Url;
                                        break;

                                }




                            }

                        }

                    }

                }
                // Picture qualification and byte selection repeat the PC form, starting from an
                // empty array for each picture.
                if (model.PicList.Count > 0)
                {
                    List<ExIdeaPicType> pics = new List<ExIdeaPicType>();
                    string url = String.Empty;
                    foreach (var pic in model.PicList)
                    {
                        try
                        {

                            if ((!String.IsNullOrEmpty(pic.Pic) && !String.IsNullOrEmpty(pic.PicUrl)) ||
                                pic.PicId != 0)
                            {

                                if (model.Id == 0 || pic.PicTag != ColumnState.None || pic.PicUrlTag != ColumnState.None)
                                {
                                    byte[] picBytes = new byte[0];
                                    // url starts as the visit URL and is replaced by the CDN
                                    // address on the CDN branch, and that value becomes the row's
                                    // picVisitUrl.
                                    url = pic.PicUrl;
                                    if (String.IsNullOrEmpty(pic.Pic))
                                    {
                                        picBytes = new byte[0];
                                    }
                                    else if (model.Id == 0 && pic.PicTag == ColumnState.None && !String.IsNullOrEmpty(pic.PicCdnUrl))
                                    {
                                        url = pic.PicCdnUrl;
                                        picBytes = MyPicUtils.GetPicBytesbycdnUrl(pic.PicCdnUrl);
                                    }
                                    else if (model.Id == 0 || pic.PicTag == ColumnState.Change)
                                    {
                                        var localFile = BAccount.GetLocalPath(pic.Pic);
                                        if (System.IO.File.Exists(localFile))
                                        {
                                            picBytes = MyPicUtils.GetImageByte(localFile);
                                        }
                                    }
                                    // PicType picks the target row: MB_Middle_Pic row0,
                                    // MB_Event_Small_Pic row1, MB_Right_Pic row2. Any other type
                                    // reads its bytes and is then dropped. Two pictures of the
                                    // same type overwrite each other, and the later one wins.
                                    switch (pic.PicType)
                                    {
                                        case CrownCommonKeyPicType.MB_Middle_Pic:
                                            row0.picBytes = picBytes;
                                            row0.picVisitUrl = url;
                                            break;
                                        case CrownCommonKeyPicType.MB_Event_Small_Pic:
                                            row1.picBytes = picBytes;
                                            row1.picVisitUrl = url;
                                            break;
                                        case CrownCommonKeyPicType.MB_Right_Pic:
                                            row2.picBytes = picBytes;
                                            row2.picVisitUrl = url;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Caliburn.Micro.IoC.Get<Framework.ILogService>().Error(String.Format("Url:{0},Message:{1},Stack:{2}", url, ex.Message, ex.StackTrace));
                        }


                    }
                }

                // Three rows are added in fixed order regardless of content.
                rows.Add(row0);
                rows.Add(row1);
                rows.Add(row2);
                tmp.crownCommonKeyRowList = rows.ToArray();
                result.Add(tmp);
            }

            return result;
        }

        /// <summary>
        /// Extension method building list-component requests with six rows of six name/URL columns;
        /// status is sent as an int next to the id, group, plan, device type and pause flag. There
        /// is no content filter here. A new list (Id 0) places every sub-chain, and an existing one
        /// places sub-chains whose name or URL tag is not None, even when their name and URL are
        /// empty. All six rows are always sent.
        /// </summary>
        public static List<CrownListType> ModelCrownListToCrownListType(this List<CrownList> models, bool isUpdate)
        {
            if (models == null) return null;
            var result = new List<CrownListType>();
            foreach (var model in models)
            {
                var tmp = new CrownListType();
                tmp.crownListId = model.Id;
                tmp.cpcGrpId = model.GroupId;
                tmp.cpcPlanId = model.CpcPlanId;
                tmp.deviceType = (int)model.DeviceType;
                tmp.isPause = model.Pause ? 1 : 0;
                tmp.status = (int)model.Status;

                CrownListRowType row0 = new CrownListRowType();
                CrownListRowType row1 = new CrownListRowType();
                CrownListRowType row2 = new CrownListRowType();
                CrownListRowType row3 = new CrownListRowType();
                CrownListRowType row4 = new CrownListRowType();
                CrownListRowType row5 = new CrownListRowType();

                List<CrownListRowType> rows = new List<CrownListRowType>();
                if (model.SubchainList.Count > 0)
                {
                    foreach (var subchain in model.SubchainList)
                    {
                        // This is the only filter; empty names or URLs are copied as they are.
                        if (model.Id == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                        {
                            // Rank numbering runs across row pairs. Black_1..6 fill row0,
                            // Gray_1..6 row1, Black_7..12 row2, Gray_7..12 row3, Black_13..18 row4
                            // and Gray_13..18 row5. For example Col_Name_Black_9 lands in
                            // row2.col3 and Col_Name_Gray_14 in row5.col2.
                            switch (subchain.Rank)
                            {
                                case CrownListSubchainRank.Col_Name_Black_1:
                                    row0.col1Name = subchain.Name;
                                    row0.col1Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_2:
                                    row0.col2Name = subchain.Name;
                                    row0.col2Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_3:
                                    row0.col3Name = subchain.Name;
                                    row0.col3Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_4:
                                    row0.col4Name = subchain.Name;
                                    row0.col4Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_5:
                                    row0.col5Name = subchain.Name;
                                    row0.col5Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_6:
                                    row0.col6Name = subchain.Name;
                                    row0.col6Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_1:
                                    row1.col1Name = subchain.Name;
                                    row1.col1Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_2:
                                    row1.col2Name = subchain.Name;
                                    row1.col2Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_3:
                                    row1.col3Name = subchain.Name;
                                    row1.col3Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_4:
                                    row1.col4Name = subchain.Name;
                                    row1.col4Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_5:
                                    row1.col5Name = subchain.Name;
                                    row1.col5Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_6:
                                    row1.col6Name = subchain.Name;
                                    row1.col6Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_7:
                                    row2.col1Name = subchain.Name;
                                    row2.col1Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_8:
                                    row2.col2Name = subchain.Name;
                                    row2.col2Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_9:
                                    row2.col3Name = subchain.Name;
                                    row2.col3Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_10:
                                    row2.col4Name = subchain.Name;
                                    row2.col4Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_11:
                                    row2.col5Name = subchain.Name;
                                    row2.col5Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_12:
                                    row2.col6Name = subchain.Name;
                                    row2.col6Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_7:
                                    row3.col1Name = subchain.Name;
                                    row3.col1Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_8:
                                    row3.col2Name = subchain.Name;
                                    row3.col2Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_9:
                                    row3.col3Name = subchain.Name;
                                    row3.col3Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_10:
                                    row3.col4Name = subchain.Name;
                                    row3.col4Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_11:
                                    row3.col5Name = subchain.Name;
                                    row3.col5Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_12:
                                    row3.col6Name = subchain.Name;
                                    row3.col6Url = subchain.Url;
                                    break;

                                case CrownListSubchainRank.Col_Name_Black_13:
                                    row4.col1Name = subchain.Name;
                                    row4.col1Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_14:
                                    row4.col2Name = subchain.Name;
                                    row4.col2Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_15:
                                    row4.col3Name = subchain.Name;
                                    row4.col3Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_16:
                                    row4.col4Name = subchain.Name;
                                    row4.col4Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_17:
                                    row4.col5Name = subchain.Name;
                                    row4.col5Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Black_18:
                                    row4.col6Name = subchain.Name;
                                    row4.col6Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_13:
                                    row5.col1Name = subchain.Name;
                                    row5.col1Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_14:
                                    row5.col2Name = subchain.Name;
                                    row5.col2Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_15:
                                    row5.col3Name = subchain.Name;
                                    row5.col3Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_16:
                                    row5.col4Name = subchain.Name;
                                    row5.col4Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_17:
                                    row5.col5Name = subchain.Name;
                                    row5.col5Url = subchain.Url;
                                    break;
                                case CrownListSubchainRank.Col_Name_Gray_18:
                                    row5.col6Name = subchain.Name;
                                    row5.col6Url = subchain.Url;
                                    break;

                            }




                        }
                    }

                }
                // Six rows are appended in fixed order, so crownListRowList always has six
                // elements.
                rows.Add(row0);
                rows.Add(row1);
                rows.Add(row2);
                rows.Add(row3);
                rows.Add(row4);
                rows.Add(row5);
                tmp.crownListRowList = rows.ToArray();
                result.Add(tmp);
            }

            return result;
        }

        /// <summary>
        /// Extension method building super crown requests; ExtraideaId is both the scId sent and
        /// the new-record marker (0) used by every filter below. Text sub-chains 1 to 4 are
        /// attached one by one when new or edited. Activities and sublists are all-or-nothing:
        /// their fields are always filled, a flag records whether anything in the group is new or
        /// changed, and only then is the whole group attached. The main picture goes to scPicure,
        /// and pictures of type 1 and 2 go to the activities.
        /// </summary>
        public static List<CpcSuperCrownType> ModelSuperCrownideaToCpcSuperCrownideaType(this List<SuperCrownidea> models, bool isUpdate)
        {
            if (models == null) return null;

            var result = new List<CpcSuperCrownType>();

            foreach (var model in models)
            {
                var tmp = new CpcSuperCrownType();
                tmp.scId = Convert.ToInt64(model.ExtraideaId);
                // scType is only set for MobileAndPc items; for other device types it keeps the
                // value the new object started with.
                if (model.DeviceType == DeviceType.MobileAndPc)
                {
                    tmp.scType = (int)model.Style;
                }
                tmp.cpcGrpId = Convert.ToInt64(model.GroupId);
                tmp.scDeviceType = (int)model.DeviceType;
                // Convert.ToInt32 of the pause bool gives 1 or 0.
                tmp.isPause = Convert.ToInt32(model.Pause);
                // On update the description follows its tag, null when unedited; on add it is
                // always sent.
                if (isUpdate)
                {
                    tmp.scDesc = model.DescriptionTag == ColumnState.Change ? model.Description : null;
                }
                else
                {
                    tmp.scDesc = model.Description;
                }
                // All slots are created before the loop so sub-chains in any order can fill them.
                // When a group's flag is set, every slot of that group is sent, including slots no
                // sub-chain touched.
                SuperCrownTextSubChainType subChain = new SuperCrownTextSubChainType();
                List<SuperCrownActivityType> activitys = new List<SuperCrownActivityType>();
                SuperCrownActivityType activity1 = new SuperCrownActivityType();
                SuperCrownActivityType activity2 = new SuperCrownActivityType();
                List<SuperCrownSublistType> sublists = new List<SuperCrownSublistType>();
                SuperCrownSublistType sublist1 = new SuperCrownSublistType();
                SuperCrownSublistType sublist2 = new SuperCrownSublistType();
                SuperCrownSublistType sublist3 = new SuperCrownSublistType();
                SuperCrownSublistType sublist4 = new SuperCrownSublistType();

                // These flags decide whether the activity and sublist arrays are attached at all;
                // they start false and are raised by edited sub-chains or by activity pictures.
                bool hasActivity = false;
                bool hasSublist = false;
                if (model.SubchainList.Count > 0)
                {
                    foreach (var subchain in model.SubchainList)
                    {
                        // A sub-chain with an empty name contributes nothing here, not even a
                        // flag.
                        if (!String.IsNullOrEmpty(subchain.Name))
                        {
                            // Text sub-chains 1 to 4 are created only for a new item or when the
                            // entry's name or URL tag is not None; otherwise that subChainN stays
                            // null.
                            if (subchain.Rank == SupercrownideaSubchainRank.SubChain_1)
                            {
                                if (model.ExtraideaId == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                                {
                                    subChain.subChain1 = new TextSubChainElement();
                                    subChain.subChain1.textSubChainId = subchain.SubchainId;
                                    subChain.subChain1.TextSubChainName = subchain.Name;
                                    subChain.subChain1.TextSubChainUrl = subchain.Url;
                                }
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_2)
                            {
                                if (model.ExtraideaId == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                                {
                                    subChain.subChain2 = new TextSubChainElement();
                                    subChain.subChain2.textSubChainId = subchain.SubchainId;
                                    subChain.subChain2.TextSubChainName = subchain.Name;
                                    subChain.subChain2.TextSubChainUrl = subchain.Url;
                                }
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_3)
                            {
                                if (model.ExtraideaId == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                                {
                                    subChain.subChain3 = new TextSubChainElement();
                                    subChain.subChain3.textSubChainId = subchain.SubchainId;
                                    subChain.subChain3.TextSubChainName = subchain.Name;
                                    subChain.subChain3.TextSubChainUrl = subchain.Url;
                                }
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_4)
                            {
                                if (model.ExtraideaId == 0 || subchain.NameTag != ColumnState.None || subchain.UrlTag != ColumnState.None)
                                {
                                    subChain.subChain4 = new TextSubChainElement();
                                    subChain.subChain4.textSubChainId = subchain.SubchainId;
                                    subChain.subChain4.TextSubChainName = subchain.Name;
                                    subChain.subChain4.TextSubChainUrl = subchain.Url;
                                }
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Activity_1)
                            {
                                // Activity fields are copied even when unchanged, but hasActivity
                                // is only raised for a new item or a Change tag on name or URL.
                                // Without any raised flag, the filled activities are discarded.
                                // This checks for Change, whereas text sub-chains accept any tag
                                // other than None.
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity1.activityDesc = subchain.Name;
                                activity1.activityUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Activity_2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity2.activityDesc = subchain.Name;
                                activity2.activityUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.RowName1)
                            {
                                // Sublist columns follow the same flag rule as activities: always
                                // copied, but only a new item or a Change tag raises hasSublist.
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                // Each column gets its own SuperCrownColumnType. RowName1..5 fill
                                // sublist1, Row2Name1..5 sublist2, Row3Name1..5 sublist3 and
                                // Row4Name1..5 sublist4, with the rank suffix picking the column.
                                sublist1.column1 = new SuperCrownColumnType();
                                sublist1.column1.colName = subchain.Name;
                                sublist1.column1.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.RowName2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist1.column2 = new SuperCrownColumnType();
                                sublist1.column2.colName = subchain.Name;
                                sublist1.column2.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.RowName3)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist1.column3 = new SuperCrownColumnType();
                                sublist1.column3.colName = subchain.Name;
                                sublist1.column3.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.RowName4)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist1.column4 = new SuperCrownColumnType();
                                sublist1.column4.colName = subchain.Name;
                                sublist1.column4.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.RowName5)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist1.column5 = new SuperCrownColumnType();
                                sublist1.column5.colName = subchain.Name;
                                sublist1.column5.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row2Name1)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                // Second sublist, same copy-then-flag pattern.
                                sublist2.column1 = new SuperCrownColumnType();
                                sublist2.column1.colName = subchain.Name;
                                sublist2.column1.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row2Name2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist2.column2 = new SuperCrownColumnType();
                                sublist2.column2.colName = subchain.Name;
                                sublist2.column2.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row2Name3)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist2.column3 = new SuperCrownColumnType();
                                sublist2.column3.colName = subchain.Name;
                                sublist2.column3.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row2Name4)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist2.column4 = new SuperCrownColumnType();
                                sublist2.column4.colName = subchain.Name;
                                sublist2.column4.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row2Name5)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist2.column5 = new SuperCrownColumnType();
                                sublist2.column5.colName = subchain.Name;
                                sublist2.column5.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row3Name1)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                // Third sublist.
                                sublist3.column1 = new SuperCrownColumnType();
                                sublist3.column1.colName = subchain.Name;
                                sublist3.column1.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row3Name2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist3.column2 = new SuperCrownColumnType();
                                sublist3.column2.colName = subchain.Name;
                                sublist3.column2.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row3Name3)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist3.column3 = new SuperCrownColumnType();
                                sublist3.column3.colName = subchain.Name;
                                sublist3.column3.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row3Name4)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist3.column4 = new SuperCrownColumnType();
                                sublist3.column4.colName = subchain.Name;
                                sublist3.column4.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row3Name5)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist3.column5 = new SuperCrownColumnType();
                                sublist3.column5.colName = subchain.Name;
                                sublist3.column5.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row4Name1)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                // Fourth sublist.
                                sublist4.column1 = new SuperCrownColumnType();
                                sublist4.column1.colName = subchain.Name;
                                sublist4.column1.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row4Name2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist4.column2 = new SuperCrownColumnType();
                                sublist4.column2.colName = subchain.Name;
                                sublist4.column2.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row4Name3)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist4.column3 = new SuperCrownColumnType();
                                sublist4.column3.colName = subchain.Name;
                                sublist4.column3.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row4Name4)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist4.column4 = new SuperCrownColumnType();
                                sublist4.column4.colName = subchain.Name;
                                sublist4.column4.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.Row4Name5)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasSublist = true;
                                }

                                sublist4.column5 = new SuperCrownColumnType();
                                sublist4.column5.colName = subchain.Name;
                                sublist4.column5.colUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Pic_PC)
                            {
                                // The three picture-link ranks fill activity1's sub-chain slots 1
                                // to 3, and the _2 ranks below do the same for activity2. Each
                                // raises hasActivity under the same new-or-changed rule.
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity1.activitySubChainType1 = new SuperCrownActivitySubChainType();
                                activity1.activitySubChainType1.activitySubChainName = subchain.Name;
                                activity1.activitySubChainType1.activitySubChainUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Pic_Mobile)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity1.activitySubChainType2 = new SuperCrownActivitySubChainType();
                                activity1.activitySubChainType2.activitySubChainName = subchain.Name;
                                activity1.activitySubChainType2.activitySubChainUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Pic_URL)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity1.activitySubChainType3 = new SuperCrownActivitySubChainType();
                                activity1.activitySubChainType3.activitySubChainName = subchain.Name;
                                activity1.activitySubChainType3.activitySubChainUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Pic_PC_2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity2.activitySubChainType1 = new SuperCrownActivitySubChainType();
                                activity2.activitySubChainType1.activitySubChainName = subchain.Name;
                                activity2.activitySubChainType1.activitySubChainUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Pic_Mobile_2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity2.activitySubChainType2 = new SuperCrownActivitySubChainType();
                                activity2.activitySubChainType2.activitySubChainName = subchain.Name;
                                activity2.activitySubChainType2.activitySubChainUrl = subchain.Url;
                            }
                            else if (subchain.Rank == SupercrownideaSubchainRank.SubChain_Pic_URL_2)
                            {
                                if (model.ExtraideaId == 0 || (model.ExtraideaId != 0 && (subchain.NameTag == ColumnState.Change || subchain.UrlTag == ColumnState.Change)))
                                {
                                    hasActivity = true;
                                }
                                activity2.activitySubChainType3 = new SuperCrownActivitySubChainType();
                                activity2.activitySubChainType3.activitySubChainName = subchain.Name;
                                activity2.activitySubChainType3.activitySubChainUrl = subchain.Url;
                            }
                        }

                    }

                }
                // Pictures follow the extra-idea qualification and byte rules, keyed on
                // ExtraideaId. Only the first PicType 0 picture becomes scPicure.
                if (model.PicList.Count > 0)
                {
                    List<SuperCrownPicType> pics = new List<SuperCrownPicType>();
                    foreach (var pic in model.PicList)
                    {
                        try
                        {

                            if ((!String.IsNullOrEmpty(pic.Pic) && !String.IsNullOrEmpty(pic.PicUrl)) ||
                                pic.PicId != 0)
                            {

                                if (model.ExtraideaId == 0 || pic.PicTag != ColumnState.None || pic.PicUrlTag != ColumnState.None)
                                {
                                    SuperCrownPicType item = new SuperCrownPicType();
                                    item.picId = pic.PicId;
                                    // Bytes are chosen in order. An empty Pic sends an empty
                                    // array. An unedited picture on a new item with a CDN address
                                    // is downloaded. A new or changed picture is read from its
                                    // local file. Otherwise picBytes stays unset.
                                    if (String.IsNullOrEmpty(pic.Pic))
                                    {
                                        item.picBytes = new byte[0];
                                    }
                                    else if (model.ExtraideaId == 0 && pic.PicTag == ColumnState.None && !String.IsNullOrEmpty(pic.PicCdnUrl))
                                    {
                                        item.picBytes = MyPicUtils.GetPicBytesbycdnUrl(pic.PicCdnUrl);
                                    }
                                    else if (model.ExtraideaId == 0 || pic.PicTag == ColumnState.Change)
                                    {
                                        var localFile = BAccount.GetLocalPath(pic.Pic);
                                        if (System.IO.File.Exists(localFile))
                                        {
                                            item.picBytes = MyPicUtils.GetImageByte(localFile);
                                        }
                                    }

                                    // The visit URL is always sent, null becoming an empty string.
                                    item.picVisitUrl = pic.PicUrl ?? "";
                                    // PicType 0 collects main pictures. Types 1 and 2 become
                                    // activity1's and activity2's picture and always raise
                                    // hasActivity, since reaching this point already means the
                                    // picture is new or edited. Any other type is attached
                                    // nowhere.
                                    if (pic.PicType == 0)
                                    {
                                        pics.Add(item);
                                    }
                                    else if (pic.PicType == 1)
                                    {
                                        activity1.activityPicure = item;
                                        hasActivity = true;
                                    }
                                    else if (pic.PicType == 2)
                                    {
                                        activity2.activityPicure = item;
                                        hasActivity = true;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The log records the picture's CDN address, then the loop moves on to
                            // the next picture.
                            Caliburn.Micro.IoC.Get<Framework.ILogService>().Error(String.Format("Url:{0},Message:{1},Stack:{2}", pic.PicCdnUrl, ex.Message, ex.StackTrace));
                        }


                    }
                    // Only the first main picture is sent even if several qualified.
                    if (pics.Count > 0)
                    {
                        tmp.scPicure = pics[0];
                    }
                }

                // The text sub-chain container is always attached, even when all four slots are
                // null.
                tmp.scTextSubChainType = subChain;

                // Activities go out as a two-element array, activity1 then activity2, only when
                // some activity field or picture is new or edited.
                if (hasActivity)
                {
                    activitys.Add(activity1);
                    activitys.Add(activity2);
                    tmp.scActivityType = activitys.ToArray();
                }

                // Sublists go out as four elements in row order, only when some column is new or
                // edited.
                if (hasSublist)
                {
                    sublists.Add(sublist1);
                    sublists.Add(sublist2);
                    sublists.Add(sublist3);
                    sublists.Add(sublist4);
                    tmp.scSublistType = sublists.ToArray();
                }

                result.Add(tmp);
            }

            return result;
        }

        /// <summary>
        /// Extension method copying super crown keywords one-to-one with no tag checks. Ids are
        /// converted to long. Pause and IsShow become 1 or 0, Price is sent as maxPrice, and
        /// CpcQuality is cast to double. Each input item gives exactly one output item, in order.
        /// </summary>
        public static List<CpcSuperCrownKeyType> ModelSuperCrownkeywordToCpcSuperCrownkeywordType(this List<SuperCrownkeyword> models)
        {
            if (models == null) return null;

            var result = new List<CpcSuperCrownKeyType>();

            foreach (var model in models)
            {
                var tmp = new CpcSuperCrownKeyType();
                tmp.cpcId = Convert.ToInt64(model.KeywordId);
                tmp.cpc = model.Cpc;
                tmp.cpcGrpId = Convert.ToInt64(model.GroupId);
                tmp.cpcPlanId = Convert.ToInt64(model.CpcPlanId);
                tmp.deviceType = (int)model.DeviceType;
                tmp.isPause = Convert.ToInt32(model.Pause);
                tmp.maxPrice = model.Price;
                tmp.cpcQuality = (double)model.CpcQuality;
                tmp.isShow = model.IsShow ? 1 : 0;
                result.Add(tmp);
            }

            return result;
        }

        /// <summary>
        /// 关键词信息转换为CpcType  为修改
        /// </summary>
        public static Dictionary<long, CpcType> ModelKeywordToUpdateCpcType(List<KeyWord> models)
        {
            // Keyword update form keyed by cpcId. The keyword text and group are always sent, and
            // the price goes through SetCpcTypePrice. URLs, match type and pause are sent only
            // when tagged Change. Entries are added with Dictionary.Add, so two keywords with the
            // same Id throw ArgumentException and stop the conversion.
            if (models == null) return null;

            var result = new Dictionary<long, CpcType>();

            foreach (var model in models)
            {
                var tmp = new CpcType();
                // The keyword text is sent on every update, unlike the tagged columns below.
                tmp.cpc = model.Name;
                tmp.cpcGrpId = Convert.ToInt64(model.GroupId);
                SetCpcTypePrice(model, tmp);
                tmp.visitUrl = model.VisitUrlTag == ColumnState.Change ? model.VisitUrl : null;
                tmp.mobileVisitUrl = model.MobileVisitUrlTag == ColumnState.Change ? model.MobileVisitUrl : null;
                // MatchType is converted to int only when its tag is Change; otherwise the
                // nullable stays null.
                tmp.matchType = model.MatchTypeTag == ColumnState.Change ? Convert.ToInt32(model.MatchType) : (int?)null;
                tmp.pause = model.PauseTag == ColumnState.Change ? model.Pause : (bool?)null;

                // Keywords always carry exactly one opt entry, the color, held in a one-element
                // array.
                RENNOTIA.API.Melrorix.Request.Cpc.IntMapItemType color = new RENNOTIA.API.Melrorix.Request.Cpc.IntMapItemType();
                color.key = "colorTagValue";
                color.value = model.Color;

                tmp.opt = new RENNOTIA.API.Melrorix.Request.Cpc.OptType();
                tmp.opt.optInt = new RENNOTIA.API.Melrorix.Request.Cpc.IntMapItemType[1];
                tmp.opt.optInt[0] = color;
                tmp.cpcId = Convert.ToInt64(model.Id);

                // The dictionary key is the cpcId just set, so the id assignment has to come
                // before this line.
                result.Add(tmp.cpcId, tmp);

            }

            return result;
        }
        /// <summary>
        /// Sets the update price. A keyword using the group price sends null when its Tag is
        /// OnlineOffLine and 0 otherwise, regardless of PriceTag. Any other keyword sends Price
        /// only when PriceTag is Change. For example, IsGroupPrice true with another Tag gives 0,
        /// and IsGroupPrice false with PriceTag None gives null.
        /// </summary>
        private static void SetCpcTypePrice(KeyWord model, CpcType cpcType)
        {
            if (model.IsGroupPrice)
            {
                cpcType.price = (OnlineType.OnlineOffLine == model.Tag) ? (double?)null : 0;
                return;
            }
            cpcType.price = model.PriceTag == ColumnState.Change ? model.Price : (double?)null;
        }


        public static List<CpcType> ModelKeywordToAddCpcType(List<KeyWord> models)
        {
            if (models == null) return null;

            var result = new List<CpcType>();

            foreach (var model in models)
            {
                var tmp = new CpcType();
                tmp.cpc = model.Name;
                tmp.cpcGrpId = Convert.ToInt64(model.GroupId);
                if (model.IsGroupPrice)
                {
                    tmp.price = (OnlineType.OnlineOffLine == model.Tag) ? (double?)null : 0;
                }
                else
                {
                    tmp.price = Convert.ToDouble(model.Price);
                }
                tmp.visitUrl = model.VisitUrl;
                tmp.mobileVisitUrl = model.MobileVisitUrl;
                // The MatchType enum is sent as its integer value.
                tmp.matchType = Convert.ToInt32(model.MatchType);
                tmp.pause = model.Pause;

                RENNOTIA.API.Melrorix.Request.Cpc.IntMapItemType color = new RENNOTIA.API.Melrorix.Request.Cpc.IntMapItemType();
                color.key = "colorTagValue";
                color.value = model.Color;

                tmp.opt = new RENNOTIA.API.Melrorix.Request.Cpc.OptType();
                tmp.opt.optInt = new RENNOTIA.API.Melrorix.Request.Cpc.IntMapItemType[1];
                tmp.opt.optInt[0] = color;
                tmp.cpcId = Convert.ToInt64(model.Id);

                result.Add(tmp);

            }

            return result;
        }

        /// <summary>
        /// Group update form. Plan id and group id are always sent. Name, max price, pause and deep
        /// link follow their Change tags, and the two negative word lists are handled by
        /// SetNegativeWords and SetExactNegativeWords.
        /// </summary>
        public static List<CpcGrpType> ModelGroupToCpcGrpType(List<Group> models)
        {
            if (models == null) return null;

            var result = new List<CpcGrpType>();

            foreach (var model in models)
            {
                var tmp = new CpcGrpType();
                tmp.cpcPlanId = Convert.ToInt64(model.CpcPlanId);
                tmp.cpcGrpName = model.GroupNameTag == ColumnState.Change ? model.GroupName : null;
                tmp.maxPrice = model.MaxPriceTag == ColumnState.Change ? model.MaxPrice : (double?)null;
                SetNegativeWords(model, tmp);
                SetExactNegativeWords(model, tmp);
                tmp.pause = model.PauseTag == ColumnState.Change ? model.Pause : (bool?)null;

                tmp.deepLink = model.DeepLinkTag == ColumnState.Change ? model.DeepLink : null;// 20150623 添加推广组deeplink信息

                tmp.cpcGrpId = Convert.ToInt64(model.GroupId);

                result.Add(tmp);

            }

            return result;
        }
        /// <summary>
        /// Negative words are sent only when tagged Change, otherwise null. A list holding exactly
        /// one empty entry is replaced by the single value "$". Every other value is passed through
        /// unchanged, including null or an empty array. For example [""] becomes ["$"], while ["",
        /// "x"] and ["x"] are sent as they are.
        /// </summary>
        private static void SetNegativeWords(Group model, CpcGrpType cpcGrpType)
        {
            if (model.NegativeWordsTag != ColumnState.Change)
            {
                cpcGrpType.negativeWords = null;
                return;
            }
            if (model.NegativeWordsArray != null && model.NegativeWordsArray.Length == 1 && String.IsNullOrEmpty(model.NegativeWordsArray[0]))
            {
                cpcGrpType.negativeWords = new string[] { "$" };
                return;
            }
            cpcGrpType.negativeWords = model.NegativeWordsArray;
        }
        /// <summary>
        /// Same rule for exact negative words: untagged gives null, a lone empty entry gives ["$"],
        /// anything else passes through.
        /// </summary>
        private static void SetExactNegativeWords(Group model, CpcGrpType cpcGrpType)
        {
            if (model.ExactNegativeWordsTag != ColumnState.Change)
            {
                cpcGrpType.exactNegativeWords = null;
                return;
            }
            if (model.ExactNegativeWordsArray != null && model.ExactNegativeWordsArray.Length == 1 && String.IsNullOrEmpty(model.ExactNegativeWordsArray[0]))
            {
                cpcGrpType.exactNegativeWords = new string[] { "$" };
                return;
            }
            cpcGrpType.exactNegativeWords = model.ExactNegativeWordsArray;
        }

        /// <summary>
        /// Group add form. Every field is copied without tag checks, and the lone-empty-entry to
        /// "$" replacement is applied to both negative word lists.
        /// </summary>
        public static List<CpcGrpType> ModelGroupToCpcGrpType(List<Group> models, bool isNew)
        {
            if (models == null) return null;

            var result = new List<CpcGrpType>();

            foreach (var model in models)
            {
                var tmp = new CpcGrpType();
                tmp.cpcPlanId = Convert.ToInt64(model.CpcPlanId);
                tmp.cpcGrpName = model.GroupName;
                tmp.maxPrice = model.MaxPrice;
                if (model.NegativeWordsArray != null && model.NegativeWordsArray.Length == 1 && String.IsNullOrEmpty(model.NegativeWordsArray[0]))
                {
                    tmp.negativeWords = new string[] { "$" };
                }
                else
                {
                    tmp.negativeWords = model.NegativeWordsArray;
                }
                if (model.ExactNegativeWordsArray != null && model.ExactNegativeWordsArray.Length == 1 && String.IsNullOrEmpty(model.ExactNegativeWordsArray[0]))
                {
                    tmp.exactNegativeWords = new string[] { "$" };
                }
                else
                {
                    tmp.exactNegativeWords = model.ExactNegativeWordsArray;
                }
                tmp.pause = model.Pause;

                tmp.deepLink = model.DeepLink;// 20150623 添加推广组deeplink信息

                tmp.cpcGrpId = Convert.ToInt64(model.GroupId);

                result.Add(tmp);

            }

            return result;
        }

        /// <summary>
        /// Plan update form. Name, budget, regions, negative words, pause and joinUnion follow
        /// their Change tags. Mobile price rate is considered only for the Product ad type.
        /// Scheduling takes one of two paths chosen by the plantime_sample check and ad type. Store
        /// lists are handled only for Product accounts passing store_plan_sample. Plan type, plan
        /// id and the merged flag are always sent.
        /// </summary>
        public static List<CpcPlanType> ModelPlanToCpcPlanType(List<PlanEntity> models)
        {
            if (models == null) return null;
            var result = new List<CpcPlanType>();
            foreach (var model in models)
            {
                var tmp = new CpcPlanType();
                tmp.cpcPlanName = model.CpcPlanNameTag == ColumnState.Change ? model.CpcPlanName : null;
                tmp.budget = model.BudgetTag == ColumnState.Change ? model.Budget : (double?)null;
                if (BAccount.CurrentAdType == MelrorixAdTypes.Product)
                {
                    tmp.mobilePriceRate = model.MobilePriceRateTag == ColumnState.Change ? model.MobilePriceRate : (double?)null;
                }

                tmp.regions = model.RegionsTag == ColumnState.Change ? model.RegionsArray : null;
                // Same negative-word rule as for groups, written inline: a lone empty entry
                // becomes "$", anything else passes through, and an untagged list is null.
                if (model.NegativeWordsTag == ColumnState.Change)
                {
                    if (model.NegativeWordsArray != null && model.NegativeWordsArray.Length == 1
                        && String.IsNullOrEmpty(model.NegativeWordsArray[0]))
                    {
                        tmp.negativeWords = new string[] { "$" };
                    }
                    else
                    {
                        tmp.negativeWords = model.NegativeWordsArray;
                    }
                }
                else
                {
                    tmp.negativeWords = null;
                }
                if (model.ExactNegativeWordsTag == ColumnState.Change)
                {
                    if (model.ExactNegativeWordsArray != null && model.ExactNegativeWordsArray.Length == 1
                        && String.IsNullOrEmpty(model.ExactNegativeWordsArray[0]))
                    {
                        tmp.exactNegativeWords = new string[] { "$" };
                    }
                    else
                    {
                        tmp.exactNegativeWords = model.ExactNegativeWordsArray;
                    }
                }
                else
                {
                    tmp.exactNegativeWords = null;
                }
                // Unless the account passes plantime_sample and the ad type is Product, the plan
                // sends a plain weekly schedule; in that one case it sends price factors instead.
                if (!(BAccount.IsSmallAccountOrFullAccount("plantime_sample") && BAccount.CurrentAdType == MelrorixAdTypes.Product))
                {
                    // Schedule must be non-null before ScheduleArray is read. Each entry becomes
                    // one ScheduleType with WeekDay converted to int. No schedule tag is
                    // consulted, so this path sends a schedule on every update.
                    if (model.Schedule != null && model.ScheduleArray.Count > 0)
                    {
                        List<ScheduleType> weektimes = new List<ScheduleType>();
                        foreach (var scheduleModel in model.ScheduleArray)
                        {
                            weektimes.Add(new ScheduleType()
                            {
                                endHour = scheduleModel.EndHour,
                                startHour = scheduleModel.StartHour,
                                weekDay = Convert.ToInt32(scheduleModel.WeekDay)
                            });
                        }
                        tmp.schedule = weektimes.ToArray();
                    }
                    else
                    {
                        // With no schedule entries, an OnlineOffLine plan sends null. Any other
                        // plan sends a single entry whose week day, start hour and end hour are
                        // all 0.
                        if (OnlineType.OnlineOffLine == model.Tag)
                        {
                            tmp.schedule = null;
                        }
                        else
                        {
                            tmp.schedule = new ScheduleType[] { new ScheduleType() { endHour = 0, startHour = 0, weekDay = 0 } };
                        }
                    }
                }
                else
                {
                    // Price factors are sent only when tagged Change; the converted factors are
                    // then turned into a plain schedule as well, so both fields are filled from
                    // the same data.
                    if (model.SchedulePriceFactorsTag == ColumnState.Change)
                    {
                        tmp.schedulePriceFactors = ConvertUploadSchedule(model.SchedulePriceFactorsArray);
                        //增加兼容老代码
                        tmp.schedule = PriceFactorConvertSchedule(tmp.schedulePriceFactors);
                    }
                    else
                    {
                        tmp.schedulePriceFactors = null;
                    }
                }
                tmp.pause = model.PauseTag == ColumnState.Change ? model.Pause : (bool?)null;
                tmp.joinUnion = model.JoinUnionTag == ColumnState.Change ? model.JoinUnion : (bool?)null;
                tmp.cpcPlanType = (int)model.PlanType;

                // Store lists are considered only for Product accounts passing store_plan_sample.
                // With StoreTag Change, a non-empty StoreArray is copied as StoreId and landing
                // page pairs, and an empty one leaves storeList as the new object had it. An
                // unchanged tag sends null.
                if (BAccount.IsSmallAccountOrFullAccount("store_plan_sample") && BAccount.CurrentAdType == MelrorixAdTypes.Product)
                {
                    if (model.StoreTag == ColumnState.Change)
                    {
                        if (model.Store != null && model.StoreArray.Count > 0)
                        {
                            List<PlanStore> stores = new List<PlanStore>();
                            foreach (var storeModel in model.StoreArray)
                            {
                                stores.Add(new PlanStore()
                                {
                                    StoreId = storeModel.StoreId,
                                    LandingPageUrl = storeModel.LandingPageUrl,
                                });
                            }
                            tmp.storeList = stores.ToArray();
                        }
                    }
                    else
                    {
                        tmp.storeList = null;
                    }
                }
                tmp.cpcPlanId = Convert.ToInt64(model.CpcPlanId);
                // IsMerged passes through Convert.ToBoolean, so its stored value must be
                // convertible to bool.
                tmp.isMerged = Convert.ToBoolean(model.IsMerged);
                result.Add(tmp);

            }

            return result;

        }

        /// <summary>
        /// Plan add form. Budget is sent only when positive, and the mobile price rate only when
        /// above 0.01 and the ad type is Product. Regions are sent only for custom regions.
        /// Negative word lists holding one empty entry become null rather than "$". For example
        /// budget 0 gives null and 50 gives 50; a rate of 0.01 gives null and 0.5 gives 0.5.
        /// </summary>
        public static List<CpcPlanType> ModelPlanToCpcPlanType(List<PlanEntity> models, bool isNew)
        {
            if (models == null) return null;

            var result = new List<CpcPlanType>();

            foreach (var model in models)
            {
                var tmp = new CpcPlanType();
                tmp.cpcPlanName = model.CpcPlanName;
                tmp.budget = model.Budget > 0 ? model.Budget : (double?)null;
                if (BAccount.CurrentAdType == MelrorixAdTypes.Product)
                {
                    tmp.mobilePriceRate = model.MobilePriceRate > 0.01 ? model.MobilePriceRate : (double?)null;
                }
                if (!MyConvert.ToBool(model.IsAccountRegions))//0表示“账户地域”1表示“自定义投放地域”
                {
                    tmp.regions = model.RegionsArray;
                }
                // On add a lone empty entry is dropped to null, unlike the update form, which
                // turns it into "$".
                if (model.NegativeWordsArray != null && model.NegativeWordsArray.Length == 1 && String.IsNullOrEmpty(model.NegativeWordsArray[0]))
                {
                    tmp.negativeWords = null;
                }
                else
                {
                    tmp.negativeWords = model.NegativeWordsArray;
                }
                if (model.ExactNegativeWordsArray != null && model.ExactNegativeWordsArray.Length == 1 && String.IsNullOrEmpty(model.ExactNegativeWordsArray[0]))
                {
                    tmp.exactNegativeWords = null;
                }
                else
                {
                    tmp.exactNegativeWords = model.ExactNegativeWordsArray;
                }
                // Same choice between plain schedule and price factors as on update.
                if (!(BAccount.IsSmallAccountOrFullAccount("plantime_sample") && BAccount.CurrentAdType == MelrorixAdTypes.Product))
                {
                    if (model.Schedule != null && model.ScheduleArray.Count > 0)
                    {
                        List<ScheduleType> weektimes = new List<ScheduleType>();
                        foreach (var scheduleModel in model.ScheduleArray)
                        {
                            weektimes.Add(new ScheduleType()
                            {
                                endHour = scheduleModel.EndHour,
                                startHour = scheduleModel.StartHour,
                                weekDay = Convert.ToInt32(scheduleModel.WeekDay)
                            });
                        }
                        tmp.schedule = weektimes.ToArray();
                    }
                    else
                    {
                        if (OnlineType.OnlineOffLine == model.Tag)
                        {
                            tmp.schedule = null;
                        }
                        else
                        {
                            tmp.schedule = new ScheduleType[] { new ScheduleType() { endHour = 0, startHour = 0, weekDay = 0 } };
                        }
                    }
                }
                else
                {
                    // Price factors are sent when tagged Change or when the plan's Tag is
                    // OnlineOffLine, and the plain schedule is again derived from them.
                    if (model.SchedulePriceFactorsTag == ColumnState.Change || OnlineType.OnlineOffLine == model.Tag)
                    {
                        tmp.schedulePriceFactors = ConvertUploadSchedule(model.SchedulePriceFactorsArray);
                        //增加兼容老代码
                        tmp.schedule = PriceFactorConvertSchedule(tmp.schedulePriceFactors);
                    }
                    else
                    {
                        tmp.schedulePriceFactors = null;
                    }
                }
                // Pause and joinUnion are copied directly on add, without tags.
                tmp.pause = model.Pause;
                tmp.joinUnion = model.JoinUnion;
                tmp.cpcPlanType = (int)model.PlanType;

                // On add a non-empty store list is copied and an empty one sends null, without
                // looking at StoreTag.
                if (BAccount.IsSmallAccountOrFullAccount("store_plan_sample") && BAccount.CurrentAdType == MelrorixAdTypes.Product)
                {
                    if (model.Store != null && model.StoreArray.Count > 0)
                    {
                        List<PlanStore> stores = new List<PlanStore>();
                        foreach (var storeModel in model.StoreArray)
                        {
                            stores.Add(new PlanStore()
                            {
                                StoreId = storeModel.StoreId,
                                LandingPageUrl = storeModel.LandingPageUrl,
                            });
                        }
                        tmp.storeList = stores.ToArray();
                    }
                    else
                    {
                        tmp.storeList = null;
                    }
                }
                tmp.cpcPlanId = Convert.ToInt64(model.CpcPlanId);
                tmp.isMerged = Convert.ToBoolean(model.IsMerged);
                result.Add(tmp);

            }

            return result;

        }

        /// <summary>
        /// Account update form. Budget, regions and excluded IPs are sent only when tagged Change.
        /// result and item refer to the same object, so the excluded-IP adjustment below edits the
        /// request that is returned.
        /// </summary>
        public static RENNOTIA.API.Melrorix.Request.Account.AccountInfoType ModelAccountToCpcAccountType(Account account)
        {
            if (account == null) return null;

            //更新方法
            RENNOTIA.API.Melrorix.Request.Account.AccountInfoType item = new RENNOTIA.API.Melrorix.Request.Account.AccountInfoType();

            item.budget = account.BudgetTag == ColumnState.Change ? account.Budget : (double?)null;
            item.regions = account.RegionsTag == ColumnState.Change ? account.RegionsArray : null;
            item.excludeIps = account.ExcludeIpsTag == ColumnState.Change ? account.ExcludeIpsArray : null;

            RENNOTIA.API.Melrorix.Request.Account.AccountInfoType result = item;
            if (account.ExcludeIpsTag == ColumnState.Change)
            {
                // When the excluded IPs change, a null or empty array, an empty first entry, or a
                // first entry that is the literal text [""] is sent as "$". Only index 0 is checked.
                if (result.excludeIps == null || result.excludeIps.Length == 0 || String.IsNullOrEmpty(result.excludeIps[0]) || result.excludeIps[0].Equals("[\"\"]"))
                {
                    result.excludeIps = new string[] { "$" };
                }
            }
            return result;
        }

        /// <summary>
        /// Converts subchain entities for upload. level comes from the first MaterialStyleGrpList
        /// entry and targetIds from all of them, and each SubchainItemList entry becomes a name,
        /// content and URL triple. First() throws InvalidOperationException on an empty sequence,
        /// so every subchain needs at least one group entry; both lists must also be non-null.
        /// </summary>
        public static List<SubchainType> ModelSubchainToSubchainType(List<SubchainEntity> subchains)
        {
            if (subchains == null) return null;

            var result = new List<SubchainType>();

            foreach (var subchain in subchains)
            {
                var item = new SubchainType
                {
                    materialId = subchain.Id,
                    deviceType = subchain.DeviceType,
                    materialType = subchain.MaterialType,
                    level = subchain.MaterialStyleGrpList.First().Level,
                    targetIds = subchain.MaterialStyleGrpList.Select(m => m.TargetId).ToArray(),
                    nameUrlList = subchain.SubchainItemList.Select(m => new NameUrlType() { name = m.Name, content = m.Content, url = m.URL }).ToArray()
                };

                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Rewrites extra ideas in place through MyConvert.ConvertCHTToCHS and returns the same
        /// list. The first picture's CDN URL and each sub-chain's name and URL are rewritten.
        /// PicList[0] is read directly, so each extra idea needs at least one picture; a null
        /// SubchainList counts as zero entries.
        /// </summary>
        public static List<Extraidea> ConvertExtraidea(List<Extraidea> extraideaList)
        {
            if (extraideaList != null)
            {
                int len = extraideaList.Count;
                for (int i = 0; i < len; i++)
                {
                    extraideaList[i].PicList[0].PicCdnUrl = MyConvert.ConvertCHTToCHS(extraideaList[i].PicList[0].PicCdnUrl);
                    int subLen = extraideaList[i].SubchainList == null ? 0 : extraideaList[i].SubchainList.Count;
                    for (int j = 0; j < subLen; j++)
                    {
                        extraideaList[i].SubchainList[j].Name = MyConvert.ConvertCHTToCHS(extraideaList[i].SubchainList[j].Name);
                        extraideaList[i].SubchainList[j].Url = MyConvert.ConvertCHTToCHS(extraideaList[i].SubchainList[j].Url);
                    }
                }
            }
            return extraideaList;
        }

        /// <summary>
        /// Single-item form: rewrites the first picture's CDN URL and each sub-chain name in place
        /// and returns the same object. It needs a non-null extraidea with at least one picture.
        /// </summary>
        public static Extraidea ConvertExtraidea(Extraidea extraidea)
        {
            extraidea.PicList[0].PicCdnUrl = MyConvert.ConvertCHTToCHS(extraidea.PicList[0].PicCdnUrl);
            int subLen = extraidea.SubchainList == null ? 0 : extraidea.SubchainList.Count;
            for (int j = 0; j < subLen; j++)
            {
                extraidea.SubchainList[j].Name = MyConvert.ConvertCHTToCHS(extraidea.SubchainList[j].Name);
            }
            return extraidea;
        }

        /// <summary>
        /// Rewrites keywords in place and returns the same list. The name is converted and then
        /// lowercased with ToLower, which uses the current culture. Both visit URLs are converted.
        /// A null list is returned as null.
        /// </summary>
        public static List<KeyWord> ConvertKeyword(List<KeyWord> keywordList)
        {
            if (keywordList != null)
            {
                int len = keywordList.Count;
                for (int i = 0; i < len; i++)
                {

                    keywordList[i].Name = MyConvert.ConvertCHTToCHS(keywordList[i].Name).ToLower();
                    keywordList[i].MobileVisitUrl = MyConvert.ConvertCHTToCHS(keywordList[i].MobileVisitUrl);
                    keywordList[i].VisitUrl = MyConvert.ConvertCHTToCHS(keywordList[i].VisitUrl);
                }
            }
            return keywordList;
        }
        /// <summary>
        /// Single-keyword form of the same rewrite: name converted and lowercased, both visit URLs
        /// converted. A null keyword is returned unchanged.
        /// </summary>
        public static KeyWord ConvertKeyWord(KeyWord keyword)
        {
            if (keyword != null)
            {
                keyword.Name = MyConvert.ConvertCHTToCHS(keyword.Name).ToLower();
                keyword.MobileVisitUrl = MyConvert.ConvertCHTToCHS(keyword.MobileVisitUrl);
                keyword.VisitUrl = MyConvert.ConvertCHTToCHS(keyword.VisitUrl);
            }
            return keyword;
        }
        /// <summary>
        /// Rewrites an idea's title, both descriptions and both visit URLs in place; show URLs are
        /// left as they are. A null idea is returned unchanged.
        /// </summary>
        public static Idea ConvertIdea(Idea idea)
        {
            if (idea != null)
            {
                idea.Name = MyConvert.ConvertCHTToCHS(idea.Name);
                idea.Description1 = MyConvert.ConvertCHTToCHS(idea.Description1);
                idea.Description2 = MyConvert.ConvertCHTToCHS(idea.Description2);
                idea.MobileVisitUrl = MyConvert.ConvertCHTToCHS(idea.MobileVisitUrl);
                idea.VisitUrl = MyConvert.ConvertCHTToCHS(idea.VisitUrl);
            }
            return idea;
        }

        /// <summary>
        /// List form of the idea rewrite, returning the same list instance after editing each
        /// element.
        /// </summary>
        public static List<Idea> ConvertIdea(List<Idea> ideaList)
        {
            if (ideaList != null)
            {
                int len = ideaList.Count;
                for (int i = 0; i < len; i++)
                {
                    ideaList[i].Name = MyConvert.ConvertCHTToCHS(ideaList[i].Name);
                    ideaList[i].Description1 = MyConvert.ConvertCHTToCHS(ideaList[i].Description1);
                    ideaList[i].Description2 = MyConvert.ConvertCHTToCHS(ideaList[i].Description2);
                    ideaList[i].MobileVisitUrl = MyConvert.ConvertCHTToCHS(ideaList[i].MobileVisitUrl);
                    ideaList[i].VisitUrl = MyConvert.ConvertCHTToCHS(ideaList[i].VisitUrl);
                }
            }
            return ideaList;
        }

        #region dto转换
        /// <summary>
        /// Generic extension building add forms for any MaterialStyleEntity subtype. Content comes
        /// from TransToDTOContent, and the material type is mapped through MaterialTypeConverter.
        /// source is always 100. Every group entry becomes a MaterialStyleGrpDto repeating account,
        /// material id, type and device type, with Level and TargetId cast to int.
        /// MaterialStyleGrpList must be non-null.
        /// </summary>
        public static List<AddMaterialStyleForm> ModelMaterialStyleToAddType<T>(this List<T> materialStyles) where T : MaterialStyleEntity
        {
            if (materialStyles == null) return null;
            List<AddMaterialStyleForm> dtos = new List<AddMaterialStyleForm>();
            foreach (var entity in materialStyles)
            {
                var content = entity.TransToDTOContent();
                AddMaterialStyleForm form = new AddMaterialStyleForm
                {
                    accountid = entity.AccountId,
                    materialId = entity.Id,
                    deviceType = (int)entity.DeviceType,
                    source = 100,
                    materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(entity.MaterialType),
                    content = content,
                    ispause = entity.Pause ? 1 : 0,
                    materialStyleGrps = entity.MaterialStyleGrpList.Select(m => new MaterialStyleGrpDto
                    {
                        accountid = entity.AccountId,
                        materialId = entity.Id,
                        level = (int)m.Level,
                        targetId = (int)m.TargetId,
                        materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(entity.MaterialType),
                        deviceType = (int)entity.DeviceType
                    }).ToList()
                };
                dtos.Add(form);
            }
            return dtos;
        }

        /// <summary>
        /// Update form for material styles. Content, pause and groups are each null when their tag
        /// is None, and any other tag sends them. TransToDTOContent is only called when content is
        /// sent. Account, id, material type and device type are always present.
        /// </summary>
        public static List<UpdateMaterialStyleForm> ModelMaterialStyleToUpdateType<T>(this List<T> materialStyles) where T : MaterialStyleEntity
        {
            if (materialStyles == null) return null;
            List<UpdateMaterialStyleForm> dtos = new List<UpdateMaterialStyleForm>();
            foreach (var model in materialStyles)
            {
                var content = model.ContentTag == ColumnState.None ? null : model.TransToDTOContent();
                UpdateMaterialStyleForm form = new UpdateMaterialStyleForm
                {
                    accountid = model.AccountId,
                    materialId = model.Id,
                    materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(model.MaterialType),
                    deviceType = (int)model.DeviceType,
                    content = content,
                    ispause = model.PauseTag == ColumnState.None ? (int?)null : (model.Pause ? 1 : 0),
                    materialStyleGrps = model.MaterialStyleGrpTag == ColumnState.None ? null : model.MaterialStyleGrpList.Select(m => new MaterialStyleGrpDto
                    {
                        accountid = model.AccountId,
                        materialId = model.Id,
                        level = (int)m.Level,
                        targetId = (int)m.TargetId,
                        materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(model.MaterialType),
                        deviceType = (int)model.DeviceType
                    }).ToList()
                };
                dtos.Add(form);
            }
            return dtos;
        }

        /// <summary>
        /// Builds display forms only for entities that have at least one group, so entities with a
        /// null or empty group list are skipped and the result can be shorter than the input. Level
        /// comes from the first group, and targetIds lists every group's TargetId in order.
        /// </summary>
        public static List<MaterialStyleShowForm> ModelMaterialStyleGrpToUpdateType(List<MaterialStyleEntity> materialStyles)
        {
            if (materialStyles == null) return null;
            List<MaterialStyleShowForm> dtos = new List<MaterialStyleShowForm>();
            foreach (var materialStyle in materialStyles)
            {
                if (materialStyle.MaterialStyleGrpList != null && materialStyle.MaterialStyleGrpList.Any())
                {
                    var firstGrp = materialStyle.MaterialStyleGrpList.First();
                    MaterialStyleShowForm dto = new MaterialStyleShowForm
                    {
                        materialId = materialStyle.Id,
                        materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(materialStyle.MaterialType),
                        level = (int)firstGrp.Level,
                        targetIds = materialStyle.MaterialStyleGrpList.Select(m => m.TargetId).ToList()
                    };
                    dtos.Add(dto);
                }
            }
            return dtos;
        }


        /// <summary>
        /// Add forms for mobile crown common keys. The material type is fixed to MbCommonEntrance
        /// for the form and each group, and the account id comes from the caller rather than the
        /// model. Content is sent as stored on the model, and source is 100 as in the generic add
        /// form.
        /// </summary>
        public static List<AddMaterialStyleForm> ModelMobileCrownCommonkeyToAddMaterialStyleType(long accountId, List<CrownCommonKey> models)
        {
            if (models == null) return null;
            if (models == null) return null;
            List<AddMaterialStyleForm> dtos = new List<AddMaterialStyleForm>();
            foreach (var model in models)
            {
                AddMaterialStyleForm form = new AddMaterialStyleForm
                {
                    accountid = accountId,
                    materialId = model.Id,
                    deviceType = (int)model.DeviceType,
                    source = 100,
                    materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(MaterialType.MbCommonEntrance),
                    content = model.Content,
                    ispause = model.Pause ? 1 : 0,
                    materialStyleGrps = model.MaterialStyleGrpList.Select(m => new MaterialStyleGrpDto
                    {
                        accountid = accountId,
                        materialId = model.Id,
                        level = (int)m.Level,
                        targetId = (int)m.TargetId,
                        materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(MaterialType.MbCommonEntrance),
                        deviceType = (int)model.DeviceType
                    }).ToList()
                };
                dtos.Add(form);
            }
            return dtos;
        }

        /// <summary>
        /// Update forms for mobile crown common keys, using the same None-tag rule as the generic
        /// update. Content, pause and groups are null when untouched. The form's material type is
        /// fixed to MbCommonEntrance, and the account id comes from the caller.
        /// </summary>
        public static List<UpdateMaterialStyleForm> ModelMobileCrownCommonkeyToUpdateType(long accountId, List<CrownCommonKey> models)
        {
            if (models == null) return null;
            List<UpdateMaterialStyleForm> dtos = new List<UpdateMaterialStyleForm>();
            foreach (var model in models)
            {
                UpdateMaterialStyleForm form = new UpdateMaterialStyleForm
                {
                    accountid = accountId,
                    materialId = model.Id,
                    materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(MaterialType.MbCommonEntrance),
                    deviceType = (int)model.DeviceType,
                    content = model.ContentTag == ColumnState.None ? null : model.Content,
                    ispause = model.PauseTag == ColumnState.None ? (int?)null : (model.Pause ? 1 : 0),
                    materialStyleGrps = model.MaterialStyleGrpTag == ColumnState.None ? null : model.MaterialStyleGrpList.Select(m => new MaterialStyleGrpDto
                    {
                        accountid = accountId,
                        materialId = model.Id,
                        level = (int)m.Level,
                        targetId = (int)m.TargetId,
                        materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(model.MaterialType),
                        deviceType = (int)model.DeviceType
                    }).ToList()
                };
                dtos.Add(form);
            }
            return dtos;
        }

        /// <summary>
        /// Add forms for list components: the material type is fixed to ListComponent for the form
        /// and every group, content is taken from the model, and source is 100.
        /// </summary>
        public static List<AddMaterialStyleForm> ModelListComponentToAddMaterialStyleType(long accountId, List<CrownList> models)
        {
            if (models == null) return null;
            if (models == null) return null;
            List<AddMaterialStyleForm> dtos = new List<AddMaterialStyleForm>();
            foreach (var model in models)
            {
                AddMaterialStyleForm form = new AddMaterialStyleForm
                {
                    accountid = accountId,
                    materialId = model.Id,
                    deviceType = (int)model.DeviceType,
                    source = 100,
                    materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(MaterialType.ListComponent),
                    content = model.Content,
                    ispause = model.Pause ? 1 : 0,
                    materialStyleGrps = model.MaterialStyleGrpList.Select(m => new MaterialStyleGrpDto
                    {
                        accountid = accountId,
                        materialId = model.Id,
                        level = (int)m.Level,
                        targetId = (int)m.TargetId,
                        materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(MaterialType.ListComponent),
                        deviceType = (int)model.DeviceType
                    }).ToList()
                };
                dtos.Add(form);
            }
            return dtos;
        }

        /// <summary>
        /// Update forms for list components. The form's material type is fixed to ListComponent,
        /// and content, pause and groups are null when their tag is None.
        /// </summary>
        public static List<UpdateMaterialStyleForm> ModelCrownListToUpdateType(long accountId, List<CrownList> models)
        {
            if (models == null) return null;
            List<UpdateMaterialStyleForm> dtos = new List<UpdateMaterialStyleForm>();
            foreach (var model in models)
            {
                UpdateMaterialStyleForm form = new UpdateMaterialStyleForm
                {
                    accountid = accountId,
                    materialId = model.Id,
                    materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(MaterialType.ListComponent),
                    deviceType = (int)model.DeviceType,
                    content = model.ContentTag == ColumnState.None ? null : model.Content,
                    ispause = model.PauseTag == ColumnState.None ? (int?)null : (model.Pause ? 1 : 0),
                    materialStyleGrps = model.MaterialStyleGrpTag == ColumnState.None ? null : model.MaterialStyleGrpList.Select(m => new MaterialStyleGrpDto
                    {
                        accountid = accountId,
                        materialId = model.Id,
                        level = (int)m.Level,
                        targetId = (int)m.TargetId,
                        materialType = MaterialTypeConverter.ConvertMaterialTypeToMaterialStyleTypeInt(model.MaterialType),
                        deviceType = (int)model.DeviceType
                    }).ToList()
                };
                dtos.Add(form);
            }
            return dtos;
        }
        #endregion
    }
}
