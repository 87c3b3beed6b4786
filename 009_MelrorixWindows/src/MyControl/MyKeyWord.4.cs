/*
 * Defines, inside the keyword list control, a type that describes one change to a set of keywords,
 * plus static edit settings objects that are all built for keyword material.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Common;

using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows.MyControl
{
	public partial class MyKeyWord : System.Windows.Forms.UserControl, IKeywordListView
	{
		/// <summary>
		/// Bundles one pending edit: the keywords it targets, which attribute changes and the new
		/// value.
		/// </summary>
		public class UpdateValue
		{
			public enum EType
			{
				Cpc,
				Url,
				MobileVisitUrl,
				AppInvokeUrl,
				AppPackage,
				Price,
				Pause,
				MatchType,
				IsGroupPrice,
				Color
			}
			public Hashtable KeywordIDs { get; set; }
			public MyKeyWord.UpdateValue.EType Type { get; set; }
			/// <summary>
			/// Typed as object, so code reading it must cast it according to Type.
			/// </summary>
			public object Value { get; set; }
		}

		private delegate void DisplayHandler();

		/// <summary>
		/// Static, so every MyKeyWord instance shares these four settings objects, and a change
		/// made through one control is seen by all the others.
		/// </summary>
		private static RENNOTIA.Model.SaveSetting.MAddFix kwdAddFix = new RENNOTIA.Model.SaveSetting.MAddFix(MelrorixEnum.AdvancedEditMaterialType.Keyword);

        private static RENNOTIA.Model.SaveSetting.MAdvancePrice kwdAdvancePrice = new RENNOTIA.Model.SaveSetting.MAdvancePrice(MelrorixEnum.AdvancedEditMaterialType.Keyword);

        private static RENNOTIA.Model.SaveSetting.MAdvanceUrl kwdAdvanceUrl = new RENNOTIA.Model.SaveSetting.MAdvanceUrl(MelrorixEnum.AdvancedEditMaterialType.Keyword);

        private static RENNOTIA.Model.SaveSetting.MTextReplace kwdTextReplace = new RENNOTIA.Model.SaveSetting.MTextReplace(MelrorixEnum.AdvancedEditMaterialType.Keyword);
	}
}
