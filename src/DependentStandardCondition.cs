using System;

namespace CyreLin
{
    /// <summary>
    /// A combination of substrate, printing condition, finish and workflow, identified by ID
    /// alone; the other fields are ignored by equality.
    /// </summary>
    public class DependentStandardCondition : CyreLinNamedIdentifiedBaseObject, IDependentStandardCondition
    {
        public string Code { get; internal set; }
        public Guid SubstrateOID { get; internal set; }
        public Guid PrintingConditionOID { get; internal set; }
        public Guid FinishOID { get; internal set; }
        public Guid WorkflowOID { get; internal set; }
        public int Status { get; internal set; }

        public bool Equals(DependentStandardCondition other)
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
            // DependentStandardCondition.
            if (obj.GetType() != typeof(DependentStandardCondition))
            {
                return false;
            }
            return Equals((DependentStandardCondition)obj);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
