/*
 * Declares a purge of elements of type T from a Revit document, given a set of element ids to
 * exclude.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Fentedor.Revit.DB.Services
{
    internal interface IDocumentPurger
    {
        DocumentPurgeResult Purge<T>(Document document, IEnumerable<ElementId> excludedElementIds) where T : Element;
    }
}
