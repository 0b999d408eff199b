/*
 * Sets up the common part of the catalogue selectors: the sub-type filter, then the system-code
 * filter, then any extra filters, all added once through the base AddFilters, so a change to any
 * of them refreshes the items. FilterGroups starts empty. Because this class is the groups'
 * context, a group's reset command calls the base ResetFilters here, which resets and refreshes
 * just that group's filters. SystemType can only be set by derived classes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Serilog;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Base of the catalogue selectors: the sub-type and system-code filters plus the filters of
    /// its groups, all added once here. The groups reset their filters through this selector.
    /// </summary>
    public abstract class SystemSelectorViewModel<T> : SelectorViewModel<T>, ISystemSelectorViewModel, IFilterGroupViewModelContext
    {
        private IFentedorSystemTypeInfo systemType;

        protected SystemSelectorViewModel(
            ILogger logger,
            IDiscreteFilterViewModel<T, string> subTypeFilter,
            IDiscreteFilterViewModel<T, string> systemCodeFilter,
            params IFilter[] filters)
            : base(logger)
        {
            // The check comes first, so the exception names filters instead of coming from inside
            // Concat.
            if (filters == null) throw new ArgumentNullException(nameof(filters));

            SubTypeFilter = subTypeFilter ?? throw new ArgumentNullException(nameof(subTypeFilter));
            SystemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            FilterGroups = new ObservableCollection<FilterGroupViewModel>();

            // The two named filters go in ahead of the extra ones, so all three kinds take part in
            // the item filter and in narrowing the drop-downs.
            AddFilters(new IFilter[] { subTypeFilter, systemCodeFilter }.Concat(filters));
        }

        public abstract string DisplayName { get; }

        public ObservableCollection<FilterGroupViewModel> FilterGroups { get; }

        /// <summary>
        /// Exposed through the interface typed only by value, without the item type T.
        /// </summary>
        public IDiscreteFilterViewModel<string> SubTypeFilter { get; }

        public IDiscreteFilterViewModel<string> SystemCodeFilter { get; }

        public IFentedorSystemTypeInfo SystemType
        {
            get => systemType;
            protected set
            {
                // A notification is raised only when a different object is set.
                if (value != systemType)
                {
                    systemType = value;
                    OnPropertyChanged(nameof(SystemType));
                }
            }
        }
    }
}
