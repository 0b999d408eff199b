/*
 * Answers two lookups from fixed tables built once in the constructor and never changed
 * afterwards: which comment field goes with a composition field, and which display heading goes
 * with a support note. Keys match exactly and case-sensitively.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Tells <see cref="ContentExtractor" /> what to do with note data from a <see cref="Model.FentedorSystem" />
    /// </summary>
    public class CompositionDataHelper : ICompositionDataHelper
    {
        /// <summary>
        /// Keys are layer and framing field names, and values are their paired comment fields. For
        /// example, "Lining2Type1" maps to "Lining2Comments1", and "FramingDesCentre" maps to
        /// "FramingCommentsCentre".
        /// </summary>
        private readonly Dictionary<string, string> compositionNoteNames;
        private readonly Dictionary<string, string> supportNoteHeadings;

        /// <summary>
        /// Creates a new <see cref="CompositionDataHelper" />
        /// </summary>
        public CompositionDataHelper()
        {
            compositionNoteNames = new Dictionary<string, string>
            {
                { "Wrapping1Type1", "Wrapping1Comments1" },
                { "Lining1Type1", "Lining1Comments1" },
                { "Lining1Type2", "Lining1Comments2" },
                { "Centre1Type1", "Centre1Comments1" },
                { "Centre1Type2", "Centre1Comments2" },
                { "Centre2Type1", "Centre2Comments1" },
                { "Centre2Type2", "Centre2Comments2" },
                { "Lining2Type1", "Lining2Comments1" },
                { "Lining2Type2", "Lining2Comments2" },
                { "FramingDes1", "FramingComments1" },
                { "FramingDesCentre", "FramingCommentsCentre" },
                { "FramingDes2", "FramingComments2" }
            };

            // Only these two report names get a heading, so any other name makes the lookup return
            // false.
            supportNoteHeadings = new Dictionary<string, string>
            {
                { "FireReport", "Fire Report" },
                { "AcousticReport", "Acoustics Report" }
            };
        }

        /// <inheritdoc />
        public bool TryGetNoteNameForField(string fieldName, out string noteName)
        {
            // An unknown field returns false and sets noteName to null. A null fieldName throws
            // ArgumentNullException from the dictionary.
            return compositionNoteNames.TryGetValue(fieldName, out noteName);
        }

        /// <inheritdoc />
        public bool TryGetSupportNoteHeading(string name, out string heading)
        {
            // Behaves the same way: an unknown name gives false and a null heading, and a null
            // name throws.
            return supportNoteHeadings.TryGetValue(name, out heading);
        }
    }
}
