/*
 * Contract for a document that lists its walls and wall types.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.Elements
{
    public interface IDocument
    {
        IList<IWall> GetWalls();
        IList<IWallType> GetWallTypes();
    }
}
