// Stand-in for the host application's colour enumerations.
namespace XRite.ColorEnumerations
{
    /// <summary>Illuminant and observer pairs; the user slots hold those set up for CyreLin palettes.</summary>
    public enum EIllumObs
    {
        User5,
        User6,
        User7,
        User8
    }

    public enum EDensityStatus
    {
        Any
    }

    public enum ECalSpaceType
    {
        Standard
    }

    /// <summary>Density response bands (their wavelength ranges are in ColorData.GetDensity).</summary>
    public enum EDensityResponse
    {
        Visual,
        Cyan,
        Magenta,
        Yellow
    }

    public enum EStandardType
    {
        IDEAlliance
    }

    /// <summary>Measurement conditions of a measuring device: M0 (incandescent), M1 (daylight with UV), M3 (polarized).</summary>
    public enum DeviceMeasurementCondition
    {
        M0,
        M1,
        M3Polarized
    }
}
