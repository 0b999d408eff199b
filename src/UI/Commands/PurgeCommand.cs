/*
 * Cleans up the active family document by purging pattern, property set, annotation type, element
 * type and appearance asset elements. Every material and the elements that depend on it are kept.
 * Unlike the export command, materials themselves are never purged here.
 */
using System.Collections.Generic;
using System.Linq;
using Fentedor.Revit.DB;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.Logging.Serilog;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Serilog;

namespace Fentedor.Revit.UI.Commands
{
	[Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
	internal class PurgeCommand : IExternalCommand, IExternalCommandAvailability
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			return App.Current.Execute<PurgeCommandImpl>(commandData, ref message, elements);
		}

		public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
		{
			// Enabled only when the active document is a family document.
			return applicationData.ActiveUIDocument?.Document.IsFamilyDocument ?? false;
		}
	}

	internal class PurgeCommandImpl : IExternalCommandImpl
	{
		private readonly IDocumentPurger purger;
		private readonly ILogger logger;

		public PurgeCommandImpl(IDocumentPurger purger, ILogger logger)
		{
			this.purger = purger ?? throw new System.ArgumentNullException(nameof(purger));
			this.logger = logger?.ForContextEx<PurgeCommandImpl>() ?? throw new System.ArgumentNullException(nameof(logger));
		}

		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			var document = commandData.Application.ActiveUIDocument.Document;

			Purge(document);

			return Result.Succeeded;
		}

		private void Purge(Document document)
		{
			// Dependents of every material are collected first, so shared patterns and assets used
			// by any material survive all of the purges below.
			var excludedElementIds = document.Filter<Material>().SelectMany(x => x.GetIdAndDependentElementIds()).ToList();
			Purge<FillPatternElement>(document, excludedElementIds);
			Purge<LinePatternElement>(document, excludedElementIds);
			Purge<PropertySetElement>(document, excludedElementIds);

			// Fixed element ids are added to the material exclusions for each of these element
			// types.
			Purge<DimensionType>(document, excludedElementIds.Append(365L, 1293L, 1589L, 2174L));
			Purge<TextNoteType>(document, excludedElementIds.Append(2241L));
			Purge<LineAndTextAttrSymbol>(document, excludedElementIds.Append(14L, 18L, 64L, 1112L, 2241L));
			Purge<ElementType>(document, excludedElementIds.Append(373L, 14L, 18L, 64L, 365L, 408L, 409L, 413L, 730L, 922L, 923L, 1112L, 1140L, 1146L, 1148L, 1149L, 1150L, 1151L, 1152L, 1153L, 1154L, 1155L, 1156L, 1157L, 1293L, 1410L, 1589L, 1599L, 1611L, 1675L, 1701L, 1704L, 1907L, 1908L, 1909L, 1910L, 1911L, 2171L, 2172L, 2173L, 2174L, 2241L));

			Purge<AppearanceAssetElement>(document, excludedElementIds.Append(2059L, 2060L, 2191L, 2192L, 2193L, 2194L, 2195L, 2196L));
		}

		/// <summary>
		/// Logs the purged and unpurged id values reported by the purger for type T.
		/// </summary>
		private void Purge<T>(Document document, IEnumerable<ElementId> excludedElementIds) where T : Element
		{
			logger.Information("Purging Elements of type {ElementTypeName}", typeof(T).Name);

			var result = purger.Purge<T>(document, excludedElementIds);

			logger.Information("Purge completed - Type: {ElementTypeName}, Purged Ids: {PurgedIds}, Unpurged Ids: {UnpurgedIds}",
				typeof(T).Name,
				result.PurgedElementIds.Select(x => x.Value),
				result.UnpurgedElementIds.Select(x => x.Value));
		}
	}
}
