using System;

namespace CyreLin.Utility
{
    /// <summary>
    /// Marks types built on DisposableBase; adds nothing to IDisposable.
    /// </summary>
    public interface IDisposableBase : IDisposable
    {
    }
}
