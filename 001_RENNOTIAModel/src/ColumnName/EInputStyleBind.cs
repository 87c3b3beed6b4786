/*
 * Twelve consecutive values from 0 to 11, with Styleuuid at 2 here, against 0 in EInputStyle and 1
 * in EInputStylePic.
 */
namespace RENNOTIA.Model.ColumnName
{
    public enum EInputStyleBind
    {
        Binduuid = 0,
        BindId = 1,
        Styleuuid = 2,
        StyleId = 3,
        Planuuid = 4,
        PlanId = 5,
        Groupuuid=6,
        GroupId=7,
        Pause = 8,
        PauseTag = 9,
        PauseBackup=10,
        Tag=11
    }
}
