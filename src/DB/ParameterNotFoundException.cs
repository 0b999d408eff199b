using System;

namespace Fentedor.Revit.DB
{
	/// <summary>
	/// Raised when an element has no parameter of the requested kind.
	/// </summary>
	public class ParameterNotFoundException : Exception
	{
		public ParameterNotFoundException(string message)
			: base(message)
		{
		}
	}
}
