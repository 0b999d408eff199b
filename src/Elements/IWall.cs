/*
 * Contract for a wall with an id, a type, a level and an actual height.
 */
namespace Fentedor.Revit.Elements
{
    public interface IWall
    {
        long Id { get; }
        IWallType Type { get; }
        ILevel Level { get; }

        double GetActualHeight();
    }
}
