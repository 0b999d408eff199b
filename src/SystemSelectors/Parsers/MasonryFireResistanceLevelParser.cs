/*
 * Recognises text containing "Masonry FRL", optionally followed by " +(…)". Any bracketed part is
 * handed to the injected FireResistanceLevel parser. On a match, a MasonryFireResistanceLevel is
 * always returned. Its FireResistanceLevel is set only when the bracket is present, and it stays
 * null when the bracket holds "NA".
 */
using System;
using System.Text.RegularExpressions;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Parsers
{
    public class MasonryFireResistanceLevelParser : IParser<MasonryFireResistanceLevel>
    {
        /// <summary>
        /// Example: "Masonry FRL +(60/60/60)" captures "60/60/60" as FRL. Plain "Masonry FRL"
        /// matches with no FRL group. The pattern is unanchored and ignores case.
        /// </summary>
        private const string Pattern = @"Masonry FRL(?: \+\((?<FRL>[^\)]+)\))?";
        private readonly Regex regex;
        private readonly IParser<FireResistanceLevel> frlParser;

        public MasonryFireResistanceLevelParser(IParser<FireResistanceLevel> frlParser)
        {
            // The inner parser is required. Without it, a bracketed FRL could not be read.
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.regex = new Regex(Pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        public MasonryFireResistanceLevel Parse(string value)
        {
            try
            {
                if (value == "NA")
                {
                    return null;
                }

                var match = this.regex.Match(value);
                if (!match.Success)
                {
                    throw new ParsingException($"Unable to parse Masonry Fire Resistance Level \"{value}\"");
                }

                var masonryFireResistanceLevel = new MasonryFireResistanceLevel();
                var frlGroup = match.Groups["FRL"];
                if (frlGroup.Success)
                {
                    // A ParsingException from the inner parser passes through the catch unchanged.
                    // The caller therefore sees the inner message rather than this parser's
                    // message.
                    masonryFireResistanceLevel.FireResistanceLevel = this.frlParser.Parse(frlGroup.Value);
                }

                return masonryFireResistanceLevel;
            }
            catch (Exception e)
            {
                if (e is ParsingException)
                {
                    throw;
                }

                throw new ParsingException($"Error parsing Masonry Fire Resistance Level \"{value}\"", e);
            }
        }
    }
}
