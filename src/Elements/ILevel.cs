/*
 * Contract for a level, exposed only by its name.
 */
namespace Fentedor.Revit.Elements
{
    public interface ILevel
    {
        string Name { get; }
    }
}
