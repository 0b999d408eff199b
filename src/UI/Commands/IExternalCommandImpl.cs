/*
 * Declares the body of an external command, using the same Execute signature as Revit's
 * IExternalCommand, including the ref message.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Fentedor.Revit.Logging;

namespace Fentedor.Revit.UI.Commands
{
    internal interface IExternalCommandImpl
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }
}
