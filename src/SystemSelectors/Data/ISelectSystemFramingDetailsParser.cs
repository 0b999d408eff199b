/*
 * Parses a framing summary string into a sequence of framing details.
 */
using Fentedor.Revit.SystemSelectors.Model;
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface ISelectSystemFramingDetailsParser
    {
        IEnumerable<ISelectSystemFramingDetail> Parse(string framingSummary);
    }
}
