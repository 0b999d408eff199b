/*
 * Loads the systems of one project through the select context and wraps each in a system view
 * model that gets this instance as its context. The same instance also serves as the context for
 * every add-to-project task. It resolves model data from the API client or the select context, and
 * forwards status and model-load requests to its own context. LoadModels runs all systems as one
 * operation in a modal status window, then summarizes each task's outcome in a task dialog.
 * Selecting a system deactivates the previous one, activates the new one and reveals the details
 * panel.
 */
using Serilog;
using Fentedor.Revit;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
  public class ProjectDetailsViewModel : LoadableViewModel, IProjectDetailsViewModel, IAddSystemToProjectTaskContext, IFentedorSelectSystemViewModelContext
  {
    public ProjectDetailsViewModel(int projectId, IProjectDetailsViewModelContext context, IFentedorApiClient client, IFentedorSelectContext fentedorSelectContext, IFentedorSelectSystemViewModelFactory systemViewModelFactory,
      IAddSystemsToProjectOperationFactory addSystemsToProjectOpFactory, Dispatcher revitThreadDispatcher, ISystemSelectorProjectAdapter projectAdapter, IAddSystemToProjectTaskFactory addSystemToProjectTaskFactory,
      IOperationStatusWindowService opStatusWindowService, ITaskDialogService taskDialogService, ILogger logger) : base(logger?.ForContextEx<ProjectDetailsViewModel>())
    {
      this.context                  = context                  ?? throw new ArgumentNullException(nameof(context));
      this.client                   = client                   ?? throw new ArgumentNullException(nameof(client));
      this.fentedorSelectContext      = fentedorSelectContext      ?? throw new ArgumentNullException(nameof(fentedorSelectContext));
      this.systemViewModelFactory   = systemViewModelFactory   ?? throw new ArgumentNullException(nameof(systemViewModelFactory));
      this.addSystemsToProjectOpFactory = addSystemsToProjectOpFactory ?? throw new ArgumentNullException(nameof(addSystemsToProjectOpFactory));
      this.revitThreadDispatcher    = revitThreadDispatcher    ?? throw new ArgumentNullException(nameof(revitThreadDispatcher));
      this.projectAdapter           = projectAdapter           ?? throw new ArgumentNullException(nameof(projectAdapter));
      this.addSystemToProjectTaskFactory = addSystemToProjectTaskFactory ?? throw new ArgumentNullException(nameof(addSystemToProjectTaskFactory));
      this.opStatusWindowService = opStatusWindowService ?? throw new ArgumentNullException(nameof(opStatusWindowService));
      this.taskDialogService        = taskDialogService        ?? throw new ArgumentNullException(nameof(taskDialogService));
      // Systems starts empty and is only filled by LoadAsync, so the collection exists but has no
      // items until a load has run.
      ProjectId = projectId;
      Systems   = [];
      LoadModelsCommand = new RelayCommand(LoadModels);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Only the items are disposed; the collection keeps its references and is not cleared
        // here.
        Systems.ForEach(x => x.Dispose());
      }
      base.Dispose(disposing);
    }
    
    /// <summary>
    /// The API client is used only when SystemId passes IsNullOrWhiteSpaceOrNA, and FramingId is
    /// passed only when it passes too; otherwise the select context resolves the model by
    /// ProjectSystemId.
    /// </summary>
    public async Task<ISystemModelData> GetModelAsync(ISelectSystemDetailData system, CancellationToken cancellationToken)
    {
      return (!system.SystemId.IsNullOrWhiteSpaceOrNA())
        ? ((!system.FramingId.IsNullOrWhiteSpaceOrNA())
          ? await client.GetModelAsync(system.SystemId, system.FramingId, cancellationToken)
          : await client.GetModelAsync(system.SystemId, cancellationToken))
        : await fentedorSelectContext.GetModelAsync(system.ProjectSystemId, cancellationToken);
    }

    public async Task<SystemStatusViewModel> GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken = default)
    {
      return await context.GetStatusAsync(data, cancellationToken);
    }

    protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
    {
      // Old items are disposed and removed before the fetch, so a reload never leaves undisposed
      // view models behind; the refresh flag does not change what is fetched here.
      Systems.ForEach(x => x.Dispose());
      Systems.Clear();

      var data = await fentedorSelectContext.GetProjectDetailsAsync(ProjectId, cancellationToken);
      foreach (var system in data.Systems)
      {
        var systemVm = systemViewModelFactory.CreateViewModel(system, this);
        Systems.Add(systemVm);
      }
    }

    public async Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default)
    {
      await context.LoadModelAsync(data, cancellationToken);
    }

    private void LoadModels()
    {
      // One task is built per system, in the order of Systems, each bound to the Revit-thread
      // dispatcher and the project adapter so the operation can change the open project.
      AddSystemsToProjectOperation opVm = addSystemsToProjectOpFactory.CreateOperation();
      foreach (FentedorSelectSystemViewModel systemVm in Systems)
      {
        AddSystemToProjectTask task = addSystemToProjectTaskFactory.CreateTask(systemVm.Data, this, revitThreadDispatcher, projectAdapter);
        opVm.AddTask(task);
      }

      try
      {
        // The status window is shown modally with no owner handle, and this call blocks until the
        // operation's window closes.
        var result = opStatusWindowService.ShowDialog(IntPtr.Zero, "SELECT | Fentedor", opVm);
        // A Result of false without an exception counts as cancel; with an exception it is a
        // failure. Null and true both fall through to the normal summary.
        OnLoadModelsCompleted(opVm, result.Result == false && result.Exception == null, result.Exception);
      }
      catch (Exception ex)
      {
        // An exception from showing the window counts as a failure, never as a cancel, and its
        // trimmed form feeds the error text.
        OnLoadModelsCompleted(opVm, false, ex.Trim());
      }
    }

    public ICommand LoadModelsCommand { get; }

    private void OnLoadModelsCompleted(AddSystemsToProjectOperation op, bool canceled = false, Exception? ex = null)
    {
      // A cancel comes either from the flag or from an OperationCanceledException. If no task
      // reached Added, Updated or Failed, no dialog appears at all: cancelling before any system
      // was processed returns silently.
      bool showMessage = canceled || ex is OperationCanceledException;
      if (showMessage)
      {
        if (!op.Tasks.Any(x => x.Result.In(AddSystemToProjectTaskResult.Added, AddSystemToProjectTaskResult.Updated, AddSystemToProjectTaskResult.Failed)))
          return;
      }
      
      TaskDialogIcon mainIcon;
      string?        mainInstruction;
      var            contentBuilder  = new StringBuilder();
      string?        footerText      = null;
      
      // Tasks whose result is none of these four values are counted nowhere and produce no summary
      // line.
      var added   = op.Tasks.Count(x => x.Result == AddSystemToProjectTaskResult.Added);
      var updated = op.Tasks.Count(x => x.Result == AddSystemToProjectTaskResult.Updated);
      var error   = op.Tasks.Count(x => x.Result == AddSystemToProjectTaskResult.Failed);
      var skipped = op.Tasks.Count(x => x.Result == AddSystemToProjectTaskResult.Skipped);

      // The heading is chosen in priority order: cancel, then exception, then normal completion.
      // Failed tasks alone switch the icon to Error even when no exception occurred.
      if (showMessage)
      {
        mainIcon        = TaskDialogIcon.Information;
        mainInstruction = "Add to Project was canceled";
      }
      else if (ex is not null)
      {
        mainIcon        = TaskDialogIcon.Error;
        mainInstruction = "Add to Project failed";
        contentBuilder.AppendLine($"{ex.GetType().FormatName()}: {ex.Message}")
                      .AppendLine();
        footerText = "See application logs for more information.";
      }
      else
      {
        mainIcon        = TaskDialogIcon.Information;
        mainInstruction = "Add to Project completed";
        if (error > 0)
        {
          mainIcon        = TaskDialogIcon.Error;
          mainInstruction = $"Add to Project completed with errors";
          footerText      = "See application logs for more information.";
        }
      }

      // Count lines follow any exception text and are pluralised by count: 1 gives "1 system was
      // added", 3 gives "3 systems were added".
      if (added > 0)
      {
        contentBuilder.AppendLine($"{added} system{(added == 1 ? " was" : "s were")} added");
      }
      if (updated > 0)
      {
        contentBuilder.AppendLine($"{updated} system{(updated == 1 ? " was" : "s were")} updated");
      }
      if (error > 0)
      {
        contentBuilder.AppendLine($"{error} system{(error == 1 ? "" : "s")} could not be added/updated due to errors");
      }
      if (skipped > 0)
      {
        contentBuilder.AppendLine($"{skipped} system{(skipped == 1 ? " was" : "s were")} skipped");
      }
      // Trim drops the trailing newline, and the blank line after the exception text when no
      // counts follow. The dialog is owned by the context's window handle.
      taskDialogService.Show(context.GetWindowHandle(), "SELECT | Fentedor", mainIcon,
        mainInstruction, contentBuilder.ToString().Trim(), footerText, [ TaskDialogCommonButton.Close ], TaskDialogCommonButton.Close);
    }

    public int ProjectId { get; }
    public FentedorSelectSystemViewModel? SelectedSystem
    {
      get => selectedSystem;
      set
      {
        if (value != selectedSystem)
        {
          // The old system is deactivated before the new one is activated, so at most one system
          // is active at a time.
          selectedSystem?.Deactivate();
          selectedSystem = value;
          selectedSystem?.Activate();
          OnPropertyChanged(nameof(SelectedSystem));
          // Any real change, including clearing the selection to null, forces the details panel
          // visible.
          ShowSystemDetails = true;
        }
      }
    }
    public bool ShowSystemDetails
    {
      get => showSystemDetails;
      set
      {
        if (value != showSystemDetails)
        {
          showSystemDetails = value;
          OnPropertyChanged(nameof(ShowSystemDetails));
        }
      }
    }
    public ObservableCollection<FentedorSelectSystemViewModel> Systems { get; }
    
    private readonly IProjectDetailsViewModelContext context;
    private readonly IFentedorApiClient                       client;
    private readonly IFentedorSelectContext                   fentedorSelectContext;
    private readonly IFentedorSelectSystemViewModelFactory    systemViewModelFactory;
    private readonly IAddSystemsToProjectOperationFactory   addSystemsToProjectOpFactory;
    private readonly Dispatcher                             revitThreadDispatcher;
    private readonly ISystemSelectorProjectAdapter          projectAdapter;
    private readonly IAddSystemToProjectTaskFactory         addSystemToProjectTaskFactory;
    private readonly IOperationStatusWindowService opStatusWindowService;
    private readonly ITaskDialogService taskDialogService;

    private bool showSystemDetails;

    private FentedorSelectSystemViewModel? selectedSystem;
  }
}
