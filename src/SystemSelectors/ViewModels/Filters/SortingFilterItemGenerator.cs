/*
 * Builds equality filter items for distinct values of any type, sorted by OrderBy with the default
 * comparer. Each item takes its display text from the supplied function, and every item is marked
 * contextual.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class SortingFilterItemGenerator<T> : IContextualFilterItemGenerator<T>
    {
        private readonly Func<T, string> displayValueFunc;

        public SortingFilterItemGenerator(Func<T, string> displayValueFunc)
        {
            this.displayValueFunc = displayValueFunc ?? throw new ArgumentNullException(nameof(displayValueFunc));
        }

        public IEnumerable<IDiscreteFilterItemViewModel<T>> GenerateFilterItemsFor(IEnumerable<T> values)
        {
            return values.Distinct()
                .OrderBy(x => x)
                .Select(x => new EqualityFilterItemViewModel<T>(displayValueFunc(x), true, x));
        }
    }
}
