using System;

namespace CyreLin
{
    /// <summary>
    ///     Used to identify a working standard by its unique ID
    /// </summary>
    public class WorkingStandard : CyreLinNamedIdentifiedBaseObject, IWorkingStandard
    {
        #region ObjectStatuses Status { get; internal set; }

        /// <summary>
        ///     Indicates the status of this object as it relates to the Foundational Product Data
        /// </summary>
        public ObjectStatuses Status { get; internal set; }
        #endregion

        #region Equality Helpers
        /// <summary>
        ///     Check if the provided Workingstandard property is equaly in regards to its ID value
        /// </summary>
        /// <param name="other">WorkingStandard to check for equality</param>
        /// <returns>TRUE if both objects are equal</returns>
        public bool Equals(WorkingStandard other)
        {
            // A null argument is never equal, so callers may pass an unchecked reference.
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Equality rests on ID alone, so name and status differences are ignored when
            // comparing.
            return other.ID.Equals(ID);
        }

        /// <summary>
        ///     Check if the provded object is indeed a Workingstandard object and determine
        ///     if it contains the same UUID
        /// </summary>
        /// <param name="obj">object to check for comparability</param>
        /// <returns>TRUE if object is indeed a working standard object and has same UUID</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // An exact type match is required, so a subclass instance never equals a
            // WorkingStandard even with the same ID.
            if (obj.GetType() != typeof(WorkingStandard))
                return false;

            return Equals((WorkingStandard)obj);
        }

        /// <summary>
        ///     Get the hashcode for the UUID for this object
        /// </summary>
        /// <returns>Hash code for the 36-character UUID</returns>
        public override int GetHashCode()
        {
            // Hashes only ID to stay consistent with Equals, so WorkingStandards with the same ID
            // share a hash bucket.
            return ID.GetHashCode();
        }
        #endregion
    }
}
