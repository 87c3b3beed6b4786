/*
 * Turns the mobile dialog's three tabs into a new CrownCommonKey and handles the dialog's buttons
 * and load event. SetSupercrownidea reads every tab's text boxes into 27 ranked subchain rows and
 * each tab's picture box into one of three picture records. When a picture box holds an image, it
 * copies that image into a folder for the current account. OK passes saving to
 * saveMobileCrownCommonKeyword, Cancel closes the form, and Clear empties the tabs. Loading stores
 * the database key and account in aDbKey and aAccount. Both Clear and load finish by calling
 * SetMobileSupercrownideaViewHtml, so it runs against the field state they leave behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Windows;
using Melrorix.Present;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;


namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey
{
    public partial class CommonKeyAdds2 : MyDialogForm
    {
        #region 手机版同词专属
        /// <summary>
        /// Returns a new key filled from the controls and does not persist it. Every value is the
        /// control text after Trim, and nothing is validated, so an empty box gives an empty Name.
        /// Link boxes pass through MyTools.AddHttpHeader before they are stored. Calling this also
        /// has a side effect: each picture box with an image has its file copied, and every call
        /// makes new GUID-prefixed target names.
        /// </summary>
        public CrownCommonKey SetSupercrownidea()
        {
            // The key is created first because each subchain row and each picture copies key.UUID
            // into Extraideauuid. That UUID is whatever the constructor assigned, since nothing
            // here sets it.
            CrownCommonKey key = new CrownCommonKey();
            // The list holds nine rows per tab in tab order, one header row and then eight
            // text/link rows. The ranks run on without a gap. For tab t, the header is
            // First((t-1)*9+1) and row k is that plus k. For example, tab 2 row 3 is 9+1+3 =
            // First13, and tab 3 row 8 is 18+1+8 = First27.
            key.SubchainList = new List<CrownCommonKeySubchain>()
                    {
                        new CrownCommonKeySubchain()
                        {
                            // This is the tab's header row. It carries only the tab name, and Url
                            // and UrlBackup are empty strings rather than null. As in every row,
                            // the backup fields are set equal to the current value and both tags
                            // start as ColumnState.Unchanged. So " News " is stored as "News" in
                            // both Name and NameBackup.
                            Name = tbTab1Name.Text.Trim(),
                            NameBackup = tbTab1Name.Text.Trim(),                            
                            NameTag=ColumnState.Unchanged,
                            Url = string.Empty,
                            UrlBackup = string.Empty,                            
                            UrlTag=ColumnState.Unchanged,
                            Extraideauuid =key.UUID,
                            Rank =CrownCommonKeySubchainRank.First1
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text1.Text.Trim(),
                            NameBackup =tbTab1Text1.Text.Trim(),                           
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url1.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url1.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First2,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text2.Text.Trim(),
                            NameBackup =tbTab1Text2.Text.Trim(),                           
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url2.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url2.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First3,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text3.Text.Trim(),
                            NameBackup =tbTab1Text3.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url3.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url3.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First4,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text4.Text.Trim(),
                            NameBackup =tbTab1Text4.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url4.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url4.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First5,
                        },
                        //信息列表     
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text5.Text.Trim(),
                            NameBackup =tbTab1Text5.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url5.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url5.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First6,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text6.Text.Trim(),
                            NameBackup =tbTab1Text6.Text.Trim(),                           
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url6.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url6.Text.Trim()),                           
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First7,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text7.Text.Trim(),
                            NameBackup =tbTab1Text7.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url7.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url7.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First8,
                        },
                        //底部自定义
                        new CrownCommonKeySubchain(){
                             Name=tbTab1Text8.Text.Trim(),
                            NameBackup =tbTab1Text8.Text.Trim(),                           
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab1Url8.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab1Url8.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First9,
                        },
                    //第二个Tab
                    new CrownCommonKeySubchain()
                        {
                            Name = tbTab2Name.Text.Trim(),
                            NameBackup = tbTab2Name.Text.Trim(),                            
                            NameTag=ColumnState.Unchanged,
                            Url = string.Empty,
                            UrlBackup = string.Empty,                            
                            UrlTag=ColumnState.Unchanged,
                            Extraideauuid =key.UUID,
                            Rank =CrownCommonKeySubchainRank.First10
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text1.Text.Trim(),
                            NameBackup =tbTab2Text1.Text.Trim(),                           
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url1.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url1.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First11,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text2.Text.Trim(),
                            NameBackup =tbTab2Text2.Text.Trim(),                           
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url2.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url2.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First12,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text3.Text.Trim(),
                            NameBackup =tbTab2Text3.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url3.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url3.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First13,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text4.Text.Trim(),
                            NameBackup =tbTab2Text4.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url4.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url4.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First14,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text5.Text.Trim(),
                            NameBackup =tbTab2Text5.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url5.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url5.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First15,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text6.Text.Trim(),
                            NameBackup =tbTab2Text6.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url6.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url6.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First16,
                        },
                        //信息列表  
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text7.Text.Trim(),
                            NameBackup =tbTab2Text7.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url7.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url7.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First17,
                        },
                        //底部自定义
                        new CrownCommonKeySubchain(){
                             Name=tbTab2Text8.Text.Trim(),
                            NameBackup =tbTab2Text8.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab2Url8.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab2Url8.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First18,
                        },
                    //第三个Tab
                    new CrownCommonKeySubchain()
                        {
                            Name = tbTab3Name.Text.Trim(),
                            NameBackup = tbTab3Name.Text.Trim(),                            
                            NameTag=ColumnState.Unchanged,
                            Url = string.Empty,
                            UrlBackup = string.Empty,                            
                            UrlTag=ColumnState.Unchanged,
                            Extraideauuid =key.UUID,
                            Rank =CrownCommonKeySubchainRank.First19
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text1.Text.Trim(),
                            NameBackup =tbTab3Text1.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url1.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url1.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First20,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text2.Text.Trim(),
                            NameBackup =tbTab3Text2.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url2.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url2.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First21,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text3.Text.Trim(),
                            NameBackup =tbTab3Text3.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url3.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url3.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First22,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text4.Text.Trim(),
                            NameBackup =tbTab3Text4.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url4.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url4.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First23,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text5.Text.Trim(),
                            NameBackup =tbTab3Text5.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url5.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url5.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First24,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text6.Text.Trim(),
                            NameBackup =tbTab3Text6.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url6.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url6.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First25,
                        },
                        //信息列表
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text7.Text.Trim(),
                            NameBackup =tbTab3Text7.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url7.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url7.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First26,
                        },
                        //底部自定义
                        new CrownCommonKeySubchain(){
                             Name=tbTab3Text8.Text.Trim(),
                            NameBackup =tbTab3Text8.Text.Trim(),                            
                             NameTag=ColumnState.Unchanged,
                             Url=MyTools.AddHttpHeader( tbTab3Url8.Text.Trim()),
                             UrlBackup=MyTools.AddHttpHeader( tbTab3Url8.Text.Trim()),                            
                            UrlTag=ColumnState.Unchanged,
                             Extraideauuid=key.UUID,
                             Rank=CrownCommonKeySubchainRank.First27,
                        },
                    };

            // When a picture box has no image location the conditional yields null, so the target
            // path ends in the account folder plus a trailing backslash; that path is only passed
            // on when an image exists, because the Pic expressions below test the same
            // ImageLocation first. The file name takes a unique prefix, so two pictures with one
            // name keep two copies.
            string tab1Pic = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + "\\" + (string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ? null : Guid.NewGuid().ToString("N") + "_" + Path.GetFileName( pbTab1Pic.ImageLocation));
            // The second tab builds its path the same way but calls Guid.NewGuid on its own. If
            // two tabs pick files both named "a.png", they get different targets: the 32 hex digit
            // "N" form followed by "_a.png".
            string tab2Pic = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + "\\" + (string.IsNullOrEmpty(pbTab2Pic.ImageLocation) ? null : Guid.NewGuid().ToString("N") + "_" + Path.GetFileName( pbTab2Pic.ImageLocation));
            // The third tab's target path comes from the same formula, using the same account
            // folder under aLocalImgBaseDirectory.
            string tab3Pic = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + "\\" + (string.IsNullOrEmpty(pbTab3Pic.ImageLocation) ? null : Guid.NewGuid().ToString("N") + "_" + Path.GetFileName( pbTab3Pic.ImageLocation));

            
            // Exactly one picture record is made per tab, including tabs with no image, and
            // PicType Hot_Img1 to Hot_Img3 follows tab order. Pic and PicBackup are null when the
            // picture box has no ImageLocation. Otherwise each holds what
            // MyPicUtils.CopyPicWithMobileEnabled returns for the source file and that tab's
            // target path.
            key.PicList = new List<CrownCommonKeyPic>()
            {
                //第一个tab
                new CrownCommonKeyPic
                {
                    // The picture is linked to its key through the same UUID the subchain rows
                    // use. Its link and picture tags also start as ColumnState.Unchanged, with
                    // each backup equal to its current value.
                    Extraideauuid=key.UUID,
                    PicTag=ColumnState.Unchanged,
                    PicUrl=MyTools.AddHttpHeader(tbTab1PicUrl.Text.Trim()),
                    PicUrlBackup =MyTools.AddHttpHeader(tbTab1PicUrl.Text.Trim()),
                    PicUrlTag=ColumnState.Unchanged,
                    Pic=string.IsNullOrEmpty(pbTab1Pic.ImageLocation)?null:MyPicUtils.CopyPicWithMobileEnabled(pbTab1Pic.ImageLocation,tab1Pic),
                    PicBackup=string.IsNullOrEmpty(pbTab1Pic.ImageLocation)?null:MyPicUtils.CopyPicWithMobileEnabled(pbTab1Pic.ImageLocation,tab1Pic),
                    PicType= CrownCommonKeyPicType.Hot_Img1,                  
                },
                      new CrownCommonKeyPic
                {
                    Extraideauuid=key.UUID,
                    PicTag=ColumnState.Unchanged,
                    PicUrl=MyTools.AddHttpHeader(tbTab2PicUrl.Text.Trim()),
                    PicUrlBackup =MyTools.AddHttpHeader(tbTab2PicUrl.Text.Trim()),
                    PicUrlTag=ColumnState.Unchanged,
                    Pic=string.IsNullOrEmpty(pbTab2Pic.ImageLocation)?null:MyPicUtils.CopyPicWithMobileEnabled(pbTab2Pic.ImageLocation,tab2Pic),
                    PicBackup=string.IsNullOrEmpty(pbTab2Pic.ImageLocation)?null:MyPicUtils.CopyPicWithMobileEnabled(pbTab2Pic.ImageLocation,tab2Pic),
                    PicType= CrownCommonKeyPicType.Hot_Img2,                  
                },
                      new CrownCommonKeyPic
                {
                    Extraideauuid=key.UUID,
                    PicTag=ColumnState.Unchanged,
                    PicUrl=MyTools.AddHttpHeader(tbTab3PicUrl.Text.Trim()),
                    PicUrlBackup =MyTools.AddHttpHeader(tbTab3PicUrl.Text.Trim()),
                    PicUrlTag=ColumnState.Unchanged,
                    Pic=string.IsNullOrEmpty(pbTab3Pic.ImageLocation)?null:MyPicUtils.CopyPicWithMobileEnabled(pbTab3Pic.ImageLocation,tab3Pic),
                    PicBackup=string.IsNullOrEmpty(pbTab3Pic.ImageLocation)?null:MyPicUtils.CopyPicWithMobileEnabled(pbTab3Pic.ImageLocation,tab3Pic),
                    PicType= CrownCommonKeyPicType.Hot_Img3,                    
                }
            };

            // A newly built key is marked Online and, further down, Mobile. This holds whatever
            // was typed, since no field here affects these two values.
            key.Tag = OnlineType.Online;
            // This is local time, not UTC.
            key.CreateTime = DateTime.Now;
            // DateTime.Now is read again here rather than reusing the creation value. UpdateTime
            // can therefore be a few ticks later than CreateTime instead of exactly equal.
            key.UpdateTime = DateTime.Now;
            key.DeviceType = DeviceType.Mobile;


           // The caller decides what to do with the key. Image files have already been copied by
           // now even if the key is never saved.
           return key;
        }
        #endregion

        #region 公用之有自主判断
        /// <summary>
        /// No device type is chosen here. Every OK click goes straight to
        /// saveMobileCrownCommonKeyword with no checks of its own first.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            //目前只支持手机
            
            saveMobileCrownCommonKeyword();
        }
        #endregion 

        /// <summary>
        /// Nothing is built or saved, so any values typed into the tabs are dropped when the form
        /// closes.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Closing goes through MyTools.FormClose rather than calling Close directly.
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Resets the listed boxes of all three tabs to empty strings and drops each tab's picture.
        /// After this, SetSupercrownidea produces empty names, and null Pic values for the
        /// pictures.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
        {
            // The tab name is cleared first, and then each numbered text box with its link box in
            // pairs.
            tbTab1Name.Text = string.Empty;
            tbTab1Text1.Text = string.Empty;
            tbTab1Url1.Text = string.Empty;
            tbTab1Text2.Text = string.Empty;
            tbTab1Url2.Text = string.Empty;
            tbTab1Text3.Text = string.Empty;
            tbTab1Url3.Text = string.Empty;
            tbTab1Text4.Text = string.Empty;
            tbTab1Url4.Text = string.Empty;
            tbTab1Text5.Text = string.Empty;
            tbTab1Url5.Text = string.Empty;
            tbTab1Text6.Text = string.Empty;
            tbTab1Url6.Text = string.Empty;
            tbTab1Text7.Text = string.Empty;
            tbTab1Url7.Text = string.Empty;
            // The eighth link box is cleared here along with the rows above it.
            tbTab1Url8.Text= string.Empty;
            // The picture link box is cleared separately from the picture itself.
            tbTab1PicUrl.Text= string.Empty;
            // A null ImageLocation makes string.IsNullOrEmpty true in SetSupercrownidea. This tab
            // then gets Pic and PicBackup of null, and no file is copied for it.
            pbTab1Pic.ImageLocation= null;

            // Tab 2 is cleared in the same order and with the same set of boxes as tab 1.
            tbTab2Name.Text = string.Empty;
            tbTab2Text1.Text = string.Empty;
            tbTab2Url1.Text = string.Empty;
            tbTab2Text2.Text = string.Empty;
            tbTab2Url2.Text = string.Empty;
            tbTab2Text3.Text = string.Empty;
            tbTab2Url3.Text = string.Empty;
            tbTab2Text4.Text = string.Empty;
            tbTab2Url4.Text = string.Empty;
            tbTab2Text5.Text = string.Empty;
            tbTab2Url5.Text = string.Empty;
            tbTab2Text6.Text = string.Empty;
            tbTab2Url6.Text = string.Empty;
            tbTab2Text7.Text = string.Empty;
            tbTab2Url7.Text = string.Empty;
            // As in tab 1, the eighth link box is emptied after the seventh row.
            tbTab2Url8.Text = string.Empty;
            tbTab2PicUrl.Text = string.Empty;
            // This clears tab 2's picture, with the same effect on the saved Pic as described for
            // tab 1.
            pbTab2Pic.ImageLocation = null;

            // Tab 3 follows the same pattern as the two tabs above.
            tbTab3Name.Text = string.Empty;
            tbTab3Text1.Text = string.Empty;
            tbTab3Url1.Text = string.Empty;
            tbTab3Text2.Text = string.Empty;
            tbTab3Url2.Text = string.Empty;
            tbTab3Text3.Text = string.Empty;
            tbTab3Url3.Text = string.Empty;
            tbTab3Text4.Text = string.Empty;
            tbTab3Url4.Text = string.Empty;
            tbTab3Text5.Text = string.Empty;
            tbTab3Url5.Text = string.Empty;
            tbTab3Text6.Text = string.Empty;
            tbTab3Url6.Text = string.Empty;
            tbTab3Text7.Text = string.Empty;
            tbTab3Url7.Text = string.Empty;
            // Tab 3's eighth link box is cleared here.
            tbTab3Url8.Text = string.Empty;
            tbTab3PicUrl.Text = string.Empty;
            // This is the last picture reset. The delete buttons' visibility is left as it was,
            // since only the load handler sets it in this code.
            pbTab3Pic.ImageLocation = null;

            // SetMobileSupercrownideaViewHtml runs only after every field is reset, so it sees the
            // emptied state of all three tabs at once.
            SetMobileSupercrownideaViewHtml();
        }

        /// <summary>
        /// The handler's name differs from the class name. It sets up the dialog's data and button
        /// state on load.
        /// </summary>
        private void MySuperextraideaAdds2_Load(object sender, EventArgs e)
        {
            // With no signed-in user, everything below is skipped. aDbKey and aAccount keep their
            // prior values, the form is not brought to front, the delete buttons keep their
            // designer visibility, and SetMobileSupercrownideaViewHtml is not called.
            if (BUser.CurrentUser == null)
            {
                // This early return leaves the form open; it does not close it.
                return;
            }
            // The database key must be fetched before the account lookup, because the lookup takes
            // it as its first argument.
            aDbKey = BAccount.GetDBKey();
            // The account is found by the current user's AccountID. The image folder in
            // SetSupercrownidea instead uses BAccount.CurrentAccount.AccountID.
            aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);

            // The dialog is raised above other windows before its button state and view are set.
            BringToFront();
            // The delete button shows only when the picture box already has a non-empty location.
            // Both null and "" hide it.
            btDeleteTab1Pic.Visible = pbTab1Pic.ImageLocation != null && !string.IsNullOrEmpty(pbTab1Pic.ImageLocation) ;
            // Tab 2's delete button follows the same rule as tab 1's.
            btDeleteTab2Pic.Visible = pbTab2Pic.ImageLocation != null && !string.IsNullOrEmpty(pbTab2Pic.ImageLocation);
            // Tab 3's delete button follows the same rule as tab 1's.
            btDeleteTab3Pic.Visible = pbTab3Pic.ImageLocation != null && !string.IsNullOrEmpty(pbTab3Pic.ImageLocation);
            // This runs last, after the account fields and button visibility are set, so it sees
            // the loaded state.
            SetMobileSupercrownideaViewHtml();
        }

    }


}
