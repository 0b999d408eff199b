/*
 * Declares a factory that takes a Revit document and builds a SystemSelectorProjectAdapter for it.
 */
using Autodesk.Revit.DB;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.Logging;
using Fentedor.Revit.SystemSelectors.Parameters;

namespace Fentedor.Revit.SystemSelectors.Factories
{
    internal interface ISystemSelectorProjectAdapterFactory
    {
        SystemSelectorProjectAdapter CreateProjectAdapter(Document document);
    }
}
