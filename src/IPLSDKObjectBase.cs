using System;

namespace CyreLin
{
	/// <summary>
	/// A managed object holding native memory of the SDK, released when it is disposed.
	/// </summary>
	public interface IPLSDKObjectBase : IDisposable
	{
	}
}
