/*
 * Stdcall callback signature for unmanaged code, taking two raw pointers and returning int.
 */
using System.Runtime.InteropServices;

namespace CyreLin
{ 
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate int PLSDKTraceStatusCallback(System.IntPtr p_app_context, System.IntPtr status_info);
}
