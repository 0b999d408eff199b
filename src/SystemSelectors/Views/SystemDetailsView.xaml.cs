/*
 * Shows one system's details in three panels (busy, error and loaded), chosen from the view
 * model's LoadStatus, and limits the illustration image to its source's height. DataContext
 * changes move the PropertyChanged subscription from the old view model to the new one and refresh
 * both the panels and the image. Later LoadStatus or image-source notifications refresh only their
 * own part. Two buttons pass the illustration and system image addresses to Process.Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Windows.Threading;
using UserControl = System.Windows.Controls.UserControl;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for SystemDetailsView.xaml
    /// </summary>
    public partial class SystemDetailsView : UserControl
    {
        public SystemDetailsView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
            SystemIllustrationImageButton.Click += OnSystemIllustrationImageButtonClick;
            SystemImageButton.Click += OnSystemImageButtonClick;
        }

        /// <summary>
        /// Null whenever DataContext is not an ISystemDetailsViewModel; the update methods treat
        /// that as having no view model.
        /// </summary>
        public ISystemDetailsViewModel ViewModel => DataContext as ISystemDetailsViewModel;

        private void OnDataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            var oldVm = e.OldValue as ISystemDetailsViewModel;
            if (oldVm != null)
            {
                oldVm.PropertyChanged -= OnViewModelPropertyChanged;
                // Also detaches from the old view model's current image source, so its download no
                // longer resizes this view.
                if (oldVm.SystemIllustrationImageSource != null)
                {
                    oldVm.SystemIllustrationImageSource.DownloadCompleted -=
                        OnSystemIllustrationImageDownloadCompleted;
                }
            }

            var newVm = e.NewValue as ISystemDetailsViewModel;
            if (newVm != null)
            {
                newVm.PropertyChanged += OnViewModelPropertyChanged;
            }

            // Both refreshes run directly because no notification fires for the new view model;
            // the second one also subscribes to its image source.
            OnLoadStatusChanged();
            OnSystemIllustrationImageSourceChanged();
        }

        private void OnViewModelPropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            e.For(nameof(ISystemDetailsViewModel.LoadStatus),
                OnLoadStatusChanged);

            e.For(nameof(ISystemDetailsViewModel.SystemIllustrationImageSource),
                OnSystemIllustrationImageSourceChanged);
        }

        private void OnLoadStatusChanged()
        {
            var loadStatus = ViewModel?.LoadStatus;

            // LoadStatus picks the panel: Busy shows BusyContent, Error or Cancelled shows
            // ErrorContent, and Default or Initial shows LoadedContent. With no view model the
            // status is null, so BusyContent is collapsed.
            this.BusyContent.Visibility = loadStatus == AsyncStatus.Busy
                ? Visibility.Visible
                : Visibility.Collapsed;

            this.ErrorContent.Visibility = loadStatus.In(
                AsyncStatus.Error,
                AsyncStatus.Cancelled)
                ? Visibility.Visible
                : Visibility.Collapsed;

            this.LoadedContent.Visibility = loadStatus.In(
                AsyncStatus.Default,
                AsyncStatus.Initial)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private void OnSystemIllustrationImageButtonClick(
            object sender,
            RoutedEventArgs e)
        {
            if (!ViewModel.SystemIllustrationImageUri.IsNullOrWhiteSpace())
            {
                // The using only disposes the Process object that Process.Start returns and does
                // not wait for the started program; a null return is also accepted by using.
                using (Process.Start(ViewModel.SystemIllustrationImageUri))
                {
                }
            }
        }

        private void OnSystemIllustrationImageSourceChanged()
        {
            var newSource = ViewModel?.SystemIllustrationImageSource;
            if (newSource != null)
            {
                // Subscribed so the height is read again when this source finishes downloading.
                newSource.DownloadCompleted += OnSystemIllustrationImageDownloadCompleted;
            }

            UpdateSystemIllustrationImageMaxHeight();
        }

        private void OnSystemIllustrationImageDownloadCompleted(
            object sender,
            EventArgs e)
        {
            UpdateSystemIllustrationImageMaxHeight();
        }

        private void OnSystemImageButtonClick(
            object sender,
            RoutedEventArgs e)
        {
            if (!ViewModel.SystemImageUri.IsNullOrWhiteSpace())
            {
                using (Process.Start(ViewModel.SystemImageUri))
                {
                }
            }
        }

        private void UpdateSystemIllustrationImageMaxHeight()
        {
            // Caps the image at its source's pixel height, so a 600-pixel image gets MaxHeight
            // 600. With no view model or no source, the cap is double.MaxValue. This runs again
            // after a download completes, so the height is re-read once the image has arrived.
            this.SystemIllustrationImage.MaxHeight =
                ViewModel?.SystemIllustrationImageSource?.PixelHeight ??
                double.MaxValue;
        }
    }
}
