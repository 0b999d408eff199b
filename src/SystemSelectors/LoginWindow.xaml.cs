namespace Fentedor.Revit.SystemSelectors
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Fentedor.Revit.ComponentModel;
    using Fentedor.Revit.Security;
    using Fentedor.Revit.SystemSelectors.ViewModels;
    using Fentedor.Revit.Windows;
    using Fentedor.Revit.Windows.Input;

    /// <summary>
    /// Interaction logic for LoginWindow.xaml.
    /// </summary>
    public partial class LoginWindow
        : Window
    {
        /// <summary>
        /// Set when a close was deferred because a sign-in was still running; the busy-ended
        /// handler then finishes the close.
        /// </summary>
        private bool isCloseRequested;

        /// <summary>
        /// A value indicating whether the password is loading.
        /// </summary>
        private bool isLoadingPassword;

        /// <summary>
        /// A value indicating whether the password is updating.
        /// </summary>
        private bool isUpdatingPassword;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginWindow"/> class.
        /// </summary>
        public LoginWindow()
        {
            this.InitializeComponent();

            this.Closing += this.OnClosing;
            this.DataContextChanged += this.OnDataContextChanged;
            this.PasswordBox.PasswordChanged += this.OnPasswordChanged;
            this.CancelButton.Click += this.OnCancelButtonClick;
        }

        /// <summary>
        /// Gets the <see cref="System.Windows.Window"/>'s underlying <see cref="LoginWindowViewModel"/>.
        /// </summary>
        private LoginWindowViewModel ViewModel => this.DataContext as LoginWindowViewModel;

        /// <summary>
        /// Loads the <see cref="ViewModel"/> password into the UI.
        /// </summary>
        private void LoadPassword()
        {
            // Raised so the PasswordChanged event fired by writing the box is not pushed back into
            // the view model.
            this.isLoadingPassword = true;

            try
            {
                // Emptied first so a view model with no password leaves the box blank instead of
                // keeping the previous entry.
                this.PasswordBox.Clear();

                if (this.ViewModel == null)
                {
                    return;
                }

                //// The Password can be null
                if (this.ViewModel.Password?.Length > 0)
                {
                    //// Marshal the password into the PasswordBox
                    this.PasswordBox.Password = this.ViewModel.Password.GetString();
                }
            }
            finally
            {
                this.isLoadingPassword = false;
            }
        }

        /// <summary>
        /// Handles the <see cref="Button.Click"/> event of the <see cref="CancelButton"/>.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnCancelButtonClick(object sender, RoutedEventArgs e)
        {
            // While busy the button is bound to the cancel command instead, so a click only
            // cancels and never closes here.
            if (this.ViewModel?.IsBusy != true)
            {
                this.Close(false);
            }
        }

        /// <summary>
        /// Handles the <see cref="Window.Closing"/> event.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.CancelEventArgs"/> instance
        /// containing the event data.
        /// </param>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //// If the ViewModel is busy, we need to cancel and then wait for
            //// the operation to finish before allowing the window to close.
            if (this.ViewModel?.IsBusy ?? false)
            {
                // The close is refused and remembered; the window closes itself once IsBusy turns
                // false.
                this.ViewModel.CancelCommand.TryExecute();

                e.Cancel = true;
                this.isCloseRequested = true;
            }
        }

        /// <summary>
        /// Handles the <see cref="FrameworkElement.DataContextChanged"/> event.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="DependencyPropertyChangedEventArgs"/> instance
        /// containing the event data.
        /// </param>
        private void OnDataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // Stop listening to the old ViewModel
            if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldViewModel)
            {
                oldViewModel.RemovePropertyChangedHandler(this.OnDataContextPropertyChanged);
            }

            // Start listening to the new ViewModel
            if (e.NewValue is System.ComponentModel.INotifyPropertyChanged newViewModel)
            {
                newViewModel.AddPropertyChangedHandler(this.OnDataContextPropertyChanged);
            }

            // Runs after the handlers are swapped so the box always reflects the current view
            // model, and clears it when the new context is not a login view model.
            this.LoadPassword();
        }

        /// <summary>
        /// Handles the <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/> event on the <see cref="FrameworkElement.DataContext"/>.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnDataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are matched as literal strings, so renaming these view model
            // properties breaks the sync silently.
            e.For("Password", this.OnViewModelPasswordChanged);
            e.For("IsBusy", this.OnViewModelIsBusyChanged);
        }

        /// <inheritdoc />
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Focus goes to the user name on initialization, before the window is shown.
            this.UserNameTextBox.Focus();
        }

        /// <summary>
        /// Handles the <see cref="PasswordBox.PasswordChanged"/> event.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Skips echoes caused by LoadPassword writing into the box.
            if (this.isLoadingPassword)
            {
                return;
            }

            // Raised so the view model's Password change notification does not reload the box
            // being typed in.
            this.isUpdatingPassword = true;

            try
            {
                if (this.ViewModel != null)
                {
                    // The box's SecurePassword is handed over as is, so the plain text is never
                    // built on this path.
                    this.ViewModel.Password = this.PasswordBox.SecurePassword;
                }
            }
            finally
            {
                this.isUpdatingPassword = false;
            }
        }

        /// <summary>
        /// Handles the <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/> event
        /// for the <see cref="System.ComponentModel.PropertyChangedEventArgs.PropertyName"/>
        /// <c>"IsBusy"</c>.
        /// </summary>
        private void OnViewModelIsBusyChanged()
        {
            if (this.ViewModel?.IsBusy ?? false)
            {
                // The command is bound only while busy, so cancel routes to the view model during
                // a sign-in.
                this.CancelButton.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, new Binding
                {
                    Source = this.ViewModel,
                    Path = new PropertyPath(nameof(this.ViewModel.CancelCommand)),
                });
            }
            else
            {
                BindingOperations.ClearBinding(this.CancelButton, System.Windows.Controls.Primitives.ButtonBase.CommandProperty);

                // A successful sign-in closes with true; a deferred close request with no sign-in
                // closes with false.
                var loggedIn = this.ViewModel?.IsLoggedIn == true;

                if (loggedIn || this.isCloseRequested)
                {
                    this.Close(loggedIn);
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/> event
        /// for the <see cref="System.ComponentModel.PropertyChangedEventArgs.PropertyName"/>
        /// <c>"Password"</c>.
        /// </summary>
        private void OnViewModelPasswordChanged()
        {
            // Only external changes to the view model password are loaded into the box.
            if (this.isUpdatingPassword == false)
            {
                this.LoadPassword();
            }
        }
    }
}
