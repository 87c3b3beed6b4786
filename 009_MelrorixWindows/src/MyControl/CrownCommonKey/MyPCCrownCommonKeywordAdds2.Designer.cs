using Melrorix.MyControl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.CrownCommonKey {
    public partial class MyPCCrownCommonKeywordAdds2 : MyDialogForm {

        #region 
        public RENNOTIA.Model.MCrownCommonKey SetSupercrownidea() {
            RENNOTIA.Model.MCrownCommonKey aSupercrownidea = new RENNOTIA.Model.MCrownCommonKey();
            aSupercrownidea.SubchainList = new List<RENNOTIA.Model.MCrownCommonKeySubchain> {
                #region  RENNOTIA.Model.MCrownCommonKeySubchain 
                new RENNOTIA.Model.MCrownCommonKeySubchain() {
                    #region 
                     Name = tbTab1Name.Text.Trim(), 
                     NameBackup = tbTab1Name.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = string.Empty, 
                     UrlBackup = string.Empty, 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank =  RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1NameRank
                    #endregion
                    
                },
                new RENNOTIA.Model.MCrownCommonKeySubchain() {
                    #region 
                     Name = tbTab1Text1.Text.Trim(), 
                     NameBackup = tbTab1Text1.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url1.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url1.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                         Rank =  RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url1Rank
                    #endregion
                },
                new RENNOTIA.Model.MCrownCommonKeySubchain() {
                    #region 
                     Name = tbTab1Text2.Text.Trim(), 
                     NameBackup = tbTab1Text2.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url2.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url2.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                    Extraideauuid=aSupercrownidea.Extraideauuid,
                    Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url2Rank
                    #endregion
                },
                new RENNOTIA.Model.MCrownCommonKeySubchain() {
                
                #region 
                     Name = tbTab1Text3.Text.Trim(), 
                     NameBackup = tbTab1Text3.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url3.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url3.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                    Extraideauuid=aSupercrownidea.Extraideauuid,
                    Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url3Rank
                    #endregion
                },
                new RENNOTIA.Model.MCrownCommonKeySubchain() {
                
                #region 
                     Name = tbTab1Text4.Text.Trim(), 
                     NameBackup = tbTab1Text4.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url4.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url4.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                    Extraideauuid=aSupercrownidea.Extraideauuid,
                    Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url4Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab1Text5.Text.Trim(), 
                     NameBackup = tbTab1Text5.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url5.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url5.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url5Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab1Text6.Text.Trim(), 
                     NameBackup = tbTab1Text6.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url6.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url6.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url6Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab1Text7.Text.Trim(), 
                     NameBackup = tbTab1Text7.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url7.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url7.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url7Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab1Text8.Text.Trim(), 
                     NameBackup = tbTab1Text8.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url8.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab1Url8.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab1Url8Rank
                #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab2Name.Text.Trim(), 
                     NameBackup = tbTab2Name.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = string.Empty, 
                     UrlBackup = string.Empty, 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2NameRank
                    #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab2Text1.Text.Trim(), 
                     NameBackup = tbTab2Text1.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url1.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url1.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url1Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                
                #region 
                     Name = tbTab2Text2.Text.Trim(), 
                     NameBackup = tbTab2Text2.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url2.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url2.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url2Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                
                #region 
                     Name = tbTab2Text3.Text.Trim(), 
                     NameBackup = tbTab2Text3.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url3.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url3.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url3Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                
                #region 
                     Name = tbTab2Text4.Text.Trim(), 
                     NameBackup = tbTab2Text4.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url4.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url4.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal,
                     Extraideauuid = aSupercrownidea.Extraideauuid,
                     Rank = RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url4Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                
                #region 
                     Name = tbTab2Text5.Text.Trim(), 
                     NameBackup = tbTab2Text5.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url5.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url5.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url5Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                
                #region 
                     Name = tbTab2Text6.Text.Trim(), 
                     NameBackup = tbTab2Text6.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url6.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url6.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url6Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab2Text7.Text.Trim(), 
                     NameBackup = tbTab2Text7.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url7.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url7.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url7Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab2Text8.Text.Trim(), 
                     NameBackup = tbTab2Text8.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url8.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab2Url8.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab2Url8Rank
                #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Name.Text.Trim(), 
                     NameBackup = tbTab3Name.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = string.Empty, 
                     UrlBackup = string.Empty, 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3NameRank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text1.Text.Trim(), 
                     NameBackup = tbTab3Text1.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url1.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url1.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url1Rank
                    #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text2.Text.Trim(), 
                     NameBackup = tbTab3Text2.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url2.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url2.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url2Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text3.Text.Trim(), 
                     NameBackup = tbTab3Text3.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url3.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url3.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url3Rank
                #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text4.Text.Trim(), 
                     NameBackup = tbTab3Text4.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url4.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url4.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url4Rank
                #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text5.Text.Trim(), 
                     NameBackup = tbTab3Text5.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url5.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url5.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url5Rank
                    #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text6.Text.Trim(), 
                     NameBackup = tbTab3Text6.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url6.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url6.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url6Rank
                 #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text7.Text.Trim(), 
                     NameBackup = tbTab3Text7.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url7.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url7.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url7Rank
                    #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab3Text8.Text.Trim(), 
                     NameBackup = tbTab3Text8.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url8.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab3Url8.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab3Url8Rank
                    #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Name.Text.Trim(), 
                     NameBackup = tbTab4Name.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = string.Empty, 
                     UrlBackup = string.Empty, 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Extraideauuid = aSupercrownidea.Extraideauuid,
                     Rank = RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4NameRank
                    #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text1.Text.Trim(), 
                     NameBackup = tbTab4Text1.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url1.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url1.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url1Rank
                #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text2.Text.Trim(), 
                     NameBackup = tbTab4Text2.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url2.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url2.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url2Rank
                #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text3.Text.Trim(), 
                     NameBackup = tbTab4Text3.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url3.Text.Trim()), 
                    UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url3.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url3Rank
                #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text4.Text.Trim(), 
                     NameBackup = tbTab4Text4.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url4.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url4.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url4Rank
                #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text5.Text.Trim(), 
                     NameBackup = tbTab4Text5.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url5.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url5.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url5Rank
                #endregion
                },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text6.Text.Trim(), 
                     NameBackup = tbTab4Text6.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url6.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url6.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url6Rank
                 #endregion
                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text7.Text.Trim(), 
                     NameBackup = tbTab4Text7.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url7.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url7.Text.Trim()), 
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                        Extraideauuid=aSupercrownidea.Extraideauuid,
                        Rank= RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url7Rank
                    #endregion

                 },
                 new RENNOTIA.Model.MCrownCommonKeySubchain() {
                #region 
                     Name = tbTab4Text8.Text.Trim(), 
                     NameBackup = tbTab4Text8.Text.Trim(), 
                     NameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal, 
                     Url = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url8.Text.Trim()), 
                     UrlBackup = RENNOTIA.Common.MyTools.AddHttpHeader(tbTab4Url8.Text.Trim()),
                     UrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal,
                     Extraideauuid = aSupercrownidea.Extraideauuid,
                     Rank = RENNOTIA.Model.CrownCommonKeySubchainRank.Tab4Url8Rank
                #endregion
                 }
                #endregion
            };
            string newFilename = aLocalImgBaseDirectory + RENNOTIA.Bll.BAccount.CurrentAccount.AccountID.ToString() + "\\" + (string.IsNullOrEmpty(this.pbPic.ImageLocation) ? null : System.IO.Path.GetFileName(this.pbPic.ImageLocation));
            aSupercrownidea.PicList = new List<RENNOTIA.Model.MCrownCommonKeyPic> {
#region pic
                new RENNOTIA.Model.MCrownCommonKeyPic() {
        Extraideauuid=aSupercrownidea.Extraideauuid,
        PicTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal,
        PicUrl=RENNOTIA.Common.MyTools.AddHttpHeader(tbPicUrl.Text.Trim()),
        PicUrlBackup=RENNOTIA.Common.MyTools.AddHttpHeader(tbPicUrl.Text.Trim()),
        PicUrlTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Normal,
        Pic=string.IsNullOrEmpty(this.pbPic.ImageLocation)?null:RENNOTIA.Common.MyPicUtils.CopyPicWithMobileEnabled(this.pbPic.ImageLocation,newFilename),
        PicBackup=string.IsNullOrEmpty(this.pbPic.ImageLocation)?null:RENNOTIA.Common.MyPicUtils.CopyPicWithMobileEnabled(this.pbPic.ImageLocation,newFilename),
        PicType=RENNOTIA.Model.CrownCommonKeyPicType.Common}
#endregion
            };
            aSupercrownidea.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Offline;
            aSupercrownidea.CreateTime = DateTime.Now;
            aSupercrownidea.UpdateTime = DateTime.Now;
            aSupercrownidea.DeviceType = 1;
            return aSupercrownidea;
        }
        #endregion
        private void btOK_Click(object sender, EventArgs e) {
            saveCrownCommonKeyword();
        }

        private void btCancel_Click(object sender, EventArgs e) {
            RENNOTIA.Common.MyTools.FormClose(this);
        }
    }
}
