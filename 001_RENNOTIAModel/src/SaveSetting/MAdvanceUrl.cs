using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.SaveSetting
{
    /// <summary>
    /// Saved settings for a bulk URL edit on one kind of material.
    /// </summary>
    public class MAdvanceUrl
    {
        public UrlType Type { get; set; }

        public UrlOperation Operation { get; set; }

        public string Text { get; set; }

        public string SrcTextForReplace { get; set; }

        public bool AddPrefix { get; set; }

        public AdvancedEditMaterialType MaterialType { get; set; }

        public MAdvanceUrl() { }

        public MAdvanceUrl(AdvancedEditMaterialType materialType)
            : this()
        {
            Operation = UrlOperation.SetTo;
            Text = string.Empty;
            SrcTextForReplace = string.Empty;
            AddPrefix = true;
            MaterialType = materialType;
        }
    }
}
