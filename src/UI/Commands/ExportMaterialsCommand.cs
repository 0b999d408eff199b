/*
 * Splits a family document into one family file per material. For each material, the open document
 * is purged of everything not tied to that material and saved under a folder named after the
 * parent file. The parent is then reopened for the next material. Material names are read once up
 * front, because the working document is replaced on every pass and names are looked up again in
 * each fresh copy.
 */
using System.IO;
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
	internal class ExportMaterialsCommand : IExternalCommand, IExternalCommandAvailability
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			return App.Current.Execute<ExportMaterialsCommandImpl>(commandData, ref message, elements);
		}

		public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
		{
			// Enabled only when the active document is a family document, and disabled when no
			// document is open.
			return applicationData.ActiveUIDocument?.Document.IsFamilyDocument ?? false;
		}
	}

	internal class ExportMaterialsCommandImpl : IExternalCommandImpl
	{
		private readonly IDocumentPurger purger;
		private readonly ILogger logger;

		public ExportMaterialsCommandImpl(IDocumentPurger purger, ILogger logger)
		{
			this.purger = purger ?? throw new System.ArgumentNullException(nameof(purger));
			this.logger = logger?.ForContextEx<ExportMaterialsCommandImpl>() ?? throw new System.ArgumentNullException(nameof(logger));
		}

		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			var application = commandData.Application;
			var document = application.ActiveUIDocument.Document;
			var parentPath = document.PathName;
			var folder = GetTargetFolder(document);

			// Names rather than elements are collected, because the elements belong to a document
			// that is purged and closed during the loop.
			var materialNames = document.Filter<Material>().Select(x => x.Name).ToList();
			foreach (var materialName in materialNames)
			{
				var path = Path.Combine(folder, materialName + ".rfa");

				// Materials whose file already exists are skipped, so a second run only exports
				// the materials that are still missing.
				if (!File.Exists(path))
				{
					var exportDocument = ExportMaterial(document, materialName, path);

					// The parent is activated from its original path first, so the purged export
					// document is no longer the active one when it is closed without saving.
					document = application.OpenAndActivateDocument(parentPath).Document;

					exportDocument.Close(false);
				}
			}

			return Result.Succeeded;
		}

		/// <summary>
		/// Builds a folder beside the family named after it, so "Families/Walls.rfa" gives
		/// "Families/Walls".
		/// </summary>
		private string GetTargetFolder(Document document)
		{
			var path = document.PathName;
			return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
		}

		private Document ExportMaterial(Document document, Material material, string filePath)
		{
			// The chosen material and the elements that depend on it are kept, and all other
			// materials are purged.
			var excludedElementIds = material.GetIdAndDependentElementIds().ToList();
			Purge(document, excludedElementIds);

			var options = new SaveAsOptions() { Compact = true, OverwriteExistingFile = true };

			var directory = Path.GetDirectoryName(filePath);
			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}

			document.SaveAs(filePath, options);

			return document;
		}

		private Document ExportMaterial(Document document, string materialName, string filePath)
		{
			// Throws if the name cannot be found in the reopened document. App.Execute catches
			// this, shows the error dialog and returns Failed.
			var material = document.GetElementByName<Material>(materialName, System.StringComparison.InvariantCultureIgnoreCase) ?? throw new System.Exception($"Material \"{materialName}\" not found");

			return ExportMaterial(document, material, filePath);
		}

		private void Purge(Document document, System.Collections.Generic.ICollection<ElementId> excludedIds)
		{
			Purge<Material>(document, excludedIds);
			Purge<FillPatternElement>(document, excludedIds);
			Purge<LinePatternElement>(document, excludedIds);
			Purge<PropertySetElement>(document, excludedIds);

			// Fixed element ids are passed as extra exclusions for each of these element types,
			// alongside the material's own ids.
			Purge<DimensionType>(document, excludedIds.Append(365L, 1293L, 1589L, 2174L));
			Purge<TextNoteType>(document, excludedIds.Append(2241L));
			Purge<LineAndTextAttrSymbol>(document, excludedIds.Append(14L, 18L, 64L, 1112L, 2241L));
			Purge<ElementType>(document, excludedIds.Append(373L, 14L, 18L, 64L, 365L, 408L, 409L, 413L, 730L, 922L, 923L, 1112L, 1140L, 1146L, 1148L, 1149L, 1150L, 1151L, 1152L, 1153L, 1154L, 1155L, 1156L, 1157L, 1293L, 1410L, 1589L, 1599L, 1611L, 1675L, 1701L, 1704L, 1907L, 1908L, 1909L, 1910L, 1911L, 2171L, 2172L, 2173L, 2174L, 2241L));

			Purge<AppearanceAssetElement>(document, excludedIds.Append(2059L, 2060L, 2191L, 2192L, 2193L, 2194L, 2195L, 2196L));
		}

		private void Purge<T>(Document document, System.Collections.Generic.IEnumerable<ElementId> excludedElementIds) where T : Element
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
