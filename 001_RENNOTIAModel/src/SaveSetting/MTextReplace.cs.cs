/*
 * Holds the settings for finding and replacing text in a material, with its match options, for one
 * material type.
 */
using Melrorix.Language;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.SaveSetting
{
    public class MTextReplace
    {
        private TextMatchType _matchType;
        private AdvancedEditMaterialType _materialType;

        /// <summary>
        /// 被替换文本
        /// </summary>
        public string SrcText { get; set; }

        public string DstText { get; set; }
        public int SelectedIndex { get; set; }
        public TextMatchType MatchType
        {
            get { return _matchType; }
            set { _matchType = value; }
        }

        public bool IsCopyFirst { get; set; }
        public AdvancedEditMaterialType MaterialType
        {
            get { return _materialType; }
            set { _materialType = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves SrcText and DstText null and the match options at
        /// their defaults.
        /// </summary>
        public MTextReplace() { }
        /// <summary>
        /// The typed constructor clears both texts, turns off ignore-case and whole-word matching,
        /// and selects index 0. The match flags are set on the _matchType backing field directly,
        /// not through the MatchType property.
        /// </summary>
        public MTextReplace(AdvancedEditMaterialType materialType)
            : this()
        {
            SrcText = string.Empty;
            DstText = string.Empty;
            _matchType.isIgnorCase = false;
            _matchType.isMatchWhole = false;
            IsCopyFirst = false;
            _materialType = materialType;
            SelectedIndex = 0;
        }
    }
}
