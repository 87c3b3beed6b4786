/*
 * Turns the dialog's three tabs of input into one keyword record, empties those inputs, and
 * prepares the dialog when it loads. SetSupercrownidea reads every tab's name box, eight text/URL
 * pairs and picture, and packs them into an MCrownCommonKey with child link and picture lists. The
 * button handlers either hand off to saveMobileCrownCommonKeyword, close the form, or wipe all
 * inputs and redraw the preview. The load handler sets aDbKey and aAccount for the current user,
 * hides the MyMobileCrownCommonKeywordAdds instance, shows picture delete buttons only for tabs
 * that already have a picture, and renders the preview. The text boxes and picture boxes are the
 * state these methods share: the builder reads them, the clear handler empties them, and the load
 * handler checks them.
 */
#region using 引用
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;

using RENNOTIA.API.Melrorix;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
#endregion

namespace Melrorix.Windows
{
    public partial class MyCrownCommonKeywordAdds2 : MyDialogForm
    {
        /// <summary>
        /// Builds a new record from what is on screen and returns it. Nothing is saved here. Every
        /// child row copies the parent's Extraideauuid, and every column tag starts as NotOperated.
        /// For example, a Tab 2 third link typed as " abc " becomes Name "abc" with Rank Tab2Text3.
        /// </summary>
        public MCrownCommonKey SetSupercrownidea()
        {
            // The children below read this object's Extraideauuid while the list is being built.
            // They get the value it holds right after construction. Reassigning the parent's id
            // later does not change ids already copied into the children.
            MCrownCommonKey aMCrownCommonKey = new MCrownCommonKey();
            // Holds 27 rows in fixed order: for each of the three tabs, one root row followed by
            // eight text rows. Rank, not list position, tells the rows apart, so adding a row
            // needs its own rank value.
            aMCrownCommonKey.SubchainList = new List<MCrownCommonKeySubchain>()
            {
                #region Tab区1
                new MCrownCommonKeySubchain()
                {
                    // The root row takes the tab's name box and always has empty Url and
                    // UrlBackup. Name and NameBackup both get the same trimmed text, and Url and
                    // UrlBackup both get the same processed link. An empty box gives an empty
                    // Name; the row is still added.
                    Name=tbTab1Name.Text.Trim(),NameBackup=tbTab1Name.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url=string.Empty, UrlBackup= string.Empty, UrlTag=ColumnState.NotOperated,
                    Extraideauuid=aMCrownCommonKey.Extraideauuid,Rank=CrownCommonKeySubchainRank.RootChain,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text1.Text.Trim(),NameBackup=tbTab1Text1.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url=MyTools.AddHttpHeader(tbTab1Url1.Text.Trim()), UrlBackup=MyTools.AddHttpHeader(tbTab1Url1.Text.Trim()), UrlTag=ColumnState.NotOperated,
                    Extraideauuid=aMCrownCommonKey.Extraideauuid,Rank=CrownCommonKeySubchainRank.Text1,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text2.Text.Trim(),NameBackup=tbTab1Text2.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab1Url2.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab1Url2.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Text2,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text3.Text.Trim(),NameBackup=tbTab1Text3.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab1Url3.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab1Url3.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Text3,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text4.Text.Trim(),NameBackup=tbTab1Text4.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab1Url4.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab1Url4.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Text4,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text5.Text.Trim(),NameBackup=tbTab1Text5.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab1Url5.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab1Url5.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Text5,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text6.Text.Trim(),NameBackup=tbTab1Text6.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab1Url6.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab1Url6.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Text6,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text7.Text.Trim(),NameBackup=tbTab1Text7.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab1Url7.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab1Url7.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Text7,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab1Text8.Text.Trim(),NameBackup=tbTab1Text8.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab1Url8.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab1Url8.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Text8,
                },
                #endregion
                #region Tab区2
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Name.Text.Trim(),NameBackup=tbTab2Name.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url=string.Empty, UrlBackup=string.Empty, UrlTag=ColumnState.NotOperated,
                    Extraideauuid=aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2RootChain,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text1.Text.Trim(),NameBackup=tbTab2Text1.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url1.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url1.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text1,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text2.Text.Trim(),NameBackup=tbTab2Text2.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url2.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url2.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text2,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text3.Text.Trim(),NameBackup=tbTab2Text3.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url3.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url3.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text3,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text4.Text.Trim(),NameBackup=tbTab2Text4.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url4.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url4.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text4,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text5.Text.Trim(),NameBackup=tbTab2Text5.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url5.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url5.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text5,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text6.Text.Trim(),NameBackup=tbTab2Text6.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url6.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url6.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text6,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text7.Text.Trim(),NameBackup=tbTab2Text7.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url7.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url7.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text7,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab2Text8.Text.Trim(),NameBackup=tbTab2Text8.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab2Url8.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab2Url8.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab2Text8,
                },
                #endregion
                #region Tab区3
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Name.Text.Trim(),NameBackup=tbTab3Name.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url=string.Empty, UrlBackup=string.Empty, UrlTag=ColumnState.NotOperated,
                    Extraideauuid=aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3RootChain,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text1.Text.Trim(),NameBackup=tbTab3Text1.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url1.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url1.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text1,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text2.Text.Trim(),NameBackup=tbTab3Text2.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url2.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url2.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text2,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text3.Text.Trim(),NameBackup=tbTab3Text3.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url3.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url3.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text3,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text4.Text.Trim(),NameBackup=tbTab3Text4.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url4.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url4.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text4,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text5.Text.Trim(),NameBackup=tbTab3Text5.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url5.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url5.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text5,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text6.Text.Trim(),NameBackup=tbTab3Text6.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url6.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url6.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text6,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text7.Text.Trim(),NameBackup=tbTab3Text7.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url7.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url7.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text7,
                },
                new MCrownCommonKeySubchain()
                {
                    Name=tbTab3Text8.Text.Trim(),NameBackup=tbTab3Text8.Text.Trim(),NameTag=ColumnState.NotOperated,
                    Url= MyTools.AddHttpHeader(tbTab3Url8.Text.Trim()), UrlBackup= MyTools.AddHttpHeader(tbTab3Url8.Text.Trim()), UrlTag = ColumnState.NotOperated,
                    Extraideauuid = aMCrownCommonKey.Extraideauuid,Rank= CrownCommonKeySubchainRank.Tab3Text8,
                }
                #endregion
            };
            // The local path is aLocalImgBaseDirectory, then the account id, then a backslash,
            // then the picture's file name. No separator goes between the base and the id, so the
            // base must already end with one. Example: base "B\", account 7, image "X\a.png" gives
            // "B\7\a.png". With no picture, the file name part is null and the result ends at
            // "B\7\", but that path is only used when a picture exists.
            string aTab1PicLocalPath = aLocalImgBaseDirectory+BAccount.CurrentAccount.AccountID.ToString()+"\\"+(string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ? null : Path.GetFileName(pbTab1Pic.ImageLocation));
            // Same pattern for Tab 2. It uses the account id from BAccount.CurrentAccount, which
            // is a different source from the BUser.CurrentUser used in the load handler.
            string aTab2PicLocalPath = aLocalImgBaseDirectory+BAccount.CurrentAccount.AccountID.ToString()+"\\"+(string.IsNullOrEmpty(pbTab2Pic.ImageLocation) ? null : Path.GetFileName(pbTab2Pic.ImageLocation));
            // Same pattern for Tab 3. Pictures from different folders that share a file name map
            // to the same local path.
            string aTab3PicLocalPath = aLocalImgBaseDirectory+BAccount.CurrentAccount.AccountID.ToString()+"\\"+(string.IsNullOrEmpty(pbTab3Pic.ImageLocation) ? null : Path.GetFileName(pbTab3Pic.ImageLocation));

            // Holds one picture row per tab, marked by PicType Tab1 to Tab3. Each row is added
            // even when its tab has no picture. Pic and PicBackup each call
            // CopyPicWithMobileEnabled separately with the same arguments, so the copy helper runs
            // twice per picture. When ImageLocation is null or empty, both stay null and the
            // helper is not called.
            aMCrownCommonKey.PicList = new List<MCrownCommonKeyPic>()
            {
                new MCrownCommonKeyPic(){Extraideauuid=aMCrownCommonKey.Extraideauuid,PicTag=ColumnState.NotOperated,
                                         PicUrl = MyTools.AddHttpHeader(tbTab1PicUrl.Text.Trim()), PicUrlBackup = MyTools.AddHttpHeader(tbTab1PicUrl.Text.Trim()), PicUrlTag=ColumnState.NotOperated,
                                         Pic=string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbTab1Pic.ImageLocation,aTab1PicLocalPath), 
                                         PicBackup=string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbTab1Pic.ImageLocation,aTab1PicLocalPath), 
                                         PicType=CrownCommonKeyPicType.Tab1},
                new MCrownCommonKeyPic(){Extraideauuid=aMCrownCommonKey.Extraideauuid,PicTag=ColumnState.NotOperated,
                                         PicUrl = MyTools.AddHttpHeader(tbTab2PicUrl.Text.Trim()), PicUrlBackup = MyTools.AddHttpHeader(tbTab2PicUrl.Text.Trim()), PicUrlTag=ColumnState.NotOperated,
                                         Pic=string.IsNullOrEmpty(pbTab2Pic.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbTab2Pic.ImageLocation,aTab2PicLocalPath), 
                                         PicBackup=string.IsNullOrEmpty(pbTab2Pic.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbTab2Pic.ImageLocation,aTab2PicLocalPath), 
                                         PicType=CrownCommonKeyPicType.Tab2},
                new MCrownCommonKeyPic(){Extraideauuid=aMCrownCommonKey.Extraideauuid,PicTag=ColumnState.NotOperated,
                                         PicUrl = MyTools.AddHttpHeader(tbTab3PicUrl.Text.Trim()), PicUrlBackup = MyTools.AddHttpHeader(tbTab3PicUrl.Text.Trim()), PicUrlTag=ColumnState.NotOperated,
                                         Pic=string.IsNullOrEmpty(pbTab3Pic.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbTab3Pic.ImageLocation,aTab3PicLocalPath), 
                                         PicBackup=string.IsNullOrEmpty(pbTab3Pic.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbTab3Pic.ImageLocation,aTab3PicLocalPath), 
                                         PicType=CrownCommonKeyPicType.Tab3}
            };

            // Marks the record as Presented and stamps its times. DeviceType is set to 2 as
            // written.
            aMCrownCommonKey.Tag=OnlineType.Presented;
            // CreateTime and UpdateTime come from two separate DateTime.Now reads, so they can
            // differ by a tiny amount.
            aMCrownCommonKey.CreateTime=DateTime.Now;
            aMCrownCommonKey.UpdateTime=DateTime.Now;
            aMCrownCommonKey.DeviceType = 2;
            // Returns the record without validating it. Empty names and URLs go through as empty
            // strings.
            return aMCrownCommonKey;
        }

        #region 事件
        /// <summary>
        /// Does the OK work only through saveMobileCrownCommonKeyword. Nothing in this handler
        /// closes the form or clears the inputs.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            saveMobileCrownCommonKeyword();
        }

        /// <summary>
        /// Leaves through MyTools.FormClose without reading or clearing any input.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Empties every input on all three tabs: the name, eight text and eight URL boxes, the
        /// picture URL box, and the picture location. Then it redraws the preview so it matches the
        /// empty fields.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
        {
            // The Tab 1 block runs from here. The Tab 2 and Tab 3 blocks repeat the same order of
            // boxes, so a box added to a tab must be cleared here as well.
            tbTab1Name.Text = string.Empty;
            tbTab1Text1.Text=string.Empty;
            tbTab1Url1.Text = string.Empty;
            tbTab1Text2.Text=string.Empty;
            tbTab1Url2.Text = string.Empty;
            tbTab1Text3.Text=string.Empty;
            tbTab1Url3.Text = string.Empty;
            tbTab1Text4.Text=string.Empty;
            tbTab1Url4.Text = string.Empty;
            tbTab1Text5.Text=string.Empty;
            tbTab1Url5.Text = string.Empty;
            tbTab1Text6.Text=string.Empty;
            tbTab1Url6.Text = string.Empty;
            tbTab1Text7.Text=string.Empty;
            tbTab1Url7.Text = string.Empty;
            tbTab1Text8.Text=string.Empty;
            tbTab1Url8.Text = string.Empty;
            tbTab1PicUrl.Text = string.Empty;
            // Setting ImageLocation to null is what makes SetSupercrownidea treat this tab as
            // having no picture, giving Pic and PicBackup null.
            pbTab1Pic.ImageLocation = null;

            tbTab2Name.Text = string.Empty;
            tbTab2Text1.Text=string.Empty;
            tbTab2Url1.Text = string.Empty;
            tbTab2Text2.Text=string.Empty;
            tbTab2Url2.Text = string.Empty;
            tbTab2Text3.Text=string.Empty;
            tbTab2Url3.Text = string.Empty;
            tbTab2Text4.Text=string.Empty;
            tbTab2Url4.Text = string.Empty;
            tbTab2Text5.Text=string.Empty;
            tbTab2Url5.Text = string.Empty;
            tbTab2Text6.Text=string.Empty;
            tbTab2Url6.Text = string.Empty;
            tbTab2Text7.Text=string.Empty;
            tbTab2Url7.Text = string.Empty;
            tbTab2Text8.Text=string.Empty;
            tbTab2Url8.Text = string.Empty;
            tbTab2PicUrl.Text = string.Empty;
            // Clears the Tab 2 picture. The delete button visibility set during load is not
            // changed here.
            pbTab2Pic.ImageLocation = null;

            tbTab3Name.Text = string.Empty;
            tbTab3Text1.Text=string.Empty;
            tbTab3Url1.Text = string.Empty;
            tbTab3Text2.Text=string.Empty;
            tbTab3Url2.Text = string.Empty;
            tbTab3Text3.Text=string.Empty;
            tbTab3Url3.Text = string.Empty;
            tbTab3Text4.Text=string.Empty;
            tbTab3Url4.Text = string.Empty;
            tbTab3Text5.Text=string.Empty;
            tbTab3Url5.Text = string.Empty;
            tbTab3Text6.Text=string.Empty;
            tbTab3Url6.Text = string.Empty;
            tbTab3Text7.Text=string.Empty;
            tbTab3Url7.Text = string.Empty;
            tbTab3Text8.Text=string.Empty;
            tbTab3Url8.Text = string.Empty;
            tbTab3PicUrl.Text = string.Empty;
            // Clears the Tab 3 picture, the last input before the preview is redrawn.
            pbTab3Pic.ImageLocation = null;

            // The redraw has to come after all fields are cleared, or the preview would still show
            // old values.
            SetMobileSupercrownideaViewHtml();
        }
        #endregion

        #region 初始化
        /// <summary>
        /// Runs when the form loads. It sets the database key and account for the current user,
        /// brings this form forward, hides the MyMobileCrownCommonKeywordAdds instance, sets the
        /// delete button visibility, and draws the preview.
        /// </summary>
        private void MySuperextraideaAdds2_Load(object sender, EventArgs e)
        {
            // With no logged-in user, it returns right away. aDbKey and aAccount keep their
            // earlier values, the other form is not hidden, and the preview is not drawn.
            if (BUser.CurrentUser == null) return;

            // Builds a Sqlite key whose Key is the current user's account id as a string. For
            // account 42 that is "42". The same key is passed to the account lookup below.
            aDbKey = new DBKey() { Type = DBType.Sqlite, Key = BUser.CurrentUser.AccountID.ToString() };
            // Loads the account record through that key and stores it in aAccount for the class's
            // other members to use.
            aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
           
            BringToFront();
           
            // Hides the shared MyMobileCrownCommonKeywordAdds instance while this dialog is in
            // use. This form does not show it again here.
            MyMobileCrownCommonKeywordAdds.Instance.Hide();
     
            // Each delete button is visible only when its picture box already has a non-empty
            // image location. A null location and an empty one both hide it.
            btDeleteTab1Pic.Visible = pbTab1Pic.ImageLocation != null && !string.IsNullOrEmpty(this.pbTab1Pic.ImageLocation);
            btDeleteTab2Pic.Visible = pbTab2Pic.ImageLocation != null && !string.IsNullOrEmpty(this.pbTab2Pic.ImageLocation);
            btDeleteTab3Pic.Visible = pbTab3Pic.ImageLocation != null && !string.IsNullOrEmpty(this.pbTab3Pic.ImageLocation);

            // Draws the preview last, after the account and button state are set, so it reflects
            // the fields as loaded.
            SetMobileSupercrownideaViewHtml();
        }
        #endregion

    }
}
