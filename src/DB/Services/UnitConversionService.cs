/*
 * Converts lengths between millimetres or metres and Revit's internal length unit, the foot, at
 * 304.8 millimetres per foot; the metre methods scale by 1000 and reuse the millimetre methods.
 */
namespace Fentedor.Revit.DB.Services
{
	/// <summary>
	/// Provides services for converting Autodesk Revit units.
	/// </summary>
	/// <remarks>
	/// Reference: https://knowledge.autodesk.com/support/revit-products/learn-explore/caas/sfdcarticles/sfdcarticles/Unit-accuracy-in-the-Revit-API.html
	/// </remarks>
	internal class UnitConversionService : IUnitConversionService
	{
		public double MillimetresToRevitInternalUnits(double value)
		{
			// Example: 609.6 mm divided by this factor gives about 2.0 internal units.
			return value / 304.79999999999995d;
		}

		public double RevitInternalUnitsToMillimetres(double value)
		{
			return value * 304.79999999999995d;
		}

		public double MetresToRevitInternalUnits(double value)
		{
			// Example: 1 m becomes 1000 mm, which is about 3.2808 internal units.
			return MillimetresToRevitInternalUnits(value * 1000d);
		}

		public double RevitInternalUnitsToMetres(double value)
		{
			return RevitInternalUnitsToMillimetres(value) / 1000d;
		}
	}
}
