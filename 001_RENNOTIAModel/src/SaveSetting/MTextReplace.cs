/*
 * Holds a saved find-and-replace setting: source and replacement text, match options, a selected
 * index, a copy-first flag and the material type it applies to.
 */
using RENNOTIA.BizConstants;

namespace RENNOTIA.Model.SaveSetting
{
    public class MTextReplace
    {
        public string SrcText { get; set; }

        public string DstText { get; set; }

        /// <summary>
        /// Created at declaration, so both constructors start with an instance and the
        /// material-type overload can set its flags directly.
        /// </summary>
        private TextMatchType _matchType = new TextMatchType();

        public TextMatchType MatchType
        {
            get { return _matchType; }
            set { _matchType = value; }
        }

        public int SelectedIndex { get; set; }

        public bool IsCopyFirst { get; set; }

        private MelrorixEnum.AdvancedEditMaterialType _materialType;
        public MelrorixEnum.AdvancedEditMaterialType MaterialType
        {
            get { return _materialType; }
            set { _materialType = value; }
        }

        /// <summary>
        /// Leaves both texts null; only the overload below makes them empty strings.
        /// </summary>
        public MTextReplace() { }
        public MTextReplace(MelrorixEnum.AdvancedEditMaterialType materialType)
            : this()
        {
            SrcText = string.Empty;
            DstText = string.Empty;
            // Defaults to case-sensitive, partial matching.
            _matchType.isIgnorCase = false;
            _matchType.isMatchWhole = false;
            IsCopyFirst = false;
            _materialType = materialType;
            SelectedIndex = 0;
        }
    }
}
