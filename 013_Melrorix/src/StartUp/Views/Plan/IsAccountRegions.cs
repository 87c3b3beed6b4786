namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// Values of a plan's IsAccountRegions column (1: the plan uses the account's regions).
    /// </summary>
    public enum IsAccountRegions
    {
        IS_ACCOUNT_REGIONS = 1
    }
}
