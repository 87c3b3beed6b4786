/*
 * Pairs a store id with a landing page url, with value equality over both fields.
 */
using System;

namespace RENNOTIA.Model.Entity
{
    public class PlanStore
    {
        public long StoreId { get; set; }
        public string LandingPageUrl { get; set; }

        /// <summary>
        /// An exact type check means a subclass instance never equals; urls compare ordinally and
        /// two nulls count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj.GetType().Equals(typeof(PlanStore)))
            {
                var pStore = obj as PlanStore;
                return pStore.StoreId.Equals(StoreId) && string.Equals(pStore.LandingPageUrl, LandingPageUrl);

            }
            return false;
        }

        public override int GetHashCode()
        {
            return StoreId.GetHashCode() ^ (LandingPageUrl == null ? 0 : LandingPageUrl.GetHashCode());
        }
    }
}
