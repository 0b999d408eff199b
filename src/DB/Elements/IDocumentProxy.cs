/*
 * Declares how a document supplies LevelProxy objects, from a level's ElementId or the Level
 * itself, and WallTypeProxy objects.
 */
using Autodesk.Revit.DB;

namespace Fentedor.Revit.DB.Elements
{
    internal interface IDocumentProxy
    {
        LevelProxy GetLevelProxy(ElementId levelId);

        LevelProxy GetLevelProxy(Level level);

        WallTypeProxy GetWallTypeProxy(WallType type);
    }
}
