namespace RENNOTIA.Model
{
    /// <summary>
    /// IsNew column of a super crown idea: downloaded rows are Old.
    /// </summary>
    public enum SupercrownideaIsNew
    {
        Old = 0,
        New = 1
    }

    /// <summary>
    /// IsShadow column of a material: 1 for a shadow (pending edit) row.
    /// </summary>
    public enum EIsShadow
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// Deleted: a mark in an input style's LocalState column outside the validation codes it otherwise holds. Restored: the
    /// unchanged Tag that a download stores and a restore sets (OnlineType.None), which its callers (the upload list, the
    /// restore's list) compare with Tag, as their copies in BInputStyle.2.cs compare Online with 0.
    /// </summary>
    public enum EStyleLocalState
    {
        Deleted = -1,
        Restored = 0
    }

    /// <summary>
    /// PicType of a super crown idea picture: 0 main picture, 1 activity one, 2 activity two.
    /// </summary>
    public enum SupercrownideaPicPictype
    {
        Pic = 0,
        ActivityOne = 1,
        ActivityTwo = 2
    }
}
