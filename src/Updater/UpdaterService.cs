/*
 * Shows the updater dialog, either on request or automatically when the configuration enables it.
 * Each call creates a new view model for the given mode and a new window, binds them, and shows
 * the window modally. The window is centred on the owner when a handle is given and on the screen
 * otherwise. The static isUpdateCheckCompleted flag is set after any dialog closes, manual or
 * automatic, and is shared by all service instances. As a result, the automatic check runs at most
 * once, and not at all once a manual check has been shown.
 */
using Fentedor.Revit.Composition;
using Fentedor.Revit.Updater.Configuration;
using Fentedor.Revit.Updater.ViewModels.Factories;
using Fentedor.Revit.Windows;
using System;
using System.Windows;

namespace Fentedor.Revit.Updater;

public class UpdaterService : IUpdaterService
{
    private static bool isUpdateCheckCompleted;

    private readonly IUpdaterConfiguration configuration;
    private readonly IUpdaterWindowViewModelFactory viewModelFactory;
    private readonly IFactory<UpdaterWindow> windowFactory;

    public UpdaterService(IUpdaterConfiguration configuration, IUpdaterWindowViewModelFactory viewModelFactory, IFactory<UpdaterWindow> windowFactory)
    {
        this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        this.viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
        this.windowFactory = windowFactory ?? throw new ArgumentNullException(nameof(windowFactory));
    }

    public void PerformAutomaticUpdateCheckIfRequired(nint ownerWindowHandle)
    {
        if (configuration.CheckForUpdatesAutomatically && !isUpdateCheckCompleted)
        {
            ShowUpdaterDialog(ownerWindowHandle, ViewModels.UpdateCheckMode.Automatic);
        }
    }

    public bool? ShowUpdaterDialog(nint ownerWindowHandle)
    {
        return ShowUpdaterDialog(ownerWindowHandle, ViewModels.UpdateCheckMode.Manual);
    }

    private bool? ShowUpdaterDialog(nint ownerWindowHandle, Fentedor.Revit.Updater.ViewModels.UpdateCheckMode mode)
    {
        var viewModel = viewModelFactory.CreateViewModel(mode);
        var window = windowFactory.Create();

        window.DataContext = viewModel;

        if (ownerWindowHandle != IntPtr.Zero)
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.SetOwnerWindow(ownerWindowHandle);
        }
        else
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        // ShowDialog blocks until the window closes, so the flag is set only after the dialog has
        // finished.
        var result = window.ShowDialog();
        isUpdateCheckCompleted = true;

        return result;
    }
}
