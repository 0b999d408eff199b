using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IFramingSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalShaftWallFramingSystem"/>.
    /// </summary>
    public class HorizontalShaftWallFramingSystemDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, HorizontalShaftWallFramingSystem>
    {
        private readonly IParser<StudSpec> studSpecParser;

        /// <summary>
        /// Constructs a new <see cref="HorizontalShaftWallFramingSystemDataTransformer"/>
        /// </summary>
        /// <param name="studSpecParser">Parser able to parse framing stud data</param>
        public HorizontalShaftWallFramingSystemDataTransformer(IParser<StudSpec> studSpecParser)
        {
            this.studSpecParser = studSpecParser ?? throw new ArgumentNullException(nameof(studSpecParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IFramingSystemData"/> to a <see cref="HorizontalShaftWallFramingSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(HorizontalShaftWallFramingSystem system, IFramingSystemData data)
        {
            // The base call runs first so the common framing fields are set before the shaft wall
            // framing fields.
            base.UpdateSystem(system, data);
            // For horizontal shaft framing the first frame span is the maximum ceiling span, and
            // it is null when no integer is given.
            system.MaxCeilingSpan = ParseNullableInt(data.Frame1Span);
            // The stud type goes through the stud spec parser so that it becomes a StudSpec rather
            // than text.
            system.StudType = studSpecParser.Parse(data.Frame1Type);
            system.StudSpacing = ParseString(data.Frame1Spacing);
            // The first support slot is the perimeter track and the second is the end track.
            system.PerimiterTrack = ParseString(data.Support1Type1);
            system.CHStudEndTrack = ParseString(data.Support2Type1);
        }
    }
}
