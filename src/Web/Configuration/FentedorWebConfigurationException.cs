/*
 * A serializable exception type whose four constructors pass their arguments unchanged to the base
 * Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Fentedor.Revit.Web.Configuration
{
	[Serializable]
	public class FentedorWebConfigurationException : Exception
	{
		public FentedorWebConfigurationException() { }

		public FentedorWebConfigurationException(string message) : base(message) { }

		public FentedorWebConfigurationException(string message, Exception inner) : base(message, inner) { }

		/// <summary>
		/// Rebuilds the exception from serialized data when it is deserialized.
		/// </summary>
		protected FentedorWebConfigurationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
