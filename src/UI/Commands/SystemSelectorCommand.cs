/*
 * Ribbon entry point for the system selector, which passes execution to App and its container.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Fentedor.Revit.UI.Commands
{
	[Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
	internal class SystemSelectorCommand : IExternalCommand, IExternalCommandAvailability
	{
		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			return App.Current.Execute<SystemSelectorCommandImpl>(commandData, ref message, elements);
		}

		public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
		{
			// Unlike the purge and export commands, this command is available for any open
			// document, not only for families.
			return applicationData.ActiveUIDocument != null;
		}
	}
}
