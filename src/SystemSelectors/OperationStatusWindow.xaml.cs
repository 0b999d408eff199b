/*
 * Ties the window's lifetime to an OperationStatusWindowViewModel set as its DataContext. Once the
 * content has rendered, it calls Activate on the view model. It then listens for IsBusy changes
 * and closes with the view model's Result when IsBusy becomes false. A close attempt first asks
 * the view model to cancel, and is refused while the view model is still busy.
 */
namespace Fentedor.Revit.SystemSelectors
{
    using System;
    using System.Windows;
    using Fentedor.Revit.ComponentModel;
    using Fentedor.Revit.SystemSelectors.ViewModels;
    using Fentedor.Revit.Windows;

    /// <summary>
    /// Interaction logic for OperationStatusWindow.xaml.
    /// </summary>
    public partial class OperationStatusWindow
        : Window
    {
        public OperationStatusWindow()
        {
            this.InitializeComponent();

            this.ContentRendered += this.OnContentRendered;
            this.Closing += this.OnClosing;
            this.DataContextChanged += this.OnDataContextChanged;
        }

        private OperationStatusWindowViewModel ViewModel => this.DataContext as OperationStatusWindowViewModel;

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel runs before IsBusy is read, so an operation that stops at once lets the close
            // go ahead; otherwise the close is refused and the later IsBusy change closes the
            // window.
            this.ViewModel?.Cancel();
            e.Cancel = this.ViewModel?.IsBusy ?? false;
        }

        private void OnContentRendered(object sender, EventArgs e)
        {
            this.ViewModel?.Activate();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Stop listening to the old ViewModel
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldViewModel)
            {
                // Removing the handler keeps a replaced view model from closing this window.
                oldViewModel.RemovePropertyChangedHandler(this.OnDataContextPropertyChanged);
            }

            // Start listening to the new ViewModel
            if (e.NewValue is System.ComponentModel.INotifyPropertyChanged newViewModel)
            {
                newViewModel.AddPropertyChangedHandler(this.OnDataContextPropertyChanged);
            }
        }

        private void OnDataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            e.For(nameof(this.ViewModel.IsBusy), this.OnViewModelIsBusyChanged);
        }

        private void OnViewModelIsBusyChanged()
        {
            // If the ViewModel says it is no longer busy, close the window
            if (this.ViewModel?.IsBusy == false)
            {
                this.Close(this.ViewModel.Result);
            }
        }
    }
}
