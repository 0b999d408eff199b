using System;

namespace Fentedor.Revit.Composition.Autofac
{
    /// <summary>
    /// Raised by the resolver in place of a container resolution failure, which it carries as the inner exception.
    /// </summary>
    public class ResolutionException : Exception
    {
        public ResolutionException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
