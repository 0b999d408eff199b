/*
 * Backs a sign-in dialog: it collects a user name and a SecureString password, enables the login
 * command only when both are filled and no attempt is running, and calls
 * IFentedorSelectContext.LoginAsync with a cancellable token. IsBusy locks editing and re-login
 * during the call, IsLoggedIn copies the context's state after the call returns, and failures are
 * shown in an error dialog owned by the given window handle. The view model keeps its own password
 * copy and disposes it, together with the token source, in Dispose.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Threading;
using System.Windows.Input;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.ViewModels;
using Fentedor.Revit.Windows.Dialogs;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class LoginWindowViewModel : ViewModel, IDisposable
    {
        /// <summary>
        /// Not validated; passed unchanged as the owner of every error dialog.
        /// </summary>
        private readonly IntPtr windowHandle;
        private readonly IFentedorSelectContext context;
        private readonly IErrorDialogService errorDialogService;
        private readonly Fentedor.Revit.Web.Select.ISelectUriFactory uriFactory;
        /// <summary>
        /// Reused across attempts until cancelled; InitCancellationTokenSource replaces it only
        /// when null or cancelled.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private bool isBusy;
        private bool isLoggedIn;
        private SecureString password;
        private string userName;

        public LoginWindowViewModel(IntPtr windowHandle, IFentedorSelectContext context, IErrorDialogService errorDialogService, Fentedor.Revit.Web.Select.ISelectUriFactory uriFactory)
        {
            this.windowHandle = windowHandle;
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
            this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));

            LoginCommand = new RelayCommand(Login, CanExecuteLoginCommand);
            CancelCommand = new RelayCommand(Cancel, CanExecuteCancelCommand);
            ForgotPasswordCommand = new RelayCommand(ForgotPassword);
            SignUpCommand = new RelayCommand(SignUp);
        }

        public void Dispose()
        {
            cancellationTokenSource?.Dispose();
            password?.Dispose();
        }

        private void Cancel()
        {
            if (cancellationTokenSource?.IsCancellationRequested == false)
            {
                cancellationTokenSource.Cancel();
                OnCanExecuteCancelCommandChanged();
            }
        }

        public ICommand CancelCommand { get; }

        private bool CanExecuteCancelCommand()
        {
            return cancellationTokenSource?.IsCancellationRequested == false;
        }

        private bool CanExecuteLoginCommand()
        {
            // Example: a name of "a" with an empty password gives false; a non-blank name, a
            // password of length 1 and IsBusy false give true.
            return !UserName.IsNullOrWhiteSpace() && Password is object && Password.Length > 0 && !IsBusy;
        }

        public bool EnableEditing => !IsBusy;

        private void ForgotPassword()
        {
            using (Process.Start(uriFactory.GetForgottenPasswordUri(UriKind.Absolute).ToString())) { }
        }

        public ICommand ForgotPasswordCommand { get; }

        private void InitCancellationTokenSource()
        {
            if (cancellationTokenSource is null || cancellationTokenSource.IsCancellationRequested)
            {
                cancellationTokenSource?.Dispose();

                cancellationTokenSource = new CancellationTokenSource();

                OnCanExecuteCancelCommandChanged();
            }
        }

        public bool IsBusy
        {
            get => isBusy;
            private set
            {
                if (value != isBusy)
                {
                    isBusy = value;
                    OnPropertyChanged(nameof(IsBusy));
                    // EnableEditing and the login command's CanExecute both read IsBusy, so both
                    // are announced whenever it flips.
                    OnPropertyChanged(nameof(EnableEditing));
                    OnCanExecuteLoginCommandChanged();
                }
            }
        }

        public bool IsLoggedIn
        {
            get => isLoggedIn;
            private set
            {
                if (value != isLoggedIn)
                {
                    isLoggedIn = value;
                    OnPropertyChanged(nameof(IsLoggedIn));
                }
            }
        }

        /// <summary>
        /// async void command handler; IsBusy is cleared in finally whatever the outcome, which
        /// re-enables editing and the login command.
        /// </summary>
        private async void Login()
        {
            IsBusy = true;

            InitCancellationTokenSource();

            try
            {
                await context.LoginAsync(UserName, Password, cancellationTokenSource.Token);

                // Copied from the context rather than set to true, so a call that returns without
                // signing in leaves it false.
                IsLoggedIn = context.IsLoggedIn;
            }
            catch (OperationCanceledException)
            {}
            catch (System.Net.Http.HttpRequestException ex)
            {
                // Cancellation shows nothing; an HttpRequestException shows its own message, and
                // any other exception a generic one.
                errorDialogService.ShowErrorDialog(windowHandle,
                    "Sign In Failed",
                    ex.Message,
                    ex);
            }
            catch (Exception ex)
            {
                errorDialogService.ShowErrorDialog(windowHandle,
                    "Sign In Failed",
                    "An error occurred while attempting to sign in.",
                    ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand LoginCommand { get; }

        private void OnCanExecuteCancelCommandChanged()
        {
            CancelCommand.RaiseCanExecuteChanged();
        }

        private void OnCanExecuteLoginCommandChanged()
        {
            LoginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reference comparison, so assigning the same instance again does nothing.
        /// </summary>
        public SecureString Password
        {
            get => password;
            set
            {
                if (value != password)
                {
                    password?.Dispose();
                    // Keeps a copy and disposes the previous copy, so the caller's SecureString
                    // stays owned by the caller and may be disposed by it.
                    password = value?.Copy();
                    OnPropertyChanged(nameof(Password));
                    OnCanExecuteLoginCommandChanged();
                }
            }
        }

        private void SignUp()
        {
            using (Process.Start(uriFactory.GetSignUpUri(UriKind.Absolute).ToString())) { }
        }

        public ICommand SignUpCommand { get; }

        public string UserName
        {
            get => userName;
            set
            {
                if (value != userName)
                {
                    userName = value;
                    OnPropertyChanged(nameof(UserName));
                    // Login CanExecute depends on UserName, so it is re-queried on every change.
                    OnCanExecuteLoginCommandChanged();
                }
            }
        }
    }
}
