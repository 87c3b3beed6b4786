/*
 * Four consecutive int values from 0 to 3, one for each member.
 */
namespace RENNOTIA.Model
{
    public enum EReport : int
    {
        Accountuuid = 0,
        ReportType = 1,
        DateRange = 2,
        UpdateTime = 3,
    }
}
