/*
 * Code-behind for a view that switches a project's systems grid between a full-width list and a
 * narrow list beside a system details panel, following the view model's properties. When the
 * DataContext changes, it moves its property-changed subscription to the new view model and
 * re-applies load status, panel visibility and the selected system. The close button and row
 * clicks only set ShowSystemDetails; the layout changes when the view model reports that change.
 * The panel's child view comes from the caching view resolver and is removed from it before being
 * replaced.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Windows.Composition;
using Fentedor.Revit.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public partial class ProjectDetailsView : UserControl
    {
        private readonly ICachingViewResolver viewResolver;
        // can't set a Star length in Xaml so we really want to store the last width here
        // because it's static it will persist over multiple instances like we want
        private static double? previousSystemsColumnWidth;

        /// <summary>
        /// Only wires up width tracking; the resolver and the view-model handlers are set by the
        /// other constructor, which runs this one first.
        /// </summary>
        public ProjectDetailsView()
        {
            InitializeComponent();
            SystemsContainer.SizeChanged += OnSystemsContainerSizeChanged;
        }

        public ProjectDetailsView(ICachingViewResolver viewResolver) : this()
        {
            this.viewResolver = viewResolver ?? throw new ArgumentNullException(nameof(viewResolver));

            DataContextChanged += OnDataContextChanged;
            CloseSystemDetailsButton.Click += OnCloseSystemDetailsButtonClick;
            SystemsDataGrid.MouseLeftButtonUp += OnSystemsDataGridMouseLeftButtonUp;
        }

        private void HideSystemDetailsPanel()
        {
            if (IsSystemDetailsPanelVisible)
            {
                IsSystemDetailsPanelVisible = false;
                // Going back to Star lets the list fill the space again; the columns collapsed on
                // opening are made visible, while the number and reference columns were never
                // collapsed and are left alone.
                SystemsColumn.Width = new GridLength(1, GridUnitType.Star);
                DetailsColumn.Width = GridLength.Auto;
                SystemNumberColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
                SystemsDataGrid.Columns
                               .Except(SystemNumberColumn, SystemReferenceColumn)
                               .ForEach(x => x.Visibility = Visibility.Visible);
            }
        }

        private bool IsSystemDetailsPanelVisible
        {
            get => SystemDetailsPanel.Visibility == Visibility.Visible;
            set => SystemDetailsPanel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnCloseSystemDetailsButtonClick(object sender, RoutedEventArgs e)
        {
            // The view model can be null when the DataContext is not an IProjectDetailsViewModel.
            if (ViewModel != null)
            {
                ViewModel.ShowSystemDetails = false;
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldViewModel)
            {
                // Detaching from the old view model stops it from calling back into this view
                // after a swap.
                oldViewModel.RemovePropertyChangedHandler(OnViewModelPropertyChanged);
            }

            if (e.NewValue is System.ComponentModel.INotifyPropertyChanged newViewModel)
            {
                newViewModel.AddPropertyChangedHandler(OnViewModelPropertyChanged);
            }

            // Re-applying all three states makes the view match the new view model even if it
            // never raises a change; with no view model, loading content is hidden, the panel is
            // hidden and its child is released.
            OnLoadStatusChanged();
            OnShowSystemDetailsChanged();
            OnSelectedSystemChanged();
        }

        private void OnLoadStatusChanged()
        {
            var loadStatus = ViewModel?.LoadStatus;
            // With no view model loadStatus is null, so the busy content stays collapsed.
            BusyContent.Visibility = loadStatus == AsyncStatus.Busy ? Visibility.Visible : Visibility.Collapsed;
            ErrorContent.Visibility = loadStatus.In(AsyncStatus.Error, AsyncStatus.Cancelled) ? Visibility.Visible : Visibility.Collapsed;
            LoadedContent.Visibility = loadStatus.In(AsyncStatus.Default, AsyncStatus.Initial) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnSelectedSystemChanged()
        {
            // don't leak views
            if (SystemDetailsPanel.Child is FrameworkElement currentView)
            {
                viewResolver.RemoveView(currentView);
                SystemDetailsPanel.Child = null;
            }

            // The resolved view is keyed by the system, so each selection gets its own details
            // view.
            var system = ViewModel?.SelectedSystem;
            if (system != null)
            {
                var newView = viewResolver.ResolveKeyedView<FentedorSelectSystemViewModel>(system, "SystemDetailsViewKey");
                SystemDetailsPanel.Child = newView;
            }
        }

        private void OnShowSystemDetailsChanged()
        {
            if (ViewModel?.ShowSystemDetails ?? false)
            {
                ShowSystemDetailsPanel();
            }
            else
            {
                HideSystemDetailsPanel();
            }
        }

        private void OnSystemClicked(FentedorSelectSystemViewModel system)
        {
            // A click only opens the panel when its row is already the SelectedSystem and the
            // panel is closed; clicking any other row leaves the panel as it is.
            if (ViewModel != null &&
                ReferenceEquals(system, ViewModel.SelectedSystem) &&
                !IsSystemDetailsPanelVisible)
            {
                ViewModel.ShowSystemDetails = true;
            }
        }

        private void OnSystemsContainerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                // The column only has an absolute width while the panel is open; for example, if
                // the container resizes and the column ends up 420 wide, 420 is stored and used
                // the next time the panel opens.
                if (SystemsColumn.Width.IsAbsolute)
                {
                    // if it's absolute store the current width so we can get back to it later
                    previousSystemsColumnWidth = SystemsColumn.ActualWidth;
                }
            }
        }

        private void OnSystemsDataGridMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element to its DataGridRow; clicks on
            // headers or empty space reach the root with no row and are ignored.
            var row = e.OriginalSource as DependencyObject;
            while (row != null && !(row is DataGridRow))
            {
                row = System.Windows.Media.VisualTreeHelper.GetParent(row);
            }

            if (row != null)
            {
                var gridRow = (DataGridRow)row;
                if (gridRow.Item is FentedorSelectSystemViewModel system)
                {
                    OnSystemClicked(system);
                }
            }
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each call pairs a view-model property name with the handler that refreshes that part
            // of the view.
            e.For(nameof(IProjectDetailsViewModel.LoadStatus), OnLoadStatusChanged);
            e.For(nameof(IProjectDetailsViewModel.ShowSystemDetails), OnShowSystemDetailsChanged);
            e.For(nameof(IProjectDetailsViewModel.SelectedSystem), OnSelectedSystemChanged);
        }

        private void ShowSystemDetailsPanel()
        {
            if (!IsSystemDetailsPanelVisible)
            {
                SystemNumberColumn.Width = new DataGridLength(51); // hard value here because if we use "Auto" the columns jump around
                SystemsDataGrid.Columns
                               .Except(SystemNumberColumn, SystemReferenceColumn)
                               .ForEach(x => x.Visibility = Visibility.Collapsed);
                IsSystemDetailsPanelVisible = true;
                // Falls back to 300 until a width has been recorded while the panel was open.
                SystemsColumn.Width = new GridLength(previousSystemsColumnWidth ?? 300);
                // The details panel takes whatever width is left over.
                DetailsColumn.Width = new GridLength(1, GridUnitType.Star);
            }
        }

        public IProjectDetailsViewModel ViewModel => DataContext as IProjectDetailsViewModel;
    }
}
