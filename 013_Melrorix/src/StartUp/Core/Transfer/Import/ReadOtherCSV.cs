/*
 * Reads a delimited export file of ad plans, groups, keywords and ideas and turns each data row
 * into one import DTO. ValidateStruct checks that the header holds the four required name columns.
 * GetOtherDTO then reads the header to map known column titles to indexes in columnIndexesDic and
 * columnSelectModelDic, and sorts each following row by its most specific non-empty name column.
 * The Get* builders fill DTOs from that index map, with defaults for missing columns, while
 * SetIsImport flags which columns actually carried data, so the caller gets back only the columns
 * worth importing. The header must be processed before any data row, since every row lookup
 * depends on the maps it fills.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Models;
using Melrorix.Windows.MyClass;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Melrorix.StartUp.Core.Transfer.Import
{
	/// <summary>
	/// Holds per-file state: the header pass fills columnIndexesDic and columnSelectModelDic, which
	/// the row builders and SetIsImport then read; the column lists built in the constructor stay
	/// fixed.
	/// </summary>
	public class ReadOtherCSV : ReadCSVBase
	{
		/// <summary>
		/// Database key for this account, used to load the account when a plan row's region value
		/// needs translating.
		/// </summary>
		private DBKey aDbkey;

		/// <summary>
		/// Material type name to the source column titles of that type, in constructor order;
		/// SetIsImport and the header pass walk it.
		/// </summary>
		private Dictionary<string, string[]> materialTypeDic;

		/// <summary>
		/// Source column title to its English key; the DTO builders look up indexes only by these
		/// English keys.
		/// </summary>
		private Dictionary<string, string> columnNameDic;

		/// <summary>
		/// Column index in the file to its selection model, rebuilt on each header pass;
		/// SetIsImport reads it by the index found in columnIndexesDic.
		/// </summary>
		private Dictionary<int, ImportColumnSelectModel> columnSelectModelDic;

		private List<ImportColumnSelectModel> _columnSelectModels;

		/// <summary>
		/// Upper bound on plan exact negative words; longer lists are cut to their first 100.
		/// </summary>
		private int PLAN_NEGATIVEWORDS_COUNT = 100;

		/// <summary>
		/// Upper bound on both group negative word lists.
		/// </summary>
		private int SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT = 50;

		/// <summary>
		/// Negative word cells are split on either separator, so "a|b,c" yields three words.
		/// </summary>
		private char[] negwordsSpliFlags = new char[]
		{
			'|',
			','
		};

		/// <summary>
		/// Header titles that ValidateStruct requires; extra columns are allowed.
		/// </summary>
		private List<string> otherColumns = new List<string>();

		/// <summary>
		/// English column key to its index in the header row; a key is absent when the file lacks
		/// the column or the caller excluded it.
		/// </summary>
		private Dictionary<string, int> columnIndexesDic = new Dictionary<string, int>();

		private Dictionary<string, Dictionary<string, string>> _propertyColumnDic = new Dictionary<string, Dictionary<string, string>>();

		public ReadOtherCSV(long accid, string accname) : base(accid, accname)
		{
			this.aDbkey = BAccount.GetDBKey(accid);
			this.otherColumns = new List<string>
			{
				"推广计划名称",
				"推广单元名称",
				"关键词名称",
				"创意标题"
			};
			// Each entry pairs a material type and a source column title with the English key the
			// builders use. Column titles must stay unique, because columnNameDic below is built
			// with ToDictionary and would throw on a repeat.
			this._columnSelectModels = new List<ImportColumnSelectModel>();
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "PlanName", "推广计划名称", "PlanName"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", null, "推广计划状态", "PlanStatus"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "Pause", "推广计划启用/暂停信息", "PlanPause"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "PlanBudget", "推广计划每日预算", "PlanBudget"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "PlanRegions", "推广计划推广地域", "PlanRegions"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "Schedule", "推广计划暂停推广时段", "PlanSchedule"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", null, "推广计划创意展示方式", "PlanShowProb"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "NegativeWords", "推广计划否定关键词", "PlanNegWords"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "ExactNegativeWords", "推广计划精确否定关键词", "PlanExactNegWords"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", null, "推广计划IP排除", "PlanExcludeIps"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", null, "推广计划到达预算下线时间", "PlanOfflineTime"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广计划", "MobilePriceRate", "推广计划移动出价比例", "PlanMobilePriceRate"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广组", "GroupName", "推广单元名称", "GroupName"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广组", "GroupPrice", "推广单元出价", "GroupMaxPrice"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广组", "Pause", "推广单元启用/暂停信息", "GroupPause"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广组", "NegativeWords", "推广单元否定关键词", "GroupNegWords"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("推广组", "ExactNegativeWords", "推广单元精确否定关键词", "GroupExactNegWords"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", "Keyword", "关键词名称", "KeywordName"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", "Status", "关键词状态", "KeywordStatus"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", "Pause", "关键词启用/暂停信息", "KeywordPause"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", null, "关键词质量度", "KeywordQuality"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", null, "优化难度", "KeywordOptimizeLevel"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", "MatchType", "关键词匹配模式", "KeywordMathcType"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", "KeywordPrice", "关键词出价", "KeywordPrice"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", null, "所属监控文件夹个数", "KeywordFolders"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", "NavigateUrl", "关键词访问URL", "KeywordVisitUrl"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("关键词", "MobileNavigateUrl", "关键词移动访问URL", "KeywordMobileVisitUrl"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "IdeaTitle", "创意标题", "IdeaTitle"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "IdeaDescp1", "创意描述1", "IdeaDescription1"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "IdeaDescp2", "创意描述2", "IdeaDescription2"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "Pause", "创意启用/暂停信息", "IdeaPause"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "DisplayUrl", "创意默认显示URL", "IdeaShowUrl"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "NavigateUrl", "创意默认访问URL", "IdeaVisitUrl"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "MobileDisplayUrl", "创意移动显示URL", "IdeaMobileShowUrl"));
			this._columnSelectModels.Add(new ImportColumnSelectModel("创意", "MobileNavigateUrl", "创意移动访问URL", "IdeaMobileVisitUrl"));
			// Groups the titles by material type, keeping constructor order within each type.
			this.materialTypeDic = (from m in this._columnSelectModels
			group m by m.MaterialTypeName).ToDictionary((IGrouping<string, ImportColumnSelectModel> m) => m.Key, (IGrouping<string, ImportColumnSelectModel> m) => (from n in m
			select n.ColumnName).ToArray<string>());
			this.columnNameDic = this._columnSelectModels.ToDictionary((ImportColumnSelectModel m) => m.ColumnName, (ImportColumnSelectModel m) => m.ColumnEnName);
		}

		/// <summary>
		/// Converts a plan region cell. One sentinel value means the account's own regions,
		/// formatted by RegionService, and another means all regions. Small or full accounts with
		/// the city-region feature go through BAccount's preprocessing. Any other value just has
		/// '|' replaced by ',', so "a|b" becomes "a,b".
		/// </summary>
		private string RegionTranslate(MAccount account, string input)
		{
			string result;
			if (input == "使用账户推广地域")
			{
				result = RegionService.GetAreaToString(account.Regions);
			}
			else if (input == "全部地域")
			{
				result = "所有地区";
			}
			else if (BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(account.AccountID), "region_city"))
			{
				result = BAccount.PreProcessSmallAccountOtherPlatRegions(input);
			}
			else
			{
				result = input.Replace('|', ',');
			}

			return result;
		}

		/// <summary>
		/// Maps a weekday title to 1 through 6 for Monday to Saturday; any other text, Sunday
		/// included, yields 7.
		/// </summary>
		private int WeekdayTranslate(string strWeekday)
		{
			int result = 0;
			switch (strWeekday)
			{
				case "星期一":
					result = 1;
					break;
				case "星期二":
					result = 2;
					break;
				case "星期三":
					result = 3;
					break;
				case "星期四":
					result = 4;
					break;
				case "星期五":
					result = 5;
					break;
				case "星期六":
					result = 6;
					break;
				default:
					result = 7;
					break;
			}
			return result;
		}

		/// <summary>
		/// Parses a '|'-separated list of per-day segments into schedule rows; an empty string
		/// yields an empty list. Each segment's first three characters are the weekday, its last
		/// character is dropped, and the middle is split on ';' into start-end hour pairs. For
		/// example, a segment whose middle is "9-12;14-18" gives two rows for that day: 9 to 12 and
		/// 14 to 18. A malformed pair makes Convert.ToInt64 or the [1] index throw.
		/// </summary>
		private List<RENNOTIA.Model.MPlan.MSchedule> ScheduleTranslate(string input)
		{
			List<RENNOTIA.Model.MPlan.MSchedule> scheduleList = new List<RENNOTIA.Model.MPlan.MSchedule>();
			if (!(input == string.Empty))
			{
				string[] strSchedules = input.Split(new char[]
				{
					'|'
				});
				for (int i = 0; i < strSchedules.Length; i++)
				{
					string strSchedule = strSchedules[i];
					string[] hourRanges = strSchedule.Substring(3, strSchedule.Length - 4).Split(new char[]
					{
						';'
					});
					for (int j = 0; j < hourRanges.Length; j++)
					{
						string hourRange = hourRanges[j];
						RENNOTIA.Model.MPlan.MSchedule mSchedule = new RENNOTIA.Model.MPlan.MSchedule();
						mSchedule.EndHour = Convert.ToInt64(hourRange.Split(new char[]
						{
							'-'
						})[1]);
						mSchedule.StartHour = Convert.ToInt64(hourRange.Split(new char[]
						{
							'-'
						})[0]);
						mSchedule.WeekDay = this.WeekdayTranslate(strSchedule.Substring(0, 3));
						scheduleList.Add(mSchedule);
					}
				}
			}
			return scheduleList;
		}

		/// <summary>
		/// Only the exact pause value means paused; any other text, including empty, means enabled.
		/// </summary>
		private bool PlanPauseTranslate(string input)
		{
			return input == "暂停";
		}

		/// <summary>
		/// Builds a plan DTO from one plan row. Missing columns fall back to defaults: budget "50",
		/// a fixed placeholder name, paused, no schedule and a mobile price rate of 1.0.
		/// </summary>
		private ModelImpPlanDTO GetPlans(Dictionary<string, int> dicIndex, string[] input)
		{
			// The suffix appended to the trimmed plan name is also appended in GetGroups,
			// GetKeywords and GetIdeas, so child rows still match their plan by PlanName; change
			// all four together.
			ModelImpPlanDTO result = new ModelImpPlanDTO
			{
				FailedReason = string.Empty,
				ImportResult = true,
				JoinUnion = "否",
				PlanBudget = (dicIndex.ContainsKey("PlanBudget") ? input[dicIndex["PlanBudget"]] : "50"),
				PlanName = (dicIndex.ContainsKey("PlanName") ? (MyTools.ReplaceSpace(input[dicIndex["PlanName"]].Trim()) + "_导入") : "导入计划")
			};
			// Regions are set first; an empty result marks the plan as using the account's
			// regions.
			this.SetIsAccountRegionsAndPlanRegions(dicIndex, input, result);
			result.BudgetOfflineTime = new List<RENNOTIA.Model.MPlan.MOfflineTime>();
			// Only exact negative words are capped at PLAN_NEGATIVEWORDS_COUNT here; the plain
			// negative words below keep their full length.
			result.ExactNegativeWords = (dicIndex.ContainsKey("PlanExactNegWords") ? input[dicIndex["PlanExactNegWords"]].Split(this.negwordsSpliFlags) : null);
			this.SetExactNegativeWords(result);
			result.NegativeWords = (dicIndex.ContainsKey("PlanNegWords") ? input[dicIndex["PlanNegWords"]].Split(this.negwordsSpliFlags) : null);
			// With no pause column the plan is imported paused, unlike groups, keywords and ideas,
			// which default to enabled.
			result.Pause = (dicIndex.ContainsKey("PlanPause") ? this.PlanPauseTranslate(input[dicIndex["PlanPause"]]) : true);
			result.Schedule = (dicIndex.ContainsKey("PlanSchedule") ? this.ScheduleTranslate(input[dicIndex["PlanSchedule"]]) : null);
			result.MobilePriceRate = (dicIndex.ContainsKey("PlanMobilePriceRate") ? MyConvert.ToDouble(input[dicIndex["PlanMobilePriceRate"]]) : 1.0);
			return result;
		}

		/// <summary>
		/// Fetches the account through aDbkey for every plan row that has a region column, then
		/// sets IsAccountRegions when the translated value is empty. With no region column the
		/// value is empty too, so the plan falls back to account regions.
		/// </summary>
		private void SetIsAccountRegionsAndPlanRegions(Dictionary<string, int> dicIndex, string[] input, ModelImpPlanDTO model)
		{
			string regions = dicIndex.ContainsKey("PlanRegions") ? this.RegionTranslate(BAccount.GetAccountByAccountId(this.aDbkey, base.AccountID), input[dicIndex["PlanRegions"]]) : "";
			if (string.IsNullOrEmpty(regions))
			{
				model.IsAccountRegions = true;
			}
			else
			{
				model.IsAccountRegions = false;
			}
			model.PlanRegions = regions.Trim();
		}

		/// <summary>
		/// Keeps the first PLAN_NEGATIVEWORDS_COUNT entries: with 130 words, entries 0 to 99
		/// survive and the rest are dropped.
		/// </summary>
		private void SetExactNegativeWords(ModelImpPlanDTO model)
		{
			if (model.ExactNegativeWords != null && model.ExactNegativeWords.Length > this.PLAN_NEGATIVEWORDS_COUNT)
			{
				string[] cappedWords = new string[this.PLAN_NEGATIVEWORDS_COUNT];
				Array.Copy(model.ExactNegativeWords, cappedWords, this.PLAN_NEGATIVEWORDS_COUNT);
				model.ExactNegativeWords = cappedWords;
			}
		}

		/// <summary>
		/// Builds a group DTO; an empty or missing price becomes "0", and the group is paused only
		/// when the pause cell holds the exact pause value.
		/// </summary>
		private ModelImpGroupDTO GetGroups(Dictionary<string, int> dicIndexes, string[] input)
		{
			ModelImpGroupDTO result = new ModelImpGroupDTO
			{
				FailedReason = string.Empty,
				GroupName = (dicIndexes.ContainsKey("GroupName") ? MyTools.ReplaceSpace(input[dicIndexes["GroupName"]].Trim()) : "导入组"),
				GroupPrice = (dicIndexes.ContainsKey("GroupMaxPrice") ? ((input[dicIndexes["GroupMaxPrice"]] == string.Empty) ? "0" : input[dicIndexes["GroupMaxPrice"]]) : "0"),
				ImportResult = true,
				PlanName = (dicIndexes.ContainsKey("PlanName") ? (MyTools.ReplaceSpace(input[dicIndexes["PlanName"]].Trim()) + "_导入") : "导入计划"),
				Pause = (dicIndexes.ContainsKey("GroupPause") ? (input[dicIndexes["GroupPause"]] == "暂停") : false)
			};

			result.ExactNegativeWords = (dicIndexes.ContainsKey("GroupExactNegWords") ? input[dicIndexes["GroupExactNegWords"]].Split(this.negwordsSpliFlags) : null);
			result.NegativeWords = (dicIndexes.ContainsKey("GroupNegWords") ? input[dicIndexes["GroupNegWords"]].Split(this.negwordsSpliFlags) : null);
			this.SetModelImpGroupDTO(result);
			return result;
		}

		/// <summary>
		/// Cuts both negative word lists to SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT entries,
		/// keeping the earliest ones; null lists are left alone.
		/// </summary>
		private void SetModelImpGroupDTO(ModelImpGroupDTO model)
		{
			if (model.ExactNegativeWords != null && model.ExactNegativeWords.Length > this.SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT)
			{
				string[] cappedExactWords = new string[this.SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT];
				Array.Copy(model.ExactNegativeWords, cappedExactWords, this.SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT);
				model.ExactNegativeWords = cappedExactWords;
			}
			if (model.NegativeWords != null && model.NegativeWords.Length > this.SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT)
			{
				string[] cappedWords = new string[this.SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT];
				Array.Copy(model.NegativeWords, cappedWords, this.SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT);
				model.NegativeWords = cappedWords;
			}
		}

		/// <summary>
		/// Builds a keyword DTO. The match type goes through Common.GetDstName; if the column is
		/// not mapped, the dictionary lookup throws and the catch turns it into the broad match
		/// default. The same default is used below when the column is absent.
		/// </summary>
		private ModelImpKeywordDTO GetKeywords(Dictionary<string, int> dicIndexes, string[] input)
		{
			bool isFound = false;
			string dstName = string.Empty;
			try
			{
				dstName = Common.GetDstName("Keyword", input[dicIndexes["KeywordMathcType"]], out isFound);
			}
			catch
			{
				dstName = "广泛";
			}
			// Price cells have '>' and '<' trimmed from both ends, and URLs have full-width
			// periods turned into '.'; IsUseGroupPrice is always false for imported keywords.
			ModelImpKeywordDTO result = new ModelImpKeywordDTO
			{
				FailedReason = string.Empty,
				GroupName = (dicIndexes.ContainsKey("GroupName") ? MyTools.ReplaceSpace(input[dicIndexes["GroupName"]].Trim()) : "导入组"),
				ImportResult = true,
				IsUseGroupPrice = false,
				Keyword = (dicIndexes.ContainsKey("KeywordName") ? MyTools.ReplaceSpace(input[dicIndexes["KeywordName"]].Trim()) : "导入关键词"),
				KeywordPrice = (dicIndexes.ContainsKey("KeywordPrice") ? input[dicIndexes["KeywordPrice"]].Trim(new char[]
				{
					'>'
				}).Trim(new char[]
				{
					'<'
				}) : "0"),
				MatchType = (dicIndexes.ContainsKey("KeywordMathcType") ? dstName : "广泛"),
				NavigateUrl = (dicIndexes.ContainsKey("KeywordVisitUrl") ? MyTools.ReplaceSpace(input[dicIndexes["KeywordVisitUrl"]].Trim()).Replace('。', '.') : ""),
				MobileNavigateUrl = (dicIndexes.ContainsKey("KeywordMobileVisitUrl") ? MyTools.ReplaceSpace(input[dicIndexes["KeywordMobileVisitUrl"]].Trim()).Replace('。', '.') : ""),
				PlanName = (dicIndexes.ContainsKey("PlanName") ? (MyTools.ReplaceSpace(input[dicIndexes["PlanName"]].Trim()) + "_导入") : "导入计划"),
				Pause = (dicIndexes.ContainsKey("KeywordPause") ? (input[dicIndexes["KeywordPause"]] == "暂停") : false)
			};
			return result;
		}

		/// <summary>
		/// Builds an idea DTO; missing text and URL columns become empty strings, and every idea
		/// gets the same fixed preference value.
		/// </summary>
		private ModelImpIdeaDTO GetIdeas(Dictionary<string, int> dicIndex, string[] input)
		{
			return new ModelImpIdeaDTO
			{
				DisplayUrl = (dicIndex.ContainsKey("IdeaShowUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaShowUrl"]].Trim()).Replace('。', '.') : ""),
				MobileDisplayUrl = (dicIndex.ContainsKey("IdeaMobileShowUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaMobileShowUrl"]].Trim()).Replace('。', '.') : ""),
				FailedReason = string.Empty,
				GroupName = (dicIndex.ContainsKey("GroupName") ? MyTools.ReplaceSpace(input[dicIndex["GroupName"]].Trim()) : "导入组"),
				IdeaDescp1 = (dicIndex.ContainsKey("IdeaDescription1") ? MyTools.ReplaceSpace(input[dicIndex["IdeaDescription1"]].Trim()) : ""),
				IdeaDescp2 = (dicIndex.ContainsKey("IdeaDescription2") ? MyTools.ReplaceSpace(input[dicIndex["IdeaDescription2"]].Trim()) : ""),
				IdeaTitle = (dicIndex.ContainsKey("IdeaTitle") ? MyTools.ReplaceSpace(input[dicIndex["IdeaTitle"]].Trim()) : ""),
				ImportResult = true,
				NavigateUrl = (dicIndex.ContainsKey("IdeaVisitUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaVisitUrl"]].Trim()).Replace('。', '.') : ""),
				MobileNavigateUrl = (dicIndex.ContainsKey("IdeaMobileVisitUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaMobileVisitUrl"]].Trim()).Replace('。', '.') : ""),
				Preference = "普通创意",
				PlanName = (dicIndex.ContainsKey("PlanName") ? (MyTools.ReplaceSpace(input[dicIndex["PlanName"]].Trim()) + "_导入") : "导入计划"),
				Pause = ReadOtherCSV.CheckIdeaPause(dicIndex, input)
			};
		}

		/// <summary>
		/// An idea counts as paused unless its pause cell holds the exact enabled value, so an
		/// empty cell means paused; without the column the idea is enabled.
		/// </summary>
		private static bool CheckIdeaPause(Dictionary<string, int> dicIndex, string[] input)
		{
			bool PauseTemp = false;
			if (dicIndex.ContainsKey("IdeaPause"))
			{
				if (input[dicIndex["IdeaPause"]] != "启用")
				{
					PauseTemp = true;
				}
			}
			return PauseTemp;
		}

		/// <summary>
		/// Counts every line, header and blank lines included, and is used only as the progress
		/// total, so the final CurrentNumber can be lower than it.
		/// </summary>
		private int GetRowsCount(string FilePath, Encoding encoding)
		{
			int rowsCount = 0;
			using (StreamReader streamReader = new StreamReader(FilePath, encoding))
			{
				while (streamReader.ReadLine() != null)
				{
					rowsCount++;
				}
			}
			return rowsCount;
		}

		/// <summary>
		/// Checks that the file is non-empty and that its header, split by the base class, contains
		/// all otherColumns; extra or duplicate titles still pass. Any exception is logged and its
		/// message returned through errMsg.
		/// </summary>
		public bool ValidateStruct(string filePath, Encoding encoding, ref string errMsg)
		{
			try
			{
				using (StreamReader streamReader = new StreamReader(filePath, encoding))
				{
					if (streamReader.Peek() == -1)
					{
						errMsg = "模板格式不正确：模板为空";
						return false;
					}
					string headerLine = streamReader.ReadLine();
					if (string.IsNullOrEmpty(headerLine.Replace("\t", "")))
					{
						errMsg = "模板格式不正确：列为空";
						return false;
					}
					if (headerLine == null)
					{
						errMsg = "模板格式不正确：列为空";
						return false;
					}
					// Intersect removes duplicates, so the count equals otherColumns.Count only
					// when each required title appears at least once.
					if (base.getReadLine(headerLine).ToList<string>().Intersect(this.otherColumns).Count<string>() != this.otherColumns.Count)
					{
						errMsg = "导入文件表头与模板不一致，请检查后重试";
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				IoC.Get<ILogService>(null).Error("其他平台导入文件格式校验失败:", ex);
				errMsg = ex.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills the four DTO lists from the file and returns false, with strResult set, if any
		/// exception occurs; rows added before the failure stay in the lists. On success,
		/// columnSelectModels holds only the selection models whose IsImport ended up true. The
		/// header line must come first, because it fills the index maps that every later row
		/// depends on.
		/// </summary>
		public bool GetOtherDTO(string filePath, Encoding encoding, ref List<ModelImpPlanDTO> plans, ref List<ModelImpGroupDTO> groups, ref List<ModelImpKeywordDTO> keywords, ref List<ModelImpIdeaDTO> ideas, ref string strResult, AsyncCallback Import_Callback, ref List<ImportColumnSelectModel> columnSelectModels, string[] excludeColumns = null)
		{
			// Points the out list at the shared models, so the no-plan reset below changes the
			// same objects held in columnSelectModelDic.
			columnSelectModels = this._columnSelectModels;
			bool succeeded = true;
			int rowsCount = this.GetRowsCount(filePath, encoding);
			int currNum = 0;
			ImportAsyncCallbackEvnetResult importAsyncCallbackEvnetResult = new ImportAsyncCallbackEvnetResult
			{
				Totality = rowsCount
			};
			using (StreamReader streamReader = new StreamReader(filePath, encoding))
			{
				bool isHeader = true;
				try
				{
					while (streamReader.Peek() > 0)
					{
						string line = streamReader.ReadLine();
						if (!string.IsNullOrEmpty(line.Replace("\t", "")))
						{
							if (line == null)
							{
								break;
							}
							// Only non-blank lines are counted. The callback fires on every 1000th
							// of them, e.g. at 1000 and 2000 for 2500 lines, plus once after the
							// loop.
							importAsyncCallbackEvnetResult.CurrentNumber = ++currNum;
							if (currNum % 1000 == 0)
							{
								Import_Callback(new MyAsyncResult(importAsyncCallbackEvnetResult));
							}
							if (isHeader)
							{
								string[] readLine = base.getReadLine(line);
								List<string> excludedMaterialTypes = new List<string>();
								// Excluding one of the four name columns drops its whole material
								// type: excluding KeywordName leaves every keyword column
								// unmapped.
								if (excludeColumns != null && excludeColumns.Any<string>())
								{
									string[] titleHeaders = new string[]
									{
										"IdeaTitle",
										"KeywordName",
										"GroupName",
										"PlanName"
									};
									IEnumerable<string> excludeTitleHeaders = from m in excludeColumns
									where titleHeaders.Contains(m)
									select m;
									if (excludeTitleHeaders.Any<string>())
									{
										excludedMaterialTypes = (from m in this._columnSelectModels
										where excludeTitleHeaders.Contains(m.ColumnEnName)
										select m.MaterialTypeName).ToList<string>();
									}
								}
								// Maps each recognised title to its index; unknown titles are
								// ignored. Array.IndexOf returns the first match, so a repeated
								// title maps to its first occurrence.
								for (int i = 0; i < readLine.Length; i++)
								{
									string columnName = readLine[i];
									if (this.columnNameDic.ContainsKey(columnName))
									{
										string colName = this.columnNameDic[columnName];
										ImportColumnSelectModel columnSelectModel = (from m in this._columnSelectModels
											where m.ColumnEnName == colName
											select m).FirstOrDefault<ImportColumnSelectModel>();
										if (columnSelectModel != null && !excludedMaterialTypes.Contains(columnSelectModel.MaterialTypeName))
										{
											if (excludeColumns == null || !excludeColumns.Contains(colName))
											{
												int idx = Array.IndexOf<string>(readLine, columnName);
												this.columnIndexesDic[colName] = idx;
											}
										}
									}
								}
								// Registers a model per mapped column. Only the plan name column
								// starts as imported and forced, with OptIsEnabled false; the rest
								// start not imported, with OptIsEnabled true, and are switched on
								// by SetIsImport.
								this.columnSelectModelDic = new Dictionary<int, ImportColumnSelectModel>();
								string materialTypeName = "";
								foreach (KeyValuePair<string, string[]> item in this.materialTypeDic)
								{
									materialTypeName = item.Key;
									string[] value = item.Value;
									for (int i = 0; i < value.Length; i++)
									{
										string key = value[i];
										string colName = this.columnNameDic[key];
										if (this.columnIndexesDic.ContainsKey(colName))
										{
											int columnIdex = this.columnIndexesDic[colName];
											ImportColumnSelectModel columnSelectModel = (from m in this._columnSelectModels
												where m.MaterialTypeName == materialTypeName && m.ColumnEnName == colName
												select m).First<ImportColumnSelectModel>();

											bool isImport = key == "推广计划名称";
											columnSelectModel.IsImport = isImport;
											columnSelectModel.IsForceImport = isImport;
											columnSelectModel.OptIsEnabled = !isImport;

											columnSelectModel.ColumIndex = columnIdex;
											this.columnSelectModelDic.Add(columnIdex, columnSelectModel);
										}
									}
								}
								isHeader = false;
							}
							else
							{
								string[] readLine = base.getReadLine(line);
								// Each row becomes exactly one kind of object, chosen by the most
								// specific non-empty name: idea title first, then keyword, group
								// and plan. A keyword row that also names a group and a plan
								// therefore yields only a keyword.
								if (this.columnIndexesDic.ContainsKey("IdeaTitle") && readLine.Length > this.columnIndexesDic["IdeaTitle"] && readLine[this.columnIndexesDic["IdeaTitle"]] != string.Empty)
								{
									ModelImpIdeaDTO idea = this.GetIdeas(this.columnIndexesDic, readLine);
									ideas.Add(idea);
									this.SetIsImport("创意", readLine);
								}
								else if (this.columnIndexesDic.ContainsKey("KeywordName") && readLine.Length > this.columnIndexesDic["KeywordName"] && readLine[this.columnIndexesDic["KeywordName"]] != string.Empty)
								{
									ModelImpKeywordDTO keyword = this.GetKeywords(this.columnIndexesDic, readLine);
									keywords.Add(keyword);
									this.SetIsImport("关键词", readLine);
								}
								else if (this.columnIndexesDic.ContainsKey("GroupName") && readLine.Length > this.columnIndexesDic["GroupName"] && readLine[this.columnIndexesDic["GroupName"]] != string.Empty)
								{
									ModelImpGroupDTO modelGroup = this.GetGroups(this.columnIndexesDic, readLine);
									// Groups are kept once per plan and group name pair, and plans
									// once per name; keywords and ideas are added for every row.
									if (!groups.Any((ModelImpGroupDTO m) => m.PlanName == modelGroup.PlanName && m.GroupName == modelGroup.GroupName))
									{
										groups.Add(modelGroup);

										this.SetIsImport("推广组", readLine);
									}
								}
								else if (this.columnIndexesDic.ContainsKey("PlanName") && readLine.Length > this.columnIndexesDic["PlanName"] && readLine[this.columnIndexesDic["PlanName"]] != string.Empty)
								{
									ModelImpPlanDTO modelPlan = this.GetPlans(this.columnIndexesDic, readLine);
									if (!plans.Any((ModelImpPlanDTO m) => m.PlanName == modelPlan.PlanName))
									{
										plans.Add(modelPlan);

										this.SetIsImport("推广计划", readLine);
									}
								}
							}
						}
					}
					Import_Callback(new MyAsyncResult(importAsyncCallbackEvnetResult));
					// With no plan rows, even the forced plan name column is switched off, so plan
					// columns are not returned.
					if (!plans.Any<ModelImpPlanDTO>())
					{
						foreach (ImportColumnSelectModel current in
							from m in columnSelectModels
							where m.MaterialTypeName == "推广计划"
							select m)
						{
							current.IsImport = false;
						}
					}
					columnSelectModels = (from m in this.columnSelectModelDic.Values
					where m.IsImport
					select m).ToList<ImportColumnSelectModel>();
				}
				catch (Exception ex)
				{
					succeeded = false;
					strResult = "导入文件异常信息:" + ex.Message;
					IoC.Get<ILogService>(null).Error("导入文件异常信息:", ex);
				}
			}
			return succeeded;
		}

		/// <summary>
		/// Marks a column of the given material type for import once any row of that type has a
		/// non-empty value in it; IsImport is never reset here, so one filled cell is enough. A row
		/// shorter than a mapped column index throws, which GetOtherDTO's catch reports as a failed
		/// import.
		/// </summary>
		private void SetIsImport(string materialTypeName, string[] items)
		{
			string[] columnKeys = this.materialTypeDic[materialTypeName];
			for (int i = 0; i < columnKeys.Length; i++)
			{
				string key = columnKeys[i];
				string colName = this.columnNameDic[key];
				if (this.columnIndexesDic.ContainsKey(colName))
				{
					int index = this.columnIndexesDic[colName];
					ImportColumnSelectModel columnSelectModel = this.columnSelectModelDic[index];
					if (!columnSelectModel.IsImport && !string.IsNullOrEmpty(items[this.columnIndexesDic[this.columnNameDic[key]]]))
					{
						columnSelectModel.IsImport = true;
					}
				}
			}
		}
	}
}
