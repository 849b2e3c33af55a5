/*
 * Data object for a printing condition, holding process, engraving, film weight, ink system ID and
 * status. The setters are internal, so values are filled in within this assembly. Equality and
 * hash code rest only on the inherited ID, so two instances with the same ID compare equal
 * whatever their other fields hold.
 */
using System;

namespace CyreLin {
	public class PrintingCondition : CyreLinNamedIdentifiedBaseObject, IPrintingCondition
	{
		#region Constructors
        public PrintingCondition() { }
        #endregion Constructors

        #region IPrintingCondition Members

        public string Process
		{
			get;
			internal set;
		}

		public string Engraving
		{
			get;
			internal set;
		}

		public string FilmWeight
		{
			get;
			internal set;
		}

		public Guid InkSystemID
		{
			get;
			internal set;
		}

        public ObjectStatuses Status { get; internal set; }

		#endregion IPrintingCondition Members

		#region IEquatable<IPrintingCondition> Members

		/// <summary>
		/// Null gives false; otherwise the result comes from comparing IDs.
		/// </summary>
		public bool Equals(PrintingCondition other)
		{
			if (other == null) return false;

			if (ReferenceEquals(this, other)) return true;

			return other.ID.Equals(ID);
		}

		#endregion IEquatable<IPrintingCondition> Members

		#region object overrides

		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			if (ReferenceEquals(this, obj)) return true;

			// Requires the exact type, so an instance of a subclass never equals a
			// PrintingCondition even when their IDs match.
			if (obj.GetType() != typeof(PrintingCondition)) return false;

			return Equals((PrintingCondition)obj);
		}

		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		#endregion object overrides
	}
}
