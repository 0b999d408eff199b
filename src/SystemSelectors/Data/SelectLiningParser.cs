/*
 * Splits a lining type string into an optional quantity, an optional thickness in millimetres and
 * a product name, using one regex built once per instance. The result is returned with the
 * caller's comments as a SelectLining.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectLiningParser : ISelectLiningParser
	{
		/// <summary>
		/// "2 x 13mm Plasterboard" gives Quantity 2, Thickness 13, Unit mm and Product
		/// Plasterboard. The unit must follow the number directly and start with a non-digit, so in
		/// "13 Plasterboard" the thickness group is skipped and the whole text becomes the product.
		/// </summary>
		private const string Pattern = "^(?:(?<Quantity>\\d+) x )?(?:(?<Thickness>\\d+(?:\\.\\d+)?)(?<Unit>[^\\s\\d.]\\S*)\\s+)?(?<Product>.+)\\s*$";

		private readonly Regex regex;

		public SelectLiningParser()
		{
			regex = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
		}

		public bool TryParse(string type, string comments, out SelectLining lining)
		{
			lining = null;
			// A blank or NA type means this lining slot is empty, reported as false rather than as
			// an error.
			if (type.IsNullOrWhiteSpaceOrNA())
			{
				return false;
			}
			Match match = regex.Match(type);
			if (!match.Success)
			{
				throw new Parsers.ParsingException("Unable to parse lining type \"" + type + "\"");
			}
			Group quantityGroup = match.Groups["Quantity"];
			Group thicknessGroup = match.Groups["Thickness"];
			Group unitGroup = match.Groups["Unit"];
			Group productGroup = match.Groups["Product"];
			int? quantity = null;
			if (quantityGroup.Success)
			{
				quantity = int.Parse(quantityGroup.Value);
			}
			double? thickness = null;
			if (thicknessGroup.Success)
			{
				thickness = double.Parse(thicknessGroup.Value, CultureInfo.InvariantCulture);
				if (unitGroup.Success)
				{
					string unit = (unitGroup.Success ? unitGroup.Value : null);
					// Only millimetres are accepted; "13in Board" matches the pattern but throws
					// here.
					if (!"mm".Equals(unit, StringComparison.InvariantCultureIgnoreCase))
					{
						throw new NotSupportedException("Layer Thickness Unit \"" + unit + "\" not supported");
					}
				}
				else
				{
					throw new NotSupportedException("Layer Thickness Unit not specified");
				}
			}
			string productName = productGroup.Value;
			if (productName.IsNullOrWhiteSpace())
			{
				throw new Parsers.ParsingException("Failed to parse product name from lining type \"" + type + "\"");
			}
			lining = new SelectLining
			{
				Quantity = quantity,
				Thickness = thickness,
				ProductName = productName,
				Comments = comments
			};
			return true;
		}
	}
}
