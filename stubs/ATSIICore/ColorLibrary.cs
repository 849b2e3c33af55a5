// Stand-in for the host application's colour library (colour groups linked to CyreLin palettes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// A colour group of the library; PLPaletteOID is set when the group holds a CyreLin palette.
    /// </summary>
    public class TemplateColorGroup
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PLPaletteOID { get; set; }
        public int PLVersion { get; set; }
        public DateTime? PLExpiration { get; set; }
        public int PLStatus { get; set; }
    }

    /// <summary>
    /// The colour groups, kept in ColorGroups.txt of the host data folder, one group a line:
    /// ID, Name, PLPaletteOID, PLVersion, PLExpiration (round-trip "o" format, empty when none)
    /// and PLStatus, separated by tabs. Every call reads the file and every change writes it.
    /// </summary>
    public class ColorDataSource
    {
        private const string FileName = "ColorGroups.txt";

        public List<TemplateColorGroup> GetTemplateColorGroups()
        {
            return HostData.ReadLines(FileName).Select(l => l.Split('\t')).Select(f => new TemplateColorGroup
            {
                ID = int.Parse(f[0], CultureInfo.InvariantCulture),
                Name = f[1],
                PLPaletteOID = f[2].Length == 0 ? null : f[2],
                PLVersion = int.Parse(f[3], CultureInfo.InvariantCulture),
                PLExpiration = f[4].Length == 0 ? (DateTime?)null : DateTime.Parse(f[4], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                PLStatus = int.Parse(f[5], CultureInfo.InvariantCulture)
            }).ToList();
        }

        /// <summary>
        /// Adds a group and returns its new ID, one above the highest ID in use.
        /// </summary>
        public int AddColorGroup(string name, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            List<TemplateColorGroup> groups = GetTemplateColorGroups();
            TemplateColorGroup group = new TemplateColorGroup
            {
                ID = groups.Count == 0 ? 1 : groups.Max(g => g.ID) + 1,
                Name = name, PLPaletteOID = plPaletteOID, PLVersion = plVersion, PLExpiration = plExpiration, PLStatus = plStatus
            };
            groups.Add(group);
            Write(groups);
            return group.ID;
        }

        /// <summary>
        /// Rewrites the group with the given ID; an unknown ID changes nothing.
        /// </summary>
        public void UpdateColorGroup(int id, string name, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            List<TemplateColorGroup> groups = GetTemplateColorGroups();
            foreach (TemplateColorGroup group in groups.Where(g => g.ID == id))
            {
                group.Name = name;
                group.PLPaletteOID = plPaletteOID;
                group.PLVersion = plVersion;
                group.PLExpiration = plExpiration;
                group.PLStatus = plStatus;
            }
            Write(groups);
        }

        /// <summary>
        /// Resets the revision of every CyreLin group to 0, so the next update downloads them again.
        /// </summary>
        public void InvalidateCyreLinColorGroups()
        {
            List<TemplateColorGroup> groups = GetTemplateColorGroups();
            groups.Where(g => g.PLPaletteOID != null).ToList().ForEach(g => g.PLVersion = 0);
            Write(groups);
        }

        /// <summary>
        /// Removes every CyreLin group; other groups stay.
        /// </summary>
        public void DeleteCyreLinColorGroups()
        {
            Write(GetTemplateColorGroups().Where(g => g.PLPaletteOID == null));
        }

        private static void Write(IEnumerable<TemplateColorGroup> groups)
        {
            HostData.WriteLines(FileName, groups.Select(g => string.Join("\t", g.ID.ToString(CultureInfo.InvariantCulture), g.Name,
                g.PLPaletteOID ?? string.Empty, g.PLVersion.ToString(CultureInfo.InvariantCulture),
                g.PLExpiration?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty, g.PLStatus.ToString(CultureInfo.InvariantCulture))));
        }
    }
}
