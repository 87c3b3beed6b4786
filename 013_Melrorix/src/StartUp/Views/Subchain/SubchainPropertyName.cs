namespace Melrorix.StartUp.Views.Subchain
{
    /// <summary>
    /// Property names that the subchain grid's cells hand to the list's cell handlers.
    /// </summary>
    public static class SubchainPropertyName
    {
        public const string PauseName = "PauseName";
        public const string BindType = "BindType";
        public const string Shadow = "Shadow";
    }

    /// <summary>
    /// Texts of the pause column's choices.
    /// </summary>
    public static class SubchainPauseStatus
    {
        public const string PAUSE = "暂停";
    }
}
