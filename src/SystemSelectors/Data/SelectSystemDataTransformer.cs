/*
 * Maps a system detail record onto a SelectSystem. Scalar fields are copied, the application type
 * becomes an enum and image and illustration links become absolute Uris. The composition,
 * composition summary, properties, notes and framing details come from the injected transformer
 * and parsers. Nothing is caught, so a bad link, an unknown application type or malformed summary
 * JSON stops the update partway.
 */
using System;
using System.Collections.Generic;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectSystemDataTransformer : FentedorDataTransformer<SelectSystemDetailData, SelectSystem>
	{
		private readonly ISelectSystemCompositionParser compositionParser;

		private readonly ISelectSystemPropertiesParser propertiesParser;

		private readonly ISelectSystemNotesParser notesParser;

		private readonly ISelectSystemFramingDetailsParser framingDetailsParser;

		private readonly IFentedorDataTransformer<SelectSystemDetailData, SelectSystemComposition> compositionDataTransformer;

		/// <summary>
		/// All five collaborators are required and are checked for null up front.
		/// </summary>
		public SelectSystemDataTransformer(ISelectSystemCompositionParser compositionParser, ISelectSystemPropertiesParser propertiesParser, ISelectSystemNotesParser notesParser, ISelectSystemFramingDetailsParser framingDetailsParser, IFentedorDataTransformer<SelectSystemDetailData, SelectSystemComposition> compositionDataTransformer)
		{
			this.compositionParser = compositionParser ?? throw new ArgumentNullException("compositionParser");
			this.propertiesParser = propertiesParser ?? throw new ArgumentNullException("propertiesParser");
			this.notesParser = notesParser ?? throw new ArgumentNullException("notesParser");
			this.framingDetailsParser = framingDetailsParser ?? throw new ArgumentNullException("framingDetailsParser");
			this.compositionDataTransformer = compositionDataTransformer ?? throw new ArgumentNullException("compositionDataTransformer");
		}

		/// <summary>
		/// Uses a case-insensitive exact match: "wall" gives Wall, blank or NA gives null, and any
		/// other text such as "Floor" throws.
		/// </summary>
		private SelectSystemApplicationType? ParseApplicationType(string applicationType)
		{
			if (applicationType.IsNullOrWhiteSpaceOrNA())
			{
				return null;
			}
			if (string.Equals(applicationType, "Wall", StringComparison.InvariantCultureIgnoreCase))
			{
				return SelectSystemApplicationType.Wall;
			}
			if (string.Equals(applicationType, "Ceiling", StringComparison.InvariantCultureIgnoreCase))
			{
				return SelectSystemApplicationType.Ceiling;
			}
			throw new NotImplementedException();
		}

		protected override void UpdateSystem(SelectSystem system, SelectSystemDetailData data)
		{
			system.Id = data.System.ProjectSystemId;
			system.SystemNo = data.System.SystemNo;
			system.ProjectReference = data.System.ProjectReference;
			system.Application = ParseApplicationType(data.System.ApplicationType);
			system.SystemType = data.System.SystemType;
			system.SystemCode = data.System.SystemCode;
			system.SystemId = data.System.SystemId;
			// UriKind.Absolute makes a relative path such as "/images/a.png" throw
			// UriFormatException, and a null link throws ArgumentNullException.
			system.SystemImageUrl = new Uri(data.SystemImage, UriKind.Absolute);
			system.FramingSystemId = data.System.FramingId;
			system.IllustrationHorizontalUrl = new Uri(data.IllustrationH, UriKind.Absolute);
			system.IllustrationVerticalUrl = new Uri(data.IllustrationV, UriKind.Absolute);
			system.Flag = data.System.Flag;
			system.Remarks = data.System.SystemRemarks;
			system.Composition = compositionDataTransformer.Transform(data);
			// The parsers return lazy sequences, so their JSON is read here as AddRange consumes
			// them. Any parse error surfaces at this point, with the earlier fields already set.
			system.CompositionSummary.AddRange(compositionParser.Parse(data.System.CompositionSummary));
			system.Properties.AddRange(propertiesParser.Parse(data.System.PropertiesSummary));
			system.Notes.AddRange(notesParser.Parse(data.System.SystemNotes));
			system.FramingDetails.AddRange(framingDetailsParser.Parse(data.System.FramingSummary));
		}
	}
}
