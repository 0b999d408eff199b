/*
 * Declares the URIs the client needs: system options, details, framing options, system
 * information, models and material families. Options, framing options and material families each
 * have a paired modified-date URI.
 */
using System;

namespace Fentedor.Revit.Web
{
    public interface IFentedorUriFactory
    {
        Uri GetSystemOptionsUri(SystemType systemType);
        Uri GetSystemOptionsModifiedDateUri(SystemType systemType);

        Uri GetSystemDetailsUri(string systemId);

        Uri GetFramingSystemOptionsUri(string framingCode);
        Uri GetFramingSystemOptionsModifiedDateUri(string framingCode);
        /// <summary>
        /// framingSystemId defaults to null, so one method covers calls with or without a framing
        /// system.
        /// </summary>
        Uri GetSystemInformationUri(string systemId, string framingSystemId = null);

        Uri GetModelUri(string systemId);
        /// <summary>
        /// This overload has no default, so callers pick the form with or without a framing id
        /// explicitly.
        /// </summary>
        Uri GetModelUri(string systemId, string framingSystemId);

        Uri GetMaterialFamilyUri(string name);
        Uri GetMaterialFamilyModifiedDateUri(string name);
    }
}
