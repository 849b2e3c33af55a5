/*
 * Base for objects that carry a GUID and a name; it prints as the name and hashes by the ID alone.
 */
using System;

namespace CyreLin
{
    public abstract class CyreLinNamedIdentifiedBaseObject
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
