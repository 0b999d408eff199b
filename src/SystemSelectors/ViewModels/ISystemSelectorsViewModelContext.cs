namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// What the system selectors need from their window: status lookup, model loading and the
    /// window handle, as for a system model.
    /// </summary>
    public interface ISystemSelectorsViewModelContext : ISystemModelViewModelContext
    {
    }
}
