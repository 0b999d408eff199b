/*
 * Maps an exception to display info by asking providers in order until one accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.Windows
{
    /// <summary>
    /// Asks the registered providers in order; the first that supplies display info wins.
    /// </summary>
    public class ErrorDisplayInfoHelper : IErrorDisplayInfoHelper
    {
        private readonly IErrorDisplayInfoProvider[] providers;

        public ErrorDisplayInfoHelper(IEnumerable<IErrorDisplayInfoProvider> providers)
        {
            // An array is kept uncopied, so the caller's later changes to it show here; null
            // throws.
            this.providers = providers as IErrorDisplayInfoProvider[] ?? providers?.ToArray() ?? throw new ArgumentNullException(nameof(providers));
        }

        #region IErrorDisplayInfoHelper

        public bool TryGetDisplayInfo(Exception ex, out IErrorDisplayInfo info)
        {
            foreach (var provider in providers)
                if (provider.TryGetDisplayInfo(ex, out info))
                    return true;

            // Also reached with no providers; info left by a declining provider is dropped.
            info = null;
            return false;
        }

        #endregion
    }
}
