/*
 * Reads an exported CSV of super crown ideas line by line, maps the header row to fixed column
 * slots, and turns each later row into either a normal or a shadow MSuperCrownidea with its
 * picture and subchain children. Each row is tied to a local plan and group through the two
 * id-to-uuid dictionaries, and it is dropped if either lookup fails or its idea id was already
 * taken earlier in the same call. Normal and shadow ideas are kept in separate buffers and written
 * through BSuperCrownidea.Insert each time their counter reaches a multiple of batchCount;
 * whatever is left is written after the last line. Progress is reported for normal ideas only and
 * ends with a Complete state. The method returns the running normal count and the shadow count.
 */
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
        /// Returns a two-element array: index 0 is the normal-idea count, which starts from
        /// lastSuperCrownideaCount and so includes earlier files, and index 1 is the number of
        /// shadow ideas parsed from this file alone. Rows that are skipped or that throw are not
        /// counted. The dictionaries map platform plan and group ids to local uuids, and they act
        /// as a filter: an idea whose plan or group is absent is never stored.
        /// </summary>
        private int[] GetSuperCrownideas(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, Dictionary<long, string> DicGroups, int deviceType, int batchCount, int lastSuperCrownideaCount)
        {
            // Exported picture files are looked up relative to the CSV's folder, so the folder is
            // cut at the last backslash. A path with no backslash makes LastIndexOf return -1, and
            // Substring then throws before the file is opened.
            string csvDir = aPath.Substring(0, aPath.LastIndexOf("\\"));
            // The counter continues from the previous call's total, so batch boundaries and
            // progress numbers are global across files. For example, with last = 150 and
            // batchCount = 100, the first flush happens at 200, after 50 rows from this file.
            int superCrownideaCount = lastSuperCrownideaCount;
            // Shadow rows are counted per file. Their batch boundaries therefore restart at zero
            // on every call.
            int shadowCount = 0;
            // The result is filled only after the reader is disposed. Index 0 holds the normal
            // count and index 1 the shadow count.
            int[] counts = new int[2];
            // The using block closes the file on every exit path. That includes an exception that
            // escapes the per-row try, such as one thrown by the final inserts.
            using (StreamReader streamReader = new StreamReader(aPath, aEncoding))
            {
                // Splits one physical line into fields. A line that yields null or no fields is
                // ignored below, so blank lines never count as the header.
                ReadCSV readCSV = new ReadCSV();
                List<MSuperCrownidea> superCrownideaList = new List<MSuperCrownidea>();
                List<MSuperCrownidea> shadowList = new List<MSuperCrownidea>();
                // Idea ids already buffered or inserted as normal ideas in this call. A second row
                // with the same id is skipped, but ids stored by earlier calls are not known here.
                HashSet<long> ideaIds = new HashSet<long>();
                // Shadow rows keep their own id set. A shadow and a normal row may therefore share
                // an ExtraideaId and both be stored.
                HashSet<long> shadowIdeaIds = new HashSet<long>();
                // A single result object is reused for every progress event. Its State and
                // CurrentNumber are overwritten before each InsertAsyncCallbackSuperCrownidea
                // call.
                InsertAsyncCallbackEventResult insertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();
                // The first non-empty parsed line is always treated as the header, whatever its
                // content.
                bool isHeader = true;
                // Maps logical slot numbers to physical column positions; slots 0 to 21 are the
                // ones assigned. Slots default to 0, so a header name that is not found makes its
                // field read column 0.
                int[] columnIndex = new int[29];
                string line = string.Empty;
                string[] fields = null;
                int fieldCount = 0;
                // Reads until ReadLine returns null at end of file. Each line is handled
                // independently except for the header flag and the shared buffers.
                while (true)
                {
                    line = streamReader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    // The raw line is handed to ReadCSV for field splitting. Quoting and embedded
                    // separators are handled there, not here.
                    fields = readCSV.GetReadLine(line);
                    if (fields == null || fields.Length == 0)
                    {
                        continue;
                    }
                    // The header branch only fills columnIndex. Data parsing starts on the next
                    // non-empty line.
                    if (isHeader)
                    {
                        // Column names are mapped only for the PC device type. For any other
                        // deviceType, every slot keeps its default of 0.
                        if (deviceType == (int)MelrorixEnum.DeviceType.PC)
                        {
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Header texts must match these literals exactly. Any other text,
                                // including one with extra spaces, leaves that slot unchanged. If
                                // a name appears twice, the later column wins.
                                switch (fields[i])
                                {
                                    case "推广计划ID":
                                        columnIndex[0] = i;
                                        break;
                                    case "推广组ID":
                                        columnIndex[1] = i;
                                        break;
                                    case "计算机超级皇冠创意ID":
                                        columnIndex[2] = i;
                                        break;
                                    case "计算机超级皇冠创意加密ID":
                                        columnIndex[3] = i;
                                        break;
                                    case "图片":
                                        columnIndex[4] = i;
                                        break;
                                    case "图片访问URL":
                                        columnIndex[5] = i;
                                        break;
                                    case "创意描述":
                                        columnIndex[6] = i;
                                        break;
                                    case "子链文字":
                                        columnIndex[7] = i;
                                        break;
                                    case "子链URL":
                                        columnIndex[8] = i;
                                        break;
                                    case "活动文字":
                                        columnIndex[9] = i;
                                        break;
                                    case "活动URL":
                                        columnIndex[10] = i;
                                        break;
                                    case "表格第1行文字":
                                        columnIndex[11] = i;
                                        break;
                                    case "表格第2行文字":
                                        columnIndex[12] = i;
                                        break;
                                    case "表格第2行URL":
                                        columnIndex[13] = i;
                                        break;
                                    case "表格第3行文字":
                                        columnIndex[14] = i;
                                        break;
                                    case "表格第3行URL":
                                        columnIndex[15] = i;
                                        break;
                                    case "表格第4行文字":
                                        columnIndex[16] = i;
                                        break;
                                    case "表格第4行URL":
                                        columnIndex[17] = i;
                                        break;
                                    case "超级皇冠创意状态":
                                        columnIndex[18] = i;
                                        break;
                                    case "取消暂停/暂停":
                                        columnIndex[19] = i;
                                        break;
                                    case "是否为修改未生效物料":
                                        columnIndex[20] = i;
                                        break;
                                    case "审核不通过原因":
                                        columnIndex[21] = i;
                                        break;
                                }
                            }
                        }
                        // Cleared for every device type, so exactly one line is consumed as the
                        // header.
                        isHeader = false;
                    }
                    else
                    {
                        // Each data row is parsed inside its own try. An exception, for example an
                        // index past the row's length, drops only that row: the catch logs it and
                        // the loop reads the next line.
                        try
                        {
                            // The fieldCount guards below compare against slot numbers, not
                            // against the physical positions in columnIndex. If headers are
                            // reordered, a guarded read can still go out of range and land in the
                            // catch.
                            fieldCount = fields.Length;
                            bool isShadow = false;
                            // Rows with 20 or fewer fields are always treated as normal ideas.
                            // Slot 20 is read only when the row is long enough to have been given
                            // one.
                            if (fieldCount > 20)
                            {
                                // Slot 20 marks the row as a shadow copy, which sends it down the
                                // second branch and into the shadow buffer.
                                isShadow = MyConvert.ToBool(fields[columnIndex[20]]);
                            }
                            MSuperCrownidea mSuperCrownidea = new MSuperCrownidea();
                            MSuperCrownidea shadowSuperCrownidea = new MSuperCrownidea();
                            string[] separator;
                            // The two branches build the same structure from the same slots. They
                            // differ in the flags set, the target buffer, the duplicate set, the
                            // counter, and which fields are read.
                            if (!isShadow)
                            {
                                // Imported ideas are stamped with the current time and marked as
                                // online, already uploaded, and not new. They arrive as matching
                                // the server rather than as local edits.
                                mSuperCrownidea.CreateTime = DateTime.Now;
                                mSuperCrownidea.UpdateTime = DateTime.Now;
                                mSuperCrownidea.Tag = MelrorixEnum.OnlineType.Online;
                                mSuperCrownidea.LocalState = MelrorixEnum.ErrorCode.Uploaded;
                                mSuperCrownidea.IsNew = 0;
                                shadowSuperCrownidea.IsShadow = 0;
                                // The ids and the uuid are set only when the row has more than 3
                                // fields. Shorter rows keep default ids and no new uuid.
                                if (fieldCount > 3)
                                {
                                    // A plan id with no entry in DicPlans makes continue skip the
                                    // whole row. The skip happens before anything is buffered or
                                    // counted.
                                    long planId = MyConvert.ToLong(fields[columnIndex[0]]);
                                    string planuuid = string.Empty;
                                    // continue here jumps to the next ReadLine of the while loop.
                                    // The row is skipped silently and nothing is logged.
                                    if (!DicPlans.TryGetValue(planId, out planuuid))
                                    {
                                        continue;
                                    }
                                    mSuperCrownidea.CpcPlanId = planId;
                                    mSuperCrownidea.Planuuid = planuuid;
                                    long groupId = MyConvert.ToLong(fields[columnIndex[1]]);
                                    string groupuuid = string.Empty;
                                    // The group must also be known locally. A known plan with an
                                    // unknown group still drops the row.
                                    if (!DicGroups.TryGetValue(groupId, out groupuuid))
                                    {
                                        continue;
                                    }
                                    mSuperCrownidea.GroupId = groupId;
                                    mSuperCrownidea.Groupuuid = groupuuid;
                                    mSuperCrownidea.ExtraideaId = MyConvert.ToLong(fields[columnIndex[2]]);
                                    // Within one call, only the first normal row for an id is
                                    // kept. Later duplicates are skipped before any uuid is
                                    // generated.
                                    if (ideaIds.Contains(mSuperCrownidea.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    // A fresh local uuid is made for every accepted idea. The
                                    // picture and every subchain copy this value so they link to
                                    // their parent.
                                    mSuperCrownidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }
                                // Subchains, activities and table rows all go into one list and
                                // are told apart only by Rank.
                                List<MSuperCrownideaSubchain> subchains = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> pics = new List<MSuperCrownideaPic>();
                                // rank runs across all groups in order: subchains, then
                                // activities, then table rows 1 to 4. For example, 2 subchains, 1
                                // activity and 1 row-1 text get ranks 1, 2, 3 and 4, and the next
                                // group starts at 5.
                                int rank = 1;
                                if (fieldCount > 4)
                                {
                                    MSuperCrownideaPic mSuperCrownideaPic = new MSuperCrownideaPic
                                    {
                                        Extraideauuid = mSuperCrownidea.Extraideauuid
                                    };
                                    // At most one picture is built per row. An empty cell adds no
                                    // picture, which leaves pics empty.
                                    string picCdnUrl = fields[columnIndex[4]];
                                    if (picCdnUrl != string.Empty)
                                    {
                                        mSuperCrownideaPic.PicCdnUrl = picCdnUrl;
                                        // The exported file's path is derived from the CDN URL and
                                        // the CSV folder. The stored name is taken from the same
                                        // URL.
                                        string exportedPicPath = MyPicUtils.ChangeCdn2Local(csvDir, picCdnUrl);
                                        string nameFromCdnurl = MyPicUtils.GetNameFromCdnurl(picCdnUrl);
                                        string localPath = BAccount.GetLocalPath(aDBKey, nameFromCdnurl);
                                        // The picture is copied into local storage only when the
                                        // export has it and no local file of that name exists yet.
                                        // An existing local file is never overwritten, and a
                                        // missing export still records the name.
                                        if (File.Exists(exportedPicPath) && !File.Exists(localPath))
                                        {
                                            MyPicUtils.CopyPic(exportedPicPath, localPath);
                                        }
                                        // The Backup fields start equal to their values and the
                                        // Tags start as Normal. A freshly imported column
                                        // therefore counts as unchanged.
                                        mSuperCrownideaPic.Pic = nameFromCdnurl;
                                        mSuperCrownideaPic.PicBackup = mSuperCrownideaPic.Pic;
                                        mSuperCrownideaPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        // Slot 5 is read whenever a picture CDN URL is present,
                                        // even if the row's field count is not checked against
                                        // slot 5.
                                        mSuperCrownideaPic.PicUrl = fields[columnIndex[5]];
                                        mSuperCrownideaPic.PicUrlBackup = mSuperCrownideaPic.PicUrl;
                                        mSuperCrownideaPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        pics.Add(mSuperCrownideaPic);
                                    }
                                }
                                // The description keeps the same value, backup and Normal tag
                                // pattern as the other editable columns.
                                if (fieldCount > 6)
                                {
                                    mSuperCrownidea.Description = fields[columnIndex[6]];
                                    mSuperCrownidea.DescriptionBackup = mSuperCrownidea.Description;
                                    mSuperCrownidea.DescriptionTag = MelrorixEnum.ColumnState.Normal;
                                }
                                // Names in slot 7 and URLs in slot 8 are split on the same literal
                                // delimiter and paired by position.
                                if (fieldCount > 7)
                                {
                                    string subchainNameText = fields[columnIndex[7]];
                                    // With StringSplitOptions.None, an empty cell splits into one
                                    // empty string. Each block below therefore adds at least one
                                    // entry with an empty name whenever its guard passes.
                                    separator = new string[1] { "<分隔>" };
                                    string[] subchainNames = subchainNameText.Split(separator, StringSplitOptions.None);
                                    string subchainUrlText = fields[columnIndex[8]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] subchainUrls = subchainUrlText.Split(separator, StringSplitOptions.None);
                                    // The loop length comes from the names. If there are fewer
                                    // URLs than names, subchainUrls[j] throws and the row is
                                    // dropped through the catch; extra URLs are ignored.
                                    for (int j = 0; j < subchainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = subchainNames[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        // Each URL gets the same backup and Normal tag treatment
                                        // as its name.
                                        mSuperCrownideaSubchain.Url = subchainUrls[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Activities use slots 9 and 10 and continue the rank count after
                                // the subchains, with the same name-to-URL pairing.
                                if (fieldCount > 9)
                                {
                                    string activityNameText = fields[columnIndex[9]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] activityNames = activityNameText.Split(separator, StringSplitOptions.None);
                                    string activityUrlText = fields[columnIndex[10]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] activityUrls = activityUrlText.Split(separator, StringSplitOptions.None);
                                    for (int k = 0; k < activityNames.Length; k++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = activityNames[k];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = activityUrls[k];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Table row 1 has names only. These entries get no Url, UrlBackup
                                // or UrlTag.
                                if (fieldCount > 11)
                                {
                                    string row1NameText = fields[columnIndex[11]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row1Names = row1NameText.Split(separator, StringSplitOptions.None);
                                    // One entry is added per delimited text, each taking the next
                                    // rank.
                                    for (int l = 0; l < row1Names.Length; l++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row1Names[l];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Table rows 2 to 4 follow the same pattern as the subchains:
                                // names and URLs from paired slots, split and matched by index.
                                if (fieldCount > 12)
                                {
                                    string row2NameText = fields[columnIndex[12]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row2Names = row2NameText.Split(separator, StringSplitOptions.None);
                                    string row2UrlText = fields[columnIndex[13]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row2Urls = row2UrlText.Split(separator, StringSplitOptions.None);
                                    for (int m = 0; m < row2Names.Length; m++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row2Names[m];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = row2Urls[m];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Table row 3 reads slots 14 and 15.
                                if (fieldCount > 14)
                                {
                                    string row3NameText = fields[columnIndex[14]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row3Names = row3NameText.Split(separator, StringSplitOptions.None);
                                    string row3UrlText = fields[columnIndex[15]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row3Urls = row3UrlText.Split(separator, StringSplitOptions.None);
                                    for (int n = 0; n < row3Names.Length; n++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row3Names[n];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = row3Urls[n];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Table row 4 reads slots 16 and 17. Its entries take the last
                                // ranks in the list.
                                if (fieldCount > 16)
                                {
                                    string row4NameText = fields[columnIndex[16]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row4Names = row4NameText.Split(separator, StringSplitOptions.None);
                                    string row4UrlText = fields[columnIndex[17]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row4Urls = row4UrlText.Split(separator, StringSplitOptions.None);
                                    for (int j = 0; j < row4Names.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = mSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row4Names[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = row4Urls[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Status and pause state come together. Slot 19 is read under the
                                // same fieldCount > 18 guard as slot 18.
                                if (fieldCount > 18)
                                {
                                    // The integer in the cell is cast straight to the status enum.
                                    // A value with no named member still casts without error.
                                    mSuperCrownidea.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(fields[columnIndex[18]]);
                                    mSuperCrownidea.Pause = MyConvert.ToBool(fields[columnIndex[19]]);
                                    mSuperCrownidea.PauseBackup = mSuperCrownidea.Pause;
                                    mSuperCrownidea.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }
                                // Only normal ideas take the audit-failure text from slot 21.
                                if (fieldCount > 21)
                                {
                                    mSuperCrownidea.AuditFailedReason = fields[columnIndex[21]];
                                }
                                mSuperCrownidea.SubchainList = subchains;
                                mSuperCrownidea.PicList = pics;
                                mSuperCrownidea.DeviceType = deviceType;
                                // The object returned by CompleteChainAndPic replaces the one just
                                // built. That returned object is what gets buffered and stored.
                                mSuperCrownidea = SuperCrownideaValue.CompleteChainAndPic(mSuperCrownidea);
                                superCrownideaList.Add(mSuperCrownidea);
                                // The id is recorded only after the idea reaches the buffer. Rows
                                // skipped earlier do not block a later row with the same id.
                                ideaIds.Add(mSuperCrownidea.ExtraideaId);
                                // The count is incremented first and then tested, so the counter
                                // includes this row. A batchCount of 0 makes the modulo throw.
                                // That exception is caught, but the idea has already been buffered
                                // and is still written by the final flush.
                                if (++superCrownideaCount % batchCount == 0)
                                {
                                    // Writes the whole buffer. The buffer is then cleared so the
                                    // next batch starts empty; without the Clear, rows would be
                                    // inserted again.
                                    BSuperCrownidea.Insert(aDBKey, superCrownideaList, null);
                                    insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Progress;
                                    insertAsyncCallbackEventResult.CurrentNumber = superCrownideaCount;
                                    // Reports the running total, including earlier files' counts,
                                    // as progress to the insert callback.
                                    InsertAsyncCallbackSuperCrownidea(new MyAsyncResult(insertAsyncCallbackEventResult));
                                    superCrownideaList.Clear();
                                    // Also reports the same total through the download progress
                                    // callback after each flushed batch.
                                    AsyncDownCallbackMethod(null, EnumState.Success, EnumProgressType.InProgress, superCrownideaCount);
                                }
                            }
                            else
                            {
                                // Shadow ideas are stamped like normal ones but with IsShadow set
                                // to 1.
                                shadowSuperCrownidea.CreateTime = DateTime.Now;
                                shadowSuperCrownidea.UpdateTime = DateTime.Now;
                                shadowSuperCrownidea.Tag = MelrorixEnum.OnlineType.Online;
                                shadowSuperCrownidea.LocalState = MelrorixEnum.ErrorCode.Uploaded;
                                shadowSuperCrownidea.IsNew = 0;
                                // This flag is what separates a shadow copy from the normal idea
                                // in storage.
                                shadowSuperCrownidea.IsShadow = 1;
                                // Shadow rows use the same plan and group filters as normal rows,
                                // but they check duplicates only against shadowIdeaIds.
                                if (fieldCount > 3)
                                {
                                    long planId = MyConvert.ToLong(fields[columnIndex[0]]);
                                    string planuuid = string.Empty;
                                    if (!DicPlans.TryGetValue(planId, out planuuid))
                                    {
                                        continue;
                                    }
                                    shadowSuperCrownidea.CpcPlanId = planId;
                                    shadowSuperCrownidea.Planuuid = planuuid;
                                    long groupId = MyConvert.ToLong(fields[columnIndex[1]]);
                                    string groupuuid = string.Empty;
                                    if (!DicGroups.TryGetValue(groupId, out groupuuid))
                                    {
                                        continue;
                                    }
                                    shadowSuperCrownidea.GroupId = groupId;
                                    shadowSuperCrownidea.Groupuuid = groupuuid;
                                    shadowSuperCrownidea.ExtraideaId = MyConvert.ToLong(fields[columnIndex[2]]);
                                    // Only repeated shadow rows are skipped here. A normal row
                                    // with the same id does not block the shadow.
                                    if (shadowIdeaIds.Contains(shadowSuperCrownidea.ExtraideaId))
                                    {
                                        continue;
                                    }
                                    // Shadow ideas get their own uuid, so their children link to
                                    // the shadow copy and not to the normal idea.
                                    shadowSuperCrownidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                                }
                                List<MSuperCrownideaSubchain> subchains = new List<MSuperCrownideaSubchain>();
                                List<MSuperCrownideaPic> pics = new List<MSuperCrownideaPic>();
                                // Ranking restarts at 1 for every row, in the same group order as
                                // the normal branch.
                                int rank = 1;
                                // The picture handling matches the normal branch, including the
                                // copy that runs only when the export exists and no local file
                                // does.
                                if (fieldCount > 4)
                                {
                                    MSuperCrownideaPic mSuperCrownideaPic = new MSuperCrownideaPic
                                    {
                                        Extraideauuid = shadowSuperCrownidea.Extraideauuid
                                    };
                                    string picCdnUrl = fields[columnIndex[4]];
                                    if (picCdnUrl != string.Empty)
                                    {
                                        mSuperCrownideaPic.PicCdnUrl = picCdnUrl;
                                        string exportedPicPath = MyPicUtils.ChangeCdn2Local(csvDir, picCdnUrl);
                                        string nameFromCdnurl = MyPicUtils.GetNameFromCdnurl(picCdnUrl);
                                        string localPath = BAccount.GetLocalPath(aDBKey, nameFromCdnurl);
                                        if (File.Exists(exportedPicPath) && !File.Exists(localPath))
                                        {
                                            MyPicUtils.CopyPic(exportedPicPath, localPath);
                                        }
                                        mSuperCrownideaPic.Pic = nameFromCdnurl;
                                        mSuperCrownideaPic.PicBackup = mSuperCrownideaPic.Pic;
                                        mSuperCrownideaPic.PicTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaPic.PicUrl = fields[columnIndex[5]];
                                        mSuperCrownideaPic.PicUrlBackup = mSuperCrownideaPic.PicUrl;
                                        mSuperCrownideaPic.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                                        pics.Add(mSuperCrownideaPic);
                                    }
                                }
                                // For shadows only the description value is set here.
                                if (fieldCount > 6)
                                {
                                    shadowSuperCrownidea.Description = fields[columnIndex[6]];
                                }
                                // The shadow branch builds subchains, activities and table rows 1
                                // to 4 from the same slots with the same splitting and index
                                // pairing.
                                if (fieldCount > 7)
                                {
                                    string subchainNameText = fields[columnIndex[7]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] subchainNames = subchainNameText.Split(separator, StringSplitOptions.None);
                                    string subchainUrlText = fields[columnIndex[8]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] subchainUrls = subchainUrlText.Split(separator, StringSplitOptions.None);
                                    for (int j = 0; j < subchainNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = shadowSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = subchainNames[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = subchainUrls[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                if (fieldCount > 9)
                                {
                                    string activityNameText = fields[columnIndex[9]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] activityNames = activityNameText.Split(separator, StringSplitOptions.None);
                                    string activityUrlText = fields[columnIndex[10]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] activityUrls = activityUrlText.Split(separator, StringSplitOptions.None);
                                    for (int j = 0; j < activityNames.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = shadowSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = activityNames[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = activityUrls[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Table row 1 again adds named entries with no URL.
                                if (fieldCount > 11)
                                {
                                    string row1NameText = fields[columnIndex[11]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row1Names = row1NameText.Split(separator, StringSplitOptions.None);
                                    for (int j = 0; j < row1Names.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = shadowSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row1Names[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                if (fieldCount > 12)
                                {
                                    string row2NameText = fields[columnIndex[12]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row2Names = row2NameText.Split(separator, StringSplitOptions.None);
                                    string row2UrlText = fields[columnIndex[13]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row2Urls = row2UrlText.Split(separator, StringSplitOptions.None);
                                    for (int j = 0; j < row2Names.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = shadowSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row2Names[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = row2Urls[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                if (fieldCount > 14)
                                {
                                    string row3NameText = fields[columnIndex[14]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row3Names = row3NameText.Split(separator, StringSplitOptions.None);
                                    string row3UrlText = fields[columnIndex[15]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row3Urls = row3UrlText.Split(separator, StringSplitOptions.None);
                                    for (int j = 0; j < row3Names.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = shadowSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row3Names[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = row3Urls[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                if (fieldCount > 16)
                                {
                                    string row4NameText = fields[columnIndex[16]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row4Names = row4NameText.Split(separator, StringSplitOptions.None);
                                    string row4UrlText = fields[columnIndex[17]];
                                    separator = new string[1] { "<分隔>" };
                                    string[] row4Urls = row4UrlText.Split(separator, StringSplitOptions.None);
                                    for (int j = 0; j < row4Names.Length; j++)
                                    {
                                        MSuperCrownideaSubchain mSuperCrownideaSubchain = new MSuperCrownideaSubchain();
                                        mSuperCrownideaSubchain.Extraideauuid = shadowSuperCrownidea.Extraideauuid;
                                        mSuperCrownideaSubchain.Rank = (SupercrownideaSubchainRank)rank++;
                                        mSuperCrownideaSubchain.Name = row4Names[j];
                                        mSuperCrownideaSubchain.NameBackup = mSuperCrownideaSubchain.Name;
                                        mSuperCrownideaSubchain.NameTag = MelrorixEnum.ColumnState.Normal;
                                        mSuperCrownideaSubchain.Url = row4Urls[j];
                                        mSuperCrownideaSubchain.UrlBackup = mSuperCrownideaSubchain.Url;
                                        mSuperCrownideaSubchain.UrlTag = MelrorixEnum.ColumnState.Normal;
                                        subchains.Add(mSuperCrownideaSubchain);
                                    }
                                }
                                // Status and pause are read from slots 18 and 19, as in the normal
                                // branch. Shadows do not read slot 21.
                                if (fieldCount > 18)
                                {
                                    shadowSuperCrownidea.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(fields[columnIndex[18]]);
                                    shadowSuperCrownidea.Pause = MyConvert.ToBool(fields[columnIndex[19]]);
                                    shadowSuperCrownidea.PauseBackup = shadowSuperCrownidea.Pause;
                                    shadowSuperCrownidea.PauseTag = MelrorixEnum.ColumnState.Normal;
                                }
                                shadowSuperCrownidea.SubchainList = subchains;
                                shadowSuperCrownidea.PicList = pics;
                                shadowSuperCrownidea.DeviceType = deviceType;
                                // As in the normal branch, the completed object returned here is
                                // the one that is buffered.
                                shadowSuperCrownidea = SuperCrownideaValue.CompleteChainAndPic(shadowSuperCrownidea);
                                shadowList.Add(shadowSuperCrownidea);
                                // Marks this shadow id as taken for the rest of the file.
                                shadowIdeaIds.Add(shadowSuperCrownidea.ExtraideaId);
                                // Shadow batches are counted from zero in this call and flushed
                                // without any progress callback.
                                if (++shadowCount % batchCount == 0)
                                {
                                    // The shadow buffer is written and cleared on its own
                                    // schedule, independent of the normal buffer.
                                    BSuperCrownidea.Insert(aDBKey, shadowList, null);
                                    shadowList.Clear();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the stack trace is logged, not the row content or the message.
                            // Reading then resumes with the next line.
                            MyLog.Bll.Print.ErrorFormat("Parse Extraidea Errors: {0}", ex.StackTrace.ToString());
                        }
                    }
                }
                // After the last line, the final total is reported before the remaining rows are
                // inserted.
                AsyncDownCallbackMethod(null, EnumState.Success, EnumProgressType.InProgress, superCrownideaCount);
                // Writes the last partial batch of normal ideas. This call runs even when the
                // buffer is empty.
                BSuperCrownidea.Insert(aDBKey, superCrownideaList, null);
                insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Progress;
                insertAsyncCallbackEventResult.CurrentNumber = superCrownideaCount;
                InsertAsyncCallbackSuperCrownidea(new MyAsyncResult(insertAsyncCallbackEventResult));
                superCrownideaList.Clear();
                // Remaining shadows are written after the normal ideas, so the normal leftovers
                // are stored first.
                BSuperCrownidea.Insert(aDBKey, shadowList, null);
                // The Complete event carries the normal-idea total only. Shadow counts are
                // returned but never reported through this callback.
                insertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.Complete;
                insertAsyncCallbackEventResult.CurrentNumber = superCrownideaCount;
                InsertAsyncCallbackSuperCrownidea(new MyAsyncResult(insertAsyncCallbackEventResult));
                shadowList.Clear();
                // The buffers and sets are cleared and dropped once everything has been written.
                // Nothing is reused after this point.
                shadowList = null;
                superCrownideaList.Clear();
                superCrownideaList = null;
                ideaIds.Clear();
                ideaIds = null;
                columnIndex = null;
                fields = null;
            }
            // The values are read after the using block, so the counts reflect every row accepted
            // before the reader was closed.
            counts[0] = superCrownideaCount;
            counts[1] = shadowCount;
            return counts;
        } 
	}
}
