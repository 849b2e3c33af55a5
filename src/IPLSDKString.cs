namespace CyreLin
{
	/// <summary>
	/// A string allocated by the SDK and owned by the caller; read it by converting to String.
	/// </summary>
	public interface IPLSDKString : IPLSDKObjectBase
	{
	}
}
