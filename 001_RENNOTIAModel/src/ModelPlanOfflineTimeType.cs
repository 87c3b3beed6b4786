/*
 * Describes a plan offline time record whose equality depends only on Flag and Time.
 */
using System;

namespace RENNOTIA.Model
{
    public class ModelPlanOfflineTimeType
    {
        public int Flag { get; set; }
        public int ID { get; set; }
        public long PlanId { get; set; }
        public DateTime Time { get; set; }
        public DateTime UpdateTime { get; set; }

        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so an instance of a derived type never equals a
            // base instance.
            if (obj == null || this.GetType() != obj.GetType()) return false;

            ModelPlanOfflineTimeType MAT = (ModelPlanOfflineTimeType)obj;
            // ID, PlanId and UpdateTime are ignored, so two records with Flag 1 and the same Time
            // are equal even when their PlanId values differ.
            if (!Flag.Equals(MAT.Flag)) return false;
            if (!Time.Equals(MAT.Time)) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals compares, so equal records always get the
            // same hash code.
            return (Flag.ToString() + Time.ToString()).GetHashCode();
        }
    }
}
