using System;

namespace Fentedor.Revit.Updater;

/// <summary>
/// Keeps the current range and value, and sends a report built from them to the progress
/// target on each Report call. TSelf is the concrete reporter, returned by the fluent setters.
/// </summary>
internal abstract class ProgressInfoReporter<TInfo, TValue, TSelf>
    where TSelf : ProgressInfoReporter<TInfo, TValue, TSelf>
{
    private readonly IProgress<TInfo> progress;

    protected ProgressInfoReporter(IProgress<TInfo> progress)
    {
        this.progress = progress ?? throw new ArgumentNullException(nameof(progress));
    }

    public bool IsIndeterminate { get; set; }

    public TValue Minimum { get; set; }

    public TValue Maximum { get; set; }

    public TValue Value { get; set; }

    public abstract TSelf Self { get; }

    protected abstract TInfo CreateProgressInfo();

    public void Report() => progress.Report(CreateProgressInfo());

    /// <summary>
    /// Reports the value at the end of the range.
    /// </summary>
    public void ReportCompletion()
    {
        IsIndeterminate = false;
        Value = Maximum;
        Report();
    }

    public void ReportIndeterminate() => ReportIndeterminate(true);

    public void ReportIndeterminate(bool isIndeterminate)
    {
        IsIndeterminate = isIndeterminate;
        Report();
    }
}
