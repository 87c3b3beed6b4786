/*
 * Turns a CrownCommonKey into a CommonKeyContent of exactly three CommonKeyItem rows, and reports
 * whether the key has edits. GetComponent walks the subchain list and puts each accepted item into
 * a row's title or column by its rank. It then walks the picture list, choosing each row's picture
 * URL by picture type, and reads the bytes of local images being uploaded into the caller's
 * dictionary. GetContentTag works on its own, scanning the same two lists for any Modify tag. Both
 * methods call Count on SubchainList and PicList without a null check, so both lists must exist.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System.IO;
using Caliburn.Micro;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Common;
using System.Diagnostics;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity.MaterialStyleContent;

namespace RENNOTIA.Bll.ComponentService
{
    public class CommonKeyComponentService
    {
        /// <summary>
        /// Builds the rows anew on each call. It only adds entries to imgDic and never assigns the
        /// variable itself, so the caller's dictionary keeps collecting image bytes across calls,
        /// keyed by each picture's Pic value.
        /// </summary>
        public static CommonKeyContent GetComponent(CrownCommonKey entity, ref Dictionary<string, byte[]> imgDic)
        {

            CommonKeyContent resultComkey = new CommonKeyContent();

            var subs = entity.SubchainList;
            var pics = entity.PicList;

            // All three rows are created and returned whether or not anything matches, so a key
            // with empty lists still yields three rows with unset fields.
            CommonKeyItem row1 = new CommonKeyItem();
            CommonKeyItem row2 = new CommonKeyItem();
            CommonKeyItem row3 = new CommonKeyItem();

            if (subs.Count > 0)
            {
                foreach (var item in subs)
                {
                    // An item is written only in one of three cases. In the first, name, URL and a
                    // rank other than None are all set. In the second, the item has a nonzero
                    // SubchainId and both name and URL are empty. In the third, IsMbPageName
                    // accepts its rank and it has a name, with no URL needed. The second case
                    // makes a stored entry overwrite its slot with blanks: SubchainId 7, empty
                    // name and URL, rank Subchain36 sets row1.Col2Name and Col2Url to empty. A
                    // name without a URL on a column rank is skipped.
                    if ((!string.IsNullOrEmpty(item.Name) && !string.IsNullOrEmpty(item.Url)
                        && item.Rank != CrownCommonKeySubchainRank.None)
                        || (item.SubchainId != 0 && string.IsNullOrEmpty(item.Name) && string.IsNullOrEmpty(item.Url))
                         || (MCrownCommonKeySubchain.IsMbPageName(item.Rank) && !string.IsNullOrEmpty(item.Name)))
                    {
                        // Each row takes a page's nine ranks: its name (Page1Name, Page2Name and
                        // Page3Name) is the title, the next seven fill named columns, and the last
                        // fills only Col8Url. If two items share a rank, the later one overwrites.
                        // Ranks outside the three pages are ignored.
                        switch (item.Rank)
                        {
                            // Ranks Subchain34 to Subchain42 feed row1: Subchain34 is its title
                            // and Subchain42 sets only Col8Url.
                            case CrownCommonKeySubchainRank.Subchain34:
                                row1.Title = item.Name;
                                break;
                            case CrownCommonKeySubchainRank.Subchain35:
                                row1.Col1Name = item.Name;
                                row1.Col1Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain36:
                                row1.Col2Name = item.Name;
                                row1.Col2Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain37:
                                row1.Col3Name = item.Name;
                                row1.Col3Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain38:
                                row1.Col4Name = item.Name;
                                row1.Col4Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain39:
                                row1.Col5Name = item.Name;
                                row1.Col5Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain40:
                                row1.Col6Name = item.Name;
                                row1.Col6Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain41:
                                row1.Col7Name = item.Name;
                                row1.Col7Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain42:
                                row1.Col8Url = item.Url;
                                break;
                            // Ranks Subchain43 to Subchain51 feed row2 in the same layout, nine
                            // ranks after row1's.
                            case CrownCommonKeySubchainRank.Subchain43:
                                row2.Title = item.Name;
                                break;
                            case CrownCommonKeySubchainRank.Subchain44:
                                row2.Col1Name = item.Name;
                                row2.Col1Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain45:
                                row2.Col2Name = item.Name;
                                row2.Col2Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain46:
                                row2.Col3Name = item.Name;
                                row2.Col3Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain47:
                                row2.Col4Name = item.Name;
                                row2.Col4Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain48:
                                row2.Col5Name = item.Name;
                                row2.Col5Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain49:
                                row2.Col6Name = item.Name;
                                row2.Col6Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain50:
                                row2.Col7Name = item.Name;
                                row2.Col7Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain51:
                                row2.Col8Url = item.Url;
                                break;
                            // Ranks Subchain52 to Subchain60 feed row3 in the same layout.
                            case CrownCommonKeySubchainRank.Subchain52:
                                row3.Title = item.Name;
                                break;
                            case CrownCommonKeySubchainRank.Subchain53:
                                row3.Col1Name = item.Name;
                                row3.Col1Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain54:
                                row3.Col2Name = item.Name;
                                row3.Col2Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain55:
                                row3.Col3Name = item.Name;
                                row3.Col3Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain56:
                                row3.Col4Name = item.Name;
                                row3.Col4Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain57:
                                row3.Col5Name = item.Name;
                                row3.Col5Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain58:
                                row3.Col6Name = item.Name;
                                row3.Col6Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain59:
                                row3.Col7Name = item.Name;
                                row3.Col7Url = item.Url;
                                break;
                            case CrownCommonKeySubchainRank.Subchain60:
                                row3.Col8Url = item.Url;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            if (pics.Count > 0)
            {
                {
                    foreach (var item in pics)
                    {
                        // Both start empty so the catch can still log picUrl if reading the item
                        // fails. dstUrl starts as the CDN URL and changes only in the upload and
                        // empty-Pic cases below.
                        string dstUrl = "",
                                picUrl = "";
                        // The try covers one picture: on an exception the error is logged and the
                        // loop goes on. Because the row is assigned only at the end, that
                        // picture's row keeps whatever an earlier item set.
                        try
                        {
                            dstUrl = item.PicCdnUrl;
                            picUrl = item.PicUrl;

                            if (!string.IsNullOrEmpty(item.Pic))
                            {
                                //本次上传处理
                                if (entity.Id == 0 || item.PicTag == ColumnState.Modify)
                                {
                                    // Upload case, taken when the key is new (Id 0) or this
                                    // picture is tagged Modify. If the resolved local file is
                                    // missing, nothing changes and dstUrl keeps the CDN URL.
                                    string sourcePath = BAccount.GetLocalPath(item.Pic);
                                    if (File.Exists(sourcePath))
                                    {
                                        // The file is read before the key check, so a Pic already
                                        // in the dictionary is read again but its first bytes are
                                        // kept. dstUrl then becomes the Pic value itself instead
                                        // of the CDN URL.
                                        byte[] imgbyte = MyPicUtils.GetImageByte(sourcePath);
                                        if (!imgDic.ContainsKey(item.Pic))
                                        {
                                            imgDic.Add(item.Pic, imgbyte);
                                        }
                                        dstUrl = item.Pic;
                                    }
                                }

                            }
                            // Outcome by case: empty Pic gives a null PicUrl even when a CDN URL
                            // exists; a set Pic that is uploaded with its file present gives Pic;
                            // any other set Pic gives PicCdnUrl.
                            if (string.IsNullOrEmpty(item.Pic))
                            {
                                dstUrl = null;
                            }

                            // MyrgPic goes to row1, UserPic to row2 and PlatformPic to row3. Any
                            // other type is dropped, and a later picture of the same type
                            // overwrites an earlier one.
                            switch (item.PicType)
                            {
                                case CrownCommonKeyPicType.MyrgPic:
                                    row1.PicUrl = dstUrl;
                                    row1.PicVisitUrl = picUrl;
                                    break;
                                case CrownCommonKeyPicType.UserPic:
                                    row2.PicUrl = dstUrl;
                                    row2.PicVisitUrl = picUrl;
                                    break;
                                case CrownCommonKeyPicType.PlatformPic:
                                    row3.PicUrl = dstUrl;
                                    row3.PicVisitUrl = picUrl;
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // picUrl is still empty here if the exception came before the item's
                            // PicUrl was read.
                            IoC.Get<ILogService>().Error(string.Format("Url:{0},Message:{1},Stack:{2}", picUrl, ex.Message, ex.StackTrace));
                        }
                    }
                }
            }
            // The list order matches the rank blocks and picture types above: index 0 is row1, 1
            // is row2 and 2 is row3.
            List<CommonKeyItem> list = new List<CommonKeyItem>();
            list.Add(row1);
            list.Add(row2);
            list.Add(row3);
            resultComkey.ComponentRowList = list;

            return resultComkey;
        }

        /// <summary>
        /// Subchains are scanned first, checking NameTag and then UrlTag, and pictures next,
        /// checking PicTag and then PicUrlTag. The first Modify found ends the scan. Tags other
        /// than Modify never count, and empty lists fall through to Default.
        /// </summary>
        public static ColumnState GetContentTag(CrownCommonKey entity)
        {
            var subs = entity.SubchainList;
            if (subs.Count > 0)
            {
                foreach (var item in subs)
                {
                    if (item.NameTag == ColumnState.Modify)
                    {
                        return ColumnState.Modify;
                    }
                    if (item.UrlTag == ColumnState.Modify)
                    {
                        return ColumnState.Modify;
                    }
                }
            }
            var pics = entity.PicList;
            if (pics.Count > 0)
            {
                foreach (var item in pics)
                {
                    if (item.PicTag == ColumnState.Modify)
                    {
                        return ColumnState.Modify;
                    }

                    if (item.PicUrlTag == ColumnState.Modify)
                    {
                        return ColumnState.Modify;
                    }
                }
            }
            return ColumnState.Default;
        }
    }
}
