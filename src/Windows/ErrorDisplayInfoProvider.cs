using System;

namespace Fentedor.Revit.Windows
{
    /// <summary>
    /// Base for providers that handle one exception type T; any other exception yields no display
    /// info.
    /// </summary>
    public abstract class ErrorDisplayInfoProvider<T> : IErrorDisplayInfoProvider where T : Exception
    {
        public abstract bool TryGetDisplayInfo(T ex, out IErrorDisplayInfo info);

        #region IErrorDisplayInfoProvider

        public bool TryGetDisplayInfo(Exception ex, out IErrorDisplayInfo info)
        {
            if (ex is T exception)
                return TryGetDisplayInfo(exception, out info);

            info = null;
            return false;
        }

        #endregion
    }
}
