/*
 * Parses a notes string into a sequence of notes.
 */
using System.Collections.Generic;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface ISelectSystemNotesParser
    {
        IEnumerable<ISelectSystemNote> Parse(string notes);
    }
}
