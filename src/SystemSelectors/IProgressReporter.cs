/*
 * Reports progress as a bare value, against a maximum, within a min and max range, or as
 * indeterminate.
 */
namespace Fentedor.Revit.SystemSelectors
{
    public interface IProgressReporter
    {
        void ReportProgress(double value);
        void ReportProgress(double value, double max);
        void ReportProgress(double value, double min, double max);
        void ReportProgressIndeterminate();
    }
}
