/*
 * Declares an async source of update information. The refresh flag defaults to false.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Fentedor.Revit.Updater.Context
{
    public interface IUpdaterContext
    {
        Task<IUpdateInfo> GetUpdateInfoAsync(bool refresh = false, CancellationToken cancellationToken = default);
    }
}
