using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CyreLin.Utility
{
	/// <summary>
	/// Custom marshaler for strings the SDK returns: reads a NUL-terminated UTF-8 char*. The SDK
	/// owns those strings, so nothing native is freed here; strings the caller owns are freed by
	/// PLSDKString instead.
	/// </summary>
	public class UTF8Marshaler : ICustomMarshaler
	{
		private static readonly UTF8Marshaler Instance = new UTF8Marshaler();

		/// <summary>
		/// Called by the interop layer for each MarshalAs(CustomMarshaler) use; the cookie is unused.
		/// </summary>
		public static ICustomMarshaler GetInstance(string cookie)
		{
			return Instance;
		}

		/// <summary>
		/// Decodes the bytes up to the first NUL as UTF-8; a null pointer gives null.
		/// </summary>
		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			if (pNativeData == IntPtr.Zero)
				return null;

			int length = 0;
			while (Marshal.ReadByte(pNativeData, length) != 0)
				length++;

			byte[] bytes = new byte[length];
			Marshal.Copy(pNativeData, bytes, 0, length);
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Only return values are marshaled with this class, never arguments.
		/// </summary>
		public IntPtr MarshalManagedToNative(object managedObj)
		{
			throw new NotSupportedException("UTF8Marshaler only marshals strings returned by the SDK.");
		}

		/// <summary>
		/// The SDK keeps ownership of the strings it returns, so none is freed.
		/// </summary>
		public void CleanUpNativeData(IntPtr pNativeData)
		{
		}

		public void CleanUpManagedData(object managedObj)
		{
		}

		public int GetNativeDataSize()
		{
			return -1;
		}
	}
}
