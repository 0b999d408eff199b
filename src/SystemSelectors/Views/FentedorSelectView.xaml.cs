/*
 * Drives the visibility of a WPF control's projects panels and its resizable project details panel
 * from its view model's state. When the data context changes, the control moves its
 * property-changed subscription from the old context to the new one. It then runs all four state
 * handlers once, so the view matches the new model straight away. A click on the already-selected
 * grid row sets ShowProjectDetails on the view model, and the details row opens when that property
 * change is reported back. The details view is resolved from the injected resolver and handed back
 * to it whenever the details view model changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Windows.Composition;
using Fentedor.Revit.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public partial class FentedorSelectView : UserControl
    {
        private readonly ICachingViewResolver viewResolver;

        /// <summary>
        /// Holds the details row height the user last had, for example after dragging the splitter,
        /// so that reopening the panel restores it. It stays null until the panel is first hidden
        /// with a non-Auto height.
        /// </summary>
        private GridLength? previousDetailsRowHeight;
        
        public FentedorSelectView()
        {
            InitializeComponent();
        }

        public FentedorSelectView(ICachingViewResolver viewResolver) : this()
        {
            this.viewResolver = viewResolver ??
                                throw new ArgumentNullException(nameof(viewResolver));

            // All three load-status panels start collapsed. OnProjectsLoadStatusChanged makes the
            // right one visible once a data context is set.
            ProjectsPanelBusyContent.Visibility = Visibility.Collapsed;
            ProjectsPanelErrorContent.Visibility = Visibility.Collapsed;
            ProjectsPanelContent.Visibility = Visibility.Collapsed;

            DataContextChanged += OnDataContextChanged;

            CloseDetailsButton.Click += OnCloseDetailsButtonClick;

            ProjectsDataGrid.MouseLeftButtonUp += OnProjectsDataGridMouseLeftButtonUp;
        }

        public FentedorSelectViewModel ViewModel => DataContext as FentedorSelectViewModel;

        private void HideProjectDetailsPanel()
        {
            // Always reset the height in case the user manually dragged the splitter

            if (IsProjectDetailsPanelVisible)
            {
                // Only an explicit height is saved, so Auto is never restored later as if the user
                // had chosen it.
                if (DetailsRow.Height != GridLength.Auto)
                {
                    previousDetailsRowHeight = DetailsRow.Height;
                }
                
                IsProjectDetailsPanelVisible = false;

                // Auto lets the row shrink to fit the collapsed panel instead of keeping its
                // star-sized share of the grid.
                DetailsRow.Height = GridLength.Auto;
            }
        }

        private bool IsProjectDetailsPanelVisible
        {
            get => DetailsPanel.Visibility == Visibility.Visible;
            set => DetailsPanel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnCloseDetailsButtonClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.ShowProjectDetails = false;
            }
        }

        private void OnDataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as INotifyPropertyChanged).RemovePropertyChangedHandler(
                OnDataContextPropertyChanged);

            (e.NewValue as INotifyPropertyChanged).AddPropertyChangedHandler(
                OnDataContextPropertyChanged);
            
            // Recomputes every piece of state for the new context. When the context is not a
            // FentedorSelectViewModel, ViewModel is null, which logs the view out, collapses the
            // details panel and clears the details container.
            OnIsLoggedInChanged();
            OnProjectsLoadStatusChanged();
            OnShowProjectDetailsChanged();
            OnProjectDetailsViewModelChanged();
        }

        private void OnDataContextPropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            e.For(nameof(ViewModel.IsLoggedIn), OnIsLoggedInChanged);
            e.For(nameof(ViewModel.ProjectsLoadStatus), OnProjectsLoadStatusChanged);
            e.For(nameof(ViewModel.ShowProjectDetails), OnShowProjectDetailsChanged);
            e.For(nameof(ViewModel.ProjectDetails), OnProjectDetailsViewModelChanged);
        }

        private void OnIsLoggedInChanged()
        {
            UpdateProjectsPanelContent();

            // Logging out, or losing the view model, hides the details panel directly without
            // touching ShowProjectDetails.
            if (ViewModel?.IsLoggedIn != true &&
                IsProjectDetailsPanelVisible)
            {
                HideProjectDetailsPanel();
            }
        }

        private void OnProjectClicked(IProjectData project)
        {
            // Details open only when the clicked row's item is the very object the view model
            // holds as SelectedProject, and only if the panel is closed.
            if (ViewModel != null &&
                ReferenceEquals(project, ViewModel.SelectedProject) &&
                !IsProjectDetailsPanelVisible)
            {
                ViewModel.ShowProjectDetails = true;
            }
        }

        private void OnProjectDetailsViewModelChanged()
        {
            // The old view goes back to the resolver before it is replaced, and the container is
            // cleared so that nothing stale remains when the new details model is null.
            if (ProjectDetailsContainer.Content is FrameworkElement oldView)
            {
                viewResolver.RemoveView(oldView);
                ProjectDetailsContainer.Content = null;
            }
            
            if (ViewModel?.ProjectDetails is var viewModel && viewModel != null)
            {
                ProjectDetailsContainer.Content = viewResolver.ResolveKeyedView<IProjectDetailsViewModel>(
                    viewModel,
                    "ProjectDetailsViewKey");
            }
        }

        private void OnProjectsDataGridMouseLeftButtonUp(
            object sender,
            MouseButtonEventArgs e)
        {
            DependencyObject visualElement = e.OriginalSource as DependencyObject;

            // OriginalSource is usually an element inside a cell, so the loop walks up the visual
            // tree to the enclosing row. Clicks outside any row end at null and are ignored.
            while (visualElement != null &&
                   !(visualElement is DataGridRow))
            {
                visualElement = VisualTreeHelper.GetParent(visualElement);
            }

            if (visualElement != null)
            {
                if (((DataGridRow) visualElement).Item is IProjectData project)
                {
                    OnProjectClicked(project);
                }
            }
        }

        private void OnProjectsLoadStatusChanged()
        {
            AsyncStatus? loadStatus = ViewModel?.ProjectsLoadStatus;

            // Busy shows the busy content, Error or Cancelled shows the error content, and Initial
            // or Default shows the list.
            ProjectsPanelBusyContent.Visibility =
                loadStatus == AsyncStatus.Busy
                    ? Visibility.Visible
                    : Visibility.Collapsed;

            ProjectsPanelErrorContent.Visibility =
                loadStatus.In(AsyncStatus.Error, AsyncStatus.Cancelled)
                    ? Visibility.Visible
                    : Visibility.Collapsed;

            ProjectsPanelContent.Visibility =
                loadStatus.In(AsyncStatus.Initial, AsyncStatus.Default)
                    ? Visibility.Visible
                    : Visibility.Collapsed;
        }

        private void OnShowProjectDetailsChanged()
        {
            if (ViewModel?.ShowProjectDetails == true)
            {
                ShowProjectDetailsPanel();
            }
            else
            {
                HideProjectDetailsPanel();
            }
        }

        private void ShowProjectDetailsPanel()
        {
            if (!IsProjectDetailsPanelVisible)
            {
                IsProjectDetailsPanelVisible = true;
                
                // The first opening uses a 1.5-star height. If the user dragged the row to 200
                // pixels and closed the panel, reopening it restores 200 pixels.
                DetailsRow.Height = previousDetailsRowHeight ?? new GridLength(1.5, GridUnitType.Star);
            }
        }

        private void UpdateProjectsPanelContent()
        {
            if (ViewModel != null)
            {
                if (ViewModel.IsLoggedIn)
                {
                    // Clearing focus is queued on the dispatcher so that it runs after the current
                    // change notification completes.
                    Dispatcher.BeginInvoke(Keyboard.ClearFocus);
                }

                // Exactly one of the default and logged-in contents is visible. With no view
                // model, neither is changed.
                ProjectsPanelDefaultContent.Visibility =
                    ViewModel.IsLoggedIn
                        ? Visibility.Collapsed
                        : Visibility.Visible;

                ProjectsPanelLoggedInContent.Visibility =
                    ViewModel.IsLoggedIn
                        ? Visibility.Visible
                        : Visibility.Collapsed;
            }
        }
    }
}
