/*
 * Parses a stud description of the form "width+unit x thickness+unit type". For example, "92mm x
 * 0.75mm Stud" gives Width 92, BMT 0.75 and Type "Stud". Both units must be millimetres. Any
 * mismatch, unit rejection or numeric error is reported as a ParsingException that names the
 * input.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Parsers
{
    public class StudSpecParser : IParser<StudSpec>
    {
        /// <summary>
        /// The pattern is anchored at both ends, and every part is required. The separator must be
        /// exactly " x ", and a unit must directly follow its digits. As a result, "92 mm x 0.75mm
        /// Stud" does not match.
        /// </summary>
        private const string Pattern = @"^(?<Width>\d+(?:\.\d+)?)(?<WidthUnit>\S+) x (?<BMT>\d+(?:\.\d+)?)(?<BMTUnit>\S+) (?<Type>.+)$";
        private readonly Regex regex;

        public StudSpecParser()
        {
            this.regex = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        public StudSpec Parse(string value)
        {
            try
            {
                // A null value makes Match throw, and the catch wraps that error like any other.
                var match = this.regex.Match(value);
                if (!match.Success || match.Groups.OfType<Group>().Any(x => !x.Success))
                {
                    throw new ParsingException($"Unable to parse stud \"{value}\"");
                }

                var widthGroup = match.Groups["Width"];
                var widthUnitGroup = match.Groups["WidthUnit"];
                var bmtGroup = match.Groups["BMT"];
                var bmtUnitGroup = match.Groups["BMTUnit"];
                var typeGroup = match.Groups["Type"];

                // The units are checked before the numbers are parsed. A rejected unit throws
                // NotSupportedException, which becomes the inner exception of a ParsingException.
                this.ValidateUnit(widthUnitGroup.Value);
                this.ValidateUnit(bmtUnitGroup.Value);

                return new StudSpec
                {
                    Width = double.Parse(widthGroup.Value, System.Globalization.CultureInfo.InvariantCulture),
                    BMT = double.Parse(bmtGroup.Value, System.Globalization.CultureInfo.InvariantCulture),
                    Type = typeGroup.Value
                };

            }
            catch (Exception e)
            {
                if (e is ParsingException)
                {
                    throw;
                }

                throw new ParsingException($"Error parsing stud \"{value}\"", e);
            }
        }

        /// <summary>
        /// Accepts "mm" in any letter case. Any other unit text is refused rather than converted.
        /// </summary>
        private void ValidateUnit(string unit)
        {
            if (!"mm".Equals(unit, StringComparison.InvariantCultureIgnoreCase))
            {
                throw new NotSupportedException($"Unit \"{unit}\" not supported");
            }
        }
    }
}
