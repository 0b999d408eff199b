/*
 * A long-valued progress snapshot that also carries a status message; the constructors pass the
 * range and indeterminate arguments to the base class and add the message.
 */
namespace Fentedor.Revit.Updater;

internal class DownloadProgressInfo : ProgressInfo<long>
{
    public DownloadProgressInfo(string statusMessage)
    {
        StatusMessage = statusMessage;
    }

    public DownloadProgressInfo(string statusMessage, long minimum, long maximum, long value)
        : base(minimum, maximum, value)
    {
        StatusMessage = statusMessage;
    }

    public DownloadProgressInfo(string statusMessage, bool isIndeterminate, long minimum, long maximum, long value)
        : base(isIndeterminate, minimum, maximum, value)
    {
        StatusMessage = statusMessage;
    }

    public string StatusMessage { get; private set; }
}
