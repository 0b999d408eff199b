/*
 * Revit entry point for the wall height check. Execute hands the call, with message passed by
 * reference, to App.Current.Execute using WallHeightCheckCommandImpl as the type argument.
 * IsCommandAvailable allows the command only while a document is active in the UI.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Serilog;
using Fentedor.Revit.Windows;
using Autodesk.Revit.DB.Architecture;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Tools;
using Fentedor.Revit.Elements;
using Fentedor.Revit.DB.Elements;
using Fentedor.Revit.Logging.Serilog;

namespace Fentedor.Revit.UI.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    class WallHeightCheckCommand : Autodesk.Revit.UI.IExternalCommand, Autodesk.Revit.UI.IExternalCommandAvailability
    {
        #region Implementation of IExternalCommand
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return App.Current.Execute<WallHeightCheckCommandImpl>(commandData, ref message, elements);
        }
        #endregion

        #region Implementation of IExternalCommandAvailability
        /// <summary>
        /// Returns false when no UI document is active; the implementation depends on this because
        /// it reads ActiveUIDocument.Document without a null check.
        /// </summary>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return applicationData.ActiveUIDocument != null;
        }
        #endregion
    }
}
