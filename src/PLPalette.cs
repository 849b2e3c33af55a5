/*
 * Holds one palette record built from a Palette element, with links to its brand owner, substrate
 * and parent palette kept as Guids. Most properties can be set only inside the assembly, while
 * LibraryRevisionNumber, Status and Expiration are publicly settable. Equality and hashing use the
 * ID alone, with an exact type check, in the same way as the user class.
 */
using System;
using CyreLin.Utility;

namespace CyreLin
{
    public class PLPalette : CyreLinNamedIdentifiedBaseObject, IPLPalette
    {
        /// <summary>
        /// Brought from server pool
        /// </summary>
        public Guid BrandOwnerID { get; internal set; }
        public Guid SubstrateID { get; internal set; }
        public DateTime CreationDate { get; internal set; }
        public DateTime ModificationDate { get; internal set; }

        /// <summary>
        /// the below properties are set manually before operation
        /// </summary>
        public int LibraryRevisionNumber { get; set; }
        /// <summary>
        /// The new modifier hides the inherited Status. Code that holds this object through the
        /// base type reads and writes the base property instead of this one, so the two values can
        /// differ.
        /// </summary>
        public new ObjectStatuses Status { get; set; }

        public string SimpleName { get; internal set; }
        public bool ShouldObfuscateZenviraIdentify { get; internal set; }
        public bool ShouldUseFQName { get; internal set; }
        public bool IsMasterPalette { get; internal set; }
        public Guid ParentPaletteID { get; internal set; }

        public string Expiration { get; set; }

        public string PaletteType { get; internal set; }
        public string CoverPageUrl { get; internal set; }
        public string DSConditionCode { get; internal set; }

        #region Equality Members

        public bool Equals(PLPalette other)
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

            if (obj.GetType() != typeof(PLPalette))
            {
                return false;
            }
            return Equals((PLPalette)obj);
        }

        /// <summary>
        /// Hashing the ID keeps equal palettes in the same bucket, so changing ID while a palette
        /// sits in a set or serves as a dictionary key would make it impossible to find.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion
    }
}
