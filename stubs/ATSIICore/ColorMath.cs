// Stand-in for the host application's colour data and colour arithmetic (densities, dot area, default targets).
//
// The arithmetic, computed from the spectrum alone (reflectance values as 0..1 fractions; the
// wavelength of value i is start + i * increment):
// - Density of a response band = -log10 of the mean reflectance over the band's wavelengths
//   (a mean of 0 is taken as 0.0001; a band without samples gives density 0). Bands:
//   Visual 400-700 nm, Yellow 400-490 nm (blue light), Magenta 500-570 nm (green light),
//   Cyan 580-700 nm (red light).
// - Density response of a colour = the band with the highest density (Visual on a tie, so a
//   flat spectrum such as paper answers Visual).
// - Dot area (percent), Murray-Davies / Yule-Nielsen with factor n, from solid density Ds, tint
//   density Dt and paper density Dp: a = (1 - 10^(-(Dt - Dp)/n)) / (1 - 10^(-(Ds - Dp)/n)) * 100.
// - Dot gain = dot area - tint percentage.
// - Default targets: paper density target = the paper's density; solid density target = the
//   ink's density; tints 25, 50 and 75 percent, each with the dot gain target DefaultDotGain and
//   the tint density target that gives that gain by Murray-Davies inverted (n = 1, paper density 0,
//   as the ink alone knows no paper): Dt = -log10(1 - (t + DefaultDotGain) / 100 * (1 - 10^-Ds)).
//   One TarTolData per measurement condition of the target colour's ColorData list, each density
//   taken in the target colour's density response.
using System;
using System.Collections.Generic;
using System.Linq;
using ATSIICore.ColorLibrary;
using ATSIICore.TargetTolerance;
using XRite.ColorEnumerations;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// A reflectance spectrum from a palette: first wavelength and step in nm, and the values.
    /// </summary>
    public class PLColorData
    {
        public PLColorData(int startWavelength, int increment, double[] spectralValues)
        {
            StartWavelength = startWavelength;
            Increment = increment;
            SpectralValues = spectralValues;
        }

        public int StartWavelength { get; }
        public int Increment { get; }
        public double[] SpectralValues { get; }
    }

    /// <summary>
    /// One measurement of a colour under one measurement condition.
    /// </summary>
    public class ColorData
    {
        /// <param name="measurement">The host's own measurement; not used here (callers pass null), the spectrum comes from plColorData.</param>
        public ColorData(object measurement, EIllumObs illumObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType,
            DeviceMeasurementCondition measurementCondition, string plPaletteOID, int plVersion, string plColorGUID,
            DateTime? plExpiration, PLColorData plColorData)
        {
            IllumObs = illumObs;
            DensityStatus = densityStatus;
            CalSpaceType = calSpaceType;
            MeasurementCondition = measurementCondition;
            PLPaletteOID = plPaletteOID;
            PLVersion = plVersion;
            PLColorGUID = plColorGUID;
            PLExpiration = plExpiration;
            PLColorData = plColorData;
        }

        public EIllumObs IllumObs { get; }
        public EDensityStatus DensityStatus { get; }
        public ECalSpaceType CalSpaceType { get; }
        public DeviceMeasurementCondition MeasurementCondition { get; }
        public string PLPaletteOID { get; }
        public int PLVersion { get; }
        public string PLColorGUID { get; }
        public DateTime? PLExpiration { get; }
        public PLColorData PLColorData { get; }

        /// <summary>
        /// -log10 of the mean reflectance over the band of the given response.
        /// </summary>
        public double GetDensity(EDensityResponse response)
        {
            int from = response == EDensityResponse.Magenta ? 500 : response == EDensityResponse.Cyan ? 580 : 400;
            int to = response == EDensityResponse.Yellow ? 490 : response == EDensityResponse.Magenta ? 570 : 700;
            double[] values = PLColorData.SpectralValues
                .Where((v, i) => PLColorData.StartWavelength + i * PLColorData.Increment >= from && PLColorData.StartWavelength + i * PLColorData.Increment <= to)
                .ToArray();
            return values.Length == 0 ? 0 : -Math.Log10(Math.Max(values.Average(), 0.0001));
        }
    }

    public static class ColorLibIIIEx
    {
        /// <summary>
        /// The response band in which the colour is densest; Visual on a tie.
        /// </summary>
        public static EDensityResponse DetermineDensityResponse(ColorData colorData)
        {
            EDensityResponse best = EDensityResponse.Visual;
            foreach (EDensityResponse response in new[] { EDensityResponse.Cyan, EDensityResponse.Magenta, EDensityResponse.Yellow })
            {
                if (colorData.GetDensity(response) > colorData.GetDensity(best))
                {
                    best = response;
                }
            }
            return best;
        }
    }
}

namespace ATSIICore.Util
{
    public class ColorCalculator
    {
        /// <summary>
        /// Dot area in percent by Murray-Davies / Yule-Nielsen with factor n.
        /// </summary>
        public double GetDotArea(double solidDensity, double tintDensity, double paperDensity, double n)
        {
            return (1 - Math.Pow(10, -(tintDensity - paperDensity) / n)) / (1 - Math.Pow(10, -(solidDensity - paperDensity) / n)) * 100;
        }

        public double GetDotGain(double dotArea, int tintPercentage)
        {
            return dotArea - tintPercentage;
        }
    }
}

namespace ATSIICore.Targets
{
    /// <summary>
    /// Makes default paper and ink targets from a target colour's own densities.
    /// </summary>
    public class DefaultTargetGenerator
    {
        /// <summary>Dot gain target of every default tint, in percent.</summary>
        public const double DefaultDotGain = 12;

        private static readonly int[] DefaultTintPercentages = { 25, 50, 75 };

        public TargetPaper GenerateDefaultTargetPaperForTargetColor(TargetColor targetColor)
        {
            TargetPaper paper = new TargetPaper(targetColor);
            paper.PaperDensityTarTol.AddRange(targetColor.ColorData.Select(cd => new TarTolData(cd.GetDensity(targetColor.DensityResponse), cd.MeasurementCondition)));
            return paper;
        }

        public TargetInk GenerateDefaultTargetInkForTargetColor(TargetColor targetColor)
        {
            TargetInk ink = new TargetInk(targetColor, DefaultTintPercentages);
            foreach (ColorData cd in targetColor.ColorData)
            {
                double solid = cd.GetDensity(targetColor.DensityResponse);
                ink.SolidDensityTarTol.Add(new TarTolData(solid, cd.MeasurementCondition));
                foreach (int tint in DefaultTintPercentages)
                {
                    double tintDensity = -Math.Log10(1 - (tint + DefaultDotGain) / 100 * (1 - Math.Pow(10, -solid)));
                    ink.GetTintDensityTarTol(tint).Add(new TarTolData(tintDensity, cd.MeasurementCondition));
                    ink.GetTintDotGainTarTol(tint).Add(new TarTolData(DefaultDotGain, cd.MeasurementCondition));
                }
            }
            return ink;
        }
    }
}
