/*
 * Declares a source that enumerates ParameterInfo entries describing parameters.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal interface IParameterInfoService
    {
        IEnumerable<ParameterInfo> GetParameters();
    }
}
