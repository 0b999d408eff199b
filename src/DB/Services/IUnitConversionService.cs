/*
 * Declares length conversions in both directions between Revit internal units and either
 * millimetres or metres, all on double values.
 */
using Autodesk.Revit.DB;

namespace Fentedor.Revit.DB.Services
{
    internal interface IUnitConversionService
    {
        double MillimetresToRevitInternalUnits(double value);

        double RevitInternalUnitsToMillimetres(double value);

        double MetresToRevitInternalUnits(double value);

        double RevitInternalUnitsToMetres(double value);
    }
}
