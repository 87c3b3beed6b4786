/*
 * Region records: MRegionSimple holds id, parent id, code and name, and ModelRegion adds a list of
 * child regions.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
	/// <summary>
	/// 地域
	/// </summary>
    public class MRegionSimple
	{
	    /// <summary>
	    /// ID defaults to -1, while ParentID and Code start at 0.
	    /// </summary>
	    public MRegionSimple() { ID = -1; }

        public int ID { get; set; }
        public int ParentID { get; set; }
        public int Code { get; set; }
        public string Name { get; set; }
	}

    public class ModelRegion : MRegionSimple
    {
        public List<ModelRegion> ModelRegions { get; set; }

        public MRegionSimple GetModelRegionSimple()
        {
            // Copies only the four scalar fields; the ModelRegions list is not carried over.
            return new MRegionSimple(){ ID = ID, ParentID = ParentID, Code = Code, Name = Name};
        }
    }
}
