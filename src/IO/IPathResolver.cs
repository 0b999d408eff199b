/*
 * Contract that turns one path string into a resolved path string.
 */
namespace Fentedor.Revit.IO
{
    public interface IPathResolver
    {
        string ResolvePath(string path);
    }
}
