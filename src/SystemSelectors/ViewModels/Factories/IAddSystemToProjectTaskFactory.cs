/*
 * Declares a factory that builds an AddSystemToProjectTask from one selected system's data, a task
 * context, a Dispatcher and a project adapter.
 */
using System.Windows.Threading;

using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface IAddSystemToProjectTaskFactory
    {
        AddSystemToProjectTask CreateTask(ISelectSystemDetailData system, IAddSystemToProjectTaskContext context, Dispatcher revitThreadDispatcher, ISystemSelectorProjectAdapter projectAdapter);
    }
}
