/*
 * Parses a composition summary string into a sequence of composition items.
 */
using Fentedor.Revit.SystemSelectors.Model;
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface ISelectSystemCompositionParser
    {
        IEnumerable<ISelectSystemCompositionItem> Parse(string compositionSummary);
    }
}
