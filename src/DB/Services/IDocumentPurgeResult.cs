/*
 * Describes a purge outcome as two read-only lists of element ids: the ones that were purged and
 * the ones that were not.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Fentedor.Revit.DB.Services
{
    internal interface IDocumentPurgeResult
    {
        IReadOnlyList<ElementId> PurgedElementIds { get; }

        IReadOnlyList<ElementId> UnpurgedElementIds { get; }
    }
}
