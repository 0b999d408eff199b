/*
 * Filters objects by matching a value taken from each one against one item chosen from a list.
 * Fixed items come in through AddItem, while contextual items are generated from the current
 * objects' values and replaced on each reload. FilterItemsFor narrows the list shown through the
 * collection view to items that match at least one given object. If a single item other than the
 * default is left, it becomes a selection override that SelectedItem reports and that disables the
 * control. Passes itself uses only the selection set through SelectedItem or Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Data;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Windows;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class DiscreteFilterViewModel<T, TValue> : ValueFilterViewModel<T, TValue>, IDiscreteFilterViewModel<T, TValue>
    {
        /// <summary>
        /// Null when built with the single-argument constructor, in which case
        /// AddContextualItemsFor throws.
        /// </summary>
        private readonly IContextualFilterItemGenerator<TValue> itemGenerator;
        private readonly ObservableCollection<IDiscreteFilterItemViewModel<TValue>> itemsCollection;
        private readonly ICollectionView itemsCollectionView;
        /// <summary>
        /// Items kept visible by the last FilterItemsFor call; the view consults them only while
        /// isItemsFiltered is true.
        /// </summary>
        private readonly HashSet<IDiscreteFilterItemViewModel<TValue>> filteredItems;
        private IDiscreteFilterItemViewModel<TValue> defaultItem;
        private IDiscreteFilterItemViewModel<TValue> selectedItem;
        /// <summary>
        /// When set, SelectedItem reports this instead of selectedItem, and user changes to the
        /// selection are ignored.
        /// </summary>
        private IDiscreteFilterItemViewModel<TValue> selectedItemOverride;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isItemsFiltered;

        public DiscreteFilterViewModel(Func<T, TValue> valueSelector)
            : base(valueSelector)
        {
            itemsCollection = new ObservableCollection<IDiscreteFilterItemViewModel<TValue>>();
            Items = itemsCollection.AsReadOnly();
            // The view is taken over the read-only wrapper and exposed through the non-generic
            // interface, so the filter installed next decides which items a bound list shows.
            itemsCollectionView = CollectionViewSource.GetDefaultView(Items);
            itemsCollectionView.Filter += FilterItem;
            filteredItems = new HashSet<IDiscreteFilterItemViewModel<TValue>>();
        }

        public DiscreteFilterViewModel(Func<T, TValue> valueSelector, IContextualFilterItemGenerator<TValue> itemGenerator)
            : this(valueSelector)
        {
            this.itemGenerator = itemGenerator;
        }

        protected override bool Passes(TValue value)
        {
            // With nothing selected every value passes; the override from FilterItemsFor takes no
            // part here.
            return selectedItem?.IsMatch(value, ComparisonType) ?? true;
        }

        public ReadOnlyObservableCollection<IDiscreteFilterItemViewModel<TValue>> Items { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ICollectionView IDiscreteFilterViewModel.Items => itemsCollectionView;

        public void AddItem(IDiscreteFilterItemViewModel<TValue> item, bool isDefault = false)
        {
            itemsCollection.Add(item);
            // A later default replaces an earlier one.
            if (isDefault) { defaultItem = item; }
            // IsEnabled depends on whether any non-default item exists.
            OnPropertyChanged(nameof(IsEnabled));
        }

        public void AddContextualItemsFor(IEnumerable<T> objs)
        {
            if (itemGenerator == null)
                throw new InvalidOperationException($"A {typeof(IContextualFilterItemGenerator<TValue>).FormatName()} has not been provided");
            // The items generated for earlier objects are replaced, so a reload lists each value
            // once; a selection that went with them falls back to the default item.
            itemsCollection.RemoveRange(itemsCollection.Where(x => x.IsContextual));
            // ReSharper disable once ReturnValueOfPureMethodIsNotUsed
            itemGenerator.GenerateFilterItemsFor(objs.Select(GetValue))
                .ForEach(x => AddItem(x));
            // Only a selection that no longer exists is reset; Reset forces the change even while
            // an override is set.
            if (selectedItem != null && !itemsCollection.Contains(selectedItem)) { Reset(); }
        }

        /// <summary>
        /// Objects that are not of type T are dropped before items are generated.
        /// </summary>
        void IContextualDiscreteFilterViewModel.AddContextualItemsFor(IEnumerable objs)
        {
            // ReSharper disable once ReturnValueOfPureMethodIsNotUsed
            AddContextualItemsFor(objs.OfType<T>());        
        }

        private bool FilterItem(object obj)
        {
            // Unfiltered, every item is visible; filtered, only items collected by FilterItemsFor
            // are shown, and any object that is not an item is hidden.
            if (!IsItemsFiltered) return true;
            var item = obj as IDiscreteFilterItemViewModel<TValue>;
            return item != null && filteredItems.Contains(item);
        }

        public bool IsItemsFiltered
        {
            get { return isItemsFiltered; }
            private set { SetIsItemsFiltered(value, true); }
        }

        private void SetIsItemsFiltered(bool value, bool allowRefreshItems)
        {
            // No change means no notification and no refresh.
            if (value != isItemsFiltered)
            {
                isItemsFiltered = value;
                OnPropertyChanged(nameof(IsItemsFiltered));
                // FilterItemsFor passes false because it refreshes on its own afterwards, whether
                // or not the flag changed.
                if (allowRefreshItems) { RefreshItems(); }
            }
        }

        private void RefreshItems()
        {
            itemsCollectionView.Refresh();
            OnPropertyChanged(nameof(IsEnabled));
        }

        public void FilterItemsFor(IEnumerable<T> objs)
        {
            filteredItems.Clear();

            var unmatchedItems = itemsCollection.ToList();
            // Non-contextual items, such as a match-all default, always stay visible.
            filteredItems.AddRange(unmatchedItems.Where(x => !x.IsContextual));
            unmatchedItems.RemoveRange(filteredItems);

            foreach (var obj in objs)
            {
                // Scanning stops once every contextual item has a match.
                if(unmatchedItems.Count == 0) { break; }
                var value = GetValue(obj);
                // Each object's value is tried against the still unmatched items with the current
                // comparison type; e.g. with items A and B and object values A, A, the first
                // object moves A to filteredItems and B stays hidden.
                var matchedItems = unmatchedItems.Where(x => x.IsMatch(value, ComparisonType)).ToList();
                if (matchedItems.Count > 0)
                {
                    filteredItems.AddRange(matchedItems);
                    unmatchedItems.RemoveRange(matchedItems);
                }
            }

            // The flag is set without a refresh because it may already be true, in which case the
            // setter would skip the refresh; the explicit refresh below re-applies the new
            // filteredItems either way.
            SetIsItemsFiltered(true, false);
            RefreshItems();

            var items = itemsCollectionView.OfType<IDiscreteFilterItemViewModel<TValue>>().Except(defaultItem).ToList();
            // One remaining choice besides the default is forced as the selection, e.g. a
            // match-all default plus a single matching value shows that value.
            if (items.Count == 1)
            {
                SetSelectedItemOverride(items[0]);
                return;
            }

            // Otherwise any earlier override is lifted, and SelectedItem shows the user's
            // selection again.
            if (!IsSelectedItemOverriden) { return;}
            SetSelectedItemOverride(null);
        }

        void IContextualDiscreteFilterViewModel.FilterItemsFor(IEnumerable objs)
        {
            FilterItemsFor(objs.OfType<T>());
        }

        public void ResetItems()
        {
            // Only turns filtering off; filteredItems and any override are kept.
            SetIsItemsFiltered(false, true);
        }

        public bool IsSelectedItemOverriden => selectedItemOverride != null;

        private void SetSelectedItemOverride(IDiscreteFilterItemViewModel<TValue> item)
        {
            // The reference check avoids repeated notifications.
            if (ReferenceEquals(item, selectedItemOverride)) { return; }
            selectedItemOverride = item;
            // SelectedItem and IsEnabled both read the override, so they are notified as well.
            OnPropertyChanged(nameof(SelectedItem));
            OnPropertyChanged(nameof(IsSelectedItemOverriden));
            OnPropertyChanged(nameof(IsEnabled));            
        }

        public IDiscreteFilterItemViewModel<TValue> SelectedItem
        {
            get { return IsSelectedItemOverriden ? selectedItemOverride : selectedItem; }
            set { SetSelectedItem(value, force: false); }
        }

        IDiscreteFilterItemViewModel IDiscreteFilterViewModel.SelectedItem
        {
            get { return SelectedItem; }
            // An item of another value type becomes null, which lets every value pass.
            set { SelectedItem = value as IDiscreteFilterItemViewModel<TValue>; }
        }

        private void SetSelectedItem(IDiscreteFilterItemViewModel<TValue> value, bool force)
        {
            // Here | binds tighter than &&, so this reads: the value differs, and either no
            // override is set or force is true.
            if (!Equals(value, selectedItem) && !IsSelectedItemOverriden | force)
            {
                selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
                // Listeners re-run Passes with the new selection.
                OnFilterChanged();
            }
        }

        /// <summary>
        /// Disabled while overridden, or when the list holds no item besides the default.
        /// </summary>
        public bool IsEnabled => !IsSelectedItemOverriden && Items.Except(defaultItem).Any();

        public void Reset()
        {
            // Falls back to the first item, or to null for an empty list, when the default was
            // never added or has been removed.
            var defaultItem = itemsCollection.Contains(this.defaultItem) ? this.defaultItem : itemsCollection.FirstOrDefault();
            SetSelectedItem(defaultItem, force: true);
        }

        public void UpdateFrom(IFentedorSystemFieldInfo fieldInfo, IEnumerable<T> objs)
        {
            base.UpdateFrom(fieldInfo);
            // Runs after the base update so the display name and comparison type are set first;
            // throws if no item generator was given.
            AddContextualItemsFor(objs);
        }
    }
}
