/*
 * Gives a count limit for each pairing of ad style and account star level.
 */
namespace RENNOTIA.Model.Entity
{
    public class AccountStarLevelLimit : BaseEntity
    {
        public int AdStyle { get; set; }
        public string AdDescription { get; set; }
        public int StarLevel { get; set; }
        public int CountLimit { get; set; }
    }
}
