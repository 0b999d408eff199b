/*
 * Holds the web API version as a const, so referencing code compiles in the value 2.
 */
namespace Fentedor.Revit.Web
{
    internal static class FentedorWebApi
    {
        public const int Version = 2;
    }
}
