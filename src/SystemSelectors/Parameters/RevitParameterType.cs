/*
 * Lists parameter types by explicit numeric values, which do not follow declaration order.
 */
namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal enum RevitParameterType
    {
        Text = 1,
        
        URL = 8,

        Length = 4,
    }
}
