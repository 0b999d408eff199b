/*
 * Maps the add-in's parameter group and data type enums to what Revit expects: a
 * BuiltInParameterGroup for bindings and the DATATYPE text used in the shared parameter file.
 */
using Autodesk.Revit.DB;

namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal enum RevitParameterGroup
    {
        /// <summary>
        /// Values mirror the Revit integers, though AsRevitEnum maps explicitly rather than
        /// casting; Dimensions corresponds to PG_GEOMETRY.
        /// </summary>
        IdentityData = (int)BuiltInParameterGroup.PG_IDENTITY_DATA,

        Dimensions = (int)BuiltInParameterGroup.PG_GEOMETRY
    }

    internal static class RevitParameterGroupExtensions
    {
        public static BuiltInParameterGroup AsRevitEnum(this RevitParameterGroup value)
        {
            switch (value)
            {
                case RevitParameterGroup.IdentityData:
                    return BuiltInParameterGroup.PG_IDENTITY_DATA;

                case RevitParameterGroup.Dimensions:
                    return BuiltInParameterGroup.PG_GEOMETRY;

                default:
                    throw new System.ArgumentOutOfRangeException(nameof(value));
            }
        }
    }

    internal enum RevitParameterType
    {
        Text,

        Length,

        URL
    }

    internal static class RevitParameterTypeExtensions
    {
        public static string AsString(this RevitParameterType value)
        {
            switch (value)
            {
                case RevitParameterType.Text:
                    return "TEXT";

                case RevitParameterType.Length:
                    return "LENGTH";

                case RevitParameterType.URL:
                    return "URL";

                // Any unlisted value throws, so a new member here needs a matching case, or
                // writing the shared parameter file fails.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(value));
            }
        }
    }
}
