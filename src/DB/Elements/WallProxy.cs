/*
 * Wraps a Revit wall and exposes its id, type, level and height. The type and level proxies come
 * from the document proxy on first read and are cached in fields for later reads. Height is the
 * vertical extent of the wall's bounding box, converted by the unit conversion service.
 */
using Autodesk.Revit.DB;
using Fentedor.Revit.Elements;
using Fentedor.Revit.SystemSelectors.Parameters;

namespace Fentedor.Revit.DB.Elements
{
    using Fentedor.Revit.DB.Services;

    internal class WallProxy : IWall
    {
        private readonly IDocumentProxy document;
        private readonly IUnitConversionService unitConversionService;

        private IWallType type;
        private LevelProxy level;

        public WallProxy(Wall wall, IDocumentProxy document, IUnitConversionService unitConversionService)
        {
            Wall = wall ?? throw new System.ArgumentNullException(nameof(wall));
            this.document = document ?? throw new System.ArgumentNullException(nameof(document));
            this.unitConversionService = unitConversionService ?? throw new System.ArgumentNullException(nameof(unitConversionService));
        }
        public Wall Wall { get; }

        public long Id => Wall.Id.Value;
        public IWallType Type
        {
            get
            {
                // The type is looked up through the document only on first access, and later reads
                // return the cached proxy.
                if (type == null)
                {
                    type = document.GetWallTypeProxy(Wall.WallType);
                }
                return type;
            }
        }
        public ILevel Level
        {
            get
            {
                if (level == null)
                {
                    level = document.GetLevelProxy(Wall.LevelId);
                }
                return level;
            }
        }

        public double GetActualHeight()
        {
            // A null view asks Revit for the model bounding box rather than one for a particular
            // view.
            var boundingBox = Wall.get_BoundingBox(null);

            // Only the Z extent counts; for example, a Max.Z of 12 and a Min.Z of 2 give 10
            // internal units before conversion.
            var heightInRevitUnits = (boundingBox.Max - boundingBox.Min).Z;
            return unitConversionService.RevitInternalUnitsToMetres(heightInRevitUnits);
        }
    }
}
