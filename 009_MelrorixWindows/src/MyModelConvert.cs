/*
 * Turns the client's editing models for ideas, extra ideas, crown-style ideas, input styles,
 * keywords, groups, plans and the account into the request types of the service proxies, and also
 * rewrites some model text in place. Each list converter returns null for a null list and
 * otherwise builds one request object per item, in input order. The update-style converters read
 * each field's ColumnState tag and send a value only when it is Modified. The add-style overloads
 * send every field. Picture bytes come from a local file or from a CDN helper, and the ConvertX
 * helpers mutate the models they are given and return the same instances.
 */
#region
using System.Collections.Generic;
using System;
using Melrorix.Windows;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcService;
using RENNOTIA.API.Melrorix.CpcGrpService;
using RENNOTIA.API.Melrorix.CpcPlanService;
using RENNOTIA.API.Melrorix.CpcIdeaService;
using RENNOTIA.API.Melrorix.CpcExtraIdeaService;
using RENNOTIA.API.Melrorix.AccountService;
using RENNOTIA.API.Melrorix.SuperCrownService;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.API.Melrorix.CrownCommonKeyService;
using RENNOTIA.API.Melrorix.CrownListService;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
#endregion

namespace Melrorix.Windows
{
    /// <summary>
    /// Static methods only, with no fields. Account-dependent choices are read live from
    /// BAccount.CurrentAccount and BAccount.CurrentAdType, so the same input can convert
    /// differently after the current account changes.
    /// </summary>
    public class MyModelConvert
    {
        /// <summary>
        /// Builds idea update requests. Text fields are sent only when their tag is Modified, and
        /// pause is flagged as specified only under the same rule. Group id and idea id are always
        /// sent, so the service can locate the idea being changed.
        /// </summary>
        public static List<CpcIdeaType> ModelIdeaToCpcIdeaType(List<MIdea> models)
        {
            // A null list gives null rather than an empty list, so callers must check for null. An
            // empty list gives an empty result.
            if (models == null)
            {
                return null;
            }
            var result = new List<CpcIdeaType>();
            foreach (var item in models)
            {
                var type = new CpcIdeaType();
                // The group id is always marked as specified, even on updates that change nothing
                // else, because it is needed together with the idea id to identify the row.
                type.cpcGrpId = Convert.ToInt64(item.GroupID);
                type.cpcGrpIdSpecified = true;
                // An untouched field becomes null, which leaves it out of the update. For example,
                // a Title of "Sale" with TitleTag Modified sends "Sale", while the same title with
                // any other tag sends null.
                type.title = item.TitleTag == ColumnState.Modified ? item.Title : null;
                type.description1 = item.Description1Tag == ColumnState.Modified ? item.Description1 : null;
                type.description2 = item.Description2Tag == ColumnState.Modified ? item.Description2 : null;
                type.visitUrl = item.VisitUrlTag == ColumnState.Modified ? item.VisitUrl : null;
                type.showUrl = item.ShowUrlTag == ColumnState.Modified ? item.ShowUrl : null;
                type.mobileVisitUrl = item.MobileVisitUrlTag == ColumnState.Modified ? item.MobileVisitUrl : null;
                type.mobileShowUrl = item.MobileShowUrlTag == ColumnState.Modified ? item.MobileShowUrl : null;
                // The pause value is always copied, but pauseSpecified is true only when PauseTag
                // is Modified, so an unchanged pause state is not sent.
                type.pause = item.Pause;
                type.pauseSpecified = item.PauseTag == ColumnState.Modified;
                // Collects the integer options for opt.optInt. When the account check below
                // passes, the preference entry comes first, and the color entry always comes last.
                var ideaTypeInts = new List<RENNOTIA.API.Melrorix.CpcIdeaService.IntMapItemType>();
                // The preference option is added only when this account check passes for the
                // current account, and then only if the preference was edited. Any other account
                // never sends a "tag" entry.
                if (BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample"))
                {
                    if (item.PreferenceTag == ColumnState.Modified)
                    {
                        // The enum value of Preference is cast to int and sent under the key
                        // "tag". For example, a Preference whose underlying value is 1 gives the
                        // pair (tag, 1).
                        var intType = new RENNOTIA.API.Melrorix.CpcIdeaService.IntMapItemType();
                        intType.key = "tag";
                        intType.value = (int)item.Preference;
                        ideaTypeInts.Add(intType);
                    }
                }

                // The color option is added on every call, whatever its tag, so an update always
                // carries the current colorTagValue. A Color of 3 gives optInt ending in
                // (colorTagValue, 3).
                var colorIntType = new RENNOTIA.API.Melrorix.CpcIdeaService.IntMapItemType();
                colorIntType.key = "colorTagValue";
                colorIntType.value = item.Color;
                ideaTypeInts.Add(colorIntType);
                // opt is always replaced with a new OptType, so optInt holds one entry (color
                // only) or two entries (preference then color).
                type.opt = new RENNOTIA.API.Melrorix.CpcIdeaService.OptType();
                type.opt.optInt = ideaTypeInts.ToArray();
                // The idea id is always specified so the service can match the request to an
                // existing idea.
                type.cpcIdeaId = Convert.ToInt64(item.IdeaID);
                type.cpcIdeaIdSpecified = true;
                result.Add(type);
            }
            return result;
        }

        /// <summary>
        /// Builds idea requests from every field without looking at the per-field tags. Each text
        /// field and the pause state are sent as they stand, and the preference option depends only
        /// on the account check.
        /// </summary>
        public static List<CpcIdeaType> ModelIdeaToCpcIdeaType(List<MIdea> models, bool isNew)
        {
            if (models == null)
            {
                return null;
            }
            var result = new List<CpcIdeaType>();
            foreach (var item in models)
            {
                var type = new CpcIdeaType();
                type.cpcGrpId = Convert.ToInt64(item.GroupID);
                type.cpcGrpIdSpecified = true;
                // Text fields are copied directly, so a null or empty model value is passed
                // through unchanged instead of being filtered out.
                type.title = item.Title;
                type.description1 = item.Description1;
                type.description2 = item.Description2;
                type.visitUrl = item.VisitUrl;
                type.showUrl = item.ShowUrl;
                type.mobileVisitUrl = item.MobileVisitUrl;
                type.mobileShowUrl = item.MobileShowUrl;
                type.pause = item.Pause;
                // Pause is always marked specified here, unlike the tag-driven overload.
                type.pauseSpecified = true;
                var ideaTypeInts = new List<RENNOTIA.API.Melrorix.CpcIdeaService.IntMapItemType>();
                // When the account check passes, the "tag" option is added even if the preference
                // was never edited. This means a default Preference is sent as its int value.
                if (BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample"))
                {
                    var intType = new RENNOTIA.API.Melrorix.CpcIdeaService.IntMapItemType();
                    intType.key = "tag";
                    intType.value = (int)item.Preference;
                    ideaTypeInts.Add(intType);
                }
                // As in the update overload, color is always appended after any preference entry.
                var colorIntType = new RENNOTIA.API.Melrorix.CpcIdeaService.IntMapItemType();
                colorIntType.key = "colorTagValue";
                colorIntType.value = item.Color;
                ideaTypeInts.Add(colorIntType);
                type.opt = new RENNOTIA.API.Melrorix.CpcIdeaService.OptType();
                type.opt.optInt = ideaTypeInts.ToArray();
                // The idea id is sent and flagged even for new ideas. Whatever value IdeaID holds
                // for an unsaved idea goes out as is.
                type.cpcIdeaId = Convert.ToInt64(item.IdeaID);
                type.cpcIdeaIdSpecified = true;
                result.Add(type);
            }
            return result;
        }

        /// <summary>
        /// Builds extra-idea requests. The header fields are always sent. Subchains and a single
        /// picture are attached only when they are new, changed, or explicitly cleared.
        /// </summary>
        public static List<CpcExIdeaType> ModelExtraideaToCpcExIdeaType(List<MExtraidea> models, bool isUpdate)
        {
            if (models == null)
            {
                return null;
            }
            var result = new List<CpcExIdeaType>();

            foreach (var item in models)
            {
                var type = new CpcExIdeaType();
                // The extra-idea id is always specified. Further down, an id of 0 is treated as an
                // idea that has not been saved yet.
                type.cpcExtraIdeaId = Convert.ToInt64(item.ExtraideaId);
                type.cpcExtraIdeaIdSpecified = true;
                type.cpcGrpId = Convert.ToInt64(item.GroupId);
                type.cpcGrpIdSpecified = true;
                // Device type and pause are always flagged as specified, whatever their tags.
                type.cpcExtraIdeaDeviceType = item.DeviceType;
                type.cpcExtraIdeaDeviceTypeSpecified = true;
                type.pause = item.Pause;
                type.pauseSpecified = true;

                #region 子链
                // SubchainList is read without a null check, so it must be a list, possibly empty.
                // An empty list skips the whole block and leaves exIdeaSubChains unset.
                if (item.SubchainList.Count > 0)
                {
                    var exIdeaSubChainTypeList = new List<ExIdeaSubChainType>();
                    foreach (var ideaSubchain in item.SubchainList)
                    {
                        //name url rank都不为空，或已有子链的name url被清空
                        if ((!string.IsNullOrEmpty(ideaSubchain.Name) && !string.IsNullOrEmpty(ideaSubchain.Url) && ideaSubchain.Rank != 0)
                            || (ideaSubchain.SubchainId != 0 && string.IsNullOrEmpty(ideaSubchain.Name) && string.IsNullOrEmpty(ideaSubchain.Url)))
                        {
                            //新增时或name url有修改时才提交
                            if (item.ExtraideaId == 0 || ideaSubchain.NameTag != ColumnState.UnModify
                                                 || ideaSubchain.UrlTag != ColumnState.UnModify)
                            {
                                // Example of an entry that reaches this point: an existing
                                // subchain with SubchainId 7 and a blank Name and Url. It is sent
                                // as name "" and url "" with id 7, which carries the clearing to
                                // the service. A new entry with Name "A", Url "u" and Rank 2 is
                                // also sent.
                                var exIdeaSubChain = new ExIdeaSubChainType();
                                // Each subchain repeats the parent's extra-idea id, taken from the
                                // value already converted for the header.
                                exIdeaSubChain.cpcExtraIdeaId = type.cpcExtraIdeaId;
                                exIdeaSubChain.cpcExtraIdeaIdSpecified = true;
                                exIdeaSubChain.exIdeaSubChainId = ideaSubchain.SubchainId;
                                exIdeaSubChain.exIdeaSubChainIdSpecified = true;
                                // A null Name or Url is turned into an empty string, so a cleared
                                // subchain always sends "" and never a missing field.
                                exIdeaSubChain.name = ideaSubchain.Name ?? "";
                                exIdeaSubChain.url = ideaSubchain.Url ?? "";
                                // Rank is copied as is and always flagged specified. The filter
                                // above only admits a non-zero rank when the name and url are
                                // filled.
                                exIdeaSubChain.rank = ideaSubchain.Rank;
                                exIdeaSubChain.rankSpecified = true;
                                exIdeaSubChainTypeList.Add(exIdeaSubChain);
                            }
                        }
                    }
                    // If every subchain was filtered out, exIdeaSubChains is left unset rather
                    // than set to an empty array.
                    if (exIdeaSubChainTypeList.Count > 0)
                    {
                        type.exIdeaSubChains = exIdeaSubChainTypeList.ToArray();
                    }
                }
                #endregion

                #region 图片
                // PicList is also read without a null check. Only the first picture built in the
                // loop below ends up on the request.
                if (item.PicList.Count > 0)
                {
                    var exIdeaPicList = new List<ExIdeaPicType>();
                    // Used only in the error log. It starts empty and is changed only when a
                    // picture takes the CDN branch, and it keeps that value for later pictures of
                    // the same item.
                    var exIdeaPicPdn = string.Empty;
                    foreach (var picTmp in item.PicList)
                    {
                        #region 修改传图
                        // A failure on one picture is logged and that picture is skipped. The rest
                        // of the list and the item itself are still converted.
                        try
                        {
                            // A picture is considered when it has both a local path and a visit
                            // URL, or when it already has an id (PicId 0 means no id). For
                            // example, PicId 0 with an empty PicUrl is ignored.
                            if ((!string.IsNullOrEmpty(picTmp.Pic) && !string.IsNullOrEmpty(picTmp.PicUrl)) || picTmp.PicId != 0)
                            {
                                // Skips a picture of an already saved extra idea when neither the
                                // image nor its URL tag changed. New extra ideas (ExtraideaId 0)
                                // always send their pictures.
                                if (!(item.ExtraideaId != 0 && picTmp.PicTag == ColumnState.UnModify && picTmp.PicUrlTag == ColumnState.UnModify))
                                {
                                    var exPic = new ExIdeaPicType();
                                    exPic.cpcExtraIdeaId = type.cpcExtraIdeaId;
                                    exPic.cpcExtraIdeaIdSpecified = true;
                                    exPic.exIdeaPicId = picTmp.PicId;
                                    exPic.exIdeaPicIdSpecified = true;
                                    // With no local path, an empty byte array is sent. Combined
                                    // with PicId and PicUrl, this lets an existing picture go out
                                    // without image data.
                                    if (string.IsNullOrEmpty(picTmp.Pic))
                                    {
                                        exPic.picBytes = new byte[0];
                                        //当PicTag为UnModified且收藏url首行有值, 则代表此时应该是添加额外创意上次保存收藏url但未提交行为, 此时根据cdn连接获取图片流数据
                                        //或者当PicTag为Modified且收藏url首行有值, 则代表此时是用户标记了添加收藏url提交行为, 此时根据cdn连接获取图片流数据
                                    }
                                    else if (item.ExtraideaId == 0
                                            && picTmp.PicTag == ColumnState.UnModify
                                            && !string.IsNullOrEmpty(picTmp.PicCdnUrl))
                                    {
                                        exIdeaPicPdn = picTmp.PicCdnUrl;
                                        exPic.picBytes = MyPicUtils.GetPicBytesbycdnUrl(picTmp.PicCdnUrl);
                                    }
                                    else if (item.ExtraideaId == 0
                                            || picTmp.PicTag == ColumnState.Modified)
                                    {
                                        // A new extra idea, or a picture whose tag is Modified,
                                        // reads its bytes from the local file.
                                        // BAccount.GetLocalPath first maps the stored path.
                                        var locPath = picTmp.Pic;
                                        locPath = BAccount.GetLocalPath(locPath);
                                        // If the resolved file does not exist, picBytes stays
                                        // unset but the picture entry is still added with its id
                                        // and URL.
                                        if (System.IO.File.Exists(locPath))
                                        {
                                            exPic.picBytes = MyPicUtils.GetImageByte(locPath);
                                        }
                                    }
                                    // A null PicUrl is sent as an empty string.
                                    exPic.picVisitUrl = picTmp.PicUrl ?? "";
                                    exIdeaPicList.Add(exPic);
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // The log shows the last CDN URL seen for this item, which is empty
                            // when no picture used the CDN branch.
                            MyLog.Windows.Print.Error(string.Format("Url:{0},Message:{1},Stack:{2}", exIdeaPicPdn, exc.Message, exc.StackTrace));
                        }
                        #endregion
                    }
                    if (exIdeaPicList.Count > 0)
                    {
                        // Only the first qualifying picture is attached. For example, if two
                        // pictures pass the filters, the second one's bytes are read but it is not
                        // sent.
                        type.exIdeaPic = exIdeaPicList[0];
                    }
                }
                #endregion
                result.Add(type);
            }
            return result;
        }

        /// <summary>
        /// Builds input-style requests. With isAdd both titles are sent; otherwise only titles
        /// whose tag is Modified are sent. Picture bytes are attached only for a new style or a
        /// changed first picture.
        /// </summary>
        public static List<AInputStyle> MInputStyleToAInputStyle(List<MInputStyle> models, bool isAdd)
        {
            if (models == null)
            {
                return null;
            }

            var result = new List<AInputStyle>();
            foreach (var model in models)
            {
                var inputStyle = new AInputStyle();
                // StyleId is always copied, and a value of 0 is treated below as a style that has
                // not been saved yet.
                inputStyle.styleId = model.StyleId;
                if (isAdd)
                {
                    inputStyle.mainTitle = model.MainTitle;
                    inputStyle.subtitle = model.SubTitle;
                }
                else
                {
                    // On an update, an unchanged title becomes null and so is left out. For
                    // example, MainTitleTag Modified with SubTitleTag UnModify sends only
                    // mainTitle.
                    inputStyle.mainTitle = model.MainTitleTag == ColumnState.Modified ? model.MainTitle : null;
                    inputStyle.subtitle = model.SubTitleTag == ColumnState.Modified ? model.SubTitle : null;
                }

                #region 图片
                // Only PicList[0] is looked at, and PicList must not be null. Any further pictures
                // are ignored.
                if (model.PicList.Count > 0)
                {
                    var exIdeaPic = model.PicList[0];
                    // Reads the image for a new style (StyleId 0) or when the first picture's tag
                    // is Modified. An unchanged picture on an existing style sends no bytes.
                    if (model.StyleId == 0 || exIdeaPic.PicTag == ColumnState.Modified)
                    {
                        var locPath = BAccount.GetLocalPath(exIdeaPic.Pic);
                        // If the mapped file is missing, picBytes stays unset. There is no
                        // try/catch here, so a read error would propagate to the caller.
                        if (System.IO.File.Exists(locPath))
                        {
                            inputStyle.picBytes = MyPicUtils.GetImageByte(locPath);
                        }
                    }
                }
                #endregion
                result.Add(inputStyle);
            }
            return result;
        }


        /// <summary>
        /// Builds input-style bind requests. The pause value is included only when adding or when
        /// PauseTag is Modified, and otherwise isPause is null so it is left out.
        /// </summary>
        public static List<AInputStyleBind> MInputStyleBindToAInputStyleBind(List<MInputStyleBind> models, bool isAdd)
        {
            if (models == null)
            {
                return null;
            }

            var result = new List<AInputStyleBind>();
            foreach (var model in models)
            {
                var inputStyle = new AInputStyleBind();
                if (isAdd || model.PauseTag == ColumnState.Modified)
                {
                    // Pause goes through Convert.ToInt32 before it is sent. For a boolean Pause,
                    // true gives 1 and false gives 0.
                    inputStyle.isPause = Convert.ToInt32(model.Pause);
                }
                else
                {
                    inputStyle.isPause = null;
                }
                // The style id and group id are always copied, because together they identify the
                // binding.
                inputStyle.styleId = model.StyleId;
                inputStyle.cpcGrpId = model.GroupId;
                result.Add(inputStyle);
            }
            return result;
        }


        /// <summary>
        /// Builds PC crown-common-key requests. Each item becomes one request with exactly four
        /// rows. Subchains are placed into row cells by their Rank, and the picture goes into the
        /// first row.
        /// </summary>
        public static List<CrownCommonKeyType> ModelPcCrownCommonkeyToCrownCommonkeyType(List<MCrownCommonKey> models, bool isUpdate)
        {
            if (models == null)
            {
                return null;
            }
            var result = new List<CrownCommonKeyType>();

            foreach (var item in models)
            {
                var type = new CrownCommonKeyType();
                // The request id is taken from ExtraideaId. An ExtraideaId of 0 is treated
                // throughout as a new record.
                type.crownCommonKeyId = item.ExtraideaId;
                type.crownCommonKeyIdSpecified = true;
                type.cpcGrpId = item.GroupId;
                type.cpcGrpIdSpecified = true;
                type.cpcPlanId = item.CpcPlanId;
                type.cpcPlanIdSpecified = true;
                type.deviceType = item.DeviceType;
                type.deviceTypeSpecified = true;
                // The boolean Pause is mapped to 1 for true and 0 for false.
                type.isPause = item.Pause ? 1 : 0;
                type.isPauseSpecified = true;
                // All four rows are created up front and always sent, even when no subchain fills
                // them, in which case they carry default values.
                var row1 = new CrownCommonKeyRowType();
                var row2 = new CrownCommonKeyRowType();
                var row3 = new CrownCommonKeyRowType();
                var row4 = new CrownCommonKeyRowType();
                var rowdatas = new List<CrownCommonKeyRowType>();


                #region 子链
                // SubchainList must be non-null. An empty list leaves all four rows without titles
                // or columns.
                if (item.SubchainList.Count > 0)
                {
                    foreach (var ideaSubchain in item.SubchainList)
                    {
                        // A subchain is admitted if it has a name, a url and a rank other than
                        // None; or if it has an id but a blank name and url (a clearing); or if it
                        // is a PC row-name rank with a name. The last case lets a row title with
                        // no url pass.
                        if ((!string.IsNullOrEmpty(ideaSubchain.Name) && !string.IsNullOrEmpty(ideaSubchain.Url) && ideaSubchain.Rank != CrownCommonKeySubchainRank.None)
                            || (ideaSubchain.SubchainId != 0 && string.IsNullOrEmpty(ideaSubchain.Name) && string.IsNullOrEmpty(ideaSubchain.Url)
                            || MCrownCommonKeySubchain.IsPCRowName(ideaSubchain.Rank) && !string.IsNullOrEmpty(ideaSubchain.Name)))
                        {
                            // For a saved record, entries whose name and url tags are both
                            // UnModify are skipped, so only new or edited cells are sent.
                            if (!(item.ExtraideaId == 0 || ideaSubchain.NameTag != ColumnState.UnModify || ideaSubchain.UrlTag != ColumnState.UnModify))
                            {
                                continue;
                            }

                            // Each rank is mapped to a fixed row and column. Ranks not listed here
                            // (for example None) set nothing and are dropped silently.
                            switch (ideaSubchain.Rank)
                            {
                                #region 第一行
                                case CrownCommonKeySubchainRank.Pc1RowName:
                                    // A row title on a saved record is sent only when its own
                                    // NameTag is Modified. A change to the url tag alone does not
                                    // resend the title; continue moves to the next subchain.
                                    if (ideaSubchain.NameTag != ColumnState.Modified && item.ExtraideaId != 0)
                                    {
                                        continue;
                                    }
                                    row1.title = ideaSubchain.Name;
                                    break;
                                // A column's name and url are copied together as is, so a cleared
                                // cell sends null or empty values for both.
                                case CrownCommonKeySubchainRank.Pc1RowCol1:
                                    row1.col1Name = ideaSubchain.Name;
                                    row1.col1Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc1RowCol2:
                                    row1.col2Name = ideaSubchain.Name;
                                    row1.col2Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc1RowCol3:
                                    row1.col3Name = ideaSubchain.Name;
                                    row1.col3Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc1RowCol4:
                                    row1.col4Name = ideaSubchain.Name;
                                    row1.col4Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc1RowCol5:
                                    row1.col5Name = ideaSubchain.Name;
                                    row1.col5Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc1RowCol6:
                                    row1.col6Name = ideaSubchain.Name;
                                    row1.col6Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc1RowCol7:
                                    row1.col7Name = ideaSubchain.Name;
                                    row1.col7Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc1RowCol8:
                                    row1.col8Name = ideaSubchain.Name;
                                    row1.col8Url = ideaSubchain.Url;
                                    break;
                                #endregion
                                #region 第二行
                                // Same title rule as row one, applied to the second row.
                                case CrownCommonKeySubchainRank.Pc2RowName:
                                    if (ideaSubchain.NameTag != ColumnState.Modified && item.ExtraideaId != 0)
                                    {
                                        continue;
                                    }
                                    row2.title = ideaSubchain.Name;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol1:
                                    row2.col1Name = ideaSubchain.Name;
                                    row2.col1Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol2:
                                    row2.col2Name = ideaSubchain.Name;
                                    row2.col2Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol3:
                                    row2.col3Name = ideaSubchain.Name;
                                    row2.col3Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol4:
                                    row2.col4Name = ideaSubchain.Name;
                                    row2.col4Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol5:
                                    row2.col5Name = ideaSubchain.Name;
                                    row2.col5Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol6:
                                    row2.col6Name = ideaSubchain.Name;
                                    row2.col6Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol7:
                                    row2.col7Name = ideaSubchain.Name;
                                    row2.col7Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc2RowCol8:
                                    row2.col8Name = ideaSubchain.Name;
                                    row2.col8Url = ideaSubchain.Url;
                                    break;
                                #endregion
                                #region 第三行
                                // Same title rule, applied to the third row.
                                case CrownCommonKeySubchainRank.Pc3RowName:
                                    if (ideaSubchain.NameTag != ColumnState.Modified && item.ExtraideaId != 0)
                                    {
                                        continue;
                                    }
                                    row3.title = ideaSubchain.Name;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol1:
                                    row3.col1Name = ideaSubchain.Name;
                                    row3.col1Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol2:
                                    row3.col2Name = ideaSubchain.Name;
                                    row3.col2Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol3:
                                    row3.col3Name = ideaSubchain.Name;
                                    row3.col3Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol4:
                                    row3.col4Name = ideaSubchain.Name;
                                    row3.col4Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol5:
                                    row3.col5Name = ideaSubchain.Name;
                                    row3.col5Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol6:
                                    row3.col6Name = ideaSubchain.Name;
                                    row3.col6Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol7:
                                    row3.col7Name = ideaSubchain.Name;
                                    row3.col7Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc3RowCol8:
                                    row3.col8Name = ideaSubchain.Name;
                                    row3.col8Url = ideaSubchain.Url;
                                    break;
                                #endregion
                                #region 第四行
                                // Same title rule, applied to the fourth row.
                                case CrownCommonKeySubchainRank.Pc4RowName:
                                    if (ideaSubchain.NameTag != ColumnState.Modified && item.ExtraideaId != 0)
                                    {
                                        continue;
                                    }
                                    row4.title = ideaSubchain.Name;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol1:
                                    row4.col1Name = ideaSubchain.Name;
                                    row4.col1Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol2:
                                    row4.col2Name = ideaSubchain.Name;
                                    row4.col2Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol3:
                                    row4.col3Name = ideaSubchain.Name;
                                    row4.col3Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol4:
                                    row4.col4Name = ideaSubchain.Name;
                                    row4.col4Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol5:
                                    row4.col5Name = ideaSubchain.Name;
                                    row4.col5Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol6:
                                    row4.col6Name = ideaSubchain.Name;
                                    row4.col6Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol7:
                                    row4.col7Name = ideaSubchain.Name;
                                    row4.col7Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.Pc4RowCol8:
                                    row4.col8Name = ideaSubchain.Name;
                                    row4.col8Url = ideaSubchain.Url;
                                    break;
                                    #endregion
                            }
                        }
                    }
                }
                #endregion
                #region 图片
                // Every picture that passes the filters writes into row1, so when several qualify
                // the last one wins.
                if (item.PicList.Count > 0)
                {
                    var exIdeaPicList = new List<ExIdeaPicType>();
                    var exIdeaPicPdn = string.Empty;
                    foreach (var picTmp in item.PicList)
                    {
                        #region 修改传图
                        try
                        {
                            // The same admission rule as for extra ideas: either a local path plus
                            // a visit URL, or an existing picture id.
                            if ((!string.IsNullOrEmpty(picTmp.Pic) && !string.IsNullOrEmpty(picTmp.PicUrl)) || picTmp.PicId != 0)
                            {
                                if (!(item.ExtraideaId != 0 && picTmp.PicTag == ColumnState.UnModify
                                    && picTmp.PicUrlTag == ColumnState.UnModify))
                                {
                                    // Starts as an empty array, so a picture that takes no branch
                                    // below still sends empty bytes rather than null.
                                    var picByte = new byte[0];
                                    // The visit URL sent for the row defaults to PicUrl but is
                                    // replaced by the CDN URL when the CDN branch runs.
                                    exIdeaPicPdn = picTmp.PicUrl;
                                    if (string.IsNullOrEmpty(picTmp.Pic))
                                    {
                                        picByte = new byte[0];
                                        //当PicTag为UnModified且收藏url首行有值, 则代表此时应该是添加额外创意上次保存收藏url但未提交行为, 此时根据cdn连接获取图片流数据
                                        //或者当PicTag为Modified且收藏url首行有值, 则代表此时是用户标记了添加收藏url提交行为, 此时根据cdn连接获取图片流数据
                                    }
                                    else if (item.ExtraideaId == 0 && picTmp.PicTag == ColumnState.UnModify
                                        && !string.IsNullOrEmpty(picTmp.PicCdnUrl))
                                    {
                                        // For a new record whose picture is unchanged but has a
                                        // CDN URL, both the bytes and the visit URL sent for the
                                        // row come from that CDN URL.
                                        exIdeaPicPdn = picTmp.PicCdnUrl;
                                        picByte = MyPicUtils.GetPicBytesbycdnUrl(picTmp.PicCdnUrl);
                                    }
                                    else if (item.ExtraideaId == 0 || picTmp.PicTag == ColumnState.Modified)
                                    {
                                        // A new record or a changed picture reads bytes from the
                                        // local file. If the file is missing, picByte stays empty.
                                        var locPath = picTmp.Pic;
                                        locPath = BAccount.GetLocalPath(locPath);
                                        if (System.IO.File.Exists(locPath))
                                        {
                                            picByte = MyPicUtils.GetImageByte(locPath);
                                        }
                                    }
                                    // The picture and its URL go into row1 only. The other rows
                                    // never carry a picture in this PC variant.
                                    row1.picBytes = picByte;
                                    row1.picVisitUrl = exIdeaPicPdn;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // The log uses whichever URL was last assigned, so a failure inside
                            // the CDN fetch reports the CDN URL.
                            MyLog.Windows.Print.Error(string.Format("Url:{0},Message:{1},Stack:{2}", exIdeaPicPdn, exc.Message, exc.StackTrace));
                        }
                        #endregion
                    }
                }
                #endregion
                // The rows are added in fixed order 1 to 4, so the row position in the array
                // matches the row number.
                rowdatas.Add(row1);
                rowdatas.Add(row2);
                rowdatas.Add(row3);
                rowdatas.Add(row4);
                type.crownCommonKeyRowList = rowdatas.ToArray();
                result.Add(type);
            }
            return result;
        }
        /// <summary>
        /// Builds mobile crown-common-key requests with exactly three rows. Subchains map to MbPage
        /// ranks, and each picture goes to the row given by its PicType.
        /// </summary>
        public static List<CrownCommonKeyType> ModelMobileCrownCommonkeyToCrownCommonkeyType(List<MCrownCommonKey> models, bool isUpdate)
        {
            if (models == null)
            {
                return null;
            }

            var result = new List<CrownCommonKeyType>();

            foreach (var item in models)
            {
                var type = new CrownCommonKeyType();
                // As in the PC variant, ExtraideaId becomes the request id and 0 means a new
                // record.
                type.crownCommonKeyId = item.ExtraideaId;
                type.crownCommonKeyIdSpecified = true;
                type.cpcGrpId = item.GroupId;
                type.cpcGrpIdSpecified = true;
                type.cpcPlanId = item.CpcPlanId;
                type.cpcPlanIdSpecified = true;
                type.deviceType = item.DeviceType;
                type.deviceTypeSpecified = true;
                type.isPause = item.Pause ? 1 : 0;
                type.isPauseSpecified = true;
                //结果变量
                var row1 = new CrownCommonKeyRowType();
                // Three rows are always sent, even when they are empty.
                var row2 = new CrownCommonKeyRowType();
                var row3 = new CrownCommonKeyRowType();
                var rowdatas = new List<CrownCommonKeyRowType>();

                #region 子链
                if (item.SubchainList.Count > 0)
                {
                    foreach (var ideaSubchain in item.SubchainList)
                    {
                        // Same admission rule as the PC variant, except that the row-name
                        // exception checks mobile page-name ranks. For example, an MbPage2RowName
                        // entry named "B" with no url is admitted.
                        if ((!string.IsNullOrEmpty(ideaSubchain.Name) && !string.IsNullOrEmpty(ideaSubchain.Url) && ideaSubchain.Rank != CrownCommonKeySubchainRank.None)
                            || (ideaSubchain.SubchainId != 0 && string.IsNullOrEmpty(ideaSubchain.Name) && string.IsNullOrEmpty(ideaSubchain.Url)
                            || MCrownCommonKeySubchain.IsMbPageName(ideaSubchain.Rank) && !string.IsNullOrEmpty(ideaSubchain.Name)))
                        {
                            // A saved record whose subchain has both tags UnModify is skipped.
                            if (!(item.ExtraideaId == 0 || ideaSubchain.NameTag != ColumnState.UnModify || ideaSubchain.UrlTag != ColumnState.UnModify))
                            {
                                continue;
                            }

                            // Ranks outside the listed mobile ranks are ignored.
                            switch (ideaSubchain.Rank)
                            {
                                #region 第一行
                                case CrownCommonKeySubchainRank.MbPage1RowName:
                                    // A row title on a saved record is sent only when its NameTag
                                    // is Modified.
                                    if (ideaSubchain.NameTag != ColumnState.Modified && item.ExtraideaId != 0)
                                    {
                                        continue;
                                    }
                                    row1.title = ideaSubchain.Name;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage1RowCol1:
                                    row1.col1Name = ideaSubchain.Name;
                                    row1.col1Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage1RowCol2:
                                    row1.col2Name = ideaSubchain.Name;
                                    row1.col2Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage1RowCol3:
                                    row1.col3Name = ideaSubchain.Name;
                                    row1.col3Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage1RowCol4:
                                    row1.col4Name = ideaSubchain.Name;
                                    row1.col4Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage1RowCol5:
                                    row1.col5Name = ideaSubchain.Name;
                                    row1.col5Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage1RowCol6:
                                    row1.col6Name = ideaSubchain.Name;
                                    row1.col6Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage1RowCol7:
                                    row1.col7Name = ideaSubchain.Name;
                                    row1.col7Url = ideaSubchain.Url;
                                    break;
                                // The eighth column carries only a URL on mobile. No col8Name is
                                // set for these ranks.
                                case CrownCommonKeySubchainRank.MbPage1RowCol8Url:
                                    row1.col8Url = ideaSubchain.Url;
                                    break;
                                #endregion
                                #region 第二行
                                case CrownCommonKeySubchainRank.MbPage2RowName:
                                    if (ideaSubchain.NameTag != ColumnState.Modified && item.ExtraideaId != 0)
                                    {
                                        continue;
                                    }
                                    row2.title = ideaSubchain.Name;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage2RowCol1:
                                    row2.col1Name = ideaSubchain.Name;
                                    row2.col1Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage2RowCol2:
                                    row2.col2Name = ideaSubchain.Name;
                                    row2.col2Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage2RowCol3:
                                    row2.col3Name = ideaSubchain.Name;
                                    row2.col3Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage2RowCol4:
                                    row2.col4Name = ideaSubchain.Name;
                                    row2.col4Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage2RowCol5:
                                    row2.col5Name = ideaSubchain.Name;
                                    row2.col5Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage2RowCol6:
                                    row2.col6Name = ideaSubchain.Name;
                                    row2.col6Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage2RowCol7:
                                    row2.col7Name = ideaSubchain.Name;
                                    row2.col7Url = ideaSubchain.Url;
                                    break;
                                // As in row one, the eighth column sets only the URL.
                                case CrownCommonKeySubchainRank.MbPage2RowCol8Url:
                                    row2.col8Url = ideaSubchain.Url;
                                    break;
                                #endregion
                                #region 第三行
                                case CrownCommonKeySubchainRank.MbPage3RowName:
                                    if (ideaSubchain.NameTag != ColumnState.Modified && item.ExtraideaId != 0)
                                    {
                                        continue;
                                    }
                                    row3.title = ideaSubchain.Name;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage3RowCol1:
                                    row3.col1Name = ideaSubchain.Name;
                                    row3.col1Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage3RowCol2:
                                    row3.col2Name = ideaSubchain.Name;
                                    row3.col2Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage3RowCol3:
                                    row3.col3Name = ideaSubchain.Name;
                                    row3.col3Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage3RowCol4:
                                    row3.col4Name = ideaSubchain.Name;
                                    row3.col4Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage3RowCol5:
                                    row3.col5Name = ideaSubchain.Name;
                                    row3.col5Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage3RowCol6:
                                    row3.col6Name = ideaSubchain.Name;
                                    row3.col6Url = ideaSubchain.Url;
                                    break;
                                case CrownCommonKeySubchainRank.MbPage3RowCol7:
                                    row3.col7Name = ideaSubchain.Name;
                                    row3.col7Url = ideaSubchain.Url;
                                    break;
                                // As in row one, the eighth column sets only the URL.
                                case CrownCommonKeySubchainRank.MbPage3RowCol8Url:
                                    row3.col8Url = ideaSubchain.Url;
                                    break;
                                    #endregion
                            }
                        }
                    }
                }
                #endregion
                #region 图片
                // Unlike the PC variant, each picture is routed to a row by PicType, so up to
                // three pictures can be sent.
                if (item.PicList.Count > 0)
                {
                    var exIdeaPicList = new List<ExIdeaPicType>();
                    var exIdeaPicPdn = string.Empty;
                    foreach (var picTmp in item.PicList)
                    {
                        #region 修改传图
                        try
                        {
                            //图片类型：0-图片1，1-图片2，2-图片3
                            if ((!string.IsNullOrEmpty(picTmp.Pic) && !string.IsNullOrEmpty(picTmp.PicUrl)) || picTmp.PicId != 0)
                            {
                                // Unchanged pictures of a saved record are skipped, as in the
                                // other converters.
                                if (!(item.ExtraideaId != 0 && picTmp.PicTag == ColumnState.UnModify
                                    && picTmp.PicUrlTag == ColumnState.UnModify))
                                {
                                    var picByte = new byte[0];
                                    // The URL defaults to PicUrl for each picture and becomes the
                                    // CDN URL if the CDN branch runs below.
                                    exIdeaPicPdn = picTmp.PicUrl;
                                    if (string.IsNullOrEmpty(picTmp.Pic))
                                    {
                                        picByte = new byte[0];
                                        //当PicTag为UnModified且收藏url首行有值, 则代表此时应该是添加额外创意上次保存收藏url但未提交行为, 此时根据cdn连接获取图片流数据
                                        //或者当PicTag为Modified且收藏url首行有值, 则代表此时是用户标记了添加收藏url提交行为, 此时根据cdn连接获取图片流数据
                                    }
                                    else if (item.ExtraideaId == 0 && picTmp.PicTag == ColumnState.UnModify
                                        && !string.IsNullOrEmpty(picTmp.PicCdnUrl))
                                    {
                                        // A new record with an unchanged picture that has a CDN
                                        // URL takes both its bytes and its visit URL from the CDN.
                                        exIdeaPicPdn = picTmp.PicCdnUrl;
                                        picByte = MyPicUtils.GetPicBytesbycdnUrl(picTmp.PicCdnUrl);
                                    }
                                    else if (item.ExtraideaId == 0 || picTmp.PicTag == ColumnState.Modified)
                                    {
                                        // Local file bytes are used for a new record or a Modified
                                        // picture. A missing file leaves the empty array in place.
                                        var locPath = picTmp.Pic;
                                        locPath = BAccount.GetLocalPath(locPath);
                                        if (System.IO.File.Exists(locPath))
                                        {
                                            picByte = MyPicUtils.GetImageByte(locPath);
                                        }
                                    }
                                    // For example, a picture with PicType AboutUsPic2 fills row2's
                                    // picture and URL. Two pictures with the same type mean the
                                    // later one overwrites the earlier.
                                    switch (picTmp.PicType)
                                    {
                                        case CrownCommonKeyPicType.AboutUsPic1:
                                            row1.picBytes = picByte;
                                            row1.picVisitUrl = exIdeaPicPdn;
                                            break;
                                        case CrownCommonKeyPicType.AboutUsPic2:
                                            row2.picBytes = picByte;
                                            row2.picVisitUrl = exIdeaPicPdn;
                                            break;
                                        case CrownCommonKeyPicType.AboutUsPic3:
                                            row3.picBytes = picByte;
                                            row3.picVisitUrl = exIdeaPicPdn;
                                            break;
                                        // Any other PicType has its bytes read but not attached to
                                        // any row.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            MyLog.Windows.Print.Error(string.Format("Url:{0},Message:{1},Stack:{2}", exIdeaPicPdn, exc.Message, exc.StackTrace));
                        }
                        #endregion
                    }
                }
                #endregion
                // Rows are added in order 1 to 3 so the array index matches the row number.
                rowdatas.Add(row1);
                rowdatas.Add(row2);
                rowdatas.Add(row3);
                type.crownCommonKeyRowList = rowdatas.ToArray();
                result.Add(type);
            }
            return result;
        }
        /// <summary>
        /// Builds crown-list requests with exactly six rows. Subchains are placed into the six
        /// columns of each row by Rank. There is no content filter, only a check on the change
        /// tags.
        /// </summary>
        public static List<CrownListType> ModelCrownListToCrownListType(List<MCrownList> models, bool isUpdate)
        {
            if (models == null)
            {
                return null;
            }

            var result = new List<CrownListType>();
            foreach (var item in models)
            {
                var type = new CrownListType();
                // ExtraideaId becomes the list id, and 0 marks a record that has not been saved
                // yet.
                type.crownListId = item.ExtraideaId;
                type.crownListIdSpecified = true;
                type.cpcGrpId = item.GroupId;
                type.cpcGrpIdSpecified = true;
                type.cpcPlanId = item.CpcPlanId;
                type.cpcPlanIdSpecified = true;
                type.deviceType = item.DeviceType;
                type.deviceTypeSpecified = true;
                type.isPause = item.Pause ? 1 : 0;
                type.isPauseSpecified = true;
                // Six rows are always created and sent, including empty ones.
                var row1 = new CrownListRowType();
                var row2 = new CrownListRowType();
                var row3 = new CrownListRowType();
                var row4 = new CrownListRowType();
                var row5 = new CrownListRowType();
                var row6 = new CrownListRowType();

                var rowdatas = new List<CrownListRowType>();


                #region 子链
                // SubchainList must be non-null. An empty list sends six empty rows.
                if (item.SubchainList.Count > 0)
                {
                    foreach (var ideaSubchain in item.SubchainList)
                    {
                        // The only filter: for a saved record, entries with both tags UnModify are
                        // skipped. Unlike the crown-common-key converters, blank names and urls
                        // are copied through as they are.
                        if (!(item.ExtraideaId == 0 || ideaSubchain.NameTag != ColumnState.UnModify || ideaSubchain.UrlTag != ColumnState.UnModify))
                        {
                            continue;
                        }

                        // Each rank fills one cell. Ranks not listed here are dropped without an
                        // error.
                        switch (ideaSubchain.Rank)
                        {
                            #region 第一行
                            // Name and url are copied together with no null-to-empty mapping, so a
                            // null name stays null on the request.
                            case CrownListSubchainRank.Row1Col1Name:
                                row1.col1Name = ideaSubchain.Name;
                                row1.col1Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row1Col2Name:
                                row1.col2Name = ideaSubchain.Name;
                                row1.col2Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row1Col3Name:
                                row1.col3Name = ideaSubchain.Name;
                                row1.col3Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row1Col4Name:
                                row1.col4Name = ideaSubchain.Name;
                                row1.col4Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row1Col5Name:
                                row1.col5Name = ideaSubchain.Name;
                                row1.col5Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row1Col6Name:
                                row1.col6Name = ideaSubchain.Name;
                                row1.col6Url = ideaSubchain.Url;
                                break;
                            #endregion
                            #region 第二行
                            case CrownListSubchainRank.Row2Col1Name:
                                row2.col1Name = ideaSubchain.Name;
                                row2.col1Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row2Col2Name:
                                row2.col2Name = ideaSubchain.Name;
                                row2.col2Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row2Col3Name:
                                row2.col3Name = ideaSubchain.Name;
                                row2.col3Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row2Col4Name:
                                row2.col4Name = ideaSubchain.Name;
                                row2.col4Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row2Col5Name:
                                row2.col5Name = ideaSubchain.Name;
                                row2.col5Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row2Col6Name:
                                row2.col6Name = ideaSubchain.Name;
                                row2.col6Url = ideaSubchain.Url;
                                break;
                            #endregion
                            #region 第三行
                            case CrownListSubchainRank.Row3Col1Name:
                                row3.col1Name = ideaSubchain.Name;
                                row3.col1Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row3Col2Name:
                                row3.col2Name = ideaSubchain.Name;
                                row3.col2Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row3Col3Name:
                                row3.col3Name = ideaSubchain.Name;
                                row3.col3Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row3Col4Name:
                                row3.col4Name = ideaSubchain.Name;
                                row3.col4Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row3Col5Name:
                                row3.col5Name = ideaSubchain.Name;
                                row3.col5Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row3Col6Name:
                                row3.col6Name = ideaSubchain.Name;
                                row3.col6Url = ideaSubchain.Url;
                                break;
                            #endregion
                            #region 第四行
                            case CrownListSubchainRank.Row4Col1Name:
                                row4.col1Name = ideaSubchain.Name;
                                row4.col1Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row4Col2Name:
                                row4.col2Name = ideaSubchain.Name;
                                row4.col2Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row4Col3Name:
                                row4.col3Name = ideaSubchain.Name;
                                row4.col3Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row4Col4Name:
                                row4.col4Name = ideaSubchain.Name;
                                row4.col4Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row4Col5Name:
                                row4.col5Name = ideaSubchain.Name;
                                row4.col5Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row4Col6Name:
                                row4.col6Name = ideaSubchain.Name;
                                row4.col6Url = ideaSubchain.Url;
                                break;
                            #endregion
                            #region 第五行
                            case CrownListSubchainRank.Row5Col1Name:
                                row5.col1Name = ideaSubchain.Name;
                                row5.col1Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row5Col2Name:
                                row5.col2Name = ideaSubchain.Name;
                                row5.col2Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row5Col3Name:
                                row5.col3Name = ideaSubchain.Name;
                                row5.col3Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row5Col4Name:
                                row5.col4Name = ideaSubchain.Name;
                                row5.col4Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row5Col5Name:
                                row5.col5Name = ideaSubchain.Name;
                                row5.col5Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row5Col6Name:
                                row5.col6Name = ideaSubchain.Name;
                                row5.col6Url = ideaSubchain.Url;
                                break;
                            #endregion
                            #region 第六行
                            case CrownListSubchainRank.Row6Col1Name:
                                row6.col1Name = ideaSubchain.Name;
                                row6.col1Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row6Col2Name:
                                row6.col2Name = ideaSubchain.Name;
                                row6.col2Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row6Col3Name:
                                row6.col3Name = ideaSubchain.Name;
                                row6.col3Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row6Col4Name:
                                row6.col4Name = ideaSubchain.Name;
                                row6.col4Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row6Col5Name:
                                row6.col5Name = ideaSubchain.Name;
                                row6.col5Url = ideaSubchain.Url;
                                break;
                            case CrownListSubchainRank.Row6Col6Name:
                                row6.col6Name = ideaSubchain.Name;
                                row6.col6Url = ideaSubchain.Url;
                                break;
                            #endregion
                        }
                    }
                }
                #endregion
                // Rows are appended in order 1 to 6, which keeps the array index aligned with the
                // row number.
                rowdatas.Add(row1);
                rowdatas.Add(row2);
                rowdatas.Add(row3);
                rowdatas.Add(row4);
                rowdatas.Add(row5);
                rowdatas.Add(row6);
                type.crownListRowList = rowdatas.ToArray();
                result.Add(type);
            }
            return result;
        }
        /// <summary>
        /// Builds super-crown idea requests. Right-side text subchains are sent when new or
        /// changed. Activity and bottom-list entries are collected, and each group is attached as a
        /// whole only when some entry in that group is new or Modified. Pictures go either to the
        /// main picture or to one of the two activities.
        /// </summary>
        public static List<CpcSuperCrownType> ModelSuperCrownideaToCpcSuperCrownideaType(List<MSuperCrownidea> models, bool isUpdate)
        {
            if (models == null)
            {
                return null;
            }

            var result = new List<CpcSuperCrownType>();

            foreach (var item in models)
            {
                var type = new CpcSuperCrownType();
                // ExtraideaId becomes scId, and 0 marks a new idea in the checks below.
                type.scId = Convert.ToInt64(item.ExtraideaId);
                type.scIdSpecified = true;
                //pc检索页新增类型
                if (item.DeviceType == 2)
                {
                    // scType is filled only when DeviceType equals 2. For any other device type
                    // scType keeps its default value, and scTypeSpecified is still set true.
                    type.scType = (int)item.Style;
                }
                type.scTypeSpecified = true;
                type.cpcGrpId = Convert.ToInt64(item.GroupId);
                type.cpcGrpIdSpecified = true;
                type.scDeviceType = item.DeviceType;
                type.scDeviceTypeSpecified = true;
                // Pause is converted to int and always flagged as specified.
                type.isPause = Convert.ToInt32(item.Pause);
                type.isPauseSpecified = true;
                // On an update the description is sent only when DescriptionTag is Modified and is
                // null otherwise. When adding, the description is always sent.
                if (isUpdate)
                {
                    type.scDesc = item.DescriptionTag == ColumnState.Modified ? item.Description : null;
                }
                else
                {
                    type.scDesc = item.Description;

                }

                #region 子链
                // Holder for the four right-side text subchains. It is attached to the request
                // even when none of them was set.
                var subChain = new SuperCrownTextSubChainType();

                // The two activity holders are filled while scanning and are sent together, as a
                // pair, only if isSubChainModified becomes true.
                var subChainActity = new List<SuperCrownActivityType>();
                var subChainActityData1 = new SuperCrownActivityType();
                var subChainActityData2 = new SuperCrownActivityType();

                // Four bottom-list rows of five columns each, holding BottomChain1 to 20 in order.
                // They are sent together only if isSublistModified becomes true.
                var sublist = new List<SuperCrownSublistType>();
                var subSublist1 = new SuperCrownSublistType();
                var subSublist2 = new SuperCrownSublistType();
                var subSublist3 = new SuperCrownSublistType();
                var subSublist4 = new SuperCrownSublistType();

                // These two flags decide whether the activity and bottom-list groups are attached.
                // Each flag is raised by any qualifying entry in its group.
                var isSubChainModified = false;
                var isSublistModified = false;

                if (item.SubchainList.Count > 0)
                {
                    foreach (var ideaSubchain in item.SubchainList)
                    {
                        // An entry with an empty Name is skipped entirely, whatever its rank, id
                        // or url, so it neither fills a slot nor raises a flag.
                        if (string.IsNullOrEmpty(ideaSubchain.Name))
                            continue;
                        //超重要属性自带链接
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.RightChain1Name)
                        {
                            // A right-side chain is sent for a new idea or when either of its tags
                            // is not UnModify. Otherwise the slot stays null and is left out.
                            if (item.ExtraideaId == 0
                                || ideaSubchain.NameTag != ColumnState.UnModify
                                || ideaSubchain.UrlTag != ColumnState.UnModify)
                            {
                                subChain.subChain1 = new TextSubChainElement();
                                subChain.subChain1.textSubChainId = ideaSubchain.SubchainId;
                                subChain.subChain1.textSubChainIdSpecified = true;
                                subChain.subChain1.TextSubChainName = ideaSubchain.Name;
                                subChain.subChain1.TextSubChainUrl = ideaSubchain.Url;
                            }
                            // continue ends processing for this entry once its rank has matched,
                            // so each entry fills at most one slot.
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.RightChain2Name)
                        {
                            if (item.ExtraideaId == 0
                                || ideaSubchain.NameTag != ColumnState.UnModify
                                || ideaSubchain.UrlTag != ColumnState.UnModify)
                            {
                                subChain.subChain2 = new TextSubChainElement();
                                subChain.subChain2.textSubChainId = ideaSubchain.SubchainId;
                                subChain.subChain2.textSubChainIdSpecified = true;
                                subChain.subChain2.TextSubChainName = ideaSubchain.Name;
                                subChain.subChain2.TextSubChainUrl = ideaSubchain.Url;
                            }
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.RightChain3Name)
                        {
                            if (item.ExtraideaId == 0
                                || ideaSubchain.NameTag != ColumnState.UnModify
                                || ideaSubchain.UrlTag != ColumnState.UnModify)
                            {
                                subChain.subChain3 = new TextSubChainElement();
                                subChain.subChain3.textSubChainId = ideaSubchain.SubchainId;
                                subChain.subChain3.textSubChainIdSpecified = true;
                                subChain.subChain3.TextSubChainName = ideaSubchain.Name;
                                subChain.subChain3.TextSubChainUrl = ideaSubchain.Url;
                            }
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.RightChain4Name)
                        {
                            if (item.ExtraideaId == 0
                                || ideaSubchain.NameTag != ColumnState.UnModify
                                || ideaSubchain.UrlTag != ColumnState.UnModify)
                            {
                                subChain.subChain4 = new TextSubChainElement();
                                subChain.subChain4.textSubChainId = ideaSubchain.SubchainId;
                                subChain.subChain4.textSubChainIdSpecified = true;
                                subChain.subChain4.TextSubChainName = ideaSubchain.Name;
                                subChain.subChain4.TextSubChainUrl = ideaSubchain.Url;
                            }
                            continue;
                        }
                        // Activity entries are always copied into their holder so the group is
                        // complete if it is sent. Only the flag depends on whether this entry
                        // changed.
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity1Name)
                        {
                            // The flag is raised for a new idea or when a tag equals Modified.
                            // Note that this compares against Modified, while the right-side
                            // chains above compare against UnModify.
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            // Copied even when unchanged. For example, if only the Activity2 name
                            // was edited, both activities are still sent with their current text.
                            subChainActityData1.activityDesc = ideaSubchain.Name;
                            subChainActityData1.activityUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity2Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            subChainActityData2.activityDesc = ideaSubchain.Name;
                            subChainActityData2.activityUrl = ideaSubchain.Url;
                            continue;
                        }
                        // BottomChain1 to 5 fill columns 1 to 5 of the first bottom row.
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain1Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                // Any changed bottom entry raises isSublistModified, which sends
                                // all four rows with every non-empty entry collected.
                                isSublistModified = true;
                            }
                            // A column object is created only when its entry is present, so an
                            // absent entry leaves that column null.
                            subSublist1.column1 = new SuperCrownColumnType();
                            subSublist1.column1.colName = ideaSubchain.Name;
                            subSublist1.column1.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain2Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist1.column2 = new SuperCrownColumnType();
                            subSublist1.column2.colName = ideaSubchain.Name;
                            subSublist1.column2.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain3Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist1.column3 = new SuperCrownColumnType();
                            subSublist1.column3.colName = ideaSubchain.Name;
                            subSublist1.column3.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain4Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist1.column4 = new SuperCrownColumnType();
                            subSublist1.column4.colName = ideaSubchain.Name;
                            subSublist1.column4.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain5Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist1.column5 = new SuperCrownColumnType();
                            subSublist1.column5.colName = ideaSubchain.Name;
                            subSublist1.column5.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain6Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            // BottomChain6 to 10 fill columns 1 to 5 of the second bottom row.
                            subSublist2.column1 = new SuperCrownColumnType();
                            subSublist2.column1.colName = ideaSubchain.Name;
                            subSublist2.column1.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain7Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist2.column2 = new SuperCrownColumnType();
                            subSublist2.column2.colName = ideaSubchain.Name;
                            subSublist2.column2.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain8Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist2.column3 = new SuperCrownColumnType();
                            subSublist2.column3.colName = ideaSubchain.Name;
                            subSublist2.column3.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain9Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist2.column4 = new SuperCrownColumnType();
                            subSublist2.column4.colName = ideaSubchain.Name;
                            subSublist2.column4.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain10Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist2.column5 = new SuperCrownColumnType();
                            subSublist2.column5.colName = ideaSubchain.Name;
                            subSublist2.column5.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        #region 倒数第二行
                        //subSublist3
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain11Name)
                        {
                            // BottomChain11 to 15 fill the third bottom row.
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist3.column1 = new SuperCrownColumnType();
                            subSublist3.column1.colName = ideaSubchain.Name;
                            subSublist3.column1.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain12Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist3.column2 = new SuperCrownColumnType();
                            subSublist3.column2.colName = ideaSubchain.Name;
                            subSublist3.column2.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain13Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist3.column3 = new SuperCrownColumnType();
                            subSublist3.column3.colName = ideaSubchain.Name;
                            subSublist3.column3.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain14Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist3.column4 = new SuperCrownColumnType();
                            subSublist3.column4.colName = ideaSubchain.Name;
                            subSublist3.column4.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain15Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }


                            subSublist3.column5 = new SuperCrownColumnType();
                            subSublist3.column5.colName = ideaSubchain.Name;
                            subSublist3.column5.colUrl = ideaSubchain.Url;
                            continue;
                        }

                        #endregion
                        #region 倒数第一行
                        //subSublist4

                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain16Name)
                        {
                            // BottomChain16 to 20 fill the fourth bottom row.
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist4.column1 = new SuperCrownColumnType();
                            subSublist4.column1.colName = ideaSubchain.Name;
                            subSublist4.column1.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain17Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist4.column2 = new SuperCrownColumnType();
                            subSublist4.column2.colName = ideaSubchain.Name;
                            subSublist4.column2.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain18Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist4.column3 = new SuperCrownColumnType();
                            subSublist4.column3.colName = ideaSubchain.Name;
                            subSublist4.column3.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain19Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist4.column4 = new SuperCrownColumnType();
                            subSublist4.column4.colName = ideaSubchain.Name;
                            subSublist4.column4.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.BottomChain20Name)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSublistModified = true;
                            }
                            subSublist4.column5 = new SuperCrownColumnType();
                            subSublist4.column5.colName = ideaSubchain.Name;
                            subSublist4.column5.colUrl = ideaSubchain.Url;
                            continue;
                        }
                        #endregion
                        #region 二级子链addjust
                        // Activity1 to 3 sub chains belong to the first activity, and Activity4 to
                        // 6 sub chains belong to the second. Each one raises the activity flag
                        // when it is new or changed.
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity1SubChainName)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            // Like the activity text, sub chains are always copied so a sent
                            // activity is complete.
                            subChainActityData1.activitySubChainType1 = new SuperCrownActivitySubChainType();
                            subChainActityData1.activitySubChainType1.activitySubChainName = ideaSubchain.Name;
                            subChainActityData1.activitySubChainType1.activitySubChainUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity2SubChainName)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            subChainActityData1.activitySubChainType2 = new SuperCrownActivitySubChainType();
                            subChainActityData1.activitySubChainType2.activitySubChainName = ideaSubchain.Name;
                            subChainActityData1.activitySubChainType2.activitySubChainUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity3SubChainName)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            subChainActityData1.activitySubChainType3 = new SuperCrownActivitySubChainType();
                            subChainActityData1.activitySubChainType3.activitySubChainName = ideaSubchain.Name;
                            subChainActityData1.activitySubChainType3.activitySubChainUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity4SubChainName)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            // Activity4SubChainName maps to the second activity's first sub chain,
                            // shifting the numbering by three.
                            subChainActityData2.activitySubChainType1 = new SuperCrownActivitySubChainType();
                            subChainActityData2.activitySubChainType1.activitySubChainName = ideaSubchain.Name;
                            subChainActityData2.activitySubChainType1.activitySubChainUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity5SubChainName)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            subChainActityData2.activitySubChainType2 = new SuperCrownActivitySubChainType();
                            subChainActityData2.activitySubChainType2.activitySubChainName = ideaSubchain.Name;
                            subChainActityData2.activitySubChainType2.activitySubChainUrl = ideaSubchain.Url;
                            continue;
                        }
                        if (ideaSubchain.Rank == SupercrownideaSubchainRank.Activity6SubChainName)
                        {
                            if (item.ExtraideaId == 0 || ((item.ExtraideaId != 0
                                && (ideaSubchain.NameTag == ColumnState.Modified || ideaSubchain.UrlTag == ColumnState.Modified))))
                            {
                                isSubChainModified = true;
                            }
                            subChainActityData2.activitySubChainType3 = new SuperCrownActivitySubChainType();
                            subChainActityData2.activitySubChainType3.activitySubChainName = ideaSubchain.Name;
                            subChainActityData2.activitySubChainType3.activitySubChainUrl = ideaSubchain.Url;
                            continue;
                        }

                        #endregion
                    }
                }
                #endregion

                #region 图片
                // PicList must be non-null. PicType then routes each built picture to the main
                // picture or to an activity.
                if (item.PicList.Count > 0)
                {
                    var exIdeaPicList = new List<SuperCrownPicType>();
                    foreach (var picTmp in item.PicList)
                    {
                        #region 修改传图
                        try
                        {
                            // The same admission rule as elsewhere: either a local path plus a
                            // visit URL, or an existing PicId.
                            if ((!string.IsNullOrEmpty(picTmp.Pic) && !string.IsNullOrEmpty(picTmp.PicUrl)) || picTmp.PicId != 0)
                            {
                                // Unchanged pictures of a saved idea are skipped, and for them no
                                // flag is raised.
                                if (!(item.ExtraideaId != 0 && picTmp.PicTag == ColumnState.UnModify
                                    && picTmp.PicUrlTag == ColumnState.UnModify))
                                {
                                    var exPic = new SuperCrownPicType();
                                    exPic.picId = picTmp.PicId;
                                    exPic.picIdSpecified = true;
                                    if (string.IsNullOrEmpty(picTmp.Pic))
                                    {
                                        // With no local path, an empty byte array goes out
                                        // together with the picture id and URL.
                                        exPic.picBytes = new byte[0];
                                        //当PicTag为UnModified且收藏url首行有值, 则代表此时应该是添加额外创意上次保存收藏url但未提交行为, 此时根据cdn连接获取图片流数据
                                        //或者当PicTag为Modified且收藏url首行有值, 则代表此时是用户标记了添加收藏url提交行为, 此时根据cdn连接获取图片流数据
                                    }
                                    else if (item.ExtraideaId == 0
                                            && picTmp.PicTag == ColumnState.UnModify
                                            && !string.IsNullOrEmpty(picTmp.PicCdnUrl))
                                    {
                                        // For a new idea whose picture is unchanged but has a CDN
                                        // URL, the bytes come from the CDN helper. picVisitUrl
                                        // still comes from PicUrl below.
                                        exPic.picBytes = MyPicUtils.GetPicBytesbycdnUrl(picTmp.PicCdnUrl);
                                    }
                                    else if (item.ExtraideaId == 0
                                            || picTmp.PicTag == ColumnState.Modified)
                                    {
                                        // A new idea or a Modified picture reads local file bytes.
                                        // A missing file leaves picBytes unset.
                                        var locPath = picTmp.Pic;
                                        locPath = BAccount.GetLocalPath(locPath);
                                        if (System.IO.File.Exists(locPath))
                                        {
                                            exPic.picBytes = MyPicUtils.GetImageByte(locPath);
                                        }
                                    }
                                    exPic.picVisitUrl = picTmp.PicUrl ?? "";
                                    // For example, PicType 0 goes to the main picture list, 1 goes
                                    // to the first activity and 2 to the second. Any other type is
                                    // built but not attached.
                                    if (picTmp.PicType == 0)
                                    {
                                        exIdeaPicList.Add(exPic);
                                    }
                                    else if (picTmp.PicType == 1)
                                    {
                                        // An activity picture counts as an activity change, so it
                                        // forces both activities to be sent even if no activity
                                        // text changed.
                                        subChainActityData1.activityPicure = exPic;
                                        isSubChainModified = true;
                                    }
                                    else if (picTmp.PicType == 2)
                                    {
                                        subChainActityData2.activityPicure = exPic;
                                        isSubChainModified = true;
                                    }

                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // The log shows this picture's CDN URL, which may be empty for
                            // pictures loaded from local files.
                            MyLog.Windows.Print.Error(string.Format("Url:{0},Message:{1},Stack:{2}", picTmp.PicCdnUrl, exc.Message, exc.StackTrace));
                        }
                        #endregion
                    }
                    if (exIdeaPicList.Count > 0)
                    {
                        // Only the first main picture is sent as scPicure.
                        type.scPicure = exIdeaPicList[0];
                    }
                }
                #endregion
                // The text-subchain holder is always attached. Slots that were not set remain
                // null.
                type.scTextSubChainType = subChain;
                // Both activities are sent, in order, only when a flag was raised. Otherwise
                // scActivityType is left unset.
                if (isSubChainModified)
                {
                    subChainActity.Add(subChainActityData1);
                    subChainActity.Add(subChainActityData2);
                    type.scActivityType = subChainActity.ToArray();
                }
                // All four bottom rows are sent, in order, only when a bottom entry changed or the
                // idea is new.
                if (isSublistModified)
                {
                    sublist.Add(subSublist1);
                    sublist.Add(subSublist2);
                    sublist.Add(subSublist3);
                    sublist.Add(subSublist4);
                    type.scSublistType = sublist.ToArray();
                }
                result.Add(type);
            }
            return result;
        }


        /// <summary>
        /// Builds super-crown keyword requests from every field, with no tag checks, so each
        /// keyword's full state is sent.
        /// </summary>
        public static List<CpcSuperCrownKeyType> ModelSuperCrownkeywordToCpcSuperCrownkeywordType(List<MSuperCrownkeyword> models)
        {
            if (models == null)
            {
                return null;
            }
            var result = new List<CpcSuperCrownKeyType>();
            foreach (var item in models)
            {
                var type = new CpcSuperCrownKeyType();
                // KeywordId is sent as cpcId, and the group and plan ids are sent with it.
                type.cpcId = Convert.ToInt64(item.KeywordId);
                type.cpcIdSpecified = true;
                type.cpc = item.Cpc;
                type.cpcGrpIdSpecified = true;
                type.cpcGrpId = Convert.ToInt64(item.GroupId);
                type.cpcGrpIdSpecified = true;
                type.cpcPlanId = Convert.ToInt64(item.CpcPlanId);
                type.cpcPlanIdSpecified = true;
                type.deviceType = item.DeviceType;
                type.deviceTypeSpecified = true;
                type.isPause = Convert.ToInt32(item.Pause);
                type.isPauseSpecified = true;
                // The price, quality and display values are always flagged as specified.
                type.maxPrice = item.Price;
                type.maxPriceSpecified = true;
                // CpcQuality is cast to double and IsShow to int before they are sent.
                type.cpcQuality = (double)item.CpcQuality;
                type.cpcQualitySpecified = true;
                type.isShow = (int)item.IsShow;
                type.isShowSpecified = true;

                result.Add(type);
            }
            return result;
        }
        /// <summary>
        /// Builds keyword update requests. The keyword text and ids are always sent; price, URLs,
        /// match type and pause follow their tags, except when the keyword uses the group's price.
        /// </summary>
        public static List<CpcType> ModelKeywordToUpdateCpcType(List<MKeyWord> models)
        {
            if (models == null)
            {
                return null;
            }
            List<CpcType> result = new List<CpcType>();

            foreach (var item in models)
            {
                var type = new CpcType();
                // The keyword text is always sent, whatever its tag.
                type.cpc = item.Cpc;
                type.cpcGrpId = Convert.ToInt64(item.GroupID);
                type.cpcGrpIdSpecified = true;
                // A keyword that follows the group price sends a price of 0, and that price is
                // marked specified unless the keyword's Tag is OffLine.
                if (item.IsGroupPrice)//关键词出价同推广组出价
                {
                    type.price = 0d;
                    // For example, IsGroupPrice true with an online Tag sends price 0 as
                    // specified. The same keyword with Tag OffLine sends nothing for price.
                    type.priceSpecified = (OnlineType.OffLine != item.Tag);
                }
                else
                {
                    type.price = item.Price;
                    // For an own price, it is sent only when PriceTag is Modified.
                    type.priceSpecified = (item.PriceTag == ColumnState.Modified);
                }
                // Unchanged URLs become null and are left out of the update.
                type.visitUrl = item.VisitUrlTag == ColumnState.Modified ? item.VisitUrl : null;
                type.mobileVisitUrl = item.MobileVisitUrlTag == ColumnState.Modified ? item.MobileVisitUrl : null;
                type.matchType = Convert.ToInt32(item.MatchType);
                // The match type is converted to int, and it counts as specified only when
                // MatchTypeTag is Modified.
                type.matchTypeSpecified = (item.MatchTypeTag == ColumnState.Modified);
                type.pause = item.Pause;
                type.pauseSpecified = item.PauseTag == ColumnState.Modified;
                // Color is always sent as the single option "colorTagValue".
                var intMapItem = new RENNOTIA.API.Melrorix.CpcService.IntMapItemType();
                intMapItem.key = "colorTagValue";
                intMapItem.value = item.Color;
                type.opt = new RENNOTIA.API.Melrorix.CpcService.OptType();
                type.opt.optInt = new RENNOTIA.API.Melrorix.CpcService.IntMapItemType[] { intMapItem };
                // The keyword id and flag are always set, so the update targets an existing
                // keyword.
                type.cpcId = Convert.ToInt64(item.CpcId);
                type.cpcIdSpecified = true;
                result.Add(type);
            }
            return result;
        }


        /// <summary>
        /// Builds keyword add requests. Every field is sent as it stands, and the group-price rule
        /// still applies.
        /// </summary>
        public static List<CpcType> ModelKeywordToAddCpcType(List<MKeyWord> models)
        {
            if (models == null)
            {
                return null;
            }
            List<CpcType> result = new List<CpcType>();

            foreach (var item in models)
            {
                var type = new CpcType();
                type.cpc = item.Cpc;
                type.cpcGrpId = Convert.ToInt64(item.GroupID);
                type.cpcGrpIdSpecified = true;
                if (item.IsGroupPrice)//关键词出价同推广组出价
                {
                    type.price = 0d;
                    // The same rule as the update path: a group-priced keyword sends 0 unless its
                    // Tag is OffLine.
                    type.priceSpecified = (OnlineType.OffLine != item.Tag);
                }
                else
                {
                    type.price = item.Price;
                    // An own price is always specified when adding, even when it is 0.
                    type.priceSpecified = true;
                }
                // Both URLs are sent as they stand, including null or empty values.
                type.visitUrl = item.VisitUrl;
                type.mobileVisitUrl = item.MobileVisitUrl;
                type.matchType = Convert.ToInt32(item.MatchType);
                // Match type and pause are always specified when adding.
                type.matchTypeSpecified = true;
                type.pause = item.Pause;
                type.pauseSpecified = true;
                // As in the update path, color is the only option sent.
                var intMapItem = new RENNOTIA.API.Melrorix.CpcService.IntMapItemType();
                intMapItem.key = "colorTagValue";
                intMapItem.value = item.Color;
                type.opt = new RENNOTIA.API.Melrorix.CpcService.OptType();
                type.opt.optInt = new RENNOTIA.API.Melrorix.CpcService.IntMapItemType[] { intMapItem };
                type.cpcId = Convert.ToInt64(item.CpcId);
                type.cpcIdSpecified = true;
                result.Add(type);
            }
            return result;
        }

        /// <summary>
        /// Builds group update requests. Name, max price, negative word lists and pause are sent
        /// only when their tags are Modified, and the plan and group ids are always sent.
        /// </summary>
        public static List<CpcGrpType> ModelGroupToCpcGrpType(List<MGroup> models)
        {
            if (models == null)
            {
                return null;
            }
            List<CpcGrpType> result = new List<CpcGrpType>();
            foreach (var item in models)
            {
                var type = new CpcGrpType();
                type.cpcPlanId = Convert.ToInt64(item.CpcPlanId);
                type.cpcPlanIdSpecified = true;
                // An unchanged name becomes null and is left out.
                type.cpcGrpName = item.GroupNameTag == ColumnState.Modified ? item.GroupName : null;
                type.maxPrice = item.MaxPrice;
                // maxPrice is copied always but flagged only when MaxPriceTag is Modified.
                type.maxPriceSpecified = item.MaxPriceTag == ColumnState.Modified;
                // Negative words are sent only when changed. Within that case, a list made of one
                // blank entry is replaced by the single word "$".
                if (item.NegativeWordsTag == ColumnState.Modified)
                {
                    // For example, NegativeWords [""] gives ["$"], while ["a","b"] is sent as is.
                    // A null list with a Modified tag is sent as null.
                    if (item.NegativeWords != null && item.NegativeWords.Length == 1 && string.IsNullOrEmpty(item.NegativeWords[0]))
                    {
                        type.negativeWords = new string[] { "$" };
                    }
                    else
                    {
                        type.negativeWords = item.NegativeWords;
                    }
                }
                else
                {
                    // An unchanged negative-word list is left out by sending null.
                    type.negativeWords = null;
                }
                // The same rule, applied to exact negative words.
                if (item.ExactNegativeWordsTag == ColumnState.Modified)
                {
                    if (item.ExactNegativeWords != null && item.ExactNegativeWords.Length == 1 && string.IsNullOrEmpty(item.ExactNegativeWords[0]))
                    {
                        type.exactNegativeWords = new string[] { "$" };
                    }
                    else
                    {
                        type.exactNegativeWords = item.ExactNegativeWords;
                    }
                }
                else
                {
                    type.exactNegativeWords = null;
                }
                type.pause = item.Pause;
                type.pauseSpecified = item.PauseTag == ColumnState.Modified;
                // The group id is always specified so the update can find the group.
                type.cpcGrpId = Convert.ToInt64(item.GroupID);
                type.cpcGrpIdSpecified = true;
                result.Add(type);
            }
            return result;
        }


        /// <summary>
        /// Builds group add requests from every field. The one-blank-entry rule for negative word
        /// lists still applies.
        /// </summary>
        public static List<CpcGrpType> ModelGroupToCpcGrpType(List<MGroup> models, bool isNew)
        {
            if (models == null)
            {
                return null;
            }
            List<CpcGrpType> result = new List<CpcGrpType>();
            foreach (var item in models)
            {
                var type = new CpcGrpType();
                type.cpcPlanId = Convert.ToInt64(item.CpcPlanId);
                type.cpcPlanIdSpecified = true;
                // Name and max price are sent as they stand, and max price is always specified.
                type.cpcGrpName = item.GroupName;
                type.maxPrice = item.MaxPrice;
                type.maxPriceSpecified = true;
                // A list of one blank entry becomes ["$"]. Any other value, including null or an
                // empty array, is passed through unchanged.
                if (item.NegativeWords != null && item.NegativeWords.Length == 1 && string.IsNullOrEmpty(item.NegativeWords[0]))
                {
                    type.negativeWords = new string[] { "$" };
                }
                else
                {
                    type.negativeWords = item.NegativeWords;
                }
                if (item.ExactNegativeWords != null && item.ExactNegativeWords.Length == 1 && string.IsNullOrEmpty(item.ExactNegativeWords[0]))
                {
                    type.exactNegativeWords = new string[] { "$" };
                }
                else
                {
                    type.exactNegativeWords = item.ExactNegativeWords;
                }
                // Pause and the group id are always flagged as specified when adding.
                type.pause = item.Pause;
                type.pauseSpecified = true;
                type.cpcGrpId = Convert.ToInt64(item.GroupID);
                type.cpcGrpIdSpecified = true;
                result.Add(type);
            }
            return result;
        }


        /// <summary>
        /// Builds plan update requests. Name, budget, mobile price rate, regions, negative words,
        /// pause and join-union follow their tags. The schedule and show mode are always sent.
        /// </summary>
        public static List<CpcPlanType> ModelPlanToCpcPlanType(List<MPlan> models)
        {
            if (models == null)
            {
                return null;
            }
            List<CpcPlanType> result = new List<CpcPlanType>();
            foreach (var item in models)
            {


                var type = new CpcPlanType();
                // An unchanged plan name becomes null and is left out.
                type.cpcPlanName = item.CpcPlanNameTag == ColumnState.Modified ? item.CpcPlanName : null;
                type.budget = item.Budget;
                // The budget is copied always but flagged only when BudgetTag is Modified.
                type.budgetSpecified = item.BudgetTag == ColumnState.Modified;
                // The mobile price rate is filled only for the PC ad type. For other ad types it
                // stays at its default and its flag stays false.
                if (BAccount.CurrentAdType == MelrorixAdTypes.Pc)
                {
                    type.mobilePriceRate = item.MobilePriceRate;
                    type.mobilePriceRateSpecified = item.MobilePriceRateTag == ColumnState.Modified;
                }
                // Regions are sent only when RegionsTag is Modified and are null otherwise.
                type.regions = item.RegionsTag == ColumnState.Modified ? item.Regions : null;
                // The same one-blank-entry rule as for groups: a changed list of [""] becomes
                // ["$"], and an unchanged list is left out.
                if (item.NegativeWordsTag == ColumnState.Modified)
                {
                    if (item.NegativeWords != null && item.NegativeWords.Length == 1 && string.IsNullOrEmpty(item.NegativeWords[0]))
                    {
                        type.negativeWords = new string[] { "$" };
                    }
                    else
                    {
                        type.negativeWords = item.NegativeWords;
                    }
                }
                else
                {
                    type.negativeWords = null;
                }
                if (item.ExactNegativeWordsTag == ColumnState.Modified)
                {
                    if (item.ExactNegativeWords != null && item.ExactNegativeWords.Length == 1 && string.IsNullOrEmpty(item.ExactNegativeWords[0]))
                    {
                        type.exactNegativeWords = new string[] { "$" };
                    }
                    else
                    {
                        type.exactNegativeWords = item.ExactNegativeWords;
                    }
                }
                else
                {
                    type.exactNegativeWords = null;
                }
                // A non-empty schedule is sent entry by entry. An empty or null schedule falls
                // through to the Tag check below.
                if (item.Schedule != null && item.Schedule.Count > 0)
                {
                    List<ScheduleType> schedule = new List<ScheduleType>();
                    foreach (var sche in item.Schedule)
                    {
                        // Each entry copies the start and end hours as they are and converts
                        // WeekDay with Convert.ToInt32.
                        schedule.Add(new RENNOTIA.API.Melrorix.CpcPlanService.ScheduleType() { endHour = sche.EndHour, startHour = sche.StartHour, weekDay = Convert.ToInt32(sche.WeekDay) });
                    }

                    type.schedule = schedule.ToArray();
                }
                else
                {
                    //离线用户可传null，其他传[0,0,0]
                    if (OnlineType.OffLine == item.Tag)
                    {
                        // An OffLine plan with no schedule sends schedule as null.
                        type.schedule = null;
                    }
                    else
                    {
                        // Any other plan with no schedule sends a single entry with weekDay 0,
                        // startHour 0 and endHour 0.
                        type.schedule = new ScheduleType[] { new ScheduleType() { endHour = 0, startHour = 0, weekDay = 0 } };
                    }
                }
                // showProb has no "left out" form: the plan's own show mode goes with every update.
                type.showProb = item.ShowProb;
                // Pause and join-union are copied always, but each is flagged only when its tag is
                // Modified.
                type.pause = item.Pause;
                type.pauseSpecified = item.PauseTag == ColumnState.Modified;
                type.joinUnion = item.JoinUnion;
                type.joinUnionSpecified = item.JoinUnionTag == ColumnState.Modified;
                // The plan id is always specified so the update can find the plan.
                type.cpcPlanId = Convert.ToInt64(item.CpcPlanId);
                type.cpcPlanIdSpecified = true;
                result.Add(type);
            }
            return result;
        }

        /// <summary>
        /// Builds plan add requests. The budget and mobile rate are sent only when positive,
        /// regions are skipped when the plan uses the account's regions, and a one-blank-entry
        /// negative word list is dropped.
        /// </summary>
        public static List<CpcPlanType> ModelPlanToCpcPlanType(List<MPlan> models, bool isNew)
        {
            if (models == null)
            {
                return null;
            }
            var result = new List<CpcPlanType>();
            foreach (var item in models)
            {
                var type = new CpcPlanType();
                type.cpcPlanName = item.CpcPlanName;
                type.budget = item.Budget;
                // A budget of 0 or less is left out. For example, 50 is sent but 0 is not.
                if (type.budget > 0d)
                {
                    type.budgetSpecified = true;
                }
                else
                {
                    type.budgetSpecified = false;
                }
                // The mobile price rate applies only to the PC ad type.
                if (BAccount.CurrentAdType == MelrorixAdTypes.Pc)
                {
                    type.mobilePriceRate = item.MobilePriceRate;
                    // The rate is sent only when it is above 0.01. For example, 0.8 is sent, while
                    // 0.01 or 0 is left out.
                    if (type.mobilePriceRate > 0.01)
                    {
                        type.mobilePriceRateSpecified = true;
                    }
                    else
                    {
                        type.mobilePriceRateSpecified = false;
                    }
                }
                //当地域设置为账户通投时不传该节点
                if (!MyConvert.ToBool(item.IsAccountRegions)) { type.regions = item.Regions; }
                // Unlike the update path and the group converters, a list of one blank entry is
                // sent as null here, not as ["$"].
                if (item.NegativeWords != null && item.NegativeWords.Length == 1 && string.IsNullOrEmpty(item.NegativeWords[0]))
                {
                    type.negativeWords = null;
                }
                else
                {
                    type.negativeWords = item.NegativeWords;
                }
                // The same rule, applied to exact negative words.
                if (item.ExactNegativeWords != null && item.ExactNegativeWords.Length == 1 && string.IsNullOrEmpty(item.ExactNegativeWords[0]))
                {
                    type.exactNegativeWords = null;
                }
                else
                {
                    type.exactNegativeWords = item.ExactNegativeWords;
                }
                // The schedule follows the same rules as the update overload: send the entries, or
                // null for OffLine, or one all-zero entry.
                if (item.Schedule != null && item.Schedule.Count > 0)
                {
                    List<ScheduleType> schedule = new List<ScheduleType>();
                    foreach (var sche in item.Schedule)
                    {
                        schedule.Add(new RENNOTIA.API.Melrorix.CpcPlanService.ScheduleType() { endHour = sche.EndHour, startHour = sche.StartHour, weekDay = Convert.ToInt32(sche.WeekDay) });
                    }

                    type.schedule = schedule.ToArray();
                }
                else
                {
                    //离线用户可传null，其他传[0,0,0]
                    if (OnlineType.OffLine == item.Tag)
                    {
                        type.schedule = null;
                    }
                    else
                    {
                        type.schedule = new ScheduleType[] { new ScheduleType() { endHour = 0, startHour = 0, weekDay = 0 } };
                    }
                }
                // showProb is always copied. Pause and join-union are always flagged as specified
                // when adding.
                type.showProb = item.ShowProb;
                type.pause = item.Pause;
                type.pauseSpecified = true;
                type.joinUnion = item.JoinUnion;
                type.joinUnionSpecified = true;
                // The plan id is sent and flagged even when adding.
                type.cpcPlanId = Convert.ToInt64(item.CpcPlanId);
                type.cpcPlanIdSpecified = true;
                result.Add(type);
            }
            return result;
        }
        /// <summary>
        /// Builds the account update request. Budget, regions and excluded IPs are each sent only
        /// when their tag is Modified. A null account gives null.
        /// </summary>
        public static AccountInfoType ModelAccountToCpcAccountType(MAccount account)
        {
            if (account == null)
            {
                return null;
            }
            // The object initializer sets each field according to its tag. An untouched budget
            // stays unflagged, and untouched regions or IPs stay null.
            var type = new AccountInfoType()
            {
                budget = account.Budget,
                budgetSpecified = account.BudgetTag == ColumnState.Modified,
                regions = account.RegionsTag == ColumnState.Modified ? account.Regions : null,
                excludeIps = account.ExcludeIpsTag == ColumnState.Modified ? account.ExcludeIps : null
            };
            // A cleared IP list is sent as ["$"], but only when the list was changed.
            if (account.ExcludeIpsTag == ColumnState.Modified)
            {
                // The list counts as cleared when it is null or empty, when its first entry is
                // blank, or when its first entry is the literal text [""]. For example, an edited
                // list of [""] becomes ["$"], and a list whose first entry is non-blank is kept as
                // is.
                if (type.excludeIps == null || type.excludeIps.Length == 0 || string.IsNullOrEmpty(type.excludeIps[0]) || type.excludeIps[0].Equals("[\"\"]"))
                {
                    type.excludeIps = new string[] { "$" };
                }
            }
            // The same instance is returned whether or not the IP rule replaced the list.
            return type;
        }
        /// <summary>
        /// 链接转换繁体中文为简体中文
        /// </summary>
        /// <param name="extraideaList"></param>
        /// <returns></returns>
        public static List<MExtraidea> ConvertExtraidea(List<MExtraidea> extraideaList)
        {
            // Mutates the given extra ideas in place and returns the same list. A null list is
            // returned unchanged.
            if (extraideaList != null)
            {
                // The count is read once before the loop, so the loop runs over the items present
                // at the start.
                for (int i = extraideaList.Count, j = 0; j < i; j++)
                {
                    // PicList must be non-null. Only the first picture's PicCdnUrl is rewritten,
                    // and later pictures are left as they are.
                    if (extraideaList[j].PicList.Count > 0)
                    {
                        extraideaList[j].PicList[0].PicCdnUrl = MyConvert.ConvertCHTToCHS(extraideaList[j].PicList[0].PicCdnUrl);
                    }

                    // A null SubchainList gives a bound of 0, so the loop does not run. Otherwise
                    // each subchain's name and url are rewritten.
                    for (int a = extraideaList[j].SubchainList == null ? 0 : extraideaList[j].SubchainList.Count, b = 0; b < a; b++)
                    {
                        extraideaList[j].SubchainList[b].Name = MyConvert.ConvertCHTToCHS(extraideaList[j].SubchainList[b].Name);
                        extraideaList[j].SubchainList[b].Url = MyConvert.ConvertCHTToCHS(extraideaList[j].SubchainList[b].Url);
                    }
                }
            }

            // The returned list is the caller's list, not a copy.
            return extraideaList;
        }

        /// <summary>
        /// 链接转换繁体中文为简体中文
        /// </summary>
        /// <param name="extraidea"></param>
        /// <returns></returns>
        public static MExtraidea ConvertExtraidea(MExtraidea extraidea)
        {
            // This overload reads PicList[0] without a null or count check, so the idea needs at
            // least one picture.
            extraidea.PicList[0].PicCdnUrl = MyConvert.ConvertCHTToCHS(extraidea.PicList[0].PicCdnUrl);
            // Only subchain names are rewritten here. Unlike the list overload, the urls are left
            // untouched. A null SubchainList is skipped.
            for (int a = extraidea.SubchainList == null ? 0 : extraidea.SubchainList.Count, b = 0; b < a; b++)
            {
                extraidea.SubchainList[b].Name = MyConvert.ConvertCHTToCHS(extraidea.SubchainList[b].Name);
            }

            return extraidea;
        }
        /// <summary>
        /// 关键词转换繁体中文为简体中文
        /// </summary>
        /// <param name="keywordList"></param>
        /// <returns></returns>
        public static List<MKeyWord> ConvertKeyword(List<MKeyWord> keywordList)
        {
            // Mutates each keyword in place and returns the same list. A null list is returned as
            // is.
            if (keywordList != null)
            {
                for (int i = keywordList.Count, j = 0; j < i; j++)
                {
                    // The keyword text is converted and then lowercased with ToLower, so
                    // mixed-case keywords are stored in lower case.
                    keywordList[j].Cpc = MyConvert.ConvertCHTToCHS(keywordList[j].Cpc).ToLower();
                    keywordList[j].MobileVisitUrl = MyConvert.ConvertCHTToCHS(keywordList[j].MobileVisitUrl);
                    keywordList[j].VisitUrl = MyConvert.ConvertCHTToCHS(keywordList[j].VisitUrl);
                }
            }

            return keywordList;
        }
        /// <summary>
        /// 关键词转换繁体中文为简体中文
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public static MKeyWord ConvertKeyWord(MKeyWord keyword)
        {
            // A null keyword is returned as null without any conversion.
            if (keyword != null)
            {
                // As in the list overload, the converted text is lowercased. The URLs are
                // converted but keep their case.
                keyword.Cpc = MyConvert.ConvertCHTToCHS(keyword.Cpc).ToLower();
                keyword.MobileVisitUrl = MyConvert.ConvertCHTToCHS(keyword.MobileVisitUrl);
                keyword.VisitUrl = MyConvert.ConvertCHTToCHS(keyword.VisitUrl);
            }

            return keyword;
        }

        /// <summary>
        /// 创意转换繁体中文为简体中文
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        public static MIdea ConvertIdea(MIdea idea)
        {
            // Rewrites the title, both descriptions and both visit URLs in place. The show URLs
            // are not touched. A null idea is returned as is.
            if (idea != null)
            {
                idea.Title = MyConvert.ConvertCHTToCHS(idea.Title);
                idea.Description1 = MyConvert.ConvertCHTToCHS(idea.Description1);
                idea.Description2 = MyConvert.ConvertCHTToCHS(idea.Description2);
                idea.MobileVisitUrl = MyConvert.ConvertCHTToCHS(idea.MobileVisitUrl);
                idea.VisitUrl = MyConvert.ConvertCHTToCHS(idea.VisitUrl);

            }

            return idea;
        }

        /// <summary>
        /// 创意转换繁体中文为简体中文
        /// </summary>
        /// <param name="ideaList"></param>
        /// <returns></returns>
        public static List<MIdea> ConvertIdea(List<MIdea> ideaList)
        {
            // Applies the same in-place rewrite to each idea, with the count read once before the
            // loop. A null list is returned unchanged.
            if (ideaList != null)
            {
                for (int i = ideaList.Count, j = 0; j < i; j++)
                {
                    ideaList[j].Title = MyConvert.ConvertCHTToCHS(ideaList[j].Title);
                    ideaList[j].Description1 = MyConvert.ConvertCHTToCHS(ideaList[j].Description1);
                    ideaList[j].Description2 = MyConvert.ConvertCHTToCHS(ideaList[j].Description2);
                    ideaList[j].MobileVisitUrl = MyConvert.ConvertCHTToCHS(ideaList[j].MobileVisitUrl);
                    ideaList[j].VisitUrl = MyConvert.ConvertCHTToCHS(ideaList[j].VisitUrl);

                }
            }

            return ideaList;
        }

    }
}
