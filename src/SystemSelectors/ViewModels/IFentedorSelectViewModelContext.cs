namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// The window hosting the Select view; its handle owns the dialogs the view opens.
    /// </summary>
    public interface IFentedorSelectViewModelContext
    {
        System.IntPtr GetWindowHandle();
    }
}
