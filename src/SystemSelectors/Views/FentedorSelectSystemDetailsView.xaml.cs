/*
 * Code-behind that keeps the details panel in step with a FentedorSelectSystemViewModel. That
 * panel covers the busy, error and loaded panes, the status text, the add-to-project button and
 * the illustration image. When the DataContext changes, the view-model subscriptions move from the
 * old model to the new one. All three refresh routines then run at once, so the panel reflects the
 * new context even before any property changes. Later PropertyChanged events are routed to the
 * matching refresh routine. The illustration also listens for its image download to finish, so it
 * can swap the progress bar for the picture.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for FentedorSelectSystemDetailsView
    /// </summary>
    public partial class FentedorSelectSystemDetailsView : UserControl
    {
        public FentedorSelectSystemDetailsView()
        {
            this.InitializeComponent();
            // The handlers are attached here, in code, rather than in the markup.
            this.DataContextChanged += this.OnDataContextChanged;
            this.SystemIllustrationImageButton.Click += this.OnSystemIllustrationImageButtonClick;
        }

        /// <summary>
        /// This is null when the DataContext is null or of another type. Most handlers therefore
        /// use null-conditional access.
        /// </summary>
        public Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel ViewModel => this.DataContext as Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel;

        private string GetStatusDisplayText(Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus? status)
        {
            if (!status.HasValue)
            {
                return null;
            }

            return status.Value.ToDisplayString();
        }

        /// <summary>
        /// The old model's PropertyChanged and its current image's DownloadCompleted are detached.
        /// This stops them from updating this control after it has moved to a new context.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var oldViewModel = e.OldValue as Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel;
            if (oldViewModel != null)
            {
                oldViewModel.PropertyChanged -= this.OnViewModelPropertyChanged;
                var oldImageSource = oldViewModel.SystemIllustrationImageSource;
                if (oldImageSource != null)
                {
                    oldImageSource.DownloadCompleted -= this.OnSystemIllustrationImageDownloadCompleted;
                }
            }

            var viewModel = e.NewValue as Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += this.OnViewModelPropertyChanged;
            }

            // These calls run even when the new context is null. In that case each routine clears
            // or keeps its state according to its own null handling.
            this.OnLoadStatusChanged();
            this.OnStatusChanged();
            this.OnSystemIllustrationImageSourceChanged();
        }

        /// <summary>
        /// Each pane is tied to its own statuses. Busy shows the busy pane, Error or Cancelled
        /// shows the error pane, and Default or Initial shows the loaded pane.
        /// </summary>
        private void OnLoadStatusChanged()
        {
            var status = this.ViewModel?.LoadStatus;
            this.BusyContent.Visibility = status == AsyncStatus.Busy ?
                Visibility.Visible :
                Visibility.Collapsed;

            this.ErrorContent.Visibility = status.In(AsyncStatus.Error, AsyncStatus.Cancelled) ?
                Visibility.Visible :
                Visibility.Collapsed;

            this.LoadedContent.Visibility = status.In(AsyncStatus.Default, AsyncStatus.Initial) ?
                Visibility.Visible :
                Visibility.Collapsed;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each line maps one view-model property name to the refresh routine that depends on
            // it. ValidModel shares OnStatusChanged because it also decides the status text and
            // the button.
            e.For(nameof(Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel.LoadStatus), this.OnLoadStatusChanged);
            e.For(nameof(Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel.Status), this.OnStatusChanged);
            e.For(nameof(Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel.SystemIllustrationImageSource), this.OnSystemIllustrationImageSourceChanged);
            e.For(nameof(Fentedor.Revit.SystemSelectors.ViewModels.FentedorSelectSystemViewModel.ValidModel), this.OnStatusChanged);
        }

        private void OnStatusChanged()
        {
            var status = this.ViewModel?.Status;
            // With no status, or no view model, the status text and button keep whatever state
            // they last had.
            if (!status.HasValue)
            {
                return;
            }

            // Example: a status of Added, or any status with an invalid model, shows the status
            // text and hides the button. A status of Exists with a valid model shows the button
            // instead.
            var shouldHideAddToProjectButton =
                status.Value.In(Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus.Added, SystemSelectors.ViewModels.ProjectItemStatus.Updated)
                || !this.ViewModel.ValidModel;

            this.SystemStatusTextBlock.Visibility = shouldHideAddToProjectButton ?
                Visibility.Visible :
                Visibility.Collapsed;

            // An invalid model takes precedence, so an Added but invalid system reads "Invalid
            // System".
            if (!this.ViewModel.ValidModel)
            {
                this.SystemStatusTextBlock.Text = "Invalid System";
            }
            else if (status.Value.In(Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus.Added, Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus.Updated))
            {
                this.SystemStatusTextBlock.Text = status.Value.ToDisplayString();
            }

            this.AddToProjectButton.Visibility = !shouldHideAddToProjectButton ?
                Visibility.Visible :
                Visibility.Collapsed;

            // NotFound and Exists label the button with their own display text. Unknown borrows
            // NotFound's text. Any other status leaves the button's previous content in place.
            if (status.Value.In(Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus.NotFound, Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus.Exists))
            {
                this.AddToProjectButton.Content = status.Value.ToDisplayString();
            }
            else if (status.Value == Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus.Unknown)
            {
                this.AddToProjectButton.Content = Fentedor.Revit.SystemSelectors.ViewModels.ProjectItemStatus.NotFound.ToDisplayString();
            }
        }

        private void OnSystemIllustrationImageButtonClick(object sender, RoutedEventArgs e)
        {
            if (!this.ViewModel.SystemIllustrationImageUri.IsNullOrWhiteSpace())
            {
                // The URI is opened through Process.Start. The using block disposes the returned
                // Process handle straight away, but the launched program keeps running.
                using (Process.Start(this.ViewModel.SystemIllustrationImageUri)) { }
            }
        }

        private void OnSystemIllustrationImageSourceChanged()
        {
            var imageSource = this.ViewModel?.SystemIllustrationImageSource;
            if (imageSource != null)
            {
                // The subscription lets the view refresh again when an image that is still
                // downloading finishes.
                imageSource.DownloadCompleted += this.OnSystemIllustrationImageDownloadCompleted;
            }

            this.UpdateSystemIllustrationImage();
        }

        private void OnSystemIllustrationImageDownloadCompleted(object sender, EventArgs e)
        {
            this.UpdateSystemIllustrationImage();
        }

        private void UpdateSystemIllustrationImage()
        {
            // A progress bar shows while the image downloads. The button is Hidden rather than
            // Collapsed, so it keeps its layout space.
            this.SystemIllustrationImageProgressBar.Visibility = this.ViewModel?.SystemIllustrationImageSource?.IsDownloading == true ?
                Visibility.Visible :
                Visibility.Collapsed;

            this.SystemIllustrationImageButton.Visibility = this.ViewModel?.SystemIllustrationImageSource?.IsDownloading == true ?
                Visibility.Hidden :
                Visibility.Visible;

            // This runs only once the download is finished. Capping MaxHeight at the image's pixel
            // height stops the picture from being stretched above its natural height. With no
            // image source, this step is skipped.
            if (this.ViewModel?.SystemIllustrationImageSource?.IsDownloading == false)
            {
                this.SystemIllustrationImage.MaxHeight = this.ViewModel.SystemIllustrationImageSource.PixelHeight;
            }
        }
    }
}
