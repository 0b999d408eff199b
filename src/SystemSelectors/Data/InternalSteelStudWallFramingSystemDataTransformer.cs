using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IFramingSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="InternalSteelStudWallFramingSystem"/>.
    /// </summary>
    public class InternalSteelStudWallFramingSystemDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, InternalSteelStudWallFramingSystem>
    {
        private readonly IParser<StudSpec> studParser;

        /// <summary>
        /// Constructs a new <see cref="InternalSteelStudWallFramingSystemDataTransformer"/>
        /// </summary>
        /// <param name="studSpecParser">Parser able to parse framing stud data</param>
        public InternalSteelStudWallFramingSystemDataTransformer(IParser<StudSpec> studSpecParser)
        {
            studParser = studSpecParser ?? throw new ArgumentNullException(nameof(studSpecParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IFramingSystemData"/> to a <see cref="InternalSteelStudWallFramingSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(InternalSteelStudWallFramingSystem system, IFramingSystemData data)
        {
            // The base call runs first so the common framing fields are set before the wall
            // framing fields.
            base.UpdateSystem(system, data);
            // For wall framing Frame1Span is read as the maximum wall height, not a ceiling span;
            // it is null when it is not an integer.
            system.MaxWallHeight = ParseNullableInt(data.Frame1Span);
            system.StudConfiguration = ParseString(data.Frame1Config);
            system.StudEnhancement = ParseString(data.Frame1Enhance);
            // Only the stud type becomes a StudSpec; the configuration, enhancement and spacing
            // stay as strings.
            system.StudType = studParser.Parse(data.Frame1Type);
            system.StudSpacing = ParseString(data.Frame1Spacing);
            // Support slots 1 to 3 are the head track, base track and nogging track, in that
            // order.
            system.HeadTrack = ParseString(data.Support1Type1);
            system.BaseTrack = ParseString(data.Support2Type1);
            system.NoggingTrack = ParseString(data.Support3Type1);
        }
    }
}
