using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IFramingSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalSteelStudCeilingFramingSystem"/>.
    /// </summary>
    public class HorizontalSteelStudCeilingFramingSystemDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, HorizontalSteelStudCeilingFramingSystem>
    {
        private readonly IParser<StudSpec> studSpecParser;

        /// <summary>
        /// Constructs a new <see cref="HorizontalSteelStudCeilingFramingSystemDataTransformer"/>
        /// </summary>
        /// <param name="studSpecParser">Parser able to parse framing stud data</param>
        public HorizontalSteelStudCeilingFramingSystemDataTransformer(IParser<StudSpec> studSpecParser)
        {
            this.studSpecParser = studSpecParser ?? throw new ArgumentNullException(nameof(studSpecParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IFramingSystemData"/> to a <see cref="HorizontalSteelStudCeilingFramingSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(HorizontalSteelStudCeilingFramingSystem system, IFramingSystemData data)
        {
            // The base call runs first so the common framing fields are set before the ceiling
            // framing fields.
            base.UpdateSystem(system, data);
            // For ceiling framing Frame1Span is the maximum ceiling span and is null when it is
            // not an integer.
            system.MaxCeilingSpan = ParseNullableInt(data.Frame1Span);
            system.StudEnhancement = ParseString(data.Frame1Enhance);
            // Only the stud type becomes a StudSpec; the spacing, enhancement and connection are
            // kept as raw strings.
            system.StudType = studSpecParser.Parse(data.Frame1Type);
            system.StudSpacing = ParseString(data.Frame1Spacing);
            system.StudPerimiterConnection = ParseString(data.Frame1Connection);
            // Support slot 1 is the perimeter track and slot 2 the nogging track. The shaft wall
            // framing reads slot 2 as its end track instead.
            system.PerimiterTrack = ParseString(data.Support1Type1);
            system.NoggingTrack = ParseString(data.Support2Type1);
        }
    }
}
