/*
 * Holds the ids a purge deleted and the ones it could not delete, as mutable lists that
 * DocumentPurger fills; the explicit interface members expose the same lists read-only and are
 * hidden from the debugger so each list appears once.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.DB.Services
{
	internal class DocumentPurgeResult : IDocumentPurgeResult
	{
		public DocumentPurgeResult()
		{
			this.PurgedElementIds = new List<ElementId>();
			this.UnpurgedElementIds = new List<ElementId>();
		}

		public List<ElementId> PurgedElementIds { get; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IReadOnlyList<ElementId> IDocumentPurgeResult.PurgedElementIds => PurgedElementIds;

		public List<ElementId> UnpurgedElementIds { get; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IReadOnlyList<ElementId> IDocumentPurgeResult.UnpurgedElementIds => UnpurgedElementIds;
	}
}
