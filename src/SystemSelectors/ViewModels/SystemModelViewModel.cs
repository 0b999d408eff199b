/*
 * Represents one system, optionally paired with a framing system. It loads that system's model
 * data from the API client and its project status from the context. The load command is enabled or
 * disabled as the load state, model and status change. It also opens a documentation page for the
 * system.
 */
using Serilog;
using Fentedor.Revit;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.Threading;
using Fentedor.Revit.Windows.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
  public class SystemModelViewModel : LoadableViewModel
  {
    public SystemModelViewModel(IFentedorSystem system, IFentedorFramingSystem? framingSystem, ISystemModelViewModelContext context, IFentedorUriFactory uriFactory, IFentedorApiClient client, ILogger logger) : base(logger?.ForContextEx<SystemModelViewModel>())
    {
      this.system        = system                ?? throw new ArgumentNullException(nameof(system));
      // framingSystem is the only optional dependency; every later use of it is null-conditional.
      this.framingSystem = framingSystem;
      this.context       = context               ?? throw new ArgumentNullException(nameof(context));
      this.uriFactory    = uriFactory            ?? throw new ArgumentNullException(nameof(uriFactory));
      this.client        = client               ?? throw new ArgumentNullException(nameof(client));
      
      LoadModelCommand = new RelayCommand(LoadModel, CanExecuteLoadModelCommand);
      OutputToPdfCommand = new RelayCommand(OutputToPdf);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        status?.RemovePropertyChangedHandler(OnStatusPropertyChanged);
      }

      base.Dispose(disposing);
    }

    private bool CanExecuteLoadModelCommand()
    {
      // Enabled only while no load is in progress and the status is Unknown, NotFound or Exists;
      // any other status disables adding the model.
      return LoadStatus == AsyncStatus.Default && Status.In(ProjectItemStatus.Unknown, ProjectItemStatus.NotFound, ProjectItemStatus.Exists);
    }

    private async Task<ISystemModelData?> GetModelAsync(CancellationToken cancellationToken)
    {
      // Returns null without a network call when the system has no usable UniqueId. The framing id
      // is sent only when a framing system exists and its UniqueId is usable.
      return (!system.UniqueId.IsNullOrWhiteSpaceOrNA())
        ? ((framingSystem?.UniqueId.IsNullOrWhiteSpaceOrNA() == false)
          ? await client.GetModelAsync(system.UniqueId, framingSystem.UniqueId, cancellationToken)
          : await client.GetModelAsync(system.UniqueId, cancellationToken))
        : null;
    }
    
    protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
    {
      var sw = Stopwatch.StartNew();
      try
      {
        // Model is fetched only on first load or on refresh. Errors are logged and swallowed, so
        // the status lookup below still runs with whatever Model holds.
        if (Model is null | refresh)
        {
          try
          {
            Model = await GetModelAsync(cancellationToken);
            Logger.Information("Model data retrieved - Name: {Name}, Valid: {Valid}", Model.Name, Model.ValidModel);
          }
          catch (Exception ex)
          {
            Logger.Error(ex, "Error retrieving model data");
          }
        }

        if (status is null | refresh)
        {
          // The handler is detached from the old status before replacement, so the old object no
          // longer pushes changes into this view model.
          status?.RemovePropertyChangedHandler(OnStatusPropertyChanged);
          status = await context.GetStatusAsync(Model, cancellationToken);
          status?.AddPropertyChangedHandler(OnStatusPropertyChanged);
          OnStatusChanged();
        }
      }
      finally
      {
        sw.Stop();
      }

      var minDuration = TimeSpan.FromMilliseconds(400);
      var elapsed     = sw.Elapsed;
      // Each load lasts at least 400 ms: a load finished in 150 ms waits another 250 ms, and the
      // wait still honours cancellation.
      if (elapsed < minDuration)
        await Task.Delay(minDuration.Subtract(elapsed), cancellationToken);
    }

    private void LoadModel()
    {
      // The returned task is not awaited, so the command returns at once while the context loads
      // the model.
      context.LoadModelAsync(Model!);
    }
    
    public ICommand LoadModelCommand { get; }
    public ISystemModelData? Model
    {
      get => model;
      private set
      {
        if (value != model)
        {
          model = value;
          OnPropertyChanged(nameof(Model));
          // A new model re-evaluates the load command's enabled state.
          OnCanExecuteLoadModelCommandChanged();
        }
      }
    }
    
    private void OnCanExecuteLoadModelCommandChanged()
    {
      LoadModelCommand.RaiseCanExecuteChanged();
    }

    protected override void OnLoadStatusChanged()
    {
      base.OnLoadStatusChanged();
      OnCanExecuteLoadModelCommandChanged();
    }

    private void OnStatusChanged()
    {
      OnPropertyChanged(nameof(Status));
      OnCanExecuteLoadModelCommandChanged();
    }

    private void OnStatusPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
      // Only a change of the status object's Status property is forwarded; other property changes
      // are ignored.
      e.For(nameof(Status), OnStatusChanged);
    }

    private void OutputToPdf()
    {
      // A usable model URL, which must be absolute, wins over the factory URI built from the
      // system and framing ids.
      var url = (Model != null && !Model.Url.IsNullOrWhiteSpaceOrNA())
        ? new Uri(Model.Url, UriKind.Absolute)
        : uriFactory.GetSystemInformationUri(system.UniqueId, framingSystem?.UniqueId);
      using (Process.Start(url.ToString()))
      {
      }
    }
    
    public ICommand OutputToPdfCommand { get; }
    /// <summary>
    /// Reads as Unknown until a status has been loaded.
    /// </summary>
    public ProjectItemStatus Status => status?.Status ?? ProjectItemStatus.Unknown;

    private readonly IFentedorSystem system;
    private readonly IFentedorFramingSystem? framingSystem;
    private readonly ISystemModelViewModelContext context;
    private readonly IFentedorUriFactory uriFactory;
    private readonly IFentedorApiClient client;

    private ISystemModelData? model;
    private ISystemStatusViewModel? status;
  }
}
