using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using log4net;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Text;
namespace RENNOTIA.Bll
{
	public partial class BAccountDown
	{
        /// <summary>
        /// Reads one exported super crown creative CSV and stores every row whose plan and group
        /// are already known, splitting rows into live creatives and pending-edit copies. Returns
        /// two counts: [0] is the live count carried on from lastSuperCrownideaCount, and [1] is
        /// the pending count for this file only.
        /// </summary>
        private int[] GetSuperCrownideas(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastSuperCrownideaCount)
        {
            // Image paths in the CSV are resolved against the folder that holds the CSV. A path
            // with no backslash makes LastIndexOf return -1, and Substring then throws before the
            // file is opened.
            string text = aPath.Substring(0, aPath.LastIndexOf("\\"));
            // The live counter starts from the total left by earlier files, so progress numbers
            // keep rising across files. Batch boundaries are also measured on this running total:
            // with lastSuperCrownideaCount 95 and batchCount 100, the first flush comes after 5
            // rows of this file.
            int num = lastSuperCrownideaCount;
            int num2 = 0;
            int[] array = new int[2];
            using (StreamReader streamReader = new StreamReader(aPath, aEncoding))
            {
                ReadCSV readCSV = new ReadCSV();
                List<MSuperCrownidea> list = new List<MSuperCrownidea>();
                List<MSuperCrownidea> list2 = new List<MSuperCrownidea>();
                HashSet<long> hashSet = new HashSet<long>();
                HashSet<long> hashSet2 = new HashSet<long>();
                InsertAsyncCallbackEventResult insertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();
                bool flag = true;
                // Holds one column position per known header, in slots 0 to 21. Slots that are
                // never matched stay 0, so they read the first column.
                int[] array2 = new int[29];
                string text2 = string.Empty;
                string[] array3 = null;
                int num3 = 0;
                while (true)
                {
                    text2 = streamReader.ReadLine();
                    if (text2 == null)
                    {
                        break;
                    }
                    array3 = readCSV.GetReadLine(text2);
                    if (array3 == null || array3.Length == 0)
                    {
                        continue;
                    }
                    // The first non-empty line is taken as the header row and is never parsed as
                    // data. Blank lines and lines the reader returns as empty are skipped before
                    // this point, so they never count as the header.
                    if (flag)
                    {
                        // Header names are mapped only when deviceType is 1. For any other device
                        // type every slot keeps 0.
                        if (deviceType == 1)
                        {
                            for (int i = 0; i < array3.Length; i++)
                            {
                                switch (array3[i])
                                {
                                    case "推广计划ID":
                                        array2[0] = i;
                                        break;
                                    case "推广组ID":
                                        array2[1] = i;
                                        break;
                                    case "计算机超级皇冠创意ID":
                                        array2[2] = i;
                                        break;
                                    case "计算机超级皇冠创意加密ID":
                                        array2[3] = i;
                                        break;
                                    case "图片":
                                        array2[4] = i;
                                        break;
                                    case "图片访问URL":
                                        array2[5] = i;
                                        break;
                                    case "创意描述":
                                        array2[6] = i;
                                        break;
                                    case "子链文字":
                                        array2[7] = i;
                                        break;
                                    case "子链URL":
                                        array2[8] = i;
                                        break;
                                    case "活动文字":
                                        array2[9] = i;
                                        break;
                                    case "活动URL":
                                        array2[10] = i;
                                        break;
                                    case "表格第1行文字":
                                        array2[11] = i;
                                        break;
                                    case "表格第2行文字":
                                        array2[12] = i;
                                        break;
                                    case "表格第2行URL":
                                        array2[13] = i;
                                        break;
                                    case "表格第3行文字":
                                        array2[14] = i;
                                        break;
                                    case "表格第3行URL":
                                        array2[15] = i;
                                        break;
                                    case "表格第4行文字":
                                        array2[16] = i;
                                        break;
                                    case "表格第4行URL":
                                        array2[17] = i;
                                        break;
                                    case "超级皇冠创意状态":
                                        array2[18] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        array2[19] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        array2[20] = i;
                                        break;
                                    case "审核不通过原因":
                                        array2[21] = i;
                                        break;
                                }
                            }
                        }
                        flag = false;
                    }
                    else
                    {
                        try
                        {
                            num3 = array3.Length;
                            bool flag2 = false;
                            // These length checks compare the number of fields in the row, not the
                            // header position of the column. A short row leaves the later fields
                            // unset instead of failing.
                            if (num3 > 20)
                            {
                                // This flag decides which list the row goes to. True means an edit
                                // that has not taken effect yet, stored as a shadow copy. Rows
                                // with 20 or fewer fields are always treated as live.
                                flag2 = MyConvert.ToBool(array3[array2[20]]);
                            }
                            MSuperCrownidea mSuperCrownidea = new MSuperCrownidea();
                            MSuperCrownidea mSuperCrownidea2 = new MSuperCrownidea();
                            string[] array4;
                            if (!flag2)
                            {
                                mSuperCrownidea.CreateTime = DateTime.Now;
                                mSuperCrownidea.UpdateTime = DateTime.Now;
                                mSuperCrownidea.Tag = MelrorixEnum.OnlineType.Online;
                                mSuperCrownidea.LocalState = MelrorixEnum.ErrorCode.Uploaded;
                                mSuperCrownidea.IsNew = 0;
                                mSuperCrownidea2.IsShadow = 0;
                                if (num3 > 3)
                                {
                                    long num4 = MyConvert.ToLong(array3[array2[0]]);
                                    string text3 = string.Empty;
                                    // A row whose plan or group was not downloaded is skipped with
                                    // no error. The continue inside the try moves straight to the
                                    // next line and the row is not counted.
                                    if (!DicPlans.TryGetValue(num4, out text3))
                                    {
                                        continue;
                                    }
                                    mSuperCrownidea.CpcPlanId = num4;
                                    mSuperCrownidea.Planuuid = text3;
                                    long num5 = MyConvert.ToLong(array3[array2[1]]);
                                    string text4 = string.Empty;
                                    if (!DicGroups.TryGetValue(num5, out text4))
                                    {
                                        continue;
                                    }
                                    mSuperCrownidea.GroupId = num5;
                                    mSuperCrownidea.Groupuuid = text4;
                                    mSuperCrownidea.ExtraideaId = MyConvert.ToLong(array3[array2[2]]);
                                    // Live duplicates are detected by creative ID within this
                                    // file. Live and pending rows use separate sets, so a live
                                    // creative and its pending edit with the same ID are both
                                    // kept.
                                    if (hashSet.Contains(mSuperCrownidea.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    // A new local UUID ties the creative to its picture and
                                    // subchain records. It is assigned only when the row has more
                                    // than 3 fields, so shorter rows build children with no UUID.
                                    mSuperCrownidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }
                                List<MSuperCrownideaSubchain> list3 = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> list4 = new List<MSuperCrownideaPic>();
                                // One rank counter runs through every link group in a fixed order:
                                // subchains, then activities, then table rows 1 to 4. For example,
                                // 2 subchains and 1 activity take ranks 1, 2 and 3, and table row
                                // 1 starts at 4. Changing the order of the blocks below renumbers
                                // the links.
                                int num6 = 1;
                                if (num3 > 4)
                                {
                                    MSuperCrownideaPic mSuperCrownideaPic = new MSuperCrownideaPic
                                    {
                                        Extraideauuid = mSuperCrownidea.Extraideauuid
                                    };
                                    string text5 = array3[array2[4]];
                                    // An empty picture cell produces no picture record. The
                                    // picture list stays empty, and CompleteChainAndPic receives
                                    // it that way.
                                    if (text5 != string.Empty)
                                    {
                                        mSuperCrownideaPic.PicCdnUrl = text5;
                                        string text6 = MyPicUtils.ChangeCdn2Local(text, text5);
                                        string nameFromCdnurl = MyPicUtils.GetNameFromCdnurl(text5);
                                        string localPath = BAccount.GetLocalPath(aDBKey, nameFromCdnurl);
                                        // The image is copied into local storage only if the
                                        // exported file exists beside the CSV. The stored name is
                                        // recorded either way, even when no file was copied.
                                        if (File.Exists(text6) && !File.Exists(localPath))
                                        {
                                            MyPicUtils.CopyPic(text6, localPath);
                                        }
                                        mSuperCrownideaPic.Pic = nameFromCdnurl;
                                        // Every Backup field is set equal to its value and every
                                        // Tag to Normal, so a freshly downloaded creative starts
                                        // with no local changes.
                                        mSuperCrownideaPic.PicBackup = mSuperCrownideaPic.Pic;
                                        mSuperCrownideaPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaPic.PicUrl = array3[array2[5]];
                                        mSuperCrownideaPic.PicUrlBackup = mSuperCrownideaPic.PicUrl;
                                        mSuperCrownideaPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        list4.Add(mSuperCrownideaPic);
                                    }
                                }
                                if (num3 > 6)
                                {
                                    mSuperCrownidea.Description = array3[array2[6]];
                                    mSuperCrownidea.DescriptionBackup = mSuperCrownidea.Description;
                                    mSuperCrownidea.DescriptionTag = MelrorixEnum.ColumnState.Normal;
                                }
                                if (num3 > 7)
                                {
                                    string text7 = array3[array2[7]];
                                    array4 = new string[1] { "<分隔>" };
                                    // Names and URLs are split on the same separator and matched
                                    // by position. If a name part has no URL at the same position,
                                    // the index throws. The catch below then logs the error and
                                    // drops the whole row.
                                    string[] array5 = text7.Split(array4, StringSplitOptions.None);
                                    string text8 = array3[array2[8]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array6 = text8.Split(array4, StringSplitOptions.None);
                                    for (int j = 0; j < array5.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)num6++;
                                        mSuperCrownideaSubchain.Name = array5[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = array6[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list3.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                if (num3 > 9)
                                {
                                    string text9 = array3[array2[9]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array7 = text9.Split(array4, StringSplitOptions.None);
                                    string text10 = array3[array2[10]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array8 = text10.Split(array4, StringSplitOptions.None);
                                    for (int k = 0; k < array7.Length; k++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain2 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain2.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain2.Rank = (SupercrownideaSubchainRank)num6++;
                                        mSuperCrownideaSubchain2.Name = array7[k];
                                        mSuperCrownideaSubchain2.NameBackup = mSuperCrownideaSubchain2.Name;
                                        mSuperCrownideaSubchain2.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain2.Url = array8[k];
                                        mSuperCrownideaSubchain2.UrlBackup = mSuperCrownideaSubchain2.Url;
                                        mSuperCrownideaSubchain2.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list3.Add(mSuperCrownideaSubchain2);
                                    }
                                }
                                // Table row 1 holds text only, so its links get a name but no URL
                                // fields.
                                if (num3 > 11)
                                {
                                    string text11 = array3[array2[11]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array9 = text11.Split(array4, StringSplitOptions.None);
                                    for (int l = 0; l < array9.Length; l++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain3 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain3.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain3.Rank = (SupercrownideaSubchainRank)num6++;
                                        mSuperCrownideaSubchain3.Name = array9[l];
                                        mSuperCrownideaSubchain3.NameBackup = mSuperCrownideaSubchain3.Name;
                                        mSuperCrownideaSubchain3.NameTag = MelrorixEnum.ColumnState.Normal;
                                        list3.Add(mSuperCrownideaSubchain3);
                                    }
                                }
                                if (num3 > 12)
                                {
                                    string text12 = array3[array2[12]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array10 = text12.Split(array4, StringSplitOptions.None);
                                    string text13 = array3[array2[13]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array11 = text13.Split(array4, StringSplitOptions.None);
                                    for (int m = 0; m < array10.Length; m++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain4 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain4.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain4.Rank = (SupercrownideaSubchainRank)num6++;
                                        mSuperCrownideaSubchain4.Name = array10[m];
                                        mSuperCrownideaSubchain4.NameBackup = mSuperCrownideaSubchain4.Name;
                                        mSuperCrownideaSubchain4.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain4.Url = array11[m];
                                        mSuperCrownideaSubchain4.UrlBackup = mSuperCrownideaSubchain4.Url;
                                        mSuperCrownideaSubchain4.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list3.Add(mSuperCrownideaSubchain4);
                                    }
                                }
                                if (num3 > 14)
                                {
                                    string text14 = array3[array2[14]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array12 = text14.Split(array4, StringSplitOptions.None);
                                    string text15 = array3[array2[15]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array13 = text15.Split(array4, StringSplitOptions.None);
                                    for (int n = 0; n < array12.Length; n++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain5 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain5.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain5.Rank = (SupercrownideaSubchainRank)num6++;
                                        mSuperCrownideaSubchain5.Name = array12[n];
                                        mSuperCrownideaSubchain5.NameBackup = mSuperCrownideaSubchain5.Name;
                                        mSuperCrownideaSubchain5.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain5.Url = array13[n];
                                        mSuperCrownideaSubchain5.UrlBackup = mSuperCrownideaSubchain5.Url;
                                        mSuperCrownideaSubchain5.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list3.Add(mSuperCrownideaSubchain5);
                                    }
                                }
                                if (num3 > 16)
                                {
                                    string text16 = array3[array2[16]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array14 = text16.Split(array4, StringSplitOptions.None);
                                    string text17 = array3[array2[17]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array15 = text17.Split(array4, StringSplitOptions.None);
                                    for (int num7 = 0; num7 < array14.Length; num7++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain6 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain6.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain6.Rank = (SupercrownideaSubchainRank)num6++;
                                        mSuperCrownideaSubchain6.Name = array14[num7];
                                        mSuperCrownideaSubchain6.NameBackup = mSuperCrownideaSubchain6.Name;
                                        mSuperCrownideaSubchain6.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain6.Url = array15[num7];
                                        mSuperCrownideaSubchain6.UrlBackup = mSuperCrownideaSubchain6.Url;
                                        mSuperCrownideaSubchain6.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list3.Add(mSuperCrownideaSubchain6);
                                    }
                                }
                                if (num3 > 18)
                                {
                                    // Status is cast straight from the integer in the file. The
                                    // pause column is read together with it, so rows with 19
                                    // fields still reach index 19.
                                    mSuperCrownidea.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(array3[array2[18]]);
                                    mSuperCrownidea.Pause = MyConvert.ToBool(array3[array2[19]]);
                                    mSuperCrownidea.PauseBackup = mSuperCrownidea.Pause;
                                    mSuperCrownidea.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }
                                if (num3 > 21)
                                {
                                    // The audit failure reason is stored only for live creatives.
                                    // Pending copies never set it.
                                    mSuperCrownidea.AuditFailedReason = array3[array2[21]];
                                }
                                mSuperCrownidea.SubchainList = list3;
                                mSuperCrownidea.PicList = list4;
                                mSuperCrownidea.DeviceType = deviceType;
                                // The returned object replaces the local one, so everything below,
                                // including the list and the duplicate set, uses what
                                // CompleteChainAndPic returns.
                                mSuperCrownidea = SuperCrownideaValue.CompleteChainAndPic(mSuperCrownidea);
                                list.Add(mSuperCrownidea);
                                hashSet.Add(mSuperCrownidea.ExtraideaId);
                                // The counter goes up before the modulo, so a flush happens on the
                                // row that fills a batch, never on the first row. Progress is
                                // reported with the running total.
                                if (++num % batchCount == 0)
                                {
                                    // Insert is called with the list still filled, and the list is
                                    // cleared only after the progress callbacks. Each row is
                                    // therefore written exactly once, either here or in the final
                                    // flush.
                                    BSuperCrownidea.Insert(aDBKey, list, null);
                                    insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Progress;
                                    insertAsyncCallbackEventResult.CurrentNumber = num;
                                    InsertAsyncCallbackSuperCrownidea(new MyAsyncResult(insertAsyncCallbackEventResult));
                                    list.Clear();
                                    AsyncDownCallbackMethod(null, EnumState.Success, EnumProgressType.InProgress, num);
                                }
                            }
                            else
                            {
                                mSuperCrownidea2.CreateTime = DateTime.Now;
                                mSuperCrownidea2.UpdateTime = DateTime.Now;
                                mSuperCrownidea2.Tag = MelrorixEnum.OnlineType.Online;
                                mSuperCrownidea2.LocalState = MelrorixEnum.ErrorCode.Uploaded;
                                mSuperCrownidea2.IsNew = 0;
                                mSuperCrownidea2.IsShadow = 1;
                                if (num3 > 3)
                                {
                                    long num8 = MyConvert.ToLong(array3[array2[0]]);
                                    string text18 = string.Empty;
                                    if (!DicPlans.TryGetValue(num8, out text18))
                                    {
                                        continue;
                                    }
                                    mSuperCrownidea2.CpcPlanId = num8;
                                    mSuperCrownidea2.Planuuid = text18;
                                    long num9 = MyConvert.ToLong(array3[array2[1]]);
                                    string text19 = string.Empty;
                                    if (!DicGroups.TryGetValue(num9, out text19))
                                    {
                                        continue;
                                    }
                                    mSuperCrownidea2.GroupId = num9;
                                    mSuperCrownidea2.Groupuuid = text19;
                                    mSuperCrownidea2.ExtraideaId = MyConvert.ToLong(array3[array2[2]]);
                                    if (hashSet2.Contains(mSuperCrownidea2.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    mSuperCrownidea2.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }
                                List<MSuperCrownideaSubchain> list5 = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> list6 = new List<MSuperCrownideaPic>();
                                int num10 = 1;
                                if (num3 > 4)
                                {
                                    MSuperCrownideaPic mSuperCrownideaPic2 = new MSuperCrownideaPic
                                    {
                                        Extraideauuid = mSuperCrownidea2.Extraideauuid
                                    };
                                    string text20 = array3[array2[4]];
                                    if (text20 != string.Empty)
                                    {
                                        mSuperCrownideaPic2.PicCdnUrl = text20;
                                        string text21 = MyPicUtils.ChangeCdn2Local(text, text20);
                                        string nameFromCdnurl2 = MyPicUtils.GetNameFromCdnurl(text20);
                                        string localPath2 = BAccount.GetLocalPath(aDBKey, nameFromCdnurl2);
                                        if (File.Exists(text21) && !File.Exists(localPath2))
                                        {
                                            MyPicUtils.CopyPic(text21, localPath2);
                                        }
                                        mSuperCrownideaPic2.Pic = nameFromCdnurl2;
                                        mSuperCrownideaPic2.PicBackup = mSuperCrownideaPic2.Pic;
                                        mSuperCrownideaPic2.PicTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaPic2.PicUrl = array3[array2[5]];
                                        mSuperCrownideaPic2.PicUrlBackup = mSuperCrownideaPic2.PicUrl;
                                        mSuperCrownideaPic2.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        list6.Add(mSuperCrownideaPic2);
                                    }
                                }
                                // Pending copies keep only the description text. Its Backup and
                                // Tag are left unset, unlike on the live path.
                                if (num3 > 6)
                                {
                                    mSuperCrownidea2.Description = array3[array2[6]];
                                }
                                if (num3 > 7)
                                {
                                    string text22 = array3[array2[7]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array16 = text22.Split(array4, StringSplitOptions.None);
                                    string text23 = array3[array2[8]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array17 = text23.Split(array4, StringSplitOptions.None);
                                    for (int num11 = 0; num11 < array16.Length; num11++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain7 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain7.Extraideauuid = mSuperCrownidea2.Extraideauuid;
                                        mSuperCrownideaSubchain7.Rank = (SupercrownideaSubchainRank)num10++;
                                        mSuperCrownideaSubchain7.Name = array16[num11];
                                        mSuperCrownideaSubchain7.NameBackup = mSuperCrownideaSubchain7.Name;
                                        mSuperCrownideaSubchain7.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain7.Url = array17[num11];
                                        mSuperCrownideaSubchain7.UrlBackup = mSuperCrownideaSubchain7.Url;
                                        mSuperCrownideaSubchain7.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list5.Add(mSuperCrownideaSubchain7);
                                    }
                                }
                                if (num3 > 9)
                                {
                                    string text24 = array3[array2[9]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array18 = text24.Split(array4, StringSplitOptions.None);
                                    string text25 = array3[array2[10]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array19 = text25.Split(array4, StringSplitOptions.None);
                                    for (int num12 = 0; num12 < array18.Length; num12++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain8 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain8.Extraideauuid = mSuperCrownidea2.Extraideauuid;
                                        mSuperCrownideaSubchain8.Rank = (SupercrownideaSubchainRank)num10++;
                                        mSuperCrownideaSubchain8.Name = array18[num12];
                                        mSuperCrownideaSubchain8.NameBackup = mSuperCrownideaSubchain8.Name;
                                        mSuperCrownideaSubchain8.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain8.Url = array19[num12];
                                        mSuperCrownideaSubchain8.UrlBackup = mSuperCrownideaSubchain8.Url;
                                        mSuperCrownideaSubchain8.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list5.Add(mSuperCrownideaSubchain8);
                                    }
                                }
                                if (num3 > 11)
                                {
                                    string text26 = array3[array2[11]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array20 = text26.Split(array4, StringSplitOptions.None);
                                    for (int num13 = 0; num13 < array20.Length; num13++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain9 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain9.Extraideauuid = mSuperCrownidea2.Extraideauuid;
                                        mSuperCrownideaSubchain9.Rank = (SupercrownideaSubchainRank)num10++;
                                        mSuperCrownideaSubchain9.Name = array20[num13];
                                        mSuperCrownideaSubchain9.NameBackup = mSuperCrownideaSubchain9.Name;
                                        mSuperCrownideaSubchain9.NameTag = MelrorixEnum.ColumnState.Normal;
                                        list5.Add(mSuperCrownideaSubchain9);
                                    }
                                }
                                if (num3 > 12)
                                {
                                    string text27 = array3[array2[12]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array21 = text27.Split(array4, StringSplitOptions.None);
                                    string text28 = array3[array2[13]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array22 = text28.Split(array4, StringSplitOptions.None);
                                    for (int num14 = 0; num14 < array21.Length; num14++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain10 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain10.Extraideauuid = mSuperCrownidea2.Extraideauuid;
                                        mSuperCrownideaSubchain10.Rank = (SupercrownideaSubchainRank)num10++;
                                        mSuperCrownideaSubchain10.Name = array21[num14];
                                        mSuperCrownideaSubchain10.NameBackup = mSuperCrownideaSubchain10.Name;
                                        mSuperCrownideaSubchain10.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain10.Url = array22[num14];
                                        mSuperCrownideaSubchain10.UrlBackup = mSuperCrownideaSubchain10.Url;
                                        mSuperCrownideaSubchain10.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list5.Add(mSuperCrownideaSubchain10);
                                    }
                                }
                                if (num3 > 14)
                                {
                                    string text29 = array3[array2[14]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array23 = text29.Split(array4, StringSplitOptions.None);
                                    string text30 = array3[array2[15]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array24 = text30.Split(array4, StringSplitOptions.None);
                                    for (int num15 = 0; num15 < array23.Length; num15++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain11 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain11.Extraideauuid = mSuperCrownidea2.Extraideauuid;
                                        mSuperCrownideaSubchain11.Rank = (SupercrownideaSubchainRank)num10++;
                                        mSuperCrownideaSubchain11.Name = array23[num15];
                                        mSuperCrownideaSubchain11.NameBackup = mSuperCrownideaSubchain11.Name;
                                        mSuperCrownideaSubchain11.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain11.Url = array24[num15];
                                        mSuperCrownideaSubchain11.UrlBackup = mSuperCrownideaSubchain11.Url;
                                        mSuperCrownideaSubchain11.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list5.Add(mSuperCrownideaSubchain11);
                                    }
                                }
                                if (num3 > 16)
                                {
                                    string text31 = array3[array2[16]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array25 = text31.Split(array4, StringSplitOptions.None);
                                    string text32 = array3[array2[17]];
                                    array4 = new string[1] { "<分隔>" };
                                    string[] array26 = text32.Split(array4, StringSplitOptions.None);
                                    for (int num16 = 0; num16 < array25.Length; num16++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain12 = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain12.Extraideauuid = mSuperCrownidea2.Extraideauuid;
                                        mSuperCrownideaSubchain12.Rank = (SupercrownideaSubchainRank)num10++;
                                        mSuperCrownideaSubchain12.Name = array25[num16];
                                        mSuperCrownideaSubchain12.NameBackup = mSuperCrownideaSubchain12.Name;
                                        mSuperCrownideaSubchain12.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain12.Url = array26[num16];
                                        mSuperCrownideaSubchain12.UrlBackup = mSuperCrownideaSubchain12.Url;
                                        mSuperCrownideaSubchain12.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        list5.Add(mSuperCrownideaSubchain12);
                                    }
                                }
                                if (num3 > 18)
                                {
                                    mSuperCrownidea2.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(array3[array2[18]]);
                                    mSuperCrownidea2.Pause = MyConvert.ToBool(array3[array2[19]]);
                                    mSuperCrownidea2.PauseBackup = mSuperCrownidea2.Pause;
                                    mSuperCrownidea2.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }
                                mSuperCrownidea2.SubchainList = list5;
                                mSuperCrownidea2.PicList = list6;
                                mSuperCrownidea2.DeviceType = deviceType;
                                mSuperCrownidea2 = SuperCrownideaValue.CompleteChainAndPic(mSuperCrownidea2);
                                list2.Add(mSuperCrownidea2);
                                hashSet2.Add(mSuperCrownidea2.ExtraideaId);
                                // Pending batches are flushed on their own counter and raise no
                                // progress callback. Progress reflects live creatives only.
                                if (++num2 % batchCount == 0)
                                {
                                    BSuperCrownidea.Insert(aDBKey, list2, null);
                                    list2.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in a data row drops only that row and logs its stack
                            // trace. The counters are raised after the row is added, so a failed
                            // row is never counted.
                            MyLog.Bll.Print.ErrorFormat("Parse Extraidea Errors: {0}", ex.StackTrace.ToString());
                        }
                    }
                }
                // Final flush for both lists. It writes the partial batch left after the last full
                // one, and it runs even when that batch is empty.
                AsyncDownCallbackMethod(null, EnumState.Success, EnumProgressType.InProgress, num);
                BSuperCrownidea.Insert(aDBKey, list, null);
                insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Progress;
                insertAsyncCallbackEventResult.CurrentNumber = num;
                InsertAsyncCallbackSuperCrownidea(new MyAsyncResult(insertAsyncCallbackEventResult));
                list.Clear();
                BSuperCrownidea.Insert(aDBKey, list2, null);
                // Completion is reported after the pending rows are written, and it carries the
                // live count only.
                insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Complete;
                insertAsyncCallbackEventResult.CurrentNumber = num;
                InsertAsyncCallbackSuperCrownidea(new MyAsyncResult(insertAsyncCallbackEventResult));
                list2.Clear();
                list2 = null;
                list.Clear();
                list = null;
                hashSet.Clear();
                hashSet = null;
                array2 = null;
                array3 = null;
            }
            // Both counts go back to the caller. The live count already includes
            // lastSuperCrownideaCount, so the caller can pass it to the next file as is.
            array[0] = num;
            array[1] = num2;
            return array;
        } 
	}
}
