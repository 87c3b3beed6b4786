/*
 * Reads a CSV line by line and turns each data row into a CrownCommonKey with its tab-name
 * subchains, link subchains and pictures. It writes these to the account database in batches
 * through ICrownCommonKeyMobileBusiness. The first non-empty line is the header: it fills a
 * 23-slot table that maps column names to positions, and every later row reads its cells through
 * that table. Rows whose slot-21 cell is true go to a shadow list, which has its own duplicate
 * set, counter and batches. Picture cells also copy image files found beside the CSV into the
 * account's local storage. A second method times a PC crown list load and replaces its failures
 * with fixed-message exceptions.
 */
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Transfer.Download;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll.ModelService;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Transfer
{
	public partial class AccountDown
	{
        #region 新建移动皇冠词
        /// <summary>
        /// 移动皇冠词
        /// </summary>
        /// <param name="model"></param>
        /// <param name="aDBKey"></param>
        /// <param name="aEncoding"></param>
        /// <returns></returns>
        private int[] GetMobileCrownCommonkeys(SGmodel model, DBKey aDBKey, Encoding aEncoding, int deviceType,int batchCount = 10000)
		{
            // Returns two counts: [0] is the number of normal rows queued for insert and [1] the
            // number of shadow rows. dirpath is the CSV's own folder, used to find picture files.
            // csvPath must contain a backslash; otherwise LastIndexOf returns -1 and Substring
            // throws before the file is opened.
            string dirpath = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            // Counts normal rows accepted so far. It decides when a batch is flushed and gives the
            // figures passed to Refreshlabel.
            int trackCount = 0;
            // Counts shadow rows the same way. Shadow batches flush on their own schedule and are
            // never reported through Refreshlabel.
            int trackcounteffectshadow = 0;

            int[] counts = new int[2];
			// aEncoding must match the file, because header cells are compared with exact strings.
			// A wrong decoding matches nothing and leaves every slot at 0.
			using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
			{
                AccountDown.CrownCommonkeyAndShadowsStruct cckstruct = new AccountDown.CrownCommonkeyAndShadowsStruct()
                {
                    extraideas = new List<CrownCommonKey>(),
                    shadows = new List<CrownCommonKey>()
                };

                Dictionary<long, string> dic = new Dictionary<long, string>();

                // Holds normal rows not yet written. It is cleared after each successful batch
                // insert, so at most batchCount normal rows wait in memory at once; the shadow
                // list below behaves the same.
                List<CrownCommonKey> list_CrownCommonKey = new List<CrownCommonKey>();
                List<CrownCommonKey> list_CrownCommonKeyShadow = new List<CrownCommonKey>();

                // Tracks Ids already accepted, with one set per kind. A repeated Id among normal
                // rows, or among shadow rows, is skipped after its first occurrence. The same Id
                // can still appear once as normal and once as shadow.
                HashSet<long> hashset_ulongs = new HashSet<long>();
                HashSet<long> hashset_ulongs_shadow = new HashSet<long>();

                InsertAsyncCallbackEventResult eventResult = new InsertAsyncCallbackEventResult();
                // Stays true until the first line that parses to something, which is treated as
                // the header whatever its content.
                bool isTitle = true;

                // Slot meanings follow the header switch below. Slots 0-3 hold the plan, group,
                // word id and encrypted id; 4-6 the three tab names; 7-12 picture and picture-URL
                // pairs; 13-18 subchain text and URL pairs; 19-22 status, pause, shadow flag and
                // audit reason. A slot whose header is not found keeps 0 and so points at the
                // first column.
                int[] indexsadd = new int[23];

                string aReadLine = string.Empty;
                string[] splitAdd = null;

                int fieldCount = 0;
                // Set to true only around a batch InsertList call. The catch below uses it to tell
                // a database failure, which is rethrown, from a row-building failure, which is
                // logged and skipped.
                bool inInsert = false;

                while ((aReadLine = sr.ReadLine()) != null)
                {
                    // Lines that parse to null or to no cells are skipped before the header test.
                    // Blank leading lines therefore do not use up the header turn.
                    splitAdd = ReadCSVBase.GetReadLine(aReadLine);
                    if (splitAdd == null || splitAdd.Length == 0)
                    {
                        continue;
                    }
                    if (isTitle)
                    {
                        // Only deviceType 2 reads the header into the slot table. For any other
                        // value the header line is still consumed, and every slot stays 0.
                        if (deviceType == 2)
						{
							for (int j = 0; j < splitAdd.Length; j++)
							{
								string header = splitAdd[j];
								// Header text must match exactly. Unknown columns fall to default
								// and are ignored. If a header appears twice, the later position
								// overwrites the earlier one.
								switch (header)
								{
								// Each case stores the column position j in its fixed slot. The
								// continue moves the enclosing for loop on to the next header
								// cell.
								case "推广计划ID":
									{
										indexsadd[0] = j;
										continue;
									}
								case "推广组ID":
									{
										indexsadd[1] = j;
										continue;
									}
								case "皇冠通用词ID":
									{
										indexsadd[2] = j;
										continue;
									}
								case "皇冠通用词加密ID":
									{
										indexsadd[3] = j;
										continue;
									}
								case "页签1名称":
									{
										indexsadd[4] = j;
										continue;
									}
								case "页签2名称":
									{
										indexsadd[5] = j;
										continue;
									}
								case "页签3名称":
									{
										indexsadd[6] = j;
										continue;
									}
								case "页签1图片":
									{
										indexsadd[7] = j;
										continue;
									}
								case "页签1图片访问URL":
									{
										indexsadd[8] = j;
										continue;
									}
								case "页签2图片":
									{
										indexsadd[9] = j;
										continue;
									}
								case "页签2图片访问URL":
									{
										indexsadd[10] = j;
										continue;
									}
								case "页签3图片":
									{
										indexsadd[11] = j;
										continue;
									}
								case "页签3图片访问URL":
									{
										indexsadd[12] = j;
										continue;
									}
								case "页签1子链文字":
									{
										indexsadd[13] = j;
										continue;
									}
								case "页签1子链URL":
									{
										indexsadd[14] = j;
										continue;
									}
								case "页签2子链文字":
									{
										indexsadd[15] = j;
										continue;
									}
								case "页签2子链URL":
									{
										indexsadd[16] = j;
										continue;
									}
								case "页签3子链文字":
									{
										indexsadd[17] = j;
										continue;
									}
								case "页签3子链URL":
									{
										indexsadd[18] = j;
										continue;
									}
								case "皇冠通用词状态":
                                    {
                                    	indexsadd[19] = j;
                                    	continue;
                                    }
                                case "取消暂停/暂停":
                                    {
                                    	indexsadd[20] = j;
                                    	continue;
                                    }
                                case "是否为修改未生效物料":
                                    {
                                    	indexsadd[21] = j;
                                    	continue;
                                    }
                                case "审核不通过原因":
                                    {
                                    	indexsadd[22] = j;
                                    	continue;
                                    }
                                default:
                                    continue;
                                }
                            }
                        }

                        // Cleared after the first non-empty line for any deviceType, so every
                        // later line is handled as data.
                        isTitle = false;
                    }
					else
					{
						try
						{
							// The guards below compare the row's cell count with slot numbers, not
							// with the mapped column positions. For example, a row with 10 cells
							// gets ids, the three tab names and the cover picture (which needs
							// more than 8 cells), but not the second picture (which needs more
							// than 10).
							fieldCount = splitAdd.Length;
							bool isShadow = false;
							// The shadow flag needs more than 21 cells, so shorter rows always
							// take the normal branch.
							if (fieldCount > 21)
							{
								isShadow = MyConvert.ToBool(splitAdd[indexsadd[21]]);
							}
							// Both objects are created for every row, but only the one chosen by
							// isShadow is filled and queued.
							CrownCommonKey model_CrownCommonKey = new CrownCommonKey();
							CrownCommonKey model_CrownCommonKeyShadow = new CrownCommonKey();

                            if (!isShadow)
                            {
                                // Every stored word starts in the same state: both timestamps set
                                // to now, Tag and LocalState Normal, and IsNew 0.
                                model_CrownCommonKey.CreateTime = DateTime.Now;
                                model_CrownCommonKey.UpdateTime = DateTime.Now;
                                model_CrownCommonKey.Tag = OnlineType.Normal;
                                model_CrownCommonKey.LocalState = ErrorCode.Normal;
                                model_CrownCommonKey.IsNew = 0;
                                model_CrownCommonKeyShadow.IsShadow = false;

                                // Rows with three or fewer cells leave CpcPlanId, GroupId, Id and
                                // UUID unset. The child objects built below then copy that unset
                                // UUID.
                                if (fieldCount > 3)
                                {
                                    long aPlanId = MyConvert.ToLong(splitAdd[indexsadd[0]]);
                                    model_CrownCommonKey.CpcPlanId = aPlanId;
                                    // Plan and group UUIDs come from GetPlanUUid and GetGroupUUid,
                                    // looked up with the numeric ids read from this row.
                                    model_CrownCommonKey.Planuuid = GetPlanUUid(aPlanId, aDBKey);

                                    long aGrpupId = MyConvert.ToLong(splitAdd[indexsadd[1]]);
                                    model_CrownCommonKey.GroupId = aGrpupId;
                                    model_CrownCommonKey.Groupuuid = GetGroupUUid(aGrpupId, aDBKey);

                                    model_CrownCommonKey.Id = MyConvert.ToLong(splitAdd[indexsadd[2]]);
                                    // The duplicate check runs after the plan and group lookups
                                    // but before a UUID is issued, so a skipped repeat consumes no
                                    // new UUID.
                                    if (hashset_ulongs.Contains(model_CrownCommonKey.Id))
                                    {
                                        continue;
                                    }

                                    // The UUID must be set before the subchain and picture objects
                                    // are built, because each copies it into Extraideauuid to link
                                    // back to this word.
                                    model_CrownCommonKey.UUID = BMobileCrownCommonKey.NewUUID(aDBKey);
                                }

                                List<CrownCommonKeySubchain> sublist = new List<CrownCommonKeySubchain>();
                                List<CrownCommonKeyPic> piclist = new List<CrownCommonKeyPic>();
                                // Rank counter for the link subchains. It is reset to the starting
                                // value of each tab's range just before that tab's loop.
                                int rank = 1;
                                // The three tab names become subchains with the fixed ranks
                                // Lable1, Lable2 and Lable3. They need more than 4, 5 and 6 cells
                                // respectively.
                                if (fieldCount > 4)
                                {
                                    CrownCommonKeySubchain subModel = new CrownCommonKeySubchain();

                                    subModel.Extraideauuid = model_CrownCommonKey.UUID;
                                    subModel.Name = splitAdd[indexsadd[4]];
                                    // Each value is copied into its Backup field and given a
                                    // Normal tag. The same pattern repeats for every editable
                                    // field below.
                                    subModel.NameBackup = subModel.Name;
                                    subModel.NameTag = ColumnState.Normal;
                                    subModel.Rank = CrownCommonKeySubchainRank.Lable1;
                                    sublist.Add(subModel);
                                }

                                if (fieldCount > 5)
                                {
                                    CrownCommonKeySubchain subModel = new CrownCommonKeySubchain();

                                    subModel.Extraideauuid = model_CrownCommonKey.UUID;
                                    subModel.Name = splitAdd[indexsadd[5]];
                                    subModel.NameBackup = subModel.Name;
                                    subModel.NameTag = ColumnState.Normal;
                                    subModel.Rank = CrownCommonKeySubchainRank.Lable2;
                                    sublist.Add(subModel);
                                }

                                if (fieldCount > 6)
                                {
                                    CrownCommonKeySubchain subModel = new CrownCommonKeySubchain();

                                    subModel.Extraideauuid = model_CrownCommonKey.UUID;
                                    subModel.Name = splitAdd[indexsadd[6]];
                                    subModel.NameBackup = subModel.Name;
                                    subModel.NameTag = ColumnState.Normal;
                                    subModel.Rank = CrownCommonKeySubchainRank.Lable3;
                                    sublist.Add(subModel);
                                }

                                // Picture 1 (type Cover) reads slots 7 and 8 and needs more than 8
                                // cells. An empty picture cell skips the picture entirely,
                                // including its URL cell.
                                if (fieldCount > 8)
                                {
                                    CrownCommonKeyPic subModel = new CrownCommonKeyPic { Extraideauuid = model_CrownCommonKey.UUID };

                                    string filepic = splitAdd[indexsadd[7]];
                                    if (filepic != string.Empty)
                                    {
                                        subModel.PicCdnUrl = filepic;
                                        // The source path is built from the CSV folder and the
                                        // cell value. The file is copied to the path
                                        // accountBusiness gives for the file name taken from the
                                        // cell. Pic keeps only that file name, while PicCdnUrl
                                        // keeps the original cell.
                                        string sourcefile = MyPicUtils.ChangeCdn2Local(dirpath, filepic);

                                        string filename = MyPicUtils.GetNameFromCdnurl(filepic);

                                        string destfile = accountBusiness.GetLocalPath(aDBKey, filename);

                                        MyPicUtils.CopyPic(sourcefile, destfile);

                                        subModel.Pic = filename;
                                        subModel.PicBackup = subModel.Pic;
                                        subModel.PicTag = ColumnState.Normal;

                                        subModel.PicUrl = splitAdd[indexsadd[8]];
                                        subModel.PicUrlBackup = subModel.PicUrl;
                                        subModel.PicType = CrownCommonKeyPicType.Cover;
                                        subModel.PicUrlTag = ColumnState.Normal;
                                        piclist.Add(subModel);
                                    }
                                }
                                // Picture 2 reads slots 9 and 10, gets type Avator, and needs more
                                // than 10 cells.
                                if (fieldCount > 10)
                                {
                                    CrownCommonKeyPic subModel = new CrownCommonKeyPic { Extraideauuid = model_CrownCommonKey.UUID };

                                    string filepic = splitAdd[indexsadd[9]];
                                    if (filepic != string.Empty)
                                    {
                                        subModel.PicCdnUrl = filepic;
                                        string sourcefile = MyPicUtils.ChangeCdn2Local(dirpath, filepic);

                                        string filename = MyPicUtils.GetNameFromCdnurl(filepic);
                                        string destfile = accountBusiness.GetLocalPath(aDBKey, filename);

                                        MyPicUtils.CopyPic(sourcefile, destfile);

                                        subModel.Pic = filename;
                                        subModel.PicBackup = subModel.Pic;
                                        subModel.PicTag = ColumnState.Normal;

                                        subModel.PicUrl = splitAdd[indexsadd[10]];
                                        subModel.PicUrlBackup = subModel.PicUrl;
                                        subModel.PicType = CrownCommonKeyPicType.Avator;
                                        subModel.PicUrlTag = ColumnState.Normal;
                                        piclist.Add(subModel);
                                    }
                                }
                                // Picture 3 reads slots 11 and 12, gets type UrlPic, and needs
                                // more than 12 cells.
                                if (fieldCount > 12)
                                {
                                    CrownCommonKeyPic subModel = new CrownCommonKeyPic { Extraideauuid = model_CrownCommonKey.UUID };

                                    string filepic = splitAdd[indexsadd[11]];
                                    if (filepic != string.Empty)
                                    {
                                        subModel.PicCdnUrl = filepic;
                                        string sourcefile = MyPicUtils.ChangeCdn2Local(dirpath, filepic);

                                        string filename = MyPicUtils.GetNameFromCdnurl(filepic);
                                        string destfile = accountBusiness.GetLocalPath(aDBKey, filename);

                                        MyPicUtils.CopyPic(sourcefile, destfile);

                                        subModel.Pic = filename;
                                        subModel.PicBackup = subModel.Pic;
                                        subModel.PicTag = ColumnState.Normal;

                                        subModel.PicUrl = splitAdd[indexsadd[12]];
                                        subModel.PicUrlBackup = subModel.PicUrl;
                                        subModel.PicType = CrownCommonKeyPicType.UrlPic;
                                        subModel.PicUrlTag = ColumnState.Normal;
                                        piclist.Add(subModel);
                                    }
                                }

                                // Tab 1 links need more than 14 cells. The text cell and the URL
                                // cell each hold several items joined by "<分隔>", and the items are
                                // paired by position.
                                if (fieldCount <= 14)
                                {
                                }
                                else
                                {
                                    rank = 2;
                                    // Text "a<分隔>b<分隔>c" gives three subchains with ranks 2, 3 and
                                    // 4. If the URL cell splits into fewer parts, aUrlSplit[j]
                                    // throws and the catch logs and drops the whole row.
                                    string[] aTextSplit = splitAdd[indexsadd[13]].Split(new string[1]
                                    {
                                        "<分隔>"
                                    }, StringSplitOptions.None);
                                    string[] aUrlSplit = splitAdd[indexsadd[14]].Split(new string[1] { "<分隔>" },
                                        StringSplitOptions.None);
                                    for (int j = 0; j < aTextSplit.Length; j++)
                                    {
                                        var subitem = new CrownCommonKeySubchain();
                                        subitem.Extraideauuid = model_CrownCommonKey.UUID;
                                        // rank++ gives each part the next enum value, so the cast
                                        // relies on CrownCommonKeySubchainRank having values
                                        // across the whole range in use.
                                        subitem.Rank = (CrownCommonKeySubchainRank)rank++;
                                        subitem.Name = aTextSplit[j];
                                        // Whichever part lands on Special10 is renamed "更多>>", but
                                        // its URL still comes from the cell. Only normal rows do
                                        // this renaming; the shadow branch keeps the cell text.
                                        if (subitem.Rank == CrownCommonKeySubchainRank.Special10)
                                        {
                                            subitem.Name = "更多>>";
                                        }

                                        subitem.NameBackup = subitem.Name;
                                        subitem.NameTag = ColumnState.Normal;
                                        subitem.Url = aUrlSplit[j];
                                        subitem.UrlBackup = subitem.Url;
                                        subitem.UrlTag = ColumnState.Normal;
                                        sublist.Add(subitem);
                                    }
                                }

                                // Tab 2 links follow the same pattern starting at rank 11, rename
                                // the Special10_2 entry, and need more than 16 cells.
                                if (fieldCount <= 16)
                                {
                                }
                                else
                                {
                                    rank = 11;
                                    string[] aTextSplit = splitAdd[indexsadd[15]].Split(new string[1] { "<分隔>" },
                                        StringSplitOptions.None);
                                    string[] aUrlSplit = splitAdd[indexsadd[16]].Split(new string[1] { "<分隔>" },
                                        StringSplitOptions.None);
                                    for (int j = 0; j < aTextSplit.Length; j++)
                                    {
                                        var subitem = new CrownCommonKeySubchain();
                                        subitem.Extraideauuid = model_CrownCommonKey.UUID;
                                        subitem.Rank = (CrownCommonKeySubchainRank) rank++;
                                        subitem.Name = aTextSplit[j];
                                        if (subitem.Rank == CrownCommonKeySubchainRank.Special10_2)
                                        {
                                            subitem.Name = "更多>>";
                                        }

                                        subitem.NameBackup = subitem.Name;
                                        subitem.NameTag = ColumnState.Normal;
                                        subitem.Url = aUrlSplit[j];
                                        subitem.UrlBackup = subitem.Url;
                                        subitem.UrlTag = ColumnState.Normal;
                                        sublist.Add(subitem);
                                    }
                                }

                                // Tab 3 links start at rank 20, rename the Special10_3 entry, and
                                // need more than 18 cells.
                                if (fieldCount <= 18)
                                {
                                }
                                else
                                {
                                    rank = 20;
                                    string[] aTextSplit = splitAdd[indexsadd[17]].Split(new string[1] { "<分隔>" },
                                        StringSplitOptions.None);
                                    string[] aUrlSplit = splitAdd[indexsadd[18]].Split(new string[1] { "<分隔>" },
                                        StringSplitOptions.None);
                                    for (int j = 0; j < aTextSplit.Length; j++)
                                    {
                                        var subitem = new CrownCommonKeySubchain();
                                        subitem.Extraideauuid = model_CrownCommonKey.UUID;
                                        subitem.Rank = (CrownCommonKeySubchainRank) rank++;
                                        subitem.Name = aTextSplit[j];
                                        if (subitem.Rank == CrownCommonKeySubchainRank.Special10_3)
                                        {
                                            subitem.Name = "更多>>";
                                        }

                                        subitem.NameBackup = subitem.Name;
                                        subitem.NameTag = ColumnState.Normal;
                                        subitem.Url = aUrlSplit[j];
                                        subitem.UrlBackup = subitem.Url;
                                        subitem.UrlTag = ColumnState.Normal;
                                        sublist.Add(subitem);
                                    }
                                }

                                if (fieldCount > 20)
                                {
                                    // Status is the integer cell cast directly to StatusAll, and
                                    // the pause cell is read as a boolean. Both need more than 20
                                    // cells.
                                    model_CrownCommonKey.Status = (StatusAll)MyConvert.ToInt(splitAdd[indexsadd[19]]);
                                    model_CrownCommonKey.Pause = MyConvert.ToBool(splitAdd[indexsadd[20]]);
                                    model_CrownCommonKey.PauseBackup = model_CrownCommonKey.Pause;
                                    model_CrownCommonKey.PauseTag = ColumnState.Normal;
                                }

                                // The audit failure reason needs more than 22 cells. Only normal
                                // rows record it.
                                if (fieldCount > 22)
                                {
                                    model_CrownCommonKey.AuditFailedReason = splitAdd[indexsadd[22]];
                                }

                                model_CrownCommonKey.SubchainList = sublist;
                                model_CrownCommonKey.PicList = piclist;
                                // deviceType is cast directly to DeviceType without a range check.
                                model_CrownCommonKey.DeviceType = (RENNOTIA.Model.MelrorixEnum.DeviceType)deviceType;

                                // The returned object replaces the assembled word, so whatever
                                // CompleteChainAndPic returns is what gets queued.
                                model_CrownCommonKey = MobileCrownCommonKeyValue.CompleteChainAndPic(model_CrownCommonKey);

                                dic.Add(model_CrownCommonKey.Id, model_CrownCommonKey.UUID);

                                list_CrownCommonKey.Add(model_CrownCommonKey);
                                // The Id is recorded only once the word is queued. A row that
                                // threw earlier does not block a later row with the same Id.
                                hashset_ulongs.Add(model_CrownCommonKey.Id);
                                // trackCount is incremented before the test, and a batch flushes
                                // each time it reaches a multiple of batchCount. With batchCount
                                // 10000, writes happen at rows 10000, 20000 and so on, each
                                // followed by a Refreshlabel call carrying batchCount.
                                if ((trackCount = trackCount + 1) % batchCount != 0)
                                {
                                    continue;
                                }

                                // While inInsert is true, an InsertList failure leaves the method
                                // instead of being logged as a bad row.
                                inInsert = true;
                                var res = IoC.Get<RENNOTIA.Bll.Interfaces.ICrownCommonKeyMobileBusiness>().InsertList(aDBKey, list_CrownCommonKey);

                                Refreshlabel.Invoke("mobilecrowncommon", batchCount, 0);
                                // The list is cleared only after a successful insert and the
                                // Refreshlabel call.
                                list_CrownCommonKey.Clear();
                                inInsert = false;
                            }
                            else
                            {
                                // Shadow rows repeat the normal build with these differences:
                                // IsShadow is true, they use their own duplicate set and counter,
                                // there is no "更多>>" renaming and no audit reason, and batches are
                                // not reported.
                                model_CrownCommonKeyShadow.CreateTime = DateTime.Now;
                                model_CrownCommonKeyShadow.UpdateTime = DateTime.Now;
                                model_CrownCommonKeyShadow.Tag = OnlineType.Normal;
                                model_CrownCommonKeyShadow.LocalState = ErrorCode.Normal;
                                model_CrownCommonKeyShadow.IsNew = 0;

                                model_CrownCommonKeyShadow.IsShadow = true;
                                if (fieldCount > 3)
                                {
                                    long aPlanId = MyConvert.ToLong(splitAdd[indexsadd[0]]);
                                    model_CrownCommonKeyShadow.CpcPlanId = aPlanId;
                                    model_CrownCommonKeyShadow.Planuuid = GetPlanUUid(aPlanId, aDBKey);

                                    long aGrpupId = MyConvert.ToLong(splitAdd[indexsadd[1]]);
                                    model_CrownCommonKeyShadow.GroupId = aGrpupId;
                                    model_CrownCommonKeyShadow.Groupuuid = GetGroupUUid(aGrpupId, aDBKey);

                                    model_CrownCommonKeyShadow.Id = MyConvert.ToLong(splitAdd[indexsadd[2]]);
                                    // Duplicates are checked only against earlier shadow rows, not
                                    // against normal ones.
                                    if (hashset_ulongs_shadow.Contains(model_CrownCommonKeyShadow.Id))
                                    {
                                        continue;
                                    }

                                    model_CrownCommonKeyShadow.UUID = BMobileCrownCommonKey.NewUUID(aDBKey);
                                }

                                List<CrownCommonKeySubchain> sublist = new List<CrownCommonKeySubchain>();
                                List<CrownCommonKeyPic> piclist = new List<CrownCommonKeyPic>();
                                int rank = 1;
                                // Tab names use the same ranks and cell-count guards as the normal
                                // branch.
                                if (fieldCount > 4)
                                {
                                    CrownCommonKeySubchain subModel = new CrownCommonKeySubchain();
                                    subModel.Extraideauuid = model_CrownCommonKeyShadow.UUID;
                                    subModel.Name = splitAdd[indexsadd[4]];
                                    subModel.Rank = CrownCommonKeySubchainRank.Lable1;
                                    subModel.NameBackup = subModel.Name;
                                    subModel.NameTag = ColumnState.Normal;
                                    sublist.Add(subModel);
                                }

                                if (fieldCount > 5)
                                {
                                    CrownCommonKeySubchain subModel = new CrownCommonKeySubchain();
                                    subModel.Extraideauuid = model_CrownCommonKeyShadow.UUID;
                                    subModel.Name = splitAdd[indexsadd[5]];
                                    subModel.Rank = CrownCommonKeySubchainRank.Lable2;
                                    subModel.NameBackup = subModel.Name;
                                    subModel.NameTag = ColumnState.Normal;
                                    sublist.Add(subModel);
                                }

                                if (fieldCount > 6)
                                {
                                    CrownCommonKeySubchain subModel = new CrownCommonKeySubchain();
                                    subModel.Extraideauuid = model_CrownCommonKeyShadow.UUID;
                                    subModel.Name = splitAdd[indexsadd[6]];
                                    subModel.Rank = CrownCommonKeySubchainRank.Lable3;
                                    subModel.NameBackup = subModel.Name;
                                    subModel.NameTag = ColumnState.Normal;
                                    sublist.Add(subModel);
                                }

                                // Pictures are handled as in the normal branch, with the same
                                // guards, the same file copying and the same skip on an empty
                                // picture cell.
                                if (fieldCount > 8)
                                {
                                    CrownCommonKeyPic subModel = new CrownCommonKeyPic { Extraideauuid = model_CrownCommonKeyShadow.UUID };

                                    string filepic = splitAdd[indexsadd[7]];
                                    if (filepic != string.Empty)
                                    {
                                        subModel.PicCdnUrl = filepic;
                                        string sourcefile = MyPicUtils.ChangeCdn2Local(dirpath, filepic);

                                        string filename = MyPicUtils.GetNameFromCdnurl(filepic);
                                        string destfile = accountBusiness.GetLocalPath(aDBKey, filename);

                                        MyPicUtils.CopyPic(sourcefile, destfile);

                                        subModel.Pic = filename;
                                        subModel.PicBackup = subModel.Pic;
                                        subModel.PicTag = ColumnState.Normal;

                                        subModel.PicUrl = splitAdd[indexsadd[8]];
                                        subModel.PicUrlBackup = subModel.PicUrl;
                                        subModel.PicType = CrownCommonKeyPicType.Cover;
                                        subModel.PicUrlTag = ColumnState.Normal;
                                        piclist.Add(subModel);
                                    }
                                }

                                if (fieldCount > 10)
                                {
                                    CrownCommonKeyPic subModel = new CrownCommonKeyPic { Extraideauuid = model_CrownCommonKeyShadow.UUID };

                                    string filepic = splitAdd[indexsadd[9]];
                                    if (filepic != string.Empty)
                                    {
                                        subModel.PicCdnUrl = filepic;
                                        string sourcefile = MyPicUtils.ChangeCdn2Local(dirpath, filepic);

                                        string filename = MyPicUtils.GetNameFromCdnurl(filepic);
                                        string destfile = accountBusiness.GetLocalPath(aDBKey, filename);

                                        MyPicUtils.CopyPic(sourcefile, destfile);

                                        subModel.Pic = filename;
                                        subModel.PicBackup = subModel.Pic;
                                        subModel.PicTag = ColumnState.Normal;

                                        subModel.PicUrl = splitAdd[indexsadd[10]];
                                        subModel.PicUrlBackup = subModel.PicUrl;
                                        subModel.PicType = CrownCommonKeyPicType.Avator;
                                        subModel.PicUrlTag = ColumnState.Normal;
                                        piclist.Add(subModel);
                                    }
                                }

                                if (fieldCount > 12)
                                {
                                    CrownCommonKeyPic subModel = new CrownCommonKeyPic { Extraideauuid = model_CrownCommonKeyShadow.UUID };
                                    string filepic = splitAdd[indexsadd[11]];
                                    if (filepic != string.Empty)
                                    {
                                        subModel.PicCdnUrl = filepic;
                                        string sourcefile = MyPicUtils.ChangeCdn2Local(dirpath, filepic);

                                        string filename = MyPicUtils.GetNameFromCdnurl(filepic);
                                        string destfile = accountBusiness.GetLocalPath(aDBKey, filename);

                                        MyPicUtils.CopyPic(sourcefile, destfile);

                                        subModel.Pic = filename;
                                        subModel.PicBackup = subModel.Pic;
                                        subModel.PicTag = ColumnState.Normal;

                                        subModel.PicUrl = splitAdd[indexsadd[12]];
                                        subModel.PicUrlBackup = subModel.PicUrl;
                                        subModel.PicType = CrownCommonKeyPicType.UrlPic;
                                        subModel.PicUrlTag = ColumnState.Normal;

                                        piclist.Add(subModel);
                                    }
                                }

                                // Link parts are paired by position with ranks starting at 2, 11
                                // and 20 for the three tabs. No entry is renamed here.
                                if (fieldCount > 14)
                                {
                                    rank = 2;
                                    string[] aTextSplit = splitAdd[indexsadd[13]].Split(new string[1]
                                    {
                                        "<分隔>"
                                    }, StringSplitOptions.None);

                                    string[] aUrlSplit = splitAdd[indexsadd[14]].Split(new string[1]
                                    {
                                        "<分隔>"
                                    }, StringSplitOptions.None);

                                    for (int j = 0; j < aTextSplit.Length; j++)
                                    {
                                        var subitem = new CrownCommonKeySubchain();
                                        subitem.Extraideauuid = model_CrownCommonKeyShadow.UUID;
                                        subitem.Rank = (CrownCommonKeySubchainRank)rank++;
                                        subitem.Name = aTextSplit[j];
                                        subitem.NameBackup = subitem.Name;
                                        subitem.NameTag = ColumnState.Normal;
                                        subitem.Url = aUrlSplit[j];
                                        subitem.UrlBackup = subitem.Url;
                                        subitem.UrlTag = ColumnState.Normal;
                                        sublist.Add(subitem);
                                    }
                                }

                                if (fieldCount > 16)
                                {
                                    rank = 11;
                                    string[] aTextSplit = splitAdd[indexsadd[15]].Split(new string[1]
                                    {
                                        "<分隔>"
                                    }, StringSplitOptions.None);

                                    string[] aUrlSplit = splitAdd[indexsadd[16]].Split(new string[1]
                                    {
                                        "<分隔>"
                                    }, StringSplitOptions.None);

                                    for (int j = 0; j < aTextSplit.Length; j++)
                                    {
                                        var subitem = new CrownCommonKeySubchain();
                                        subitem.Extraideauuid = model_CrownCommonKeyShadow.UUID;
                                        subitem.Rank = (CrownCommonKeySubchainRank)rank++;
                                        subitem.Name = aTextSplit[j];
                                        subitem.NameBackup = subitem.Name;
                                        subitem.NameTag = ColumnState.Normal;
                                        subitem.Url = aUrlSplit[j];
                                        subitem.UrlBackup = subitem.Url;
                                        subitem.UrlTag = ColumnState.Normal;
                                        sublist.Add(subitem);
                                    }
                                }

                                if (fieldCount > 18)
                                {
                                    rank = 20;
                                    string[] aTextSplit = splitAdd[indexsadd[17]].Split(new string[1]
                                    {
                                        "<分隔>"
                                    }, StringSplitOptions.None);

                                    string[] aUrlSplit = splitAdd[indexsadd[18]].Split(new string[1]
                                    {
                                        "<分隔>"
                                    }, StringSplitOptions.None);

                                    for (int j = 0; j < aTextSplit.Length; j++)
                                    {
                                        var subitem = new CrownCommonKeySubchain();
                                        subitem.Extraideauuid = model_CrownCommonKeyShadow.UUID;
                                        subitem.Rank = (CrownCommonKeySubchainRank)rank++;
                                        subitem.Name = aTextSplit[j];
                                        subitem.NameBackup = subitem.Name;
                                        subitem.NameTag = ColumnState.Normal;
                                        subitem.Url = aUrlSplit[j];
                                        subitem.UrlBackup = subitem.Url;
                                        subitem.UrlTag = ColumnState.Normal;
                                        sublist.Add(subitem);
                                    }
                                }

                                // Status and pause need more than 20 cells; shadow rows never read
                                // slot 22.
                                if (fieldCount > 20)
                                {
                                    model_CrownCommonKeyShadow.Status = (StatusAll)MyConvert.ToInt(splitAdd[indexsadd[19]]);
                                    model_CrownCommonKeyShadow.Pause = MyConvert.ToBool(splitAdd[indexsadd[20]]);
                                    model_CrownCommonKeyShadow.PauseBackup = model_CrownCommonKeyShadow.Pause;
                                    model_CrownCommonKeyShadow.PauseTag = ColumnState.Normal;
                                }

                                model_CrownCommonKeyShadow.SubchainList = sublist;
                                model_CrownCommonKeyShadow.PicList = piclist;
                                model_CrownCommonKeyShadow.DeviceType = (RENNOTIA.Model.MelrorixEnum.DeviceType)deviceType;

                                model_CrownCommonKeyShadow = MobileCrownCommonKeyValue.CompleteChainAndPic(model_CrownCommonKeyShadow);

                                list_CrownCommonKeyShadow.Add(model_CrownCommonKeyShadow);
                                hashset_ulongs_shadow.Add(model_CrownCommonKeyShadow.Id);
                                // The shadow counter flushes shadow batches every batchCount rows,
                                // independently of the normal counter.
                                if ((trackcounteffectshadow = trackcounteffectshadow + 1) % batchCount != 0)
                                {
                                    continue;
                                }

                                inInsert = true;
                                IoC.Get<RENNOTIA.Bll.Interfaces.ICrownCommonKeyMobileBusiness>().InsertList(aDBKey, list_CrownCommonKeyShadow);

                                list_CrownCommonKeyShadow.Clear();
                                inInsert = false;
                            }
                        }
                        catch (Exception ex)
						{
							// A database failure during a batch insert aborts the whole load. Any
							// other exception only skips this line, and reading continues with the
							// next one.
							if (inInsert) throw;
							_log.Error("Parse CrownCommonKey Errors: ", ex);
						}
					}
				}

                // After end of file the remaining normal rows are written, and trackCount %
                // batchCount is passed to Refreshlabel. For 25000 rows with batchCount 10000, this
                // writes and reports 5000. On an exact multiple, InsertList gets an empty list and
                // 0 is reported. These calls are outside the try, so failures here propagate.
                IoC.Get<RENNOTIA.Bll.Interfaces.ICrownCommonKeyMobileBusiness>().InsertList(aDBKey, list_CrownCommonKey);
                Refreshlabel.Invoke("mobilecrowncommon", trackCount % batchCount, 0);

                // Writes the remaining shadow rows; again, an exact multiple passes an empty list.
                IoC.Get<RENNOTIA.Bll.Interfaces.ICrownCommonKeyMobileBusiness>().InsertList(aDBKey, list_CrownCommonKeyShadow);
                list_CrownCommonKeyShadow.Clear();
                list_CrownCommonKeyShadow = null;

                list_CrownCommonKey.Clear();
                list_CrownCommonKey = null;

                hashset_ulongs.Clear();
                hashset_ulongs = null;

                indexsadd = null;
                splitAdd = null;
            }
            // Both values are totals across all batches, not the size of the last batch.
            counts[0] = trackCount;
            counts[1] = trackcounteffectshadow;
            return counts;
        }
        #endregion


        /// <summary>
        /// Times GetPcCrownLists, run with the class's aEnCoding and a batch size of 5000. It logs
        /// the returned count with the elapsed milliseconds, then returns that count unchanged.
        /// </summary>
        public int SavePC_CROWN_LIST(SGmodel model, DBKey dbkey)
		{
			try
			{
				Stopwatch stopwatch = new Stopwatch();
				stopwatch.Reset();
				stopwatch.Start();
				// Because the stopwatch starts just before this call and stops just after it, the
				// logged time covers only this call.
				int pcCrownLists = GetPcCrownLists(model, dbkey, aEnCoding, 5000);
				stopwatch.Stop();
				_log.Info($"16.获取并插入计算机皇冠列表：原{pcCrownLists}个,{stopwatch.ElapsedMilliseconds}毫秒");
				return pcCrownLists;
			}
			catch (Exception ex)
			{
				// The original exception is logged here, because the exceptions thrown below carry
				// only a fixed message and do not wrap it.
				_log.Error("获取并插入计算机皇冠列表异常:", ex);
				// Only an exception whose message contains "disk is full" gets the disk-space
				// message. Every other failure becomes the generic download-failed exception.
				if (ex.Message.ToString().Contains("disk is full"))
				{
					throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
				}
				throw new Exception("下载物料失败，请稍后重试!");
			}
		}
	}
}
