namespace CyreLin.Utility
{
    /// <summary>
    /// The log back end that LogWrapper forwards every call to.
    /// </summary>
    public interface ILogImplementation : ILogger
    {
    }
}
