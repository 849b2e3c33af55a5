/*
 * Gives subclasses a dispose pattern: OnDispose runs from Dispose or the finalizer, and the
 * _disposed flag, set once OnDispose returns, stops any later call from running it again.
 */
#region

using System;

#endregion

namespace CyreLin.Utility
{
    public abstract class DisposableBase : IDisposableBase
    {
        #region Implementation of IDisposableBase

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                OnDispose();
                _disposed = true;
                // Only the explicit Dispose path passes true, so finalization is suppressed only
                // there.
                if (disposing)
                    GC.SuppressFinalize(this);
            }
        }

        protected virtual void OnDispose()
        {
            
        }
        #endregion

        ~DisposableBase()
        {
            Dispose(false);
        }

        private bool _disposed;
    }
}
