/*
 * Parses one layer description into a FentedorSystemLayer in two passes. The first pattern splits
 * off an optional "N x " quantity and an optional thickness with unit, and leaves the rest as
 * material text. The second pattern then checks that material text for the "Double … with …mm air
 * gap [and … insulation]" form. If it matches, the material is narrowed and the air-gap fields are
 * filled. Blank or NA-style input gives null. Any failure comes out as a ParsingException that
 * carries the original text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Parsers
{
    /// <summary>
    /// Turns one layer description such as "2 x 13mm Fire board" into a FentedorSystemLayer; quantity
    /// and thickness are optional, material is required.
    /// </summary>
    public class FentedorSystemLayerParser : IParser<FentedorSystemLayer>
    {
        /// <summary>
        /// Example: "2 x 13mm Fire board" gives Quantity 2, Thickness "13", Unit "mm" and Material
        /// "Fire board". Both prefixes are optional, so "Fire board" alone is all material. The
        /// unit must follow the digits directly. In "13 mm Board", backtracking reads thickness 1
        /// and unit "3", and the unit check then rejects it.
        /// </summary>
        private const string Pattern = @"^(?:(?<Quantity>\d+) x )?(?:(?<Thickness>\d+(?:\.\d+)?)(?<Unit>\S+)\s+)?(?<Material>.+)\s*$";
        /// <summary>
        /// Example: "Double Fire board with 20mm air gap and Glasswool insulation" gives Material
        /// "Fire board", AirGap "20", Unit "mm" and Insulation "Glasswool". The air gap takes whole
        /// numbers only, and the insulation clause is optional.
        /// </summary>
        private const string DoubleMaterialPattern = @"^Double (?<Material>.+) with (?<AirGap>\d+)(?<Unit>\S+) air gap(?: and (?<Insulation>.+) insulation)?$";
        private readonly Regex regex;
        private readonly Regex doubleMaterialRegex;

        public FentedorSystemLayerParser()
        {
            // Both patterns are built once per parser instance and are reused for every Parse
            // call. They ignore case and use culture-invariant matching.
            this.regex = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            this.doubleMaterialRegex = new Regex(DoubleMaterialPattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        public FentedorSystemLayer Parse(string value)
        {
            try
            {
                if (value.IsNullOrWhiteSpaceOrNA())
                {
                    return null;
                }

                // Material is ".+", so almost any non-blank single-line text matches. When no
                // prefix is recognised, the whole text becomes the material.
                var match = this.regex.Match(value);
                if (!match.Success)
                {
                    throw new ParsingException($"Unable to parse layer \"{value}\"");
                }

                var quantityGroup = match.Groups["Quantity"];
                var thicknessGroup = match.Groups["Thickness"];
                var unitGroup = match.Groups["Unit"];
                var materialGroup = match.Groups["Material"];

                // A missing quantity means a single layer. Digits too long for an int throw
                // OverflowException, which the catch below wraps.
                var quantity = quantityGroup.Success ?
                    int.Parse(quantityGroup.Value) :
                    1;

                // "0 x 13mm Board" reaches this check with quantity 0 and is rejected.
                if (quantity <= 0)
                {
                    throw new NotSupportedException($"Layer Quantity must be greater than 0");
                }

                double? thickness = null;
                if (thicknessGroup.Success)
                {
                    // Parsed with the invariant culture, since the pattern only allows a dot as
                    // the decimal separator.
                    thickness = double.Parse(thicknessGroup.Value, CultureInfo.InvariantCulture);

                    if (!unitGroup.Success)
                    {
                        throw new NotSupportedException("Layer Thickness Unit not specified");
                    }

                    var unit = unitGroup.Success ? unitGroup.Value : null;
                    // Only "mm" is accepted, in any letter case. The thickness is stored as a bare
                    // number in millimetres, so "13cm Board" is refused rather than converted.
                    if (!"mm".Equals(unit, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new NotSupportedException($"Layer Thickness Unit \"{unit}\" not supported");
                    }
                }

                var materialText = materialGroup.Value;
                int? airGap = null;
                string insulation = null;

                // Only the material text is tested here. A layer such as "2 x 13mm Double Board
                // with 20mm air gap" keeps its quantity and thickness from the first pass.
                var doubleMaterialMatch = this.doubleMaterialRegex.Match(materialText);
                var isDouble = doubleMaterialMatch.Success;
                if (doubleMaterialMatch.Success)
                {
                    materialText = doubleMaterialMatch.Groups["Material"].Value;

                    var airGapGroup = doubleMaterialMatch.Groups["AirGap"];
                    airGap = int.Parse(airGapGroup.Value);

                    var airGapUnit = doubleMaterialMatch.Groups["Unit"].Value;
                    if (!"mm".Equals(airGapUnit, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new NotSupportedException($"Air Gap Thickness Unit \"{airGapUnit}\" not supported");
                    }

                    var insulationGroup = doubleMaterialMatch.Groups["Insulation"];
                    if (insulationGroup.Success)
                    {
                        insulation = insulationGroup.Value;
                    }
                }

                // When the second pattern did not match, IsDouble is false and AirGap and
                // Insulation stay null.
                return new FentedorSystemLayer
                {
                    Quantity = quantity,
                    Thickness = thickness,
                    Material = materialText,
                    IsDouble = isDouble,
                    AirGap = airGap,
                    Insulation = insulation
                };
            }
            catch (Exception e)
            {
                // A ParsingException raised above is rethrown unchanged. Any other error, such as
                // an unsupported unit or an overflow, is wrapped with the input text and kept as
                // the inner exception.
                if (e is ParsingException)
                {
                    throw;
                }

                throw new ParsingException($"Error parsing layer \"{value}\"", e);
            }
        }
    }
}
