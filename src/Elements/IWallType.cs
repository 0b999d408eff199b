/*
 * Contract for a wall type's name, model, manufacturer and optional maximum height, plus a list of
 * walls.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.Elements
{
    public interface IWallType
    {
        string Name { get; }
        string Model { get; }
        string Manufacturer { get; }
        double? MaxHeight { get; }

        IList<IWall> GetWalls();
    }
}
