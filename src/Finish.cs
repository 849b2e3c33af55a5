/*
 * A named, identified finish whose status can be set only inside its assembly. Equality is by ID,
 * so two separate Finish instances with the same ID are equal. Equals(object) rejects any object
 * whose runtime type is not exactly Finish, and hashing by ID keeps sets and dictionaries
 * consistent with that.
 */
namespace CyreLin
{
    public class Finish : CyreLinNamedIdentifiedBaseObject, IFinish
    {
        public ObjectStatuses Status { get; internal set; }

        public bool Equals(Finish other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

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

            if (obj.GetType() != typeof(Finish))
            {
                return false;
            }
            return Equals((Finish)obj);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
