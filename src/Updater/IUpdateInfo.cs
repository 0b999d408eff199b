/*
 * Declares update details: a version, an update URL and a nullable API version.
 */
using System;

namespace Fentedor.Revit.Updater
{
    public interface IUpdateInfo
    {
        Version Version { get; }
        string UpdateUrl { get; }

        int? ApiVersion { get; }
    }
}
