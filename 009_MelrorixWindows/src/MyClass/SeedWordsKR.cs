/*
 * Requests keyword recommendations for a list of seed words from ServiceKR and flattens the
 * grouped reply into one KRResultType list. GetKRWordsModel calls GetSeedWord only when a header
 * is set. GetSeedWord builds a FilterType from the query model, sends the seed words with it
 * through GetKRBySeedWord, and passes the ref-filled array to ConvertToKRSeedModel. Null is
 * returned when there is no header, the reply is null, or an exception was logged.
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
	public class SeedWordsKR : IServiceKR
	{
		private MyAuthHeader _myAuthHeader;
		private MyKRQueryModel _fiterModel;
		private List<string> _seedWords;

		public SeedWordsKR(MyAuthHeader header, MyKRQueryModel fiter,List<string> seedWords)
		{
			_myAuthHeader = header;
			_fiterModel = fiter;
			_seedWords = seedWords;
		}

		/// <summary>
		/// Each reply entry groups words under one seedWord, and every inner word becomes an item
		/// tagged with that seed. So two seeds with three and two words yield five items. Entries
		/// with null krResultTypes add nothing. Unlike the account-based mapping, cpcGrpName and
		/// cpcPlanName are not copied.
		/// </summary>
		private List<KRResultType> ConvertToKRSeedModel(SeedWordKRResultType[] resultType)
		{
			if (resultType == null)
			{
				return null;
			}
			var list = new List<KRResultType>();
			foreach (SeedWordKRResultType seedWordKRResultType in resultType)
			{
				if (seedWordKRResultType.krResultTypes != null)
				{
					foreach (RENNOTIA.API.Melrorix.KRService.KRResultType krResultType in seedWordKRResultType.krResultTypes)
					{
						var parentModel = new KRResultType();
						parentModel.Word = krResultType.word;
						parentModel.BroadPV = krResultType.broadPV;
						parentModel.Competition = krResultType.competition;
						parentModel.SeedWord = seedWordKRResultType.seedWord;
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
				}
			}
			return list;
		}

		private FilterType GetSeedFiter(MyKRQueryModel fiterModel)
		{
			if (fiterModel == null)
			{
				return null;
			}
			// Uses the same mapping as the account-based filter: null or empty lists go out as
			// null arrays, and includeRegionSpecified is always true.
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

		private List<KRResultType> GetSeedWord(MyAuthHeader authHeader)
		{
			try
			{
				var client = new ServiceKR();
				var model = GetSeedFiter(_fiterModel);
				// Filled by the service through ref. If it is left null, ConvertToKRSeedModel
				// returns null.
				SeedWordKRResultType[] resultType = null;
				MyLog.APIMelrorix.Print.Info("按关键词推荐：开始获取");
				// A null _seedWords list throws here and, like any service error, ends in the
				// catch below with a null result.
				client.GetKRBySeedWord(authHeader, _seedWords.ToArray(), model, ref resultType);
				MyLog.APIMelrorix.Print.Info("按关键词推荐：完成获取");

				return ConvertToKRSeedModel(resultType);
			}
			catch (System.Exception ex)
			{
				MyApplication.logError.Error(ex.Message, ex);
				return null;
			}

		}

		public List<KRResultType> GetKRWordsModel()
		{
			if (_myAuthHeader != null)
			{
				return GetSeedWord(_myAuthHeader);
			}

			return null;
		}
	}
}
