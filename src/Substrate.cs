/*
 * Data object for a substrate carrying only a status beyond its inherited name and ID. Equality
 * and hash code depend on the ID alone, so two instances with the same ID compare equal.
 */
using System;

namespace CyreLin {
    public class Substrate : CyreLinNamedIdentifiedBaseObject, ISubstrate {

		#region ISubstrate Members
		public ObjectStatuses Status { get; internal set; }

		#endregion ISubstrate Members

        #region IEquatable<ISubstrate> Members

        public bool Equals(Substrate other)
        {
            if (other == null) return false;

            if (ReferenceEquals(this, other)) return true;

            return other.ID.Equals(ID);
        }

        #endregion IEquatable<ISubstrate> Members

        #region object overrides

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (ReferenceEquals(this, obj)) return true;

            // Requires the exact type, so an instance of a subclass is never equal to a Substrate.
            if (obj.GetType() != typeof(Substrate)) return false;

            return Equals((Substrate)obj);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion object overrides
    }
}
