/*
 * Describes the conditions under which a colour was measured. Equality and the hash code both use
 * only ID, so two instances with the same ID count as one in sets and dictionary keys, even when
 * their other fields differ. Every setter is internal, so only code in this assembly fills the
 * values.
 */
namespace CyreLin
{
    /// <summary>
    /// The measurement conditions of a colour, identified by ID alone; the other fields are
    /// ignored by equality.
    /// </summary>
    public class ColorSpecification : CyreLinNamedIdentifiedBaseObject, IColorSpecification
    {
        public string Standard { get; internal set; }
        public string Illuminant { get; internal set; }
        public string Observer { get; internal set; }
        public string Method { get; internal set; }
        public string MeasurementType { get; internal set; }
        public string SphereType { get; internal set; }
        public string Filter { get; internal set; }
        public string Aperture { get; internal set; }
        public string SingleAngleConfiguration { get; internal set; }
        public int IlluminationAngle { get; internal set; }
        public int DetectionAngle { get; internal set; }
        public string Backing { get; internal set; }
        public ObjectStatuses Status { get; internal set; }

        /// <summary>
        /// Unlike Equals(object), this overload does not check the runtime type, so a subclass
        /// instance with the same ID counts as equal here.
        /// </summary>
        public bool Equals(ColorSpecification other)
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

            // The exact type is required, so a subclass instance never equals a
            // ColorSpecification.
            if (obj.GetType() != typeof(ColorSpecification))
            {
                return false;
            }
            return Equals((ColorSpecification)obj);
        }

        /// <summary>
        /// Matches Equals by hashing only the ID. For example, two specifications that share an ID
        /// but differ in Illuminant get the same hash and compare equal, so a HashSet keeps
        /// whichever was added first.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
