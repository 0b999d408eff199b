/*
 * Contract that adds system model data to a project asynchronously under a cancellation token, and
 * lists system type names.
 */
using Fentedor.Revit.Web.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Fentedor.Revit.SystemSelectors
{
    public interface ISystemSelectorProjectAdapter
    {
        Task AddToProjectAsync(ISystemModelData data, CancellationToken cancellationToken);
        IEnumerable<string> GetSystemTypeNames();
    }
}
