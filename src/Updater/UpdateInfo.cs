/*
 * Immutable holder for parsed update data; ApiVersion is null when UpdaterContext found none or
 * could not parse it.
 */
using System;

namespace Fentedor.Revit.Updater;

internal class UpdateInfo : IUpdateInfo
{
    public UpdateInfo(Version version, string updateUrl, int? apiVersion)
    {
        Version = version;
        UpdateUrl = updateUrl;
        ApiVersion = apiVersion;
    }

    public Version Version { get; }
    public string UpdateUrl { get; }
    public int? ApiVersion { get; }
}
