/*
 * Request codes grouped in tens: catalogue entities 0 to 7, user requests in the 10s, palette info
 * in the 20s and palette data in the 30s.
 */
using System;

namespace CyreLin
{
    /// <summary>
    /// Only 0x1000 is a single distinct bit, and the smaller values are plain codes.
    /// </summary>
    [Flags]

    public enum CyreLinSdkRequestType
    { 
        PL_REQUEST_BrandOwner = 0,
        PL_REQUEST_Substrate = 1,
        PL_REQUEST_PrintingCondition = 2,
        PL_REQUEST_Finish = 3,
        PL_REQUEST_Workflow = 4,
        PL_REQUEST_DependentStandardCondition = 5,
        PL_REQUEST_WorkingStandard = 6,
        PL_REQUEST_ColorSpecification = 7,

        PL_REQUEST_UserDetails = 10,
        PL_REQUEST_ActivateUser = 11,

        PL_REQUEST_PaletteInfo = 20,
        PL_REQUEST_PaletteCondition = 21,
        PL_REQUEST_PaletteCheckAccess = 22,

        PL_REQUEST_GetPalette = 30,
        PL_REQUEST_GetPaletteWithTints = 31,
         
        /// <summary>
        /// Combined with a code by OR, e.g. PL_REQUEST_Substrate | PL_REQUEST_FLAG_ListJSON is
        /// 0x1001.
        /// </summary>
        PL_REQUEST_FLAG_ListJSON = 0x1000,    
    }
}
