using System;

namespace CyreLin
{
    /// <summary>
    /// A brand owner identified by ID alone; the other fields are ignored by equality.
    /// </summary>
    public class BrandOwner : CyreLinNamedIdentifiedBaseObject, IBrandOwner
    {
        public string MainContactName { get; internal set; }
        public string MainContactEmail { get; internal set; }
        public string AliasFormat { get; internal set; }
        public ObjectStatuses Status { get; internal set; }
        public string UserID { get; internal set; }
        public DateTime Created { get; internal set; }
        public DateTime Modified { get; internal set; }

        public bool Equals(BrandOwner other)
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

            // The exact type is required, so a subclass instance never equals a BrandOwner.
            if (obj.GetType() != typeof(BrandOwner))
            {
                return false;
            }
            return Equals((BrandOwner)obj);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
