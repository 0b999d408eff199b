using System;

namespace Fentedor.Revit
{
    /// <summary>
    /// Base for classes that hold managed resources: Dispose runs DisposeManaged once, however
    /// often it is called.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        protected bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            DisposeManaged();
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeManaged()
        {
        }
    }
}
