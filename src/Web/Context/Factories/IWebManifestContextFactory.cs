namespace Fentedor.Revit.Web.Context.Factories;

/// <summary>
/// Defines an object that creates web manifest context objects.
/// </summary>
public interface IWebManifestContextFactory
{
    /// <summary>
    /// Creates a new web manifest context.
    /// </summary>
    WebManifestContext CreateWebManifestContext();
}
