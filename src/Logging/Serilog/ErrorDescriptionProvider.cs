/*
 * Base for providers that handle one exception type: the public members test the exception against
 * T and call the protected overloads only on a match.
 */
using System;
using System.Collections.Generic;

namespace Fentedor.Revit.Logging.Serilog
{
    public abstract class ErrorDescriptionProvider<T> : IErrorDescriptionProvider, IErrorDetailProvider where T : Exception
    {
        protected abstract IEnumerable<ILogMessageDetail> GetDetails(T ex);

        protected virtual string GetDescription(T ex) => null;

        /// <summary>
        /// A non-T or null exception yields an empty sequence, not null, so callers can always
        /// enumerate the result.
        /// </summary>
        public IEnumerable<ILogMessageDetail> GetDetails(Exception ex) => ex is T exception ? GetDetails(exception) : new ILogMessageDetail[0] { };


        #region IErrorDescriptionProvider

        public bool TryGetDescription(Exception ex, out string description)
        {
            if (ex is T exception)
                description = GetDescription(exception);
            else
                description = null;

            // Returns true only for a T whose GetDescription gives non-null, and the default
            // GetDescription always gives null.
            return description != null;
        }

        #endregion
    }
}
