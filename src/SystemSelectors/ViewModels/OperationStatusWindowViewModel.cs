/*
 * Runs one IAsyncOperation behind a status window and reports on it: activating starts the
 * operation when it is not already busy, passing this instance as status and progress reporter
 * with a token that CancelCommand cancels. Status messages form a stack whose top is
 * StatusMessage, and bounded progress reports are marshalled to the dispatcher thread before
 * updating Progress. Success sets Result to true; cancellation leaves Result false with no
 * exception; any other failure is stored in Exception. Dispose releases the token source and the
 * operation if it is disposable.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.ViewModels;
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class OperationStatusWindowViewModel : DispatcherViewModel, IActivatableViewModel, IStatusReporter, IProgressReporter, IDisposable
    {
        private readonly IAsyncOperation asyncOperation;
        /// <summary>
        /// Created once and never replaced, so after Cancel the command stays disabled and a later
        /// run gets an already cancelled token.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isActive;

        private readonly Stack<string> statusMessages = new Stack<string>();
        private Exception exception;
        private bool isBusy;
        private bool result;

        public OperationStatusWindowViewModel(IAsyncOperation asyncOperation)
        {
            this.asyncOperation = asyncOperation ?? throw new ArgumentNullException(nameof(asyncOperation));

            cancellationTokenSource = new CancellationTokenSource();

            CancelCommand = new RelayCommand(Cancel, CanExecuteCancel);

            Progress = new ProgressViewModel();
        }

        public void Dispose()
        {
            // Disposing the view model also disposes the operation it was given when that
            // operation implements IDisposable.
            cancellationTokenSource.Dispose();

            (asyncOperation as IDisposable)?.Dispose();
        }

        public void Activate()
        {
            IsActive = true;
        }

        public void Cancel()
        {
            cancellationTokenSource.Cancel();
            CancelCommand.RaiseCanExecuteChanged();
        }

        private bool CanExecuteCancel()
        {
            return !cancellationTokenSource.IsCancellationRequested;
        }

        public RelayCommand CancelCommand { get; }

        public void Deactivate()
        {
            IsActive = false;
        }

        public Exception Exception
        {
            get => exception;
            private set
            {
                if (value != exception)
                {
                    exception = value;
                    OnPropertyChanged(nameof(Exception));
                }
            }
        }

        /// <summary>
        /// Started from OnIsActiveChanged; Result becomes true only when the operation completes
        /// without throwing.
        /// </summary>
        private async void ExecuteAsync()
        {
            IsBusy = true;

            try
            {
                await asyncOperation.ExecuteAsync(this, this, cancellationTokenSource.Token);
                Result = true;
            }
            catch (OperationCanceledException)
            { }
            catch (Exception ex)
            {
                // Failures other than cancellation are kept for the window service to return
                // rather than rethrown.
                Exception = ex.Trim();
            }
            finally
            {
                IsBusy = false;
            }
        }

        public bool IsActive
        {
            get => isActive;
            private set
            {
                if (value != isActive)
                {
                    isActive = value;
                    OnIsActiveChanged();
                }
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
                }
            }
        }

        private void OnIsActiveChanged()
        {
            OnPropertyChanged(nameof(IsActive));

            // Example: Activate starts a run; Deactivate then Activate while it is still busy
            // starts nothing; once it has finished, a further activation runs the operation again.
            if (IsActive && !IsBusy)
            {
                ExecuteAsync();
            }
        }

        private void OnProgressChanged(double value, double max)
        {
            // Reports may arrive from other threads; Invoke re-enters this method on the
            // dispatcher thread and blocks the caller until the update is done.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => OnProgressChanged(value, max));
                return;
            }

            Progress.Value = value;
            Progress.Maximum = max;
            Progress.IsIndeterminate = false;
        }

        private void OnProgressChanged(double value, double min, double max)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => OnProgressChanged(value, min, max));
                return;
            }

            Progress.Value = value;
            Progress.Minimum = min;
            Progress.Maximum = max;
            Progress.IsIndeterminate = false;
        }

        private void OnStatusMessageChanged()
        {
            OnPropertyChanged(nameof(StatusMessage));
        }

        public ProgressViewModel Progress { get; }

        void IProgressReporter.ReportProgress(double value)
        {
            // Leaves Minimum, Maximum and IsIndeterminate unchanged.
            Progress.Value = value;
        }

        void IProgressReporter.ReportProgress(double value, double max)
        {
            OnProgressChanged(value, max);
        }

        void IProgressReporter.ReportProgress(double value, double min, double max)
        {
            OnProgressChanged(value, min, max);
        }

        void IProgressReporter.ReportProgressIndeterminate()
        {
            Progress.IsIndeterminate = true;
        }

        void IStatusReporter.PopStatus()
        {
            // Stack.Pop throws InvalidOperationException on an empty stack, so each PopStatus
            // needs an earlier PushStatus.
            statusMessages.Pop();
            OnStatusMessageChanged();
        }

        void IStatusReporter.PushStatus(string status)
        {
            statusMessages.Push(status);
            OnStatusMessageChanged();
        }

        public bool Result
        {
            get => result;
            private set
            {
                if (value != result)
                {
                    result = value;
                    OnPropertyChanged(nameof(Result));
                }
            }
        }

        /// <summary>
        /// The most recently pushed status shows until it is popped, then the one beneath it
        /// returns; null when the stack is empty.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                if (statusMessages.Count > 0)
                {
                    return statusMessages.Peek();
                }

                return null;
            }
        }
    }
}
