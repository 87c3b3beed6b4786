/*
 * A dictionary entry made of a numeric id, a name and a description.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class ApplicationDict
    {
        public int dictId { get; set; }

        public string dictName { get; set; }

        public string dictDesc { get; set; }
    }
}
