using System;

namespace CyreLin
{
	/// <summary>
	/// Directive values repeat the PL_CCTRL_ option bits below, so a value can be read under either
	/// enum.
	/// </summary>
	[Flags]
	public enum PLSDKCacheControlDirective : uint
	{
		DEFAULT_VERIFY = 0x00000000,

		EXISTS = 0x00000100,
		
		LOAD = 0x00000400,
		
		DROP = 0x00000800,
		
		/// <summary>
		/// Both LOAD and DROP bits set together, 0x400 | 0x800.
		/// </summary>
		FORCE_RELOAD = 0x00000c00,
		
		KEEP_CONNECTION = 0x00002000,
		
		CLOSE_CONNECTION = 0x00004000,
		
		INHIBIT_ONLINE = 0x00010000,

		QUICK_REFRESH = 0x00100000,

		UPDATE_NON_LATEST = 0x00800000,
	}

	/// <remarks>
	/// Cache control flags are bits in a <see cref="PLSDKCacheControlOptions">unsigned 32-bit integer</see>.
	/// Please note that flags are hierarchical. Higher values reset or override lower values,
	/// so for example, you should not set together the option PL_CCTRL_LOAD (value 0x00000400)
	/// and the option PL_CCTRL_DROP (value 0x00000800) because the numerically larger option 
	/// PL_CCTRL_DROP will overrule or supercede the other.
	/// </remarks>
	[Flags]
	public enum PLSDKCacheControlOptions : uint
	{
		/// <summary>
		/// Zero: no option bits set.
		/// </summary>
		PL_CCTRL_DEFAULT_VERIFY = 0x00000000,       // Smart mode: little added overhead

		PL_CCTRL_EXISTS = 0x00000100,               // Bit 8:  Nonzero mask causes file existence check

		PL_CCTRL_LOAD = 0x00000400,                 // Bit 10: Force Load into ATSII binary format; file time compare if file exists; add to cache usage stats counter

		PL_CCTRL_DROP = 0x00000800,                 // Bit 11: Force Release of ATSII object memory; file time compare if file exists; add to cache usage stats counter

		/// <summary>
		/// Combined value of LOAD (0x400) and DROP (0x800); setting both explicitly gives this
		/// reload rather than either alone.
		/// </summary>
		PL_CCTRL_FORCE_RELOAD = 0x00000c00,         // Bits 10&11: Force Backup; Release and Recreate ATSII object's memory; forces file time compare; add to cache usage stats counter

		PL_CCTRL_KEEP_CONNECTION = 0x00002000,      // Bit 13: Nonzero mask keeps communications connection to CyreLin Web Service on and maintained long-term for session(s)
		PL_CCTRL_CLOSE_CONNECTION = 0x00004000,     // Bit 14: Nonzero mask stops keep-open of communications connection to CyreLin Web Service

		PL_CCTRL_INHIBIT_ONLINE = 0x00010000,       // Bit 16: Request inhibit of any online usage; caching, events, and any non-fatal communications retries must not arise

		PL_CCTRL_QUICK_REFRESH = 0x00100000,        // Bit 20: Quick refresh event without time stamp; does not force add to cache usage stats counter; only done when connection is maintained persistently

		PL_CCTRL_UPDATE_NON_LATEST = 0x00800000,    // Bit 23: Update local cache copy of last downloaded file (usually the latest version of master user data and application data objects) except for events data
	}

	/// <summary>
	/// Distinguishes callbacks that report state from those that report status.
	/// </summary>
	public enum PLSDKCallbackInfoType : ushort
	{
		PL_CB_INFO_TYPE_STATE = 0,
		PL_CB_INFO_TYPE_STATUS = 1,
	}

	/// <summary>
	/// Value a status callback returns: zero continues, negative values ask to break or abort.
	/// </summary>
	public enum PLSDKCallbackReturn : int
	{
		PL_CB_RETURN_NORMAL = 0,

		PL_CB_RETURN_BREAK = -1,

		PL_CB_RETURN_ABORT = -2,
	}
}
