/*
 * Builds equality filter items for distinct strings ordered by OrderByLogicalString, using each
 * string as both display text and match value and marking every item contextual.
 */
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class SortingFilterStringItemGenerator : IContextualFilterItemGenerator<string>
    {
        public IEnumerable<IDiscreteFilterItemViewModel<string>> GenerateFilterItemsFor(IEnumerable<string> values)
        {
            return values.Distinct().OrderByLogicalString()
                .Select(x => new EqualityFilterItemViewModel<string>(x, true, x));
        }
    }
}
