/*
 * Loads an account's super crown ideas from a downloaded CSV export into the local database.
 * GetPcSuperCrownideas reads the header row to map column titles to slots of an index array. It
 * then turns each data row into one entity with picture and sub-link child lists, and a flag
 * column sends it to either an originals list or a shadows list. Each list skips repeated idea IDs
 * and is written through the business layer's InsertList every batchCount entries and once more
 * after the file ends. SaveMOBILE_SUPER_CROWN_IDEA times the companion mobile loader, logs its
 * counts and turns any failure into a user-facing exception.
 */
using Melrorix.StartUp.Core.Transfer.Download;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.Windows.MyClass;
using ModelService = RENNOTIA.Bll.ModelService;
namespace Melrorix.StartUp.Core.Transfer
{
    public partial class AccountDown
    {
        /// <summary>
        /// Returns a two-element array: [0] is the number of original ideas stored and [1] is the
        /// number of shadow ideas. Rows are read one at a time, and entities are inserted in
        /// batches of batchCount, so memory holds at most one batch per list. batchCount must be
        /// positive, because every counted row is checked with a modulo against it.
        /// </summary>
        int[] GetPcSuperCrownideas(SGmodel model, DBKey aDBKey, Encoding aEncoding, int deviceType, int batchCount)
        {
            // Pictures are looked up beside the CSV, in the folder that holds it. csvPath must
            // contain a backslash, since LastIndexOf returns -1 otherwise and Substring(0, -1)
            // throws before any row is read.
            string cdndisk = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            int extraideasCount = 0, shadowsCount = 0;
            List<SuperCrownidea> SuperCrownideas = new List<SuperCrownidea>();
            List<SuperCrownidea> Shadows = new List<SuperCrownidea>();
            // Originals and shadows are de-duplicated separately, so the same idea ID can be
            // stored once as an original and once as a shadow. A repeat within one group is
            // dropped, and the first row for that ID wins.
            HashSet<Int64> SinglePlanSuperCrownIdeaSet = new HashSet<Int64>();
            HashSet<Int64> SinglePlanShadowSet = new HashSet<Int64>();
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                bool first = true;
                // Slots 0 to 21 hold the column position for each known header title. Slots never
                // matched stay 0, so their fields are read from the first column.
                int[] index = new int[29];
                string _strLine = string.Empty;
                string[] aryLine = null;
                int columnCount = 0;

                // The header is the first line that parses to a non-empty array, and every later
                // non-empty line is a data row. Empty or unparsable lines are skipped without
                // being counted.
                while ((_strLine = sr.ReadLine()) != null)
                {
                    // Parsing runs outside the try block below, so an exception thrown here ends
                    // the whole load instead of skipping the row.
                    aryLine = ReadCSVBase.GetReadLine(_strLine);
                    if (aryLine == null || aryLine.Length == 0)
                    { continue; }
                    if (first)
                    {
                        // Titles are mapped only when deviceType is the pc value. For any other
                        // device type every slot stays 0, and every field of every row is read
                        // from column 0.
                        if (deviceType == (int)DeviceType.pc)
                        {
                            for (int i = 0; i < aryLine.Length; i++)
                            {
                                // Each recognised title stores its column position in a fixed
                                // slot, and unknown titles are ignored. If a title appears twice,
                                // the later column wins because it is assigned last.
                                switch (aryLine[i])
                                {
                                    case "推广计划ID":
                                        index[0] = i;
                                        break;
                                    case "推广组ID":
                                        index[1] = i;
                                        break;
                                    case "计算机超级皇冠创意ID":
                                        index[2] = i;
                                        break;
                                    case "计算机超级皇冠创意加密ID":
                                        index[3] = i;
                                        break;
                                    case "图片":
                                        index[4] = i;
                                        break;
                                    case "图片访问URL":
                                        index[5] = i;
                                        break;
                                    case "创意描述":
                                        index[6] = i;
                                        break;
                                    case "子链文字":
                                        index[7] = i;
                                        break;
                                    case "子链URL":
                                        index[8] = i;
                                        break;
                                    case "活动文字":
                                        index[9] = i;
                                        break;
                                    case "活动URL":
                                        index[10] = i;
                                        break;
                                    case "表格第1行文字":
                                        index[11] = i;
                                        break;
                                    case "表格第2行文字":
                                        index[12] = i;
                                        break;
                                    case "表格第2行URL":
                                        index[13] = i;
                                        break;
                                    case "表格第3行文字":
                                        index[14] = i;
                                        break;
                                    case "表格第3行URL":
                                        index[15] = i;
                                        break;
                                    case "表格第4行文字":
                                        index[16] = i;
                                        break;
                                    case "表格第4行URL":
                                        index[17] = i;
                                        break;
                                    case "超级皇冠创意状态":
                                        index[18] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        index[19] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        index[20] = i;
                                        break;
                                    case "审核不通过原因":
                                        index[21] = i;
                                        break;

                                }
                            }
                        }

                        // Cleared even when no titles are mapped, so the header line itself is
                        // never parsed as data.
                        first = false;

                    }
                    else
                    {
                        // Everything from here to the batch insert sits inside one try block. Any
                        // exception, including an index past the end of the row or of a split URL
                        // array, drops only this row.
                        try
                        {
                            columnCount = aryLine.Length;
                            bool IsShadow = false;
                            // The guards in this method compare against the row's column count,
                            // not against the mapped position. A row with 21 or fewer fields is
                            // always treated as an original, whatever its flag column says.
                            if (columnCount > 20)
                            {
                                IsShadow = MyConvert.ToBool(aryLine[index[20]]);
                            }

                            // Both objects are created for every row, and only the one chosen by
                            // the flag is filled and stored.
                            SuperCrownidea extraidea = new SuperCrownidea();
                            SuperCrownidea shadow = new SuperCrownidea();

                            // Originals also keep backup copies and tags for description and
                            // pause, and read the audit-failure reason. Shadow rows fill a smaller
                            // set of fields.
                            if (!IsShadow)
                            {
                                extraidea.CreateTime = DateTime.Now;
                                extraidea.UpdateTime = DateTime.Now;
                                extraidea.Tag = OnlineType.normal;
                                extraidea.LocalState = ErrorCode.normal;
                                extraidea.IsNew = 0;
                                shadow.IsShadow = false;
                                // With four or more fields the row supplies plan, group and idea
                                // IDs. GetPlanUUid and GetGroupUUid resolve the plan and group IDs
                                // to local identifiers through aDBKey. The new entity gets a fresh
                                // local UUID only after the duplicate check passes.
                                if (columnCount > 3)
                                {
                                    Int64 cpcPlanId = MyConvert.ToLong(aryLine[index[0]]);
                                    extraidea.CpcPlanId = cpcPlanId;
                                    extraidea.Planuuid = GetPlanUUid(cpcPlanId, aDBKey);
                                    Int64 groupId = MyConvert.ToLong(aryLine[index[1]]);
                                    extraidea.GroupId = groupId;
                                    extraidea.Groupuuid = GetGroupUUid(groupId, aDBKey);
                                    extraidea.ExtraideaId = MyConvert.ToLong(aryLine[index[2]]);
                                    // continue inside the try jumps to the next CSV line, so a
                                    // repeated idea ID costs no UUID, picture copy or insert, and
                                    // the counter is not advanced.
                                    if (SinglePlanSuperCrownIdeaSet.Contains(extraidea.ExtraideaId))
                                    { continue; }
                                    // Every child created below (picture and sub-links) carries
                                    // this UUID, so it must be assigned before they are built.
                                    extraidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }
                                List<SuperCrownideaSubchain> subchains = new List<SuperCrownideaSubchain>();
                                List<SuperCrownideaPic> pics = new List<SuperCrownideaPic>();
                                int rank = 1;
                                // At most one picture is kept per row. An empty picture cell adds
                                // nothing, which leaves PicList empty.
                                if (columnCount > 4)
                                {
                                    SuperCrownideaPic pic = new SuperCrownideaPic { Extraideauuid = extraidea.Extraideauuid };
                                    string CDNUrl = aryLine[index[4]];
                                    if (CDNUrl != string.Empty)
                                    {
                                        pic.PicCdnUrl = CDNUrl;
                                        // The CDN URL is mapped to a file under the CSV's folder,
                                        // and that file is copied to the account's own local
                                        // picture path. Only the file name taken from the URL is
                                        // stored in Pic.
                                        string localPath = MyPicUtils.ChangeCdn2Local(cdndisk, CDNUrl);
                                        string name = MyPicUtils.GetNameFromCdnurl(CDNUrl);
                                        string fileName = accountBusiness.GetLocalPath(aDBKey, name);
                                        MyPicUtils.CopyPic(localPath, fileName);
                                        pic.Pic = name;
                                        pic.PicBackup = pic.Pic;
                                        pic.PicTag = ColumnState.normal;
                                        // The picture access URL is read only when a picture is
                                        // present. The guard above checks only the column count,
                                        // not the position of this slot.
                                        pic.PicUrl = aryLine[index[5]];
                                        pic.PicUrlBackup = pic.PicUrl;
                                        pic.PicUrlTag = ColumnState.normal;
                                        pics.Add(pic);
                                    }
                                }
                                // The description is kept twice: the current value and a backup.
                                // The tag marks the column as unchanged.
                                if (columnCount > 6)
                                {
                                    extraidea.Description = aryLine[index[6]];
                                    extraidea.DescriptionBackup = extraidea.Description;
                                    extraidea.DescriptionTag = ColumnState.normal;
                                }
                                // Sub-links and their URLs share one cell each, with items
                                // separated by the separator token. The name array and the URL
                                // array are paired by position.
                                if (columnCount > 7)
                                {
                                    string[] tmpSubchains = aryLine[index[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpSubchainurls = aryLine[index[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    // The loop length comes from the name array. If the URL cell
                                    // holds fewer items, indexing it throws and the row is
                                    // dropped. An empty name cell still splits into one empty
                                    // item, so it yields one sub-link with an empty name.
                                    for (int i = 0; i < tmpSubchains.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = extraidea.Extraideauuid;
                                        // rank is shared by every group in this row, so ranks run
                                        // on across groups. For example, 2 sub-links, 1 activity
                                        // and one entry each in table rows 1 to 4 get ranks 1-2,
                                        // 3, 4, 5, 6 and 7. The resulting number is cast straight
                                        // to the rank enum.
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmpSubchains[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpSubchainurls[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                // Activity entries are stored as further sub-links in the same
                                // list. They follow the sub-links in rank order.
                                if (columnCount > 9)
                                {
                                    string[] tmpActivitys = aryLine[index[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpActivityurls = aryLine[index[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmpActivitys.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = extraidea.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmpActivitys[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpActivityurls[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                // Table row 1 has text only, so these entries get a name but no
                                // URL, URL backup or URL tag.
                                if (columnCount > 11)
                                {
                                    string[] tmp11 = aryLine[index[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp11.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = extraidea.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp11[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                // Table rows 2 to 4 work like the sub-links. Each has a text cell
                                // and a URL cell split on the same token and paired by position.
                                if (columnCount > 12)
                                {
                                    string[] tmp12 = aryLine[index[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpurl12 = aryLine[index[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp12.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = extraidea.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp12[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpurl12[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                if (columnCount > 14)
                                {
                                    string[] tmp14 = aryLine[index[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpurl14 = aryLine[index[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp14.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = extraidea.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp14[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpurl14[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                if (columnCount > 16)
                                {
                                    string[] tmp16 = aryLine[index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpurl16 = aryLine[index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp16.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = extraidea.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp16[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpurl16[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                // Status is parsed as an integer and cast to the status enum
                                // without a range check. Pause is parsed as a boolean and gets a
                                // backup copy and a tag.
                                if (columnCount > 18)
                                {
                                    extraidea.Status = (StatusAll)MyConvert.ToInt(aryLine[index[18]]);
                                    extraidea.Pause = MyConvert.ToBool(aryLine[index[19]]);
                                    extraidea.PauseBackup = extraidea.Pause;
                                    extraidea.PauseTag = ColumnState.normal;
                                }
                                // Needs at least 22 fields, so shorter rows leave the
                                // audit-failure reason unset.
                                if (columnCount > 21)
                                {
                                    extraidea.AuditFailedReason = aryLine[index[21]];

                                }
                                extraidea.SubchainList = subchains;
                                extraidea.PicList = pics;
                                extraidea.DeviceType = (DeviceType)deviceType;
                                // The result replaces the local variable, so whatever
                                // CompleteChainAndPic returns is what gets stored.
                                extraidea = ModelService.SuperCrownideaValue.CompleteChainAndPic(extraidea);
                                SuperCrownideas.Add(extraidea);
                                // The ID is recorded only after the entity is fully built. A row
                                // that threw earlier leaves the ID free for a later row.
                                SinglePlanSuperCrownIdeaSet.Add(extraidea.ExtraideaId);
                                // The counter rises only for stored rows. Example with batchCount
                                // 5000: inserts happen at the 5000th and 10000th originals, and
                                // each refreshes the label by 5000. The list is cleared so the
                                // next batch starts empty.
                                if ((++extraideasCount) % batchCount == 0)
                                {
                                    IoC.Get<ISuperCrownideaPcBusiness>(null).InsertList(aDBKey, SuperCrownideas);
                                    Refreshlabel("superpccrownidea", batchCount, 0);
                                    SuperCrownideas.Clear();
                                }
                            }
                            else
                            {
                                // Shadow rows are built the same way, but IsShadow is true and
                                // they are de-duplicated against their own set.
                                shadow.CreateTime = DateTime.Now;
                                shadow.UpdateTime = DateTime.Now;
                                shadow.Tag = OnlineType.normal;
                                shadow.LocalState = ErrorCode.normal;
                                shadow.IsNew = 0;
                                shadow.IsShadow = true;
                                if (columnCount > 3)
                                {
                                    Int64 cpcPlanId = MyConvert.ToLong(aryLine[index[0]]);
                                    shadow.CpcPlanId = cpcPlanId;
                                    shadow.Planuuid = GetPlanUUid(cpcPlanId, aDBKey);
                                    Int64 groupId = MyConvert.ToLong(aryLine[index[1]]);
                                    shadow.GroupId = groupId;
                                    shadow.Groupuuid = GetGroupUUid(groupId, aDBKey);
                                    shadow.ExtraideaId = MyConvert.ToLong(aryLine[index[2]]);
                                    // Only repeated shadow IDs are skipped here. An original with
                                    // the same ID does not block the shadow.
                                    if (SinglePlanShadowSet.Contains(shadow.ExtraideaId))
                                    { continue; }
                                    shadow.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }
                                List<SuperCrownideaSubchain> subchains = new List<SuperCrownideaSubchain>();
                                List<SuperCrownideaPic> pics = new List<SuperCrownideaPic>();
                                int rank = 1;
                                if (columnCount > 4)
                                {
                                    SuperCrownideaPic pic = new SuperCrownideaPic { Extraideauuid = shadow.Extraideauuid };
                                    string CDNUrl = aryLine[index[4]];
                                    if (CDNUrl != string.Empty)
                                    {
                                        pic.PicCdnUrl = CDNUrl;
                                        string localPath = MyPicUtils.ChangeCdn2Local(cdndisk, CDNUrl);
                                        string name = MyPicUtils.GetNameFromCdnurl(CDNUrl);
                                        string fileName = accountBusiness.GetLocalPath(aDBKey, name);
                                        MyPicUtils.CopyPic(localPath, fileName);
                                        pic.Pic = name;
                                        pic.PicBackup = pic.Pic;
                                        pic.PicTag = ColumnState.normal;
                                        pic.PicUrl = aryLine[index[5]];
                                        pic.PicUrlBackup = pic.PicUrl;
                                        pic.PicUrlTag = ColumnState.normal;
                                        pics.Add(pic);
                                    }
                                }
                                // Shadows keep the description without a backup copy or tag.
                                if (columnCount > 6)
                                {
                                    shadow.Description = aryLine[index[6]];
                                }
                                if (columnCount > 7)
                                {
                                    string[] tmpSubchains = aryLine[index[7]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpSubchainurls = aryLine[index[8]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    // The same position pairing applies as for originals: a
                                    // shorter URL list makes the row throw and be skipped.
                                    for (int i = 0; i < tmpSubchains.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = shadow.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmpSubchains[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpSubchainurls[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                if (columnCount > 9)
                                {
                                    string[] tmpActivitys = aryLine[index[9]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpActivityurls = aryLine[index[10]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmpActivitys.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = shadow.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmpActivitys[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpActivityurls[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                if (columnCount > 11)
                                {
                                    string[] tmp11 = aryLine[index[11]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp11.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = shadow.Extraideauuid;
                                        // rank counts on across the groups of the shadow row in
                                        // the same way, starting at 1.
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp11[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                if (columnCount > 12)
                                {
                                    string[] tmp12 = aryLine[index[12]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpurl12 = aryLine[index[13]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp12.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = shadow.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp12[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpurl12[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                if (columnCount > 14)
                                {
                                    string[] tmp14 = aryLine[index[14]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpurl14 = aryLine[index[15]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp14.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = shadow.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp14[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpurl14[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                if (columnCount > 16)
                                {
                                    string[] tmp16 = aryLine[index[16]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    string[] tmpurl16 = aryLine[index[17]].Split(new string[] { "<分隔>" }, StringSplitOptions.None);
                                    for (int i = 0; i < tmp16.Length; i++)
                                    {
                                        var s = new SuperCrownideaSubchain();
                                        s.Extraideauuid = shadow.Extraideauuid;
                                        s.Rank = (SupercrownideaSubchainRank)rank++;
                                        s.Name = tmp16[i];
                                        s.NameBackup = s.Name;
                                        s.NameTag = ColumnState.normal;
                                        s.Url = tmpurl16[i];
                                        s.UrlBackup = s.Url;
                                        s.UrlTag = ColumnState.normal;
                                        subchains.Add(s);
                                    }
                                }
                                // Shadows take status and pause the same way but never read the
                                // audit-failure reason.
                                if (columnCount > 18)
                                {
                                    shadow.Status = (StatusAll)MyConvert.ToInt(aryLine[index[18]]);
                                    shadow.Pause = MyConvert.ToBool(aryLine[index[19]]);
                                    shadow.PauseBackup = shadow.Pause;
                                    shadow.PauseTag = ColumnState.normal;
                                }
                                // The shadow's child lists and device type are set before
                                // CompleteChainAndPic, in the same order as for originals.
                                shadow.SubchainList = subchains;
                                shadow.PicList = pics;
                                shadow.DeviceType = (DeviceType)deviceType;
                                shadow = ModelService.SuperCrownideaValue.CompleteChainAndPic(shadow);
                                Shadows.Add(shadow);
                                SinglePlanShadowSet.Add(shadow.ExtraideaId);
                                // Shadow batches are inserted without refreshing the progress
                                // label, so the label reflects originals only.
                                if ((++shadowsCount) % batchCount == 0)
                                {
                                    IoC.Get<ISuperCrownideaPcBusiness>(null).InsertList(aDBKey, Shadows);
                                    Shadows.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A bad row is logged with its message and stack trace and skipped. Parsing
                            // continues, and that row is not counted in the totals.
                            _log.ErrorFormat("Parse Extraidea Errors: {0}", ex);
                        }
                    }
                }
                // Flushes the partial last batch after the file ends. With 12000 originals and
                // batchCount 5000, this inserts the last 2000 entities and refreshes the label by
                // 12000 % 5000 = 2000. On an exact multiple, the list is empty and the label is
                // refreshed by 0.
                IoC.Get<ISuperCrownideaPcBusiness>(null).InsertList(aDBKey, SuperCrownideas);
                Refreshlabel("superpccrownidea", extraideasCount % batchCount, 0);
                SuperCrownideas.Clear();
                // The remaining shadows are flushed the same way.
                IoC.Get<ISuperCrownideaPcBusiness>(null).InsertList(aDBKey, Shadows);
                Shadows.Clear();
                Shadows = null;
                SuperCrownideas.Clear();
                SuperCrownideas = null;
                SinglePlanSuperCrownIdeaSet.Clear();
                SinglePlanSuperCrownIdeaSet = null;
                index = null;
                aryLine = null;
            }
            // The counts cover only stored, non-duplicate rows. Duplicate and failed rows are left
            // out.
            return new int[2] { extraideasCount, shadowsCount };
        }


        /// <summary>
        /// Loads the mobile super crown ideas through GetMobileSuperCrownideas and returns only the
        /// number of originals stored. The shadow count is written to the log but not returned.
        /// </summary>
        public int SaveMOBILE_SUPER_CROWN_IDEA(SGmodel model, DBKey dbkey)
        {
            // A single stopwatch times the whole read-and-insert step. The elapsed time goes into
            // the log line below.
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            try
            {
                stopWatch.Reset();
                stopWatch.Start();
                // Passes device type 2 and a batch size of 5000 to the mobile loader, together
                // with the encoding held by this class in aEnCoding.
                var counters = GetMobileSuperCrownideas(model, dbkey, aEnCoding, 2, 5000);
                stopWatch.Stop();
                // Logs the original count, the shadow count and the elapsed milliseconds. This
                // happens only on success.
                _log.Info(string.Format("获取并插入移动超级皇冠创意：原{0}个,影{1}个,{2}毫秒", counters[0], counters[1], stopWatch.ElapsedMilliseconds));
                return counters[0];
            }
            catch (Exception ex)
            {
                // The full exception is logged here, because the exception thrown below carries
                // only a fixed message and does not wrap the original.
                _log.Error("获取并插入移动超级皇冠创意异常:", ex);
                // A disk-full case is recognised only by the text "disk is full" in the exception
                // message. Any other failure, parse or database, gets the general retry message.
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }
    }
}
