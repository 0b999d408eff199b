/*
 * A distinct exception type with no members of its own; each constructor only forwards its
 * arguments to Exception, so callers can catch it separately.
 */
using System;
using System.Runtime.Serialization;

namespace Fentedor.Revit.Web.Deserializers
{
    [Serializable]
    public class DeserilizationException : Exception
    {
        public DeserilizationException()
        {
        }

        public DeserilizationException(string message) : base(message)
        {
        }

        public DeserilizationException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, as [Serializable] types expect.
        /// </summary>
        protected DeserilizationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
