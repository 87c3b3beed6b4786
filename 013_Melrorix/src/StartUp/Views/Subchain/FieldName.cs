namespace Melrorix.Model
{
    /// <summary>
    /// Column names of the material style tables that the list filters and sorting name.
    /// </summary>
    public static class FieldName
    {
        public const string STATUS = "Status";
        public const string DEVICETYPE = "DeviceType";
        public const string MATERIALTYPE = "MaterialType";
        public const string PAUSE = "Pause";
        public const string RIMPRESSION = "RImpression";
        public const string RCLICK = "RClick";
        public const string RCOST = "RCost";
        public const string ISNEW = "IsNew";
    }
}
