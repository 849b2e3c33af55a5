using System;

namespace CyreLin
{
    /// <summary>
    /// A pending change of a subscribed palette's colour group: a new revision, or a new expiry
    /// date to write into the group with the given ID.
    /// </summary>
    public class PLUpdate
    {
        public string Name { get; set; }
        /// <summary>
        /// The ID of the host's colour group, not the palette's.
        /// </summary>
        public int ID { get; set; }
        public string PLPaletteOID { get; set; }
        public int PLStatus { get; set; }
        public int OldPLVersion { get; set; }
        public int NewPLVersion { get; set; }
        public DateTime OldExpiration { get; set; }
        public DateTime NewExpiration { get; set; }
    }
}
