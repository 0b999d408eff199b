/*
 * Like the deserialization exception, this adds no state; its constructors pass message and inner
 * exception straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Fentedor.Revit.Web.Select
{
    [Serializable]
    public class SelectApiException : Exception
    {
        public SelectApiException()
        {
        }

        public SelectApiException(string message) : base(message)
        {
        }

        public SelectApiException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor, kept protected so that only derived types and the runtime use
        /// it.
        /// </summary>
        protected SelectApiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
