/*
 * Lists the parameter groups a parameter can belong to, each with an explicit value.
 */
namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal enum RevitParameterGroup
    {
        IdentityData = 0,

        Dimensions = 1,
    }
}
