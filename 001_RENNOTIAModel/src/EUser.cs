/*
 * Names fourteen consecutive int values from 0 to 13, one for each member; inserting a member in
 * the middle renumbers every member after it.
 */
namespace RENNOTIA.Model
{
    public enum EUser : int
    {
        Useruuid = 0,
        PlatformType = 1,
        UserType = 2,
        Role = 3,
        Use = 4,
        AccountID = 5,
        AgentName = 6,
        Name = 7,
        LoginNumber = 8,
        LoginTime = 9,
        CreateTime = 10,
        RememberPassword = 11,
        Password = 12,
        Company = 13,
    }
}
