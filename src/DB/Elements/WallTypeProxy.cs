/*
 * Wraps a Revit WallType behind IWallType and reads its name, model, manufacturer and maximum
 * height from the type on every access, with no caching. The document supplies the walls that
 * GetWalls filters, and the conversion service turns the raw height into metres.
 */
using Autodesk.Revit.DB;
using Fentedor.Revit.SystemSelectors.Parameters;
using System.Collections.Generic;
using System.Linq;
using Fentedor.Revit.Elements;

namespace Fentedor.Revit.DB.Elements
{
    using Fentedor.Revit.DB.Services;

    internal class WallTypeProxy : IWallType
    {
        private readonly IDocument document;
        private readonly IUnitConversionService unitConversionService;

        /// <summary>
        /// Any null argument throws ArgumentNullException, so the members below use these fields
        /// without null checks.
        /// </summary>
        public WallTypeProxy(WallType wallType, IDocument document, IUnitConversionService unitConversionService)
        {
            WallType = wallType ?? throw new System.ArgumentNullException(nameof(wallType));
            this.document = document ?? throw new System.ArgumentNullException(nameof(document));
            this.unitConversionService = unitConversionService ?? throw new System.ArgumentNullException(nameof(unitConversionService));
        }
        /// <summary>
        /// The setter is private and only the constructor assigns it, so a proxy keeps wrapping the
        /// same WallType.
        /// </summary>
        public WallType WallType { get; private set; }
        public string Name => WallType.Name;
        public string Model => WallType.GetParameterAsStringOrDefault(BuiltInParameter.ALL_MODEL_MODEL);
        public string Manufacturer => WallType.GetParameterAsStringOrDefault(BuiltInParameter.ALL_MODEL_MANUFACTURER);

        /// <summary>
        /// Null when the type has no max-wall-height parameter; otherwise the stored internal
        /// length converted to metres.
        /// </summary>
        public double? MaxHeight
        {
            get
            {
                var maxWallHeight = WallType.GetParameter(ParameterIds.MaxWallHeight, false);

                if (maxWallHeight != null)
                {
                    // AsDouble gives Revit's internal value, which for lengths is in feet.
                    var heightInRevitUnits = maxWallHeight.AsDouble();
                    return unitConversionService.RevitInternalUnitsToMetres(heightInRevitUnits);
                }
                return null;
            }
        }

        /// <summary>
        /// Compares by reference, so only walls whose Type returns this exact proxy instance are
        /// included.
        /// </summary>
        public IList<IWall> GetWalls()
        {
            // Every call enumerates all of the document's walls, and ToList returns the matches as
            // a snapshot list.
            return document.GetWalls()
                .Where(x => x.Type == this)
                .ToList();
        }
    }
}
