/*
 * Helpers that treat the literal "NA" in string values as an absent value.
 */
namespace Fentedor.Revit.Web.Data;

public static class SystemDataExtensions
{
	public static string AsNullIfNA(this string value)
	{
		return value == "NA" ? null : value;
	}

	public static bool IsNullOrWhiteSpaceOrNA(this string value)
	{
		return StringExtensions.IsNullOrWhiteSpace(value) || value == "NA";
	}
}
