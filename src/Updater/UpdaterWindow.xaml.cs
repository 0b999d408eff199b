/*
 * Code-behind that activates its view model once content is rendered and closes itself according
 * to the view model's state. It follows PropertyChanged on whatever DataContext is set, moving the
 * handler when the context changes, and reacts only to State. Completed with no update in
 * automatic mode closes with true, and Cancelled or Failed closes with false. Closing the window
 * during a running check cancels the check instead of closing.
 */
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Updater.ViewModels;
using Fentedor.Revit.Windows;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;

namespace Fentedor.Revit.Updater;

public partial class UpdaterWindow : Window
{
    public UpdaterWindow()
    {
        InitializeComponent();

        ContentRendered += OnContentRendered;
        Closing += OnClosing;
        DataContextChanged += OnDataContextChanged;

        CancelButton.Click += OnCancelButtonClick;
        CloseButton.Click += OnCloseButtonClick;
    }

    private UpdaterWindowViewModel? ViewModel => DataContext as UpdaterWindowViewModel;

    private void OnContentRendered(object? sender, EventArgs e)
    {
        ViewModel?.Activate();
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is INotifyPropertyChanged oldNotifyObject)
        {
            oldNotifyObject.RemovePropertyChangedHandler(OnDataContextPropertyChanged);
        }

        if (e.NewValue is INotifyPropertyChanged newNotifyObject)
        {
            newNotifyObject.AddPropertyChangedHandler(OnDataContextPropertyChanged);
        }
    }

    private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        e.For(nameof(UpdaterWindowViewModel.State), OnViewModelStateChanged);
    }

    private void OnViewModelStateChanged()
    {
        var state = ViewModel?.State;

        // Automatic checks that find nothing close silently; a manual check stays open and shows
        // its status until the user closes it.
        if (state == UpdaterWindowState.Completed
            && ViewModel!.IsUpdateAvailable == false
            && ViewModel.Mode == UpdateCheckMode.Automatic)
        {
            Close(true);
        }
        else if (state.In(UpdaterWindowState.Cancelled, UpdaterWindowState.Failed))
        {
            Close(false);
        }

        var isCloseButtonVisible = state.In(UpdaterWindowState.Completed, UpdaterWindowState.Cancelled, UpdaterWindowState.Failed);
        CloseButton.Visibility = isCloseButtonVisible ? Visibility.Visible : Visibility.Collapsed;
    }

    private void Close(bool? dialogResult)
    {
        if (ComponentDispatcher.IsThreadModal) // Window.ShowDialog was called
        {
            DialogResult = dialogResult;
        }

        Close();
    }

    private void OnClosing(object sender, CancelEventArgs e)
    {
        // Closing before completion cancels the view model. While InProgress, the close is vetoed,
        // so the window stays open until the cancelled check sets State to Cancelled, which then
        // closes it with false.
        if (ViewModel?.State is { } state
            && state != UpdaterWindowState.Completed)
        {
            ViewModel.Cancel();
            e.Cancel = state == UpdaterWindowState.InProgress;
        }
    }

    private void OnCancelButtonClick(object sender, RoutedEventArgs e)
    {
        // Ignored while a check is running; the user must wait for cancellation or completion.
        if (ViewModel?.State != UpdaterWindowState.InProgress)
        {
            Close(false);
        }
    }

    private void OnCloseButtonClick(object sender, RoutedEventArgs e)
    {
        Close(true);
    }
}
