/*
 * Wraps a progress sink in a new DownloadProgressInfoReporter; each call yields a separate
 * reporter.
 */
using System;

namespace Fentedor.Revit.Updater;

internal static class DownloadProgressInfoReporterExtensions
{
    public static DownloadProgressInfoReporter ToReporter(this IProgress<DownloadProgressInfo> progress)
    {
        return new DownloadProgressInfoReporter(progress);
    }
}
