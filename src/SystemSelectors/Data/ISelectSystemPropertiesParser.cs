/*
 * Parses a properties summary string into a sequence of property items.
 */
using Fentedor.Revit.SystemSelectors.Model;
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface ISelectSystemPropertiesParser
    {
        IEnumerable<ISelectSystemPropertyItem> Parse(string propertiesSummary);
    }
}
