/*
 * Wraps one system object as event data, rejecting null in the constructor, so the read-only
 * System property is never null.
 */
using Fentedor.Revit.SystemSelectors.Model;
using System;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public class FentedorSystemEventArgs : EventArgs
    {
        public FentedorSystemEventArgs(IFentedorSystem system)
        {
            System = system ?? throw new ArgumentNullException(nameof(system));
        }

        public IFentedorSystem System { get; }
    }
}
