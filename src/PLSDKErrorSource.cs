/*
 * Bit flags that classify an SDK error's source, plus a plain request-type enum. That enum shares
 * codes 0 to 7, 10, 20, 30 and 31 with CyreLinSdkRequestType, but names 11 differently and adds
 * the 40s and 50s.
 */
using System;

namespace CyreLin
{
    [Flags]
    public enum PLSDKErrorSource : ushort
    {
        PL_ERR_BY_SYSTEM = 0x0001,
        PL_ERR_BY_NETWORK = 0x0002,
        PL_ERR_BY_SERVER = 0x0004,
        PL_ERR_BY_LICENSING = 0x0008,
        PL_ERR_BY_SSL = 0x0010,

        PL_ERR_BY_API = 0x0020,
        PL_ERR_BY_APP = 0x0040,
        PL_ERR_BY_USER = 0x0080,

        PL_ERR_BY_INFO = 0x0100,

        PL_ERR_BY_STATE = 0x1000,
        /// <summary>
        /// Not a single bit: 0x1100 is PL_ERR_BY_STATE | PL_ERR_BY_INFO, so
        /// HasFlag(PL_ERR_BY_STATUS) needs both bits set.
        /// </summary>
        PL_ERR_BY_STATUS = 0x1100,

        PL_ERR_BY_TRACE = 0x8000
    }

    public enum PLSDKRequestType
    {
        BrandOwner = 0,
        Substrate = 1,
        PrintingCondition = 2,
        Finish = 3,
        Workflow = 4,
        DependentStandardCondition = 5,
        WorkingStandard = 6,
        ColorSpecification = 7,

        UserDetails = 10,
        AvailableApplication = 11,

        PaletteInfo = 20,

        GetPalette = 30,
        GetPaletteWithTints = 31,

        LoadPalette = 40,
        LoadPaletteWithTints = 41,

        ListCachedPalette = 50,
        ListCachedPaletteWithTints = 51
    }
}
