/*
 * Holds a user record read from a Login element and gives it equality by identity: two instances
 * are equal when their IDs match, and the hash code comes from the same ID so that it agrees with
 * Equals in sets and dictionaries.
 */
namespace CyreLin
{
    public class CyreLinUser : CyreLinNamedIdentifiedBaseObject, ICyreLinUser
    {
        public string FirstName { get; internal set; }
        public string LastName { get; internal set; }
        public string Email { get; internal set; }
        public string LanguageCode { get; internal set; }
        public System.DateTime LastLoginDate { get; internal set; }

        #region Equality Members

        public bool Equals(CyreLinUser other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Only the ID is compared, so names, email and last login date are ignored, and two
            // records loaded at different times for the same user compare equal.
            return other.ID.Equals(ID);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An exact type check, so derived instances never compare equal to a CyreLinUser.
            if (obj.GetType() != typeof(CyreLinUser))
            {
                return false;
            }
            return Equals((CyreLinUser)obj);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion
    }
}
