using System;
using System.Runtime.InteropServices;
using CyreLin.Utility;

namespace CyreLin
{
	/// <summary>
	/// Structure to return status updates from callback.
	/// </summary>
	/// <remarks>
	/// The sizes of PLChar, ATKSizeT, and time_t need to be consistent between
	/// the native and managed libraries.
	/// </remarks>
	[StructLayout(LayoutKind.Sequential)]
	public struct PLSDKStatusInfo
	{
		/// <summary>
		/// Each field's size must match the native struct exactly, or the fields after it shift.
		/// </summary>
		public char					throbber;
		public PLSDKStateFlags		state_flags;
		public byte					percent;
		public byte					percent_items;
		public uint					items_completed;
		public uint					items_total;
		public PLSDKCallbackInfoType info_type;
		public short				info_level;
		/// <summary>
		/// The error info is embedded by value, so its layout adds to this struct's size.
		/// </summary>
		public PLSDKErrorInfo		msg;

		public override string ToString()
		{
			return msg.ToString();
		}
	}

	/// <summary>
	/// Managed string that is using the PL_Free in the native DLL to free its
	/// memory. Should only be used with API that is known to return allocated
	/// strings ("the caller owns the resource").
	/// </summary>
	public class PLSDKString : PLSDKObjectBase, IPLSDKString
	{
		public PLSDKString(IntPtr pointer)
		: base(pointer)
		{
		}

		/// <summary>
		/// Decodes the native buffer as UTF-8 on every conversion. A null PLSDKString throws here.
		/// </summary>
		public static implicit operator String(PLSDKString value)
		{
			return (String)UTF8Marshaler.MarshalNativeToManaged(value.Pointer);
		}

		public override string ToString()
		{
			// Goes through the implicit conversion, so each call decodes the native string again.
			return this;
		}

		/// <summary>
		/// A single static marshaler instance is shared by all strings.
		/// </summary>
		private static readonly CyreLin.Utility.UTF8Marshaler
		                        UTF8Marshaler = new CyreLin.Utility.UTF8Marshaler();
	}
}
