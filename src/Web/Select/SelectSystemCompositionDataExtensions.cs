/*
 * Collects a composition record's six note fields as a sequence in Note1 to Note6 order, leaving
 * out those for which IsNullOrWhiteSpaceOrNA is true.
 */
using Fentedor.Revit.Web.Data;
using System.Collections.Generic;

namespace Fentedor.Revit.Web.Select
{
    public static class SelectSystemCompositionDataExtensions
    {
        public static IEnumerable<string> GetNotes(this ISelectSystemCompositionData data)
        {
            // Evaluated lazily, only when the result is enumerated.
            foreach (string note in new[] { data.Note1, data.Note2, data.Note3, 
                data.Note4, data.Note5, data.Note6 })
            {
                if (!note.IsNullOrWhiteSpaceOrNA())
                {
                    yield return note;
                }
            }
        }
    }
}
