namespace Melrorix.Windows.MyClass.ExportLogic
{
    /// <summary>
    /// Names of the account-level samples that BAccount.IsSmallAccountOrFullAccount checks.
    /// </summary>
    public static class SmallAccountKeys
    {
        public const string input_app_url_sample = "input_app_url_sample";
        public const string region_city = "region_city";
    }
}
