/*
 * Turns a raw cavity description and size text into an ICavity model. TryParse first rejects a
 * blank or NA description. ParseCavityType then matches the description against known type
 * prefixes and, for air gap and framing cavities, reads the trailing reflective-surface phrase.
 * ParseSize converts the size text on its own. Unrecognised text at any of these steps ends in an
 * exception, not a false return.
 */
using System;
using System.Globalization;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectCavityParser : ISelectCavityParser
	{
		/// <summary>
		/// Prefixes are matched case-insensitively at the start of a cavity description; depending
		/// on the type, any text after them is either read as a reflective-surface phrase or
		/// ignored.
		/// </summary>
		private const string AcousticBreakCavityTypeName = "Acoustic Break Cavity";

		private const string AirGapCavityTypeName = "Air Gap";

		private const string CavityFilledWithAdhesiveCavityTypeName = "Cavity Filled with Adhesive";

		private const string CavityWithAdhesiveDaubsCavityTypeName = "Cavity with Adhesive Daubs";

		private const string DiscontinuousFramingCavityTypeName = "Discontinuous Framing Cavity";

		private const string FramingCavityTypeName = "Framing Cavity";

		private const string ThermalBreakCavityTypeName = "Thermal Break Cavity";

		/// <summary>
		/// Because only the prefix is matched, extra text is allowed: "Thermal Break Cavity 50mm"
		/// still gives ThermalBreakCavity, and its suffix is never read.
		/// </summary>
		private void ParseCavityType(string desc, out CavityType type, out ReflectiveSurfacesType? reflectiveSurfaces)
		{
			if (desc.StartsWith(AirGapCavityTypeName, StringComparison.InvariantCultureIgnoreCase))
			{
				type = CavityType.AirGap;
				// For "Air Gap with Reflective Surface on One Side" the remainder trims to "with
				// Reflective Surface on One Side", giving OneSide; plain "Air Gap" leaves an empty
				// remainder and null.
				reflectiveSurfaces = ParseReflectiveSurfacesType(desc.Substring(AirGapCavityTypeName.Length).Trim());
			}
			else if (desc.StartsWith(FramingCavityTypeName, StringComparison.InvariantCultureIgnoreCase))
			{
				type = CavityType.FramingCavity;
				reflectiveSurfaces = ParseReflectiveSurfacesType(desc.Substring(FramingCavityTypeName.Length).Trim());
			}
			else if (desc.StartsWith(DiscontinuousFramingCavityTypeName, StringComparison.InvariantCultureIgnoreCase))
			{
				// Discontinuous framing gets the same FramingCavity type, so the two cannot be
				// told apart after parsing.
				type = CavityType.FramingCavity;
				reflectiveSurfaces = ParseReflectiveSurfacesType(desc.Substring(DiscontinuousFramingCavityTypeName.Length).Trim());
			}
			else if (desc.StartsWith(CavityWithAdhesiveDaubsCavityTypeName, StringComparison.InvariantCultureIgnoreCase))
			{
				type = CavityType.CavityWithAdhesiveDaubs;
				reflectiveSurfaces = null;
			}
			else if (desc.StartsWith(CavityFilledWithAdhesiveCavityTypeName, StringComparison.InvariantCultureIgnoreCase))
			{
				type = CavityType.CavityFilledWithAdhesive;
				reflectiveSurfaces = null;
			}
			else if (desc.StartsWith(ThermalBreakCavityTypeName, StringComparison.InvariantCultureIgnoreCase))
			{
				type = CavityType.ThermalBreakCavity;
				reflectiveSurfaces = null;
			}
			else
			{
				if (!desc.StartsWith(AcousticBreakCavityTypeName, StringComparison.InvariantCultureIgnoreCase))
				{
					// A description that matches none of the seven prefixes throws here.
					throw new NotImplementedException();
				}
				type = CavityType.AcousticBreakCavity;
				reflectiveSurfaces = null;
			}
		}

		private ReflectiveSurfacesType? ParseReflectiveSurfacesType(string desc)
		{
			if (desc.IsNullOrEmpty())
			{
				return null;
			}
			if (string.Equals(desc, "with Reflective Surface on One Side", StringComparison.InvariantCultureIgnoreCase))
			{
				return ReflectiveSurfacesType.OneSide;
			}
			if (string.Equals(desc, "with Reflective Surfaces on Both Sides", StringComparison.InvariantCultureIgnoreCase))
			{
				return ReflectiveSurfacesType.BothSides;
			}
			// Any other non-empty remainder throws, including a different wording or a plural.
			throw new NotImplementedException();
		}

		private double? ParseSize(string desc)
		{
			if (desc.IsNullOrWhiteSpaceOrNA())
			{
				return null;
			}
			// Uses invariant culture with thousands separators: "1,200.5" parses to 1200.5, while
			// a comma decimal such as "12,5" is read as 125.
			if (double.TryParse(desc, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var result))
			{
				return result;
			}
			throw new Parsers.ParsingException("Unable to parse cavity size from " + (desc != null ? "\"" + desc + "\"" : "<null>"));
		}

		public bool TryParse(string desc, string sizeDesc, string framingDesc, string framingType, string framingSizeDesc, string framingComments, string insulationType, string insulationCoverage, out ICavity cavity)
		{
			if (desc.IsNullOrWhiteSpaceOrNA())
			{
				cavity = null;
				return false;
			}
			ParseCavityType(desc, out var type, out var reflectiveSurfaces);
			double? size = ParseSize(sizeDesc);
			// Only air gap and framing cavities carry the reflective-surface result; every other
			// type becomes a generic Cavity holding just its type and size.
			switch (type)
			{
			case CavityType.AirGap:
				cavity = new AirGapCavity(size)
				{
					ReflectiveSurfaces = reflectiveSurfaces
				};
				break;
			case CavityType.FramingCavity:
				cavity = new FramingCavity(size)
				{
					ReflectiveSurfaces = reflectiveSurfaces
				};
				break;
			default:
				cavity = new Cavity(type, size);
				break;
			}
			return true;
		}
	}
}
