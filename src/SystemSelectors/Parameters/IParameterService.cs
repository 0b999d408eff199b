/*
 * Declares an operation that binds the parameter described by a ParameterInfo to a Revit category.
 */
using Autodesk.Revit.DB;

namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal interface IParameterService
    {
        void CreateParameterBinding(ParameterInfo parameterInfo, Category category);
    }
}
