/*
 * A WPF control that hosts a system selector. It has a filter area with system and frame filter
 * tabs, a results area, busy and error panels driven by the selector's load status, and a
 * collapsible details panel with details and framing options tabs. It follows the data context
 * view model and its current selector, and on each relevant property change it resolves child
 * views through the view resolver, swaps them into containers, toggles visibility and activates or
 * deactivates the view models behind the shown tabs. Both tab strips switch through OnTabSelected.
 * The frame filter tab is tied to the details panel: it shows only while the panel is visible and
 * the framing options tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Composition;
using Fentedor.Revit.Windows.Controls;
using Fentedor.Revit.Windows.Threading;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public partial class SystemSelectorsView : UserControl
    {
        /// <summary>
        /// Creates and removes the child views, keyed by view model and a key string; only the
        /// constructor taking a resolver assigns it.
        /// </summary>
        private readonly ICachingViewResolver viewResolver;
        /// <summary>
        /// Maps each details tab button to the container it reveals; OnTabSelected collapses or
        /// shows these, and GetSelectedDetailsTabContainer looks up the selected one.
        /// </summary>
        private readonly Dictionary<Button, ContentControl> detailsTabContainers;
        /// <summary>
        /// Details row height saved by HideDetailsPanel and restored by ShowDetailsPanel; while
        /// null, ShowDetailsPanel uses 1.5 star instead.
        /// </summary>
        private GridLength? previousDetailsRowHeight;
        /// <summary>
        /// Maps each filter tab button to its container, used the same way as detailsTabContainers.
        /// </summary>
        private readonly Dictionary<Button, ContentControl> filterTabContainers;

        public SystemSelectorsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both maps are built before OnFilterTabSelected runs, because OnTabSelected looks up the
        /// clicked button's container in filterTabContainers.
        /// </summary>
        public SystemSelectorsView(ICachingViewResolver viewResolver) : this()
        {
            this.viewResolver = viewResolver ?? throw new ArgumentNullException(nameof(viewResolver));

            // Set initial visibility.
            SystemsPanelBusyContent.Visibility = Visibility.Collapsed;
            SystemsPanelErrorContent.Visibility = Visibility.Collapsed;
            SystemsPanelContent.Visibility = Visibility.Collapsed;

            DataContextChanged += OnDataContextChanged;

            // Hook - up event handlers.
            CloseDetailsButton.Click += OnCloseDetailsButtonClick;

            // Assign details tabs to their respective containers.
            detailsTabContainers = new Dictionary<Button, ContentControl>
            {
                { DetailsTabButton, DetailsContainer },
                { FramingOptionsTabButton, FramingOptionsContainer }
            };

            // Register event handlers.
            detailsTabContainers.Keys.ForEach(x => x.Click += OnDetailsTabButtonClick);

            // Assign filter tabs to their respective containers.
            filterTabContainers = new Dictionary<Button, ContentControl>
            {
                { SystemFilterTabButton, SystemFilterContainer },
                { FrameFilterTabButton, FrameFilterContainer }
            };

            // Register event handlers.
            filterTabContainers.Keys.ForEach(x => x.Click += OnFilterTabButtonClick);

            // Select initial filter tab.
            OnFilterTabSelected(SystemFilterTabButton);
        }

        /// <summary>
        /// Null whenever DataContext is not a SystemSelectorsViewModel, which is why each handler
        /// checks it before use.
        /// </summary>
        public SystemSelectorsViewModel ViewModel => DataContext as SystemSelectorsViewModel;

        private IEnumerable<Button> GetDetailsTabButtons() =>
            DetailsTabHost.Items.OfType<Button>();

        private IEnumerable<Button> GetFilterTabButtons() =>
            FilterTabHost.Items.OfType<Button>();

        /// <summary>
        /// A button that reports selected but is hidden does not count, so ShowDetailsPanel treats
        /// that case as no selection and picks the default tab.
        /// </summary>
        private Button GetSelectedDetailsTabButton() =>
            GetDetailsTabButtons().FirstOrDefault(x => x.IsSelected() && x.Visibility == Visibility.Visible);

        private ContentControl GetSelectedDetailsTabContainer()
        {
            var button = GetSelectedDetailsTabButton();

            // The dictionary indexer throws if the selected visible button is not a key in
            // detailsTabContainers.
            return button == null ? null : detailsTabContainers[button];
        }

        private void HideDetailsPanel()
        {
            // Auto means the panel is already hidden, since this method sets Auto below; saving
            // then would replace the user's last height with Auto.
            if (DetailsRow.Height != GridLength.Auto)
            {
                // Store height so we can revert to it later.
                previousDetailsRowHeight = DetailsRow.Height;
            }

            IsDetailsPanelVisible = false;

            // If the Details container is active, deactivate the associated view model.
            var viewModel = GetSelectedDetailsTabContainer()?.DataContext as IActivatableViewModel;
            if (viewModel?.IsActive ?? false)
            {
                viewModel.Deactivate();
            }

            // Collapsing the row comes after the lookup above, which still needs the selected tab
            // to find the view model to deactivate.
            DetailsRow.Height = GridLength.Auto;

            // With the panel hidden the frame filter tab is hidden too, and a selected frame
            // filter tab hands selection back to the system filter tab.
            UpdateFrameFilterTabVisibility();
        }

        private bool IsDetailsPanelVisible
        {
            get => DetailsPanel.Visibility == Visibility.Visible;
            set => DetailsPanel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        private bool IsFramingOptionsTabVisible
        {
            get => FramingOptionsTabButton.Visibility == Visibility.Visible;
            set => FramingOptionsTabButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        private bool IsFrameFilterTabVisible
        {
            get => FrameFilterTabButton.Visibility == Visibility.Visible;
            set => FrameFilterTabButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Only flips the view model flag; the panel actually hides when the ShowDetails
        /// notification reaches OnShowDetailsChanged.
        /// </summary>
        private void OnCloseDetailsButtonClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.ShowDetails = false;
            }
        }

        /// <summary>
        /// Moves the property change subscription from the old data context to the new one, so only
        /// the current view model drives this view.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as INotifyPropertyChanged).RemovePropertyChangedHandler(OnDataContextPropertyChanged);
            (e.NewValue as INotifyPropertyChanged).AddPropertyChangedHandler(OnDataContextPropertyChanged);

            // Call methods directly since this handler is attached during initialization.
            OnDetailsViewModelChanged();
            // Details and framing views are resolved before OnSelectorChanged, which may show the
            // details panel and activate the view model of the selected tab's container.
            OnFramingSystemSelectorViewModelChanged();
            OnSelectorChanged();
        }

        private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each line dispatches one view model property name to its handler; other property
            // names are ignored.
            e.For(nameof(ViewModel.Selector), OnSelectorChanged);
            e.For(nameof(ViewModel.Details), OnDetailsViewModelChanged);
            e.For(nameof(ViewModel.FramingSystemSelector), OnFramingSystemSelectorViewModelChanged);
            e.For(nameof(ViewModel.ShowDetails), OnShowDetailsChanged);
            e.For(nameof(ViewModel.SelectedSystemLoadStatus), OnSelectedSystemLoadStatusChanged);
            e.For(nameof(ViewModel.SelectedSystemStatus), OnSelectedSystemStatusChanged);
        }

        private void OnDetailsTabButtonClick(object sender, RoutedEventArgs e)
        {
            var tabButton = sender as Button;
            if (tabButton != null)
            {
                OnDetailsTabSelected(tabButton);
            }
        }

        private void OnDetailsTabSelected(Button tabButton)
        {
            // The frame filter tab's visibility depends on which details tab is selected, so it is
            // recomputed after every details tab switch.
            OnTabSelected(tabButton, otherTabButtons: GetDetailsTabButtons().Except(tabButton), containers: detailsTabContainers);

            UpdateFrameFilterTabVisibility();
        }

        private void OnDetailsViewModelChanged()
        {
            // Remove the existing details view before resetting the view model.
            if (DetailsContainer.Content is FrameworkElement oldView)
            {
                // Hands the old view back to the resolver and empties the container before the new
                // view model's view is resolved.
                viewResolver.RemoveView(oldView);
                DetailsContainer.Content = null;
            }

            var detailsViewModel = ViewModel?.Details;
            if (detailsViewModel != null)
            {
                DetailsContainer.Content = viewResolver.ResolveKeyedView<ISystemDetailsViewModel>(detailsViewModel, "SystemDetailsViewKey");

                // Activate if necessary.
                if (IsDetailsPanelVisible && DetailsTabButton.IsSelected() && !detailsViewModel.IsActive)
                {
                    detailsViewModel.Activate();
                }
            }
        }

        private void OnFilterTabButtonClick(object sender, RoutedEventArgs e)
        {
            var tabButton = sender as Button;
            if (tabButton != null)
            {
                OnFilterTabSelected(tabButton);
            }
        }

        private void OnFilterTabSelected(Button tabButton)
        {
            OnTabSelected(tabButton, otherTabButtons: GetFilterTabButtons().Except(tabButton), containers: filterTabContainers);
        }

        private void OnFramingSystemSelectorViewModelChanged()
        {
            // Remove the existing framing filter and options views before resetting the view model.
            if (FramingOptionsContainer.Content is FrameworkElement oldView)
            {
                viewResolver.RemoveView(oldView);
                FramingOptionsContainer.Content = null;
            }

            // The frame filter view is only removed here; OnTabButtonIsSelectedChanged resolves it
            // again when the frame filter tab is next selected.
            if (FrameFilterContainer.Content is FrameworkElement framingView)
            {
                viewResolver.RemoveView(framingView);
                FrameFilterContainer.Content = null;
            }

            var framingSystemSelectorViewModel = ViewModel?.FramingSystemSelector;
            if (framingSystemSelectorViewModel != null)
            {
                FramingOptionsContainer.Content = viewResolver.ResolveKeyedView<IFramingSystemSelectorViewModel>(framingSystemSelectorViewModel, "FramingOptionsViewKey");
                // The framing options tab appears only while a framing system selector exists, so
                // SelectDefaultDetailsTab cannot pick it otherwise.
                IsFramingOptionsTabVisible = true;

                // Activate if necessary.
                if (IsDetailsPanelVisible && FramingOptionsTabButton.IsSelected() && !framingSystemSelectorViewModel.IsActive)
                {
                    framingSystemSelectorViewModel.Activate();
                }
            }
            else
            {
                IsFramingOptionsTabVisible = false;
            }
        }

        private void OnItemCountChanged()
        {
            var selector = ViewModel?.Selector;
            if (selector?.LoadStatus == AsyncStatus.Default)
            {
                // Uses the collection view's Count when Items is a ListCollectionView, so the
                // number reflects its current filtering; any other collection is counted by its
                // IFentedorSystem elements. Nothing is updated unless the selector's load status is
                // Default.
                var count = (selector.Items as System.Windows.Data.ListCollectionView)?.Count
                    ?? selector.Items.OfType<IFentedorSystem>().Count();

                if (count > 0)
                {
                    // For a count of 1 this reads "Viewing 1 Result - ..."; for 3 it reads
                    // "Viewing 3 Results - ...".
                    ResultsStatusMessageTextBlock.Text = $"Viewing {count} Result{(count != 1 ? "s": string.Empty)} - Click row to view System Details";
                    ResultsContainer.Visibility = Visibility.Visible;
                }
                else
                {
                    ResultsStatusMessageTextBlock.Text = "No systems were found for the given criteria.  Please adjust your selected criteria.";
                    // The message stays visible while the empty results container is collapsed.
                    ResultsContainer.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) =>
            OnItemCountChanged();

        /// <summary>
        /// Busy shows the busy panel, Error or Cancelled the error panel, and Default or Initial
        /// the content; the result count is refreshed only for Default.
        /// </summary>
        private void OnLoadStatusChanged()
        {
            var status = ViewModel?.Selector?.LoadStatus;

            // Update views based on status.
            SystemsPanelBusyContent.Visibility = status == AsyncStatus.Busy ? Visibility.Visible : Visibility.Collapsed;
            SystemsPanelErrorContent.Visibility = status.In(AsyncStatus.Error, AsyncStatus.Cancelled) ? Visibility.Visible : Visibility.Collapsed;
            SystemsPanelContent.Visibility = status.In(AsyncStatus.Default, AsyncStatus.Initial) ? Visibility.Visible : Visibility.Collapsed;

            if (status == AsyncStatus.Default)
            {
                OnItemCountChanged();
            }
        }

        private void OnSelectedItemChanged()
        {
            // When the selected system changes while framing options is the selected tab,
            // selection returns to the first visible details tab, which also sets UseFramingSystem
            // to false.
            if (FramingOptionsTabButton.IsSelected())
            {
                SelectDefaultDetailsTab();
            }
        }

        private void OnSelectedSystemLoadStatusChanged()
        {
            UpdateSelectedSystemStatusControls();
        }

        private void OnSelectedSystemStatusChanged()
        {
            UpdateSelectedSystemStatusControls();
        }

        private void OnSelectorChanged()
        {
            // Unsubscribes from every selector in Selectors other than the current one, then
            // subscribes to the current selector's property and item changes, so only its events
            // reach this view.
            if (ViewModel != null)
            {
                var selectors = ViewModel.Selectors;
                foreach (var selector in selectors.Except(ViewModel.Selector))
                {
                    selector.RemovePropertyChangedHandler(OnSelectorPropertyChanged);
                    selector.Items.RemoveCollectionChangedHandler(OnItemsCollectionChanged);
                }

                var selectedSelector = ViewModel.Selector;
                if (selectedSelector != null)
                {
                    selectedSelector.AddPropertyChangedHandler(OnSelectorPropertyChanged);
                    selectedSelector.Items.AddCollectionChangedHandler(OnItemsCollectionChanged);
                }

                // Filter and results views are resolved for the newly selected selector before the
                // status panels are refreshed.
                UpdateFilterContent();

                UpdateResults();

                // Call methods directly since this method is called during initialization,
                // potentially before properties are set.
                OnLoadStatusChanged();
                OnSelectedItemChanged();
                OnShowDetailsChanged();
            }
        }

        private void OnSelectorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            e.For(nameof(ISystemSelectorViewModel.LoadStatus), OnLoadStatusChanged);
            e.For(nameof(ISystemSelectorViewModel.SelectedItem), OnSelectedItemChanged);
        }

        private void OnShowDetailsChanged()
        {
            // A missing view model counts as ShowDetails being false, so the panel hides.
            if (ViewModel?.ShowDetails ?? false)
            {
                ShowDetailsPanel();
            }
            else
            {
                HideDetailsPanel();
            }
        }

        /// <summary>
        /// Called by implementations of ISystemSelectorResultsView (e.g. listviews, buttons)
        /// when the selected system is clicked on by the user.
        /// </summary>
        private void OnSystemClicked(object sender, FentedorSystemEventArgs e)
        {
            // Show details panel if the details panel isn't shown and the selected system hasn't changed.
            var selectedSystem = ViewModel?.Selector?.SelectedItem;
            // Opens the panel only when the clicked system is the selector's current SelectedItem
            // and the panel is hidden; setting ShowDetails leads back to ShowDetailsPanel through
            // the property change.
            if (e.System == selectedSystem && !IsDetailsPanelVisible && ViewModel != null)
            {
                ViewModel.ShowDetails = true;
            }
        }

        /// <summary>
        /// Throws on a null button, which happens when SelectDefaultDetailsTab finds no visible
        /// details tab.
        /// </summary>
        private void OnTabSelected(Button tabButton, IEnumerable<Button> otherTabButtons, IDictionary<Button, ContentControl> containers)
        {
            if (tabButton == null)
            {
                throw new ArgumentNullException(nameof(tabButton));
            }

            // Deselect and hide all other tabs.
            foreach (var otherButton in otherTabButtons)
            {
                if (otherButton.IsSelected())
                {
                    otherButton.SetIsSelected(false);
                    // The selection hook runs only when a button's selected flag actually changes,
                    // not for buttons already deselected.
                    OnTabButtonIsSelectedChanged(otherButton);
                }

                // A button with no entry in the map is still deselected but has no container to
                // collapse or view model to deactivate.
                if (containers.TryGetValue(otherButton, out var container))
                {
                    container.Visibility = Visibility.Collapsed;

                    // Deactivate the other view model.
                    var viewModel = container.DataContext as IActivatableViewModel;
                    if (viewModel != null && viewModel.IsActive)
                    {
                        viewModel.Deactivate();
                    }
                }
            }

            // Select and show this tab.
            if (!tabButton.IsSelected())
            {
                tabButton.SetIsSelected(true);
                OnTabButtonIsSelectedChanged(tabButton);
            }

            // Showing and activating here do not check whether the details panel is visible.
            if (containers.TryGetValue(tabButton, out var currentContainer))
            {
                currentContainer.Visibility = Visibility.Visible;

                // Activate the current view model.
                var viewModel = currentContainer.DataContext as IActivatableViewModel;
                if (viewModel != null && !viewModel.IsActive)
                {
                    viewModel.Activate();
                }
            }
        }

        private void OnTabButtonIsSelectedChanged(Button button)
        {
            // Resolve the Frame Filter view when the Frame Filter tab is selected.
            if (button == FrameFilterTabButton && button.IsSelected() &&
                ViewModel?.FramingSystemSelector != null)
            {
                // The frame filter view is resolved each time this tab becomes selected, with the
                // same key string as the system filter but for the framing system selector view
                // model.
                FrameFilterContainer.Content = viewResolver.ResolveKeyedView<IFramingSystemSelectorViewModel>(
                    viewModel: ViewModel.FramingSystemSelector,
                    viewKey: "FilterViewKey");
            }

            // Update the UseFramingSystem flag.
            if (button == DetailsTabButton && button.IsSelected() && ViewModel != null)
            {
                // UseFramingSystem follows the selected details tab: false for Details, true for
                // Framing Options.
                ViewModel.UseFramingSystem = false;
            }
            if (button == FramingOptionsTabButton && button.IsSelected() && ViewModel != null)
            {
                ViewModel.UseFramingSystem = true;
            }
        }

        private void SelectDefaultDetailsTab()
        {
            // Select the first visible tab.
            var defaultTabButton = GetDetailsTabButtons().FirstOrDefault(x => x.Visibility == Visibility.Visible);
            OnDetailsTabSelected(defaultTabButton);
        }

        private void ShowDetailsPanel()
        {
            // A tab is selected first, so that the lookup below finds a container whose view model
            // it can activate.
            if (GetSelectedDetailsTabButton() == null)
            {
                SelectDefaultDetailsTab();
            }

            // Possibly show and activate the details panel.
            if (!IsDetailsPanelVisible)
            {
                IsDetailsPanelVisible = true;
                // Restores the height saved by HideDetailsPanel; the first time the panel opens
                // nothing is saved yet, so the row gets 1.5 star.
                DetailsRow.Height = previousDetailsRowHeight ?? new GridLength(1.5, GridUnitType.Star);

                // Activate the selected view model (i.e. if not done by the OnTabSelected method), and if necessary.
                var viewModel = GetSelectedDetailsTabContainer()?.DataContext as IActivatableViewModel;
                if (viewModel != null && !viewModel.IsActive)
                {
                    viewModel.Activate();
                }
            }

            UpdateFrameFilterTabVisibility();
        }

        private void UpdateFilterContent()
        {
            // The system filter view is resolved at once, and a null result from the resolver
            // throws NotImplementedException.
            if (ViewModel?.Selector != null)
            {
                // Update the SystemFilterContainer content only.
                // Filter Tab Content must be deferred until the tab is selected.
                SystemFilterContainer.Content = viewResolver.ResolveKeyedView<ISystemSelectorViewModel>(
                    viewModel: ViewModel.Selector,
                    viewKey: "FilterViewKey")
                    ?? throw new NotImplementedException("Filter view not found");
            }
        }

        private void UpdateFrameFilterTabVisibility()
        {
            // The frame filter tab is only visible when the Details panel is visible and the framing options tab is selected.
            // Hide it when deselected to prevent the user from clicking on the button.
            // Can't bind to IsSelected flag directly since IsSelected is false for hidden buttons.
            IsFrameFilterTabVisible = IsDetailsPanelVisible && FramingOptionsTabButton.IsSelected();

            // The frame filter tab is selected as soon as it becomes visible, and when it is
            // hidden while selected, selection goes back to the system filter.
            if (IsFrameFilterTabVisible && !FrameFilterTabButton.IsSelected())
            {
                OnFilterTabSelected(FrameFilterTabButton);
            }
            else if (!IsFrameFilterTabVisible && FrameFilterTabButton.IsSelected())
            {
                // Select the System Filter tab since the current Frame Filter tab is being deselected and hidden.
                OnFilterTabSelected(SystemFilterTabButton);
            }
        }

        private void UpdateResults()
        {
            // No need to resolve a new view since it'll already exist.
            if (ViewModel?.Selector != null)
            {
                var view = viewResolver.ResolveKeyedView<ISystemSelectorViewModel>(ViewModel?.Selector, "ResultsViewKey")
                    ?? throw new NotImplementedException("Results view not found");

                // Register clicked event handler for ISystemSelectorResultsView.
                if (ResultsContainer.Content != view)
                {
                    if (ResultsContainer.Content is FrameworkElement oldView)
                    {
                        if (oldView is ISystemSelectorResultsView oldResult)
                        {
                            // The old results view is unsubscribed before being replaced, so its
                            // clicks no longer open the details panel.
                            oldResult.SystemClicked -= OnSystemClicked;
                        }
                    }

                    ResultsContainer.Content = view;

                    if (view is ISystemSelectorResultsView result)
                    {
                        result.SystemClicked += OnSystemClicked;
                    }
                }
            }
        }

        private void UpdateSelectedSystemStatusControls()
        {
            // Nothing changes when there is no selected system or it has no Status.
            var selectedSystem = ViewModel?.SelectedSystem;

            var status = selectedSystem?.Status;
            if (status != null)
            {
                var loadStatus = selectedSystem?.LoadStatus;

                // The add button shows only once the selected system has loaded (Default) and it
                // is neither Added nor Updated in the project.
                AddToProjectButton.Visibility = loadStatus == AsyncStatus.Default &&
                    !status.Value.In(
                        ProjectItemStatus.Added,
                        ProjectItemStatus.Updated)
                            ? Visibility.Visible
                            : Visibility.Collapsed;
                // NotFound and Exists show their own text on the button; Unknown shows the
                // NotFound text; other statuses keep the previous content.
                if (status.Value.In(
                    ProjectItemStatus.NotFound,
                    ProjectItemStatus.Exists))
                {
                    AddToProjectButton.Content = status.Value.ToDisplayString();
                }
                else if (status.Value == ProjectItemStatus.Unknown)
                {
                    AddToProjectButton.Content = ProjectItemStatus.NotFound.ToDisplayString();
                }
                // The status text is the reverse of the add button: it shows for Added or Updated,
                // again only when loaded.
                SystemStatusTextBlock.Visibility = loadStatus == AsyncStatus.Default &&
                    status.Value.In(
                        ProjectItemStatus.Added,
                        ProjectItemStatus.Updated)
                            ? Visibility.Visible
                            : Visibility.Collapsed;
                if (status.Value.In(
                    ProjectItemStatus.Added,
                    ProjectItemStatus.Updated))
                {
                    SystemStatusTextBlock.Text = status.Value.ToDisplayString();
                }
                // The progress bar shows only while the selected system is still loading (Busy).
                SystemStatusProgressBar.Visibility = loadStatus == AsyncStatus.Busy ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
