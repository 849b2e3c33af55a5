using System;
using System.Runtime.InteropServices;
using CyreLin.Utility;

namespace CyreLin
{
	/// <summary>
	/// Union of structures for error reporting
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PLSDKErrorInfo
	{
		/// <summary>
		/// Field order and types must match the native error structure, because layout is
		/// sequential.
		/// </summary>
		public PLSDKError		value;
		public PLSDKErrorSource origin;
		public PLSDKErrorSource blame;
		public String			origin_text;
		public String			blame_text;
		public String			error_symbol;
		public String			error_text;
		public String			by_text;
		public String			subsys_text;
		public String			object_text;
		public String			action_text;

		public override string ToString()
		{
			// Prefers the subsystem text, then the error text, then the blame text. Returns null
			// when all three are null.
			return subsys_text ?? error_text ?? blame_text;
		}
	}

	/// <summary>
	/// Base class for PL.NET components implementing IPLSDKObjectBase.
	/// </summary>
	public abstract class PLSDKObjectBase : IPLSDKObjectBase
	{
		/// <summary>
		/// Every DllImport in these SDK wrappers binds to this library name.
		/// </summary>
		public const String CyreLinSdkDllName = "PL_API.dll";

		#region Constructor, destructors and finalizer

		/// <summary>
		/// Initializes a new instance of PLSDKObjectBase class.
		/// </summary>
		/// <param name="pointer">
		/// Pointer that will be returned from Pointer property.
		/// </param>
		protected PLSDKObjectBase(IntPtr pointer)
		{
			Pointer = pointer;
		}
		
		/// <summary>
		/// Finalizes the object.
		/// </summary>
		~PLSDKObjectBase()
		{
			// Runs on the finalizer thread, and it still frees native memory through OnDispose and
			// the Pointer setter.
			Dispose(false);
		}

		#endregion

		#region IDisposable implementation

		/// <summary>
		/// Releases any resources allocated by the component.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Releases any resources allocated by the component.
		/// </summary>
		/// <param name="disposing">
		/// Indicates whether called from IDisposable.Dispose or from
		/// the finalyzer.
		/// </param>
		private void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing, so native memory is freed once.
			if(!_disposed)
			{
				// call virtual function for derived classes
				OnDispose();

				// reset pointers, have pointer released if neccessary
				Pointer = IntPtr.Zero;

				_disposed = true;

				// tell the GC that the Finalize process no longer needs
				// to be run for this object.
				if(disposing) GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Virtual method called when releasing allocated resources.
		/// Derived classes can override to free own allocations.
		/// Make sure you call down to the base class after your override.
		/// </summary>
		protected virtual void OnDispose()
		{
		}

		#endregion

		#region Memory management

		/// <summary>
		/// Frees the memory pointed to by the pointer using the PL_free function
		/// in the PL.NET.SDK DLL.
		/// </summary>
		/// <param name="pointer"> Pointer to memory that should be freed </param>
		[DllImport(CyreLinSdkDllName)]
		protected static extern void PL_free(IntPtr pointer);

		#endregion

		/// <summary>
		/// Gets or sets the pointer to the internal memory block.
		/// </summary>
		public IntPtr Pointer
		{
			get
			{
				return _pointer;
			}

			protected set
			{
				// Assigning a new pointer always frees the one currently held, so this object owns
				// any pointer given to it.
				if(_pointer != IntPtr.Zero)
				{
					// release the memory pointed to by the pointer
					Release();
				}

				_pointer = value;
			}
		}

		/// <summary>
		/// Releases the memory pointed to by the internal pointer using
		/// the PL_free function.
		/// </summary>
		private void Release()
		{
			// Must only see pointers that the SDK allocated and that the caller owns.
			PL_free(Pointer);
		}

		#region Private variables

		private bool		_disposed = false;
		private IntPtr		_pointer = IntPtr.Zero;

		#endregion
	}
}
