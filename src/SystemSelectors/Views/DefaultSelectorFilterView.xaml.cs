/*
 * Keeps a row of tab buttons in step with the view model's filter groups and shows the selected
 * group's view below them. A DataContext change moves the CollectionChanged subscription from the
 * old view model to the new one. Both that event and the DataContext change lead into the
 * reconcile-and-select step, and button clicks lead into the select step. Each button carries its
 * filter group as its DataContext, and matching, selection and view resolution all find the group
 * that way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Windows.Composition;
using Fentedor.Revit.Windows.Controls;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for DefaultSelectorFilterView.xaml
    /// </summary>
    public partial class DefaultSelectorFilterView : UserControl
    {
        /// <summary>
        /// Set only by the second constructor, and showing a group's content depends on it.
        /// </summary>
        private readonly ICachingViewResolver viewResolver;

        #region Constructors

        public DefaultSelectorFilterView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the component is built and
        /// DataContextChanged is hooked before the resolver is stored.
        /// </summary>
        public DefaultSelectorFilterView(ICachingViewResolver viewResolver) : this()
        {
            this.viewResolver = viewResolver ?? throw new ArgumentNullException(nameof(viewResolver));
        }

        #endregion


        #region Private Properties

        private ISystemSelectorViewModel ViewModel
        {
            get { return DataContext as ISystemSelectorViewModel; }
        }

        #endregion


        #region Private Methods

        private IEnumerable<Button> GetTabButtons()
        {
            return FilterGroupsTabHost.Items.OfType<Button>();
        }

        /// <summary>
        /// The old view model is unhooked first so its collection no longer drives this view. The
        /// refresh at the end runs even when the new value isn't a view model, and in that case the
        /// existing buttons are left as they are.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is ISystemSelectorViewModel oldValue)
            {
                oldValue.FilterGroups.CollectionChanged -= OnFilterGroupsCollectionChanged;
            }

            if (e.NewValue is ISystemSelectorViewModel newValue)
            {
                newValue.FilterGroups.CollectionChanged += OnFilterGroupsCollectionChanged;
            }

            UpdateFilterGroupItems();
        }

        private void OnFilterGroupButtonClick(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                UpdateFilterGroupContent(btn);
            }
        }

        private void OnFilterGroupsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateFilterGroupItems();
        }

        private void UpdateFilterGroupItems()
        {
            ObservableCollection<FilterGroupViewModel> filterGroups = ViewModel?.FilterGroups;

            if (filterGroups != null)
            {
                UpdateFilterGroupItems(filterGroups);
            }
        }

        /// <summary>
        /// Reconciles buttons with groups by reference identity. For example, if the host holds
        /// buttons for groups A and B and the groups are now B and C, then B's button is found and
        /// struck from the leftover list. C gets a new button. A's button is left over, so it is
        /// unhooked and removed. A group instance that is equal to an old one but distinct from it
        /// counts as new. Items that aren't Buttons are ignored.
        /// </summary>
        private void UpdateFilterGroupItems(IEnumerable<FilterGroupViewModel> filterGroups)
        {
            var itemsInTabHost = GetTabButtons().ToList();

            // Add missing buttons and remove found ones from the items in the tab host
            foreach (FilterGroupViewModel filterGroup in filterGroups)
            {
                var button = itemsInTabHost.FirstOrDefault(x => ReferenceEquals(x.DataContext, filterGroup));

                if (button != null)
                {
                    itemsInTabHost.Remove(button);
                    continue;
                }

                button = new Button() { DataContext = filterGroup };
                button.SetBinding(Button.ContentProperty, "DisplayName");
                // A resource reference, unlike FindResource, follows later replacements of the
                // style.
                button.SetResourceReference(Button.StyleProperty, "TabButtonLightStyle");
                button.Click += OnFilterGroupButtonClick;

                FilterGroupsTabHost.Items.Add(button);
            }

            // Remove items not matching any filter group
            foreach (var itemInTabHost in itemsInTabHost)
            {
                itemInTabHost.Click -= OnFilterGroupButtonClick;
                FilterGroupsTabHost.Items.Remove(itemInTabHost);
            }

            // Select first item if nothing already selected
            var selectedButton = GetTabButtons().FirstOrDefault(x => x.IsSelected());

            if (selectedButton == null)
            {
                selectedButton = GetTabButtons().FirstOrDefault();

                if (selectedButton != null)
                {
                    UpdateFilterGroupContent(selectedButton);
                }
            }
        }

        private void UpdateFilterGroupContent(Button button)
        {
            if (button == null)
            {
                throw new ArgumentNullException(nameof(button));
            }

            // Clears the flag on every other tab button before setting it on this one, so exactly
            // one tab reads as selected.
            GetTabButtons().Except(button).ForEach(x => x.SetIsSelected(false));
            button.SetIsSelected(true);

            // Content is replaced only when the button carries a filter group. Otherwise the
            // previous view stays in place while the selection moves.
            if (button.DataContext is FilterGroupViewModel filterGroupViewModel)
            {
                FilterContainer.Content = viewResolver.ResolveView(filterGroupViewModel);
            }
        }

        #endregion
    }
}
