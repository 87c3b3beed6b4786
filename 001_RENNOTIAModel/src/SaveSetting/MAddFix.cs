/*
 * Stores a saved text-adding setting: the text, whether it goes before or after, a copy-first
 * flag, a selected index and the material type it applies to.
 */
using RENNOTIA.BizConstants;

namespace RENNOTIA.Model.SaveSetting
{
    public class MAddFix
    {
        public int SelectedIndex { get; set; }

        public string AddText { get; set; }

        public bool IsPrefix { get; set; }

        public bool IsCopyFirst { get; set; }

        private MelrorixEnum.AdvancedEditMaterialType _materialType;
        public MelrorixEnum.AdvancedEditMaterialType MaterialType
        {
            get { return _materialType; }
            set { _materialType = value; }
        }

        /// <summary>
        /// Leaves AddText null and IsPrefix false; only the material-type overload below sets the
        /// prefix defaults.
        /// </summary>
        public MAddFix() { }
        public MAddFix(MelrorixEnum.AdvancedEditMaterialType materialType)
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
