// Stand-in for the host application's paper and ink targets and their store in the host data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ATSIICore.ColorLibrary;
using ATSIICore.TargetTolerance;
using XRite.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// A target value for one measurement condition.
    /// </summary>
    public class TarTolData
    {
        public TarTolData(double target, DeviceMeasurementCondition measurementCondition)
        {
            Target = target;
            MeasurementCondition = measurementCondition;
        }

        public double Target { get; set; }
        public DeviceMeasurementCondition MeasurementCondition { get; }
    }
}

namespace ATSIICore.Targets
{
    /// <summary>
    /// A colour from a palette with its measurements, from which paper and ink targets are made.
    /// </summary>
    public class TargetColor
    {
        private TargetColor(string name, TemplateColorGroup colorGroup, int revision, string plGuid, List<ColorData> colorData,
            EDensityResponse densityResponse, EStandardType standardType)
        {
            Name = name;
            ColorGroup = colorGroup;
            Revision = revision;
            PLGUID = plGuid;
            ColorData = colorData;
            DensityResponse = densityResponse;
            StandardType = standardType;
        }

        public string Name { get; }
        public TemplateColorGroup ColorGroup { get; }
        public int Revision { get; }
        public string PLGUID { get; }
        public List<ColorData> ColorData { get; }
        public EDensityResponse DensityResponse { get; }
        public EStandardType StandardType { get; }

        public static TargetColor CreatePaper(string name, TemplateColorGroup colorGroup, int revision, string plGuid, List<ColorData> colorData,
            EDensityResponse densityResponse, EStandardType standardType)
        {
            return new TargetColor(name, colorGroup, revision, plGuid, colorData, densityResponse, standardType);
        }

        public static TargetColor CreateSolid(string name, TemplateColorGroup colorGroup, int revision, string plGuid, List<ColorData> colorData,
            EDensityResponse densityResponse, EStandardType standardType)
        {
            return new TargetColor(name, colorGroup, revision, plGuid, colorData, densityResponse, standardType);
        }

        /// <summary>
        /// The measurement under the given condition, null when the colour has none.
        /// </summary>
        public ColorData ColorDataFor(DeviceMeasurementCondition measurementCondition)
        {
            return ColorData.FirstOrDefault(cd => cd.MeasurementCondition == measurementCondition);
        }
    }

    public class TargetPaper
    {
        public TargetPaper(TargetColor targetColor)
        {
            TargetColor = targetColor;
        }

        public TargetColor TargetColor { get; }
        public List<TarTolData> PaperDensityTarTol { get; } = new List<TarTolData>();
    }

    public class TargetInk
    {
        private readonly Dictionary<int, List<TarTolData>> _tintDensity;
        private readonly Dictionary<int, List<TarTolData>> _tintDotGain;

        public TargetInk(TargetColor targetColor, IEnumerable<int> tintPercentages)
        {
            TargetColor = targetColor;
            TintPercentages = tintPercentages.ToList();
            _tintDensity = TintPercentages.ToDictionary(t => t, t => new List<TarTolData>());
            _tintDotGain = TintPercentages.ToDictionary(t => t, t => new List<TarTolData>());
        }

        public TargetColor TargetColor { get; }
        public List<TarTolData> SolidDensityTarTol { get; } = new List<TarTolData>();
        public List<int> TintPercentages { get; }

        public List<TarTolData> GetTintDensityTarTol(int tintPercentage)
        {
            return _tintDensity[tintPercentage];
        }

        public List<TarTolData> GetTintDotGainTarTol(int tintPercentage)
        {
            return _tintDotGain[tintPercentage];
        }
    }

    /// <summary>
    /// A stored target of a palette colour under one measurement condition.
    /// </summary>
    public class PLColorInfo
    {
        public Guid PLGUID { get; set; }
        public DeviceMeasurementCondition MeasurementCondition { get; set; }
        public int PLVersion { get; set; }
    }

    public interface ITargetDataSource
    {
        List<PLColorInfo> LoadTargets(Guid plPaletteOID);
        void StoreTarget(TargetPaper targetPaper);
        void StoreTarget(TargetInk targetInk);
        void RemoveTarget(Guid plGuid, DeviceMeasurementCondition measurementCondition);
    }

    /// <summary>
    /// Keeps the targets in Targets.txt of the host data folder, one target (colour and
    /// measurement condition) a line, tab-separated: palette id, colour GUID, measurement
    /// condition, revision, kind (Paper or Ink), name, density target (paper or solid), and for
    /// inks the tints as space-separated "percentage/density target/dot gain target".
    /// Storing a target replaces the line of the same colour and condition.
    /// </summary>
    public class TargetDataSource : ITargetDataSource
    {
        private const string FileName = "Targets.txt";

        public List<PLColorInfo> LoadTargets(Guid plPaletteOID)
        {
            return HostData.ReadLines(FileName).Select(l => l.Split('\t')).Where(f => Guid.Parse(f[0]) == plPaletteOID)
                .Select(f => new PLColorInfo
                {
                    PLGUID = Guid.Parse(f[1]),
                    MeasurementCondition = (DeviceMeasurementCondition)Enum.Parse(typeof(DeviceMeasurementCondition), f[2]),
                    PLVersion = int.Parse(f[3], CultureInfo.InvariantCulture)
                }).ToList();
        }

        public void StoreTarget(TargetPaper targetPaper)
        {
            Store(targetPaper.TargetColor, "Paper", targetPaper.PaperDensityTarTol, ttd => string.Empty);
        }

        public void StoreTarget(TargetInk targetInk)
        {
            Store(targetInk.TargetColor, "Ink", targetInk.SolidDensityTarTol, ttd => string.Join(" ", targetInk.TintPercentages.Select(t =>
                t + "/" + Format(targetInk.GetTintDensityTarTol(t).First(m => m.MeasurementCondition == ttd.MeasurementCondition).Target)
                + "/" + Format(targetInk.GetTintDotGainTarTol(t).First(m => m.MeasurementCondition == ttd.MeasurementCondition).Target))));
        }

        public void RemoveTarget(Guid plGuid, DeviceMeasurementCondition measurementCondition)
        {
            HostData.WriteLines(FileName, HostData.ReadLines(FileName).Where(l => !Matches(l, plGuid, measurementCondition)).ToList());
        }

        private static void Store(TargetColor color, string kind, List<TarTolData> densities, Func<TarTolData, string> tints)
        {
            Guid plGuid = Guid.Parse(color.PLGUID);
            List<string> lines = HostData.ReadLines(FileName).Where(l => !densities.Any(d => Matches(l, plGuid, d.MeasurementCondition))).ToList();
            lines.AddRange(densities.Select(d => string.Join("\t", Guid.Parse(color.ColorGroup.PLPaletteOID), plGuid, d.MeasurementCondition,
                color.Revision.ToString(CultureInfo.InvariantCulture), kind, color.Name, Format(d.Target), tints(d))));
            HostData.WriteLines(FileName, lines);
        }

        private static bool Matches(string line, Guid plGuid, DeviceMeasurementCondition measurementCondition)
        {
            string[] f = line.Split('\t');
            return Guid.Parse(f[1]) == plGuid && f[2] == measurementCondition.ToString();
        }

        private static string Format(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
