/*
 * Returns a regex group's text only when the group took part in the match; otherwise returns a
 * default, which is null for the one-argument overload.
 */
namespace Fentedor.Revit.Text.RegularExpressions
{
    using System.Text.RegularExpressions;

    public static class GroupExtensions
    {
        public static string ValueOrDefault(this Group group)
        {
            return group.ValueOrDefault(null);
        }

        public static string ValueOrDefault(this Group group, string defaultValue)
        {
            if (group.Success)
            {
                return group.Value;
            }

            return defaultValue;
        }
    }
}
