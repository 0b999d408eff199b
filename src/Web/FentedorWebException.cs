/*
 * Defines a serializable exception type whose four constructors each pass their arguments
 * unchanged to the matching Exception base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Fentedor.Revit.Web
{
    [Serializable]
    public class FentedorWebException : Exception
    {
        public FentedorWebException()
        {
        }

        public FentedorWebException(string message)
            : base(message)
        {
        }

        public FentedorWebException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor; runtime formatters call it to rebuild the exception from
        /// SerializationInfo when deserializing.
        /// </summary>
        protected FentedorWebException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
