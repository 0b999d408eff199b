/*
 * Lists the ids a Material refers to: its own id, then each set surface pattern, cut pattern,
 * structural asset, thermal asset and appearance asset id, so a material can be handled together
 * with the elements it points at. Every method is a lazy iterator, so the material's properties
 * are read only when the sequence is enumerated.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.DB
{
	internal static class MaterialExtensions
	{
		public static IEnumerable<ElementId> GetDependentElementIds(this Material material)
		{
			yield return material.Id;

			// IsValid drops null and InvalidElementId entries, so an unset pattern or asset adds
			// nothing to the sequence.
			if (material.SurfaceForegroundPatternId.IsValid())
			{
				yield return material.SurfaceForegroundPatternId;
			}
			if (material.SurfaceBackgroundPatternId.IsValid())
			{
				yield return material.SurfaceBackgroundPatternId;
			}
			if (material.CutForegroundPatternId.IsValid())
			{
				yield return material.CutForegroundPatternId;
			}
			if (material.CutBackgroundPatternId.IsValid())
			{
				yield return material.CutBackgroundPatternId;
			}
			if (material.StructuralAssetId.IsValid())
			{
				yield return material.StructuralAssetId;
			}
			if (material.ThermalAssetId.IsValid())
			{
				yield return material.ThermalAssetId;
			}
			if (material.AppearanceAssetId.IsValid())
			{
				yield return material.AppearanceAssetId;
			}
		}

		public static IEnumerable<ElementId> GetIdAndDependentElementIds(this Material material)
		{
			yield return material.Id;

			List<ElementId> dependentElementIds = material.GetDependentElementIds().ToList();
			foreach (ElementId dependentElementId in dependentElementIds)
			{
				yield return dependentElementId;
			}
		}

		public static IEnumerable<ElementId> GetIdAndDependentElementIds(this IEnumerable<Material> materials)
		{
			// Flattens the sequence of each material in input order.
			foreach (Material material in materials)
			{
				foreach (ElementId dependentElementId in material.GetIdAndDependentElementIds())
				{
					yield return dependentElementId;
				}
			}
		}
	}
}
