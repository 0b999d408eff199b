/*
 * Builds DownloadProgressInfo snapshots from the reporter's current state, with a settable
 * StatusMessage that CreateProgressInfo copies into each one. The overloads that take a message
 * set StatusMessage first and then call the base report method, so the new message is already in
 * place when that method runs.
 */
using System;

namespace Fentedor.Revit.Updater;

internal class DownloadProgressInfoReporter : ProgressInfoReporter<DownloadProgressInfo, long, DownloadProgressInfoReporter>
{
    public DownloadProgressInfoReporter(IProgress<DownloadProgressInfo> progress)
        : base(progress)
    {
    }

    public string StatusMessage { get; set; }

    protected override DownloadProgressInfo CreateProgressInfo()
    {
        return new DownloadProgressInfo(StatusMessage, IsIndeterminate, Minimum, Maximum, Value);
    }

    public void ReportCompletion(string statusMessage)
    {
        StatusMessage = statusMessage;
        ReportCompletion();
    }

    public void ReportIndeterminate(string statusMessage)
    {
        StatusMessage = statusMessage;
        ReportIndeterminate();
    }

    public void ReportIndeterminate(bool isIndeterminate, string statusMessage)
    {
        StatusMessage = statusMessage;
        ReportIndeterminate(isIndeterminate);
    }

    public override DownloadProgressInfoReporter Self => this;

    /// <summary>
    /// Returns the same reporter, so the message can be chained with other setters.
    /// </summary>
    public DownloadProgressInfoReporter WithStatusMessage(string statusMessage)
    {
        StatusMessage = statusMessage;
        return this;
    }
}
