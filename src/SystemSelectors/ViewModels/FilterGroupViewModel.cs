/*
 * Groups some of a selector's filters under a display name and a reset command. The command passes
 * this group's filters to the context, which does the reset, so the group holds no filter state of
 * its own. The two text properties raise change notifications, and only when the value really
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// A named set of a selector's filters, shown on one tab, with a command that resets just
    /// these filters through the selector.
    /// </summary>
    public class FilterGroupViewModel : ViewModel
    {
        private readonly IFilterGroupViewModelContext context;
        private string displayName;
        private string resetFiltersCommandLabel;

        public FilterGroupViewModel(IFilterGroupViewModelContext context, params IFilterViewModel[] filters)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            // The params array is kept as it is. A call with no filters gives an empty group, and
            // resetting it resets nothing.
            Filters = filters ?? throw new ArgumentNullException(nameof(filters));
            // The lambda reads Filters when it runs, so the reset always covers the list this
            // group was built with.
            ResetFiltersCommand = new RelayCommand(() => this.context.ResetFilters(Filters));
        }

        public string DisplayName
        {
            get => displayName;
            set
            {
                // String inequality compares ordinally, so a change that only alters letter case
                // still raises the notification.
                if (value != displayName)
                {
                    displayName = value;
                    OnPropertyChanged(nameof(DisplayName));
                }
            }
        }

        public IReadOnlyList<IFilterViewModel> Filters { get; }

        public ICommand ResetFiltersCommand { get; }

        public string ResetFiltersCommandLabel
        {
            get => resetFiltersCommandLabel;
            set
            {
                if (value != resetFiltersCommandLabel)
                {
                    resetFiltersCommandLabel = value;
                    OnPropertyChanged(nameof(ResetFiltersCommandLabel));
                }
            }
        }
    }
}
