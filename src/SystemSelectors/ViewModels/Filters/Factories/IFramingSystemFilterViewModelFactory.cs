/*
 * Declares a factory that returns the filter view models for one framing system type.
 */
using System.Collections.Generic;

using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories
{
    public interface IFramingSystemFilterViewModelFactory
    {
        IEnumerable<IFilterViewModel> CreateFiltersFor(IFentedorFramingSystemTypeInfo typeInfo);
    }
}
