/*
 * Requests account-tailored keyword recommendations from ServiceKR and maps them into the
 * application's KRResultType list. GetKRWordsModel is the entry point. With a header set, it calls
 * GetCustomWord. That method turns the stored query model into a FilterType via GetFiter, passes
 * both to GetKRCustomByAccount and hands the ref-filled array to ConvertToKRSeedModel. A null
 * result can mean there was no header, the service array was null, or an exception was logged.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.KRService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using KRResultType = RENNOTIA.Model.Common.KRResultType;

namespace Melrorix.Windows.MyClass
{
    internal class CustomWordsKR : IServiceKR
	{
		private MyAuthHeader _myAuthHeader;
		private MyKRQueryModel _fiterModel;
		public CustomWordsKR(MyAuthHeader header, MyKRQueryModel fiter)
		{
			_myAuthHeader = header;
			_fiterModel = fiter;
		}

		/// <summary>
		/// Copies word, broadPV, competition and the two cpc name fields of each item. Integer
		/// flags are cast one by one to KRFilterType, so a flags array {1, 3} becomes a two-element
		/// list. Null flags give an empty list, not null.
		/// </summary>
		private List<KRResultType> ConvertToKRSeedModel(RENNOTIA.API.Melrorix.KRService.KRResultType[] resultType)
		{
			if (resultType == null)
			{
				return null;
			}
			var list = new List<KRResultType>();
			foreach (RENNOTIA.API.Melrorix.KRService.KRResultType krResultType in resultType)
			{
				var parentModel = new KRResultType
					{
						Word = krResultType.word,
						BroadPV = krResultType.broadPV,
						Competition = krResultType.competition,
						CpcGrpName = krResultType.cpcGrpName,
						CpcPlanName = krResultType.cpcPlanName
					};
				var flags = new List<KRFilterType>();
				if (krResultType.flags != null)
				{
					foreach (int item in krResultType.flags)
					{
						flags.Add((KRFilterType)item);
					}
				}

				parentModel.Flag = flags;
				list.Add(parentModel);
			}
			return list;
		}

		private FilterType GetFiter(MyKRQueryModel fiterModel)
		{
			if (fiterModel == null)
			{
				return null;
			}
			// Null or empty keyword and flag lists are sent as null arrays rather than empty ones.
			// includeRegionSpecified is always true, marking includeRegion as set even when
			// IsRegionWord is false.
			return new FilterType
			{
				inclusiveWords = fiterModel.IncludeKeywords != null && fiterModel.IncludeKeywords.Count > 0 ? fiterModel.IncludeKeywords.ToArray() : null,
				exclusiveWords = fiterModel.ExcludeKeywords != null && fiterModel.ExcludeKeywords.Count > 0 ? fiterModel.ExcludeKeywords.ToArray() : null,
				flags = fiterModel.KRFilterTypes != null && fiterModel.KRFilterTypes.Count > 0 ? fiterModel.KRFilterTypes.ConvertAll(o => (int)o).ToArray() : null,
				includeRegion = fiterModel.IsRegionWord,
				includeRegionSpecified = true,
				deviceType = fiterModel.DeviceType
			};
		}

		private List<KRResultType> GetCustomWord(MyAuthHeader authHeader)
		{
			try
			{
				var client = new ServiceKR();
				var model = GetFiter(_fiterModel);
				// Starts null and is filled by the service through ref. If it stays null,
				// ConvertToKRSeedModel returns null.
				RENNOTIA.API.Melrorix.KRService.KRResultType[] resultType = null;
				MyLog.APIMelrorix.Print.Info("关键词推荐:开始获取量身推荐关键词");
				client.GetKRCustomByAccount(authHeader, model, ref resultType);
				MyLog.APIMelrorix.Print.Info("关键词推荐:完成获取量身推荐关键词");

				return ConvertToKRSeedModel(resultType);
			}
			catch (System.Exception ex)
			{
				// Any failure, including one while building the filter, is logged and reaches the
				// caller as null, the same result as the no-header case.
				MyApplication.logError.Error(ex.Message, ex);
				return null;
			}

		}

		public List<KRResultType> GetKRWordsModel()
		{
			if (_myAuthHeader != null)
			{
				return GetCustomWord(_myAuthHeader);
			}

			return null;
		}
	}
}
