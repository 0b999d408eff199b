/*
 * Reads a fire resistance level written as three slash-separated parts, such as "60/60/60", into a
 * FireResistanceLevel. A "-" part counts as 0. The exact text "NA" gives null, and every other
 * failure surfaces as a ParsingException.
 */
using System;
using System.Text.RegularExpressions;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Parsers
{
    public class FireResistanceLevelParser : IParser<FireResistanceLevel>
    {
        /// <summary>
        /// The pattern is not anchored, so the first triple anywhere in the text is used. "FRL
        /// -/60/30" gives structural adequacy 0, integrity 60 and insulation 30.
        /// </summary>
        private const string Pattern = @"(?<StructuralAdequacy>-|\d+)/(?<Integrity>-|\d+)/(?<Insulation>-|\d+)";
        private readonly Regex regex;

        public FireResistanceLevelParser()
        {
            this.regex = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        public FireResistanceLevel Parse(string value)
        {
            try
            {
                // This comparison is exact and case-sensitive, so "na" goes on to the regex and
                // fails there. A null value makes Match throw, and the catch wraps that error.
                if (value == "NA")
                {
                    return null;
                }

                var match = this.regex.Match(value);
                if (!match.Success)
                {
                    throw new ParsingException($"Unable to parse Fire Resistance Level \"{value}\"");
                }

                var structuralAdequacy = this.ParseValue(match.Groups["StructuralAdequacy"].Value);
                var integrity = this.ParseValue(match.Groups["Integrity"].Value);
                var insulation = this.ParseValue(match.Groups["Insulation"].Value);
                return new FireResistanceLevel(structuralAdequacy, integrity, insulation);
            }
            catch (Exception e)
            {
                if (e is ParsingException)
                {
                    throw;
                }

                throw new ParsingException($"Error parsing Fire Resistance Level \"{value}\"", e);
            }
        }

        /// <summary>
        /// A dash stands for no rating and becomes 0. Digits too long for an int throw
        /// OverflowException, which Parse wraps.
        /// </summary>
        private int ParseValue(string value)
        {
            return value == "-" ?
                0 :
                int.Parse(value);
        }
    }
}
