/*
 * Supplies the fixed list of shared parameter definitions the add-in binds in Revit: six entries,
 * five in Identity Data and the maximum wall height as a length under Dimensions. The array is
 * built on the first call, and the same instance is returned afterwards. ParameterService writes
 * these definitions into a temporary shared parameter file and later looks each one up by Name.
 * Names must therefore stay unique and identical across both uses.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Parameters
{
    internal class ParameterInfoService : IParameterInfoService
    {
        /// <summary>
        /// Null until GetParameters first runs, then holds the array for the life of this service
        /// instance.
        /// </summary>
        private ParameterInfo[] parameters;

        public IEnumerable<ParameterInfo> GetParameters()
        {
            if (parameters == null)
            {
                parameters = new[]
                {
                    new ParameterInfo
                    {
                        // Each Guid comes from ParameterIds, so the GUID written to the shared
                        // parameter file stays the same across sessions and documents.
                        Guid = ParameterIds.FireRating,
                        Name = "FireRating_ANZRS",
                        Type = RevitParameterType.Text,
                        Group = RevitParameterGroup.IdentityData,
                        IsVisible = true
                    },
                    new ParameterInfo
                    {
                        Guid = ParameterIds.CreatedBy,
                        Name = "CreatedBy_ANZRS",
                        Type = RevitParameterType.Text,
                        Group = RevitParameterGroup.IdentityData,
                        IsVisible = true,
                    },
                    new ParameterInfo
                    {
                        Guid = ParameterIds.CreatedByUrl,
                        Name = "CreatedByURL_ANZRS",
                        Type = RevitParameterType.Text,
                        Group = RevitParameterGroup.IdentityData,
                        IsVisible = true,
                    },
                    new ParameterInfo
                    {
                        Guid = ParameterIds.AcousticRating,
                        Name = "AcousticRating_ANZRS",
                        Type = RevitParameterType.Text,
                        Group = RevitParameterGroup.IdentityData,
                        IsVisible = true,
                    },
                    new ParameterInfo
                    {
                        Guid = ParameterIds.MaxWallHeight,
                        Name = "Max. Wall Height",
                        Type = RevitParameterType.Length,
                        Group = RevitParameterGroup.Dimensions,
                        IsVisible = true,
                    },
                    new ParameterInfo
                    {
                        Guid = ParameterIds.GreenTagCertification,
                        Name = "Green Tag Certification",
                        Type = RevitParameterType.URL,
                        Group = RevitParameterGroup.IdentityData,
                        IsVisible = true,
                    },
                };
            }

            // Every call returns the same six entries in the same order.
            return parameters;
        }
    }
}
