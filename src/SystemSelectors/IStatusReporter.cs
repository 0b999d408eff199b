/*
 * Stack-style status contract: PushStatus adds a message and PopStatus removes one.
 */
namespace Fentedor.Revit.SystemSelectors
{
    public interface IStatusReporter
    {
        void PopStatus();
        void PushStatus(string status);
    }
}
