/*
 * Joins the context's name and type name with one space, e.g. "Tools Desktop".
 */
namespace Fentedor.Revit.Context
{
	public static class ApplicationContextExtensions
	{
		public static string GetApplicationNameAndTypeName(this IApplicationContext context)
		{
			return context.ApplicationName + " " + context.ApplicationTypeName;
		}
	}
}
