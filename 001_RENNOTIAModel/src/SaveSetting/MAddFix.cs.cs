/*
 * Holds the settings for adding a fixed text to a material, with a choice of prefix or suffix, for
 * one material type.
 */
using Melrorix.Language;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.SaveSetting
{
    public class MAddFix
    {
        private AdvancedEditMaterialType _materialType;

        public int SelectedIndex { get; set; }
        public string AddText { get; set; }
        public bool IsPrefix { get; set; }
        public bool IsCopyFirst { get; set; }
        public AdvancedEditMaterialType MaterialType
        {
            get { return _materialType; }
            set { _materialType = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves every default in place: AddText is null and
        /// IsPrefix is false.
        /// </summary>
        public MAddFix() { }
        /// <summary>
        /// The typed constructor sets prefix mode, empty text, no copy-first and the first
        /// selection.
        /// </summary>
        public MAddFix(AdvancedEditMaterialType materialType)
            : this()
        {
            IsPrefix = true;
            IsCopyFirst = false;
            AddText = string.Empty;
            _materialType = materialType;
            SelectedIndex = 0;
        }
    }
}
