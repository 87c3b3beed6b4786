namespace RENNOTIA.Bll
{
    /// <summary>
    /// How a group import treats its rows. NoCheck (the default) looks up each row's plan by name and
    /// drops rows whose plan is missing or whose group name already exists.
    /// </summary>
    public enum GroupUpdateMode
    {
        NoCheck = 0,
        Check = 1
    }

    public static class GroupConfig
    {
        public static GroupUpdateMode NewGroupUpdateMode { get; set; }
    }
}
