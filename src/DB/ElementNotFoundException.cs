using System;

namespace Fentedor.Revit.DB
{
	/// <summary>
	/// Raised when a document holds no element of the requested id and type.
	/// </summary>
	public class ElementNotFoundException : Exception
	{
		public ElementNotFoundException(string message)
			: base(message)
		{
		}
	}
}
