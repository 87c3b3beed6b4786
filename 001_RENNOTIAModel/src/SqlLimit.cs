/*
 * Holds a start and end line whose text form, such as "0|50" for 0 and 50, drives hashing and
 * equality, so two SqlLimit objects are equal exactly when both numbers match.
 */
namespace RENNOTIA.Model
{
    public class SqlLimit
    {
        public int StartLine { get; set; }

        public int EndLine { get; set; }

        public override string ToString()
        {
            return this.StartLine.ToString() + "|" + this.EndLine.ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Requires the exact type, so a subclass instance never equals a SqlLimit.
            if (typeof(SqlLimit) != obj.GetType())
                return false;

            // Equality compares the ToString() texts, on which the hash rests too.
            if (ToString() == obj.ToString())
                return true;

            return false;
        }
    }
}
