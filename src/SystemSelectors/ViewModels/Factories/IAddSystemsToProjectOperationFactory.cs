/*
 * Declares a parameterless factory that produces a new AddSystemsToProjectOperation.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface IAddSystemsToProjectOperationFactory
    {
        AddSystemsToProjectOperation CreateOperation();
    }
}
