namespace RENNOTIA.Model
{
    /// <summary>
    /// These members have no explicit numbers, so Web is 0 and InPut is 1, and reordering them
    /// swaps those values.
    /// </summary>
    public enum MelrorixAdTypes
    {
        Web,
        InPut
    }
}
