using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Serilog;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.Threading;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// A loadable list shown through a collection view that holds only the items every added
    /// filter passes. A filter change refreshes the view and narrows the contextual drop-downs to
    /// the values still present.
    /// </summary>
    public abstract class SelectorViewModel<T> : LoadableViewModel, ISelectorViewModel<T>
    {
        private readonly ObservableCollection<T> items = new ObservableCollection<T>();
        private readonly List<IFilter> filters = new List<IFilter>();
        private T selectedItem;
        private bool isResettingFilters;

        protected SelectorViewModel(ILogger logger)
            : base(logger)
        {
            Items = CollectionViewSource.GetDefaultView(items);
            Items.Filter = x => filters.All(f => f.Passes(x));
            ResetFiltersCommand = new RelayCommand(() => ResetFilters(filters));
        }

        public ICollectionView Items { get; }

        public ICommand ResetFiltersCommand { get; }

        public T SelectedItem
        {
            get => selectedItem;
            set
            {
                if (!Equals(value, selectedItem))
                {
                    selectedItem = value;
                    OnPropertyChanged(nameof(SelectedItem));
                }
            }
        }

        object ISelectorViewModel.SelectedItem
        {
            get => SelectedItem;
            set => SelectedItem = value is T item ? item : default;
        }

        protected void AddItem(T item)
        {
            items.Add(item);
        }

        protected void AddItems(IEnumerable<T> items)
        {
            items.ForEach(AddItem);
        }

        protected void AddFilters(IEnumerable<IFilter> filters)
        {
            foreach (var filter in filters)
            {
                this.filters.Add(filter);
                OnFilterAdded(filter);
            }
        }

        protected virtual void OnFilterAdded(IFilter filter)
        {
            if (filter is IFilterViewModel filterViewModel)
            {
                filterViewModel.FilterChanged += OnFilterChanged;
            }
        }

        /// <summary>
        /// Resets the given filters that can be reset, then refreshes the view once.
        /// </summary>
        public void ResetFilters(IEnumerable<IFilter> filters)
        {
            isResettingFilters = true;
            try
            {
                filters.OfType<IResettableFilterViewModel>().ToList().ForEach(x => x.Reset());
            }
            finally
            {
                isResettingFilters = false;
            }

            RefreshItems();
        }

        /// <summary>
        /// The load overrides add their items on every load, so the previous ones and the
        /// selection are dropped first.
        /// </summary>
        protected override void OnLoading()
        {
            base.OnLoading();
            SelectedItem = default;
            items.Clear();
        }

        protected override void OnLoaded(TimeSpan? duration = null)
        {
            RefreshItems();
            base.OnLoaded(duration);
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
            // During a load or a reset the view is refreshed once when it ends.
            if (!isResettingFilters && LoadStatus != AsyncStatus.Busy)
            {
                RefreshItems();
            }
        }

        private void RefreshItems()
        {
            Items.Refresh();

            // Each drop-down is narrowed by the other filters only, so its own choice never hides
            // the alternatives to it.
            foreach (var filter in filters.OfType<IContextualDiscreteFilterViewModel>())
            {
                filter.FilterItemsFor(items.Where(x => filters.All(f => f == filter || f.Passes(x))).ToList());
            }
        }
    }
}
