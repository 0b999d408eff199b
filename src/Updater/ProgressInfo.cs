namespace Fentedor.Revit.Updater;

/// <summary>
/// One progress report: a value within a range, or no value at all when the progress is
/// indeterminate.
/// </summary>
internal abstract class ProgressInfo<T>
{
    /// <summary>
    /// An indeterminate report with an empty range.
    /// </summary>
    protected ProgressInfo()
        : this(true, default, default, default)
    {
    }

    protected ProgressInfo(T minimum, T maximum, T value)
        : this(false, minimum, maximum, value)
    {
    }

    protected ProgressInfo(bool isIndeterminate, T minimum, T maximum, T value)
    {
        IsIndeterminate = isIndeterminate;
        Minimum = minimum;
        Maximum = maximum;
        Value = value;
    }

    public bool IsIndeterminate { get; }

    public T Minimum { get; }

    public T Maximum { get; }

    public T Value { get; }
}
