namespace RENNOTIA.API.Melrorix
{
    /// <summary>
    /// Which copy of a material a call works on (getTemp/temp): the live one or its pending
    /// (shadow) edit.
    /// </summary>
    public enum TmpType
    {
        RealTime = 0,
        Shadow = 1
    }
}
