namespace RENNOTIA.Model
{
    /// <summary>
    /// Index positions of the validation columns. Tag comes first, at 0.
    /// </summary>
    public enum EValidationcolumn : int
    {
        Tag = 0,
        LocalState = 1,
    }
}
