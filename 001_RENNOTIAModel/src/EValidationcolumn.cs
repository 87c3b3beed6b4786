/*
 * Nineteen consecutive int values from 0 to 18. Names that differ only in case, as Tag 0 and tag 5
 * or CpcRepeat 12 and CPCRepeat 17, are distinct values.
 */
namespace RENNOTIA.Model
{
    public enum EValidationcolumn : int
    {
        Tag = 0,
        LocalState = 1,
        Duplicate = 2,
        NONE = 3,
        localstate = 4,
        tag = 5,
        RepeatTag = 6,
        Reptag = 7,
        Text = 8,
        RepTag = 9,
        Cpc = 10,
        CpcLen = 11,
        CpcRepeat = 12,
        System = 13,
        Repeat = 14,
        ValidateGroupAll = 15,
        SysStatus = 16,
        CPCRepeat = 17,
        haveTitle = 18
    }
}
