namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    /// <summary>
    /// Contravariant in T, so a filter built for a system interface serves a selector of the
    /// concrete system class.
    /// </summary>
    public interface IDiscreteFilterViewModel<in T, TValue>
        : IContextualDiscreteFilterViewModel<T>, IDiscreteFilterViewModel<TValue>, IResettableFilterViewModel
    {
    }
}
